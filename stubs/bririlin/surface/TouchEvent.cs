// Stand-in for the bririlin framework's TouchEvent (the maker's library, not served): one touch on a touch
// area, handed to the top form (FormManager.OnTouchEvent).
namespace bririlin.unity.surface
{
	public class TouchEvent
	{
		public const int TYPE_DOWN = 0;
		public const int TYPE_UP = 1;
		public const int TYPE_CLICK = 5;
		public const int TYPE_GRID_DRAG = 8;

		public int type;
		public int x;
		public int y;
		public float dx;
		public float dy;
		public TouchComponent component;

		public TouchEvent(int type, int x, int y, float dx, float dy, TouchComponent component)
		{
			this.type = type;
			this.x = x;
			this.y = y;
			this.dx = dx;
			this.dy = dy;
			this.component = component;
		}
	}
}
