// Stand-in for the bririlin framework's screen surface (Canvas.GetSurfaceManager): the screen here never
// rotates, so a rotation check has nothing to re-lay out.
namespace bririlin.unity.ui
{
	public class ScreenSurface
	{
		public void CheckScreenRotation(bool force)
		{
		}
	}
}
