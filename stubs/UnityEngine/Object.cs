// Stand-in for UnityEngine.Object (Unity engine, not rebuilt): a plain base class for engine objects such as bririlin's Offscreen.
namespace UnityEngine
{
	public class Object
	{
	}
}
