// Stand-in for java.lang.Runnable of the Java compatibility layer.
namespace java.lang
{
	public interface JRunnable
	{
		void Run();
	}
}
