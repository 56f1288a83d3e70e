// Stand-in for the bririlin framework's Offscreen (renderer not rebuilt): an off-screen buffer whose image is a
// blank placeholder of the size its layout method gives. When its image is drawn, the render method runs with a
// recording Graphics, so the game's own drawing code runs.
using bririlin.unity.ui;

namespace bririlin.unity.graphics
{
	public class Offscreen : UnityEngine.Object
	{
		public delegate bool RenderMethod(Graphics g, Offscreen offscreen);
		public delegate void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filter);

		private RenderMethod render_;
		private RenderMethod renderStatics_;
		private GetLayoutMethod layout_;
		private Image image_;
		private readonly Graphics graphics_ = new Graphics();
		private bool rendering_;

		public static Offscreen CreateOffscreen(RenderMethod render, RenderMethod renderStatics, GetLayoutMethod layout, int depth)
		{
			Offscreen ofs = new Offscreen();
			ofs.render_ = render;
			ofs.renderStatics_ = renderStatics;
			ofs.layout_ = layout;
			ofs.Layout();
			return ofs;
		}

		private void Layout()
		{
			int width = 0;
			int height = 0;
			Image.Format format;
			Image.Filter filter;
			if (layout_ != null)
			{
				layout_(out width, out height, out format, out filter);
			}
			if (image_ == null || image_.GetWidth() != width || image_.GetHeight() != height)
			{
				image_ = new Image(width, height);
				image_.offscreen_ = this;
			}
		}

		public Image Image
		{
			get { return image_; }
		}

		public bool IsEmpty
		{
			get { return image_ == null || image_.GetWidth() == 0 || image_.GetHeight() == 0; }
		}

		// 描く前に呼ばれる: 大きさを取り直し、描画メソッドに記録用の Graphics を渡す
		internal Graphics Render()
		{
			if (rendering_ || render_ == null)
			{
				return null;
			}
			rendering_ = true;
			try
			{
				Layout();
				graphics_.Clear();
				render_(graphics_, this);
			}
			finally
			{
				rendering_ = false;
			}
			return graphics_;
		}

		public void Clear(int r, int g, int b, int a)
		{
			graphics_.Clear();
		}

		public void SetStaticsTransform(float x, float y, float z)
		{
		}

		public void RenderStatics()
		{
			if (renderStatics_ != null)
			{
				renderStatics_(graphics_, this);
			}
		}
	}
}
