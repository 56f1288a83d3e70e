// Stand-in for java.io.OutputStream of the Java compatibility layer: the byte-output base class.
namespace java.io
{
	public abstract class OutputStream
	{
		// 下位8ビットを1バイトとして書く
		public abstract void Write(int b);

		public virtual void Write(byte[] b, int off, int len)
		{
			for (int i = 0; i < len; i++)
				Write(b[off + i]);
		}

		public virtual void Close()
		{
		}
	}
}
