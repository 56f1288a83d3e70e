// Stand-in for the publisher SDK's Singleton<T> base: one instance per type, made on first use.
public class Singleton<T> where T : new()
{
	private static readonly T instance_ = new T();

	public static T Instance
	{
		get { return instance_; }
	}
}
