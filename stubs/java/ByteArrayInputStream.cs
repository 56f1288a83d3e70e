// Stand-in for java.io.ByteArrayInputStream of the Java compatibility layer: reads from a byte array.
namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		protected byte[] buf_;
		protected int pos_;
		protected int count_;

		public ByteArrayInputStream(byte[] buf)
		{
			buf_ = buf;
			pos_ = 0;
			count_ = buf.Length;
		}

		public override int Read()
		{
			return pos_ < count_ ? buf_[pos_++] : -1;
		}

		public override int Read(byte[] b, int off, int len)
		{
			// At the end, len 0 gives 0 here; Java's gives -1.
			if (pos_ >= count_)
				return len == 0 ? 0 : -1;
			int n = System.Math.Min(len, count_ - pos_);
			System.Array.Copy(buf_, pos_, b, off, n);
			pos_ += n;
			return n;
		}

		public override long Skip(long n)
		{
			long k = System.Math.Max(0, System.Math.Min(n, count_ - pos_));
			pos_ += (int)k;
			return k;
		}
	}
}
