// Stand-in for java.io.ByteArrayOutputStream of the Java compatibility layer: collects bytes in memory.
namespace java.io
{
	public class ByteArrayOutputStream : OutputStream
	{
		protected System.IO.MemoryStream buf_ = new System.IO.MemoryStream();

		public override void Write(int b)
		{
			buf_.WriteByte((byte)b);
		}

		public override void Write(byte[] b, int off, int len)
		{
			buf_.Write(b, off, len);
		}

		public byte[] ToByteArray()
		{
			return buf_.ToArray();
		}
	}
}
