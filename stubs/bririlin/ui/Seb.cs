// Stand-in for the bririlin framework's Seb (sprite set; renderer not rebuilt): frames of sprites read by
// ResourceManager. A sprite is int[8]: [0] flags (0), [1] image index (-1 = none), [2..5] source rectangle
// (x, y, width, height), [6..7] offset. Drawing draws each sprite's image part through Graphics.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class Seb
	{
		private static readonly int[] EMPTY = { 0, -1, 0, 0, 0, 0, 0, 0 };

		private readonly ResourceManager manager_;
		private readonly List<List<int[]>> frames_ = new List<List<int[]>>();
		private int frame_;

		internal Seb(ResourceManager manager)
		{
			manager_ = manager;
		}

		internal void Add(int frame, int[] spr)
		{
			while (frames_.Count <= frame)
			{
				frames_.Add(new List<int[]>());
			}
			frames_[frame].Add(spr);
		}

		public ResourceManager GetManager()
		{
			return manager_;
		}

		public int GetMaxFrame()
		{
			return frames_.Count;
		}

		public int[][] GetSprites(int frame)
		{
			if (frame < 0 || frame >= frames_.Count)
			{
				return new int[0][];
			}
			return frames_[frame].ToArray();
		}

		public int[] GetSprite(int frame, int line)
		{
			if (frame < 0 || frame >= frames_.Count || line < 0 || line >= frames_[frame].Count)
			{
				return EMPTY;
			}
			return frames_[frame][line];
		}

		// アニメーションを1コマ進める
		public void Frame()
		{
			if (frames_.Count > 0)
			{
				frame_ = (frame_ + 1) % frames_.Count;
			}
		}

		// 今のコマを描く (line = -1 で全スプライト)
		public void Draw(Graphics g, float x, float y, Image[] imgs, int line)
		{
			DrawFrame(g, x, y, imgs, frame_, line);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame)
		{
			DrawFrame(g, x, y, imgs, frame, -1);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int line)
		{
			int[][] sprites = GetSprites(frame);
			for (int i = 0; i < sprites.Length; i++)
			{
				int[] spr = sprites[i];
				if ((line != -1 && line != i) || spr[1] < 0 || spr[1] >= imgs.Length)
				{
					continue;
				}
				g.DrawImage(imgs[spr[1]], x + spr[6], y + spr[7], spr[2], spr[3], spr[4], spr[5]);
			}
		}
	}
}
