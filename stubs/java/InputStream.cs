// Stand-in for java.io.InputStream of the Java compatibility layer: the byte-input base class.
namespace java.io
{
	public abstract class InputStream
	{
		// 次の1バイト (0-255)、終わりなら -1
		public abstract int Read();

		public virtual int Read(byte[] b, int off, int len)
		{
			if (len == 0)
				return 0;
			int c = Read();
			if (c == -1)
				return -1;
			b[off] = (byte)c;
			int i = 1;
			for (; i < len; i++)
			{
				c = Read();
				if (c == -1)
					break;
				b[off + i] = (byte)c;
			}
			return i;
		}

		public virtual long Skip(long n)
		{
			long i = 0;
			while (i < n && Read() != -1)
				i++;
			return i;
		}

		public virtual void Close()
		{
		}
	}
}
