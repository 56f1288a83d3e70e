// Stand-in for the bririlin framework's TouchComponent (the maker's library, not served): a touch area a
// form registers while drawing (id, rectangle in screen coordinates, value, option). HitTest finds the area
// a touch at a point falls on: the one registered last (drawn on top) wins; the option's margins widen it.
using System.Collections.Generic;

namespace bririlin.unity.surface
{
	public class TouchComponent
	{
		public int id;
		public int x;
		public int y;
		public int width;
		public int height;
		public int value;
		public TouchOption option;
		// 描かれた位置 (エフェクトを出す所)
		public int paintX;
		public int paintY;

		public TouchComponent(int id, int x, int y, int width, int height, int value, TouchOption option)
		{
			this.id = id;
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
			this.value = value;
			this.option = option;
			paintX = x + width / 2;
			paintY = y + height / 2;
		}

		public bool Contains(int px, int py)
		{
			int left = x;
			int right = x + width;
			int top = y;
			int bottom = y + height;
			if (option != null)
			{
				left -= option.marginLeft_;
				right += option.marginRight_;
				top -= option.marginTop_;
				bottom += option.marginBottom_;
			}
			return left <= px && px < right && top <= py && py < bottom;
		}

		public static TouchComponent HitTest(IList<TouchComponent> components, int px, int py)
		{
			for (int i = components.Count - 1; i >= 0; i--)
			{
				if (components[i].Contains(px, py))
				{
					return components[i];
				}
			}
			return null;
		}

		public override string ToString()
		{
			return "touch id=" + id + " (" + x + "," + y + " " + width + "x" + height + ") value=0x" + value.ToString("x");
		}
	}
}
