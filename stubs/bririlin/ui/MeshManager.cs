// Stand-in for the bririlin framework's MeshManager (renderer not rebuilt): keeps the depth the drawing code sets.
namespace bririlin.unity.ui
{
	public class MeshManager
	{
		private int depth_;

		public void SetDepth(int depth)
		{
			depth_ = depth;
		}

		public void SetDepth(int depth, bool sort)
		{
			depth_ = depth;
		}
	}
}
