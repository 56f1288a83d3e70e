// Stand-in for the bririlin framework's MeshManager (renderer not rebuilt): the depth the drawing code sets goes nowhere.
namespace bririlin.unity.ui
{
	public class MeshManager
	{
		public void SetDepth(int depth)
		{
		}

		public void SetDepth(int depth, bool sort)
		{
		}
	}
}
