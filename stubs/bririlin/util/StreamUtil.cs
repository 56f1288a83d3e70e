// Stand-in for the bririlin framework's StreamUtil (the maker's library, not served): reads and writes
// numbers (big-endian, as Java's DataInput/DataOutput), strings and byte arrays over the java.io streams.
namespace bririlin.unity.util
{
	public class StreamUtil
	{
		private static int ReadUnsignedByte(java.io.InputStream stream)
		{
			int b = stream.Read();
			if (b < 0)
			{
				throw new System.IO.EndOfStreamException();
			}
			return b;
		}

		private static void ReadFully(java.io.InputStream stream, byte[] buf)
		{
			int pos = 0;
			while (pos < buf.Length)
			{
				int n = stream.Read(buf, pos, buf.Length - pos);
				if (n <= 0)
				{
					throw new System.IO.EndOfStreamException();
				}
				pos += n;
			}
		}

		public static sbyte ReadByte(java.io.InputStream stream)
		{
			return (sbyte)ReadUnsignedByte(stream);
		}

		public static short ReadShort(java.io.InputStream stream)
		{
			return (short)((ReadUnsignedByte(stream) << 8) | ReadUnsignedByte(stream));
		}

		public static int ReadInt(java.io.InputStream stream)
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
			{
				v = (v << 8) | ReadUnsignedByte(stream);
			}
			return v;
		}

		public static long ReadLong(java.io.InputStream stream)
		{
			long v = 0;
			for (int i = 0; i < 8; i++)
			{
				v = (v << 8) | (long)ReadUnsignedByte(stream);
			}
			return v;
		}

		// 2バイトの長さ + UTF-8
		public static string ReadString(java.io.InputStream stream)
		{
			int len = (ReadUnsignedByte(stream) << 8) | ReadUnsignedByte(stream);
			byte[] buf = new byte[len];
			ReadFully(stream, buf);
			return System.Text.Encoding.UTF8.GetString(buf);
		}

		// withSize: 4バイトの長さが前にある。false ならストリームの終わりまで読む
		public static byte[] Read(java.io.InputStream stream, bool withSize)
		{
			if (withSize)
			{
				byte[] buf = new byte[ReadInt(stream)];
				ReadFully(stream, buf);
				return buf;
			}
			System.IO.MemoryStream ms = new System.IO.MemoryStream();
			int b;
			while ((b = stream.Read()) >= 0)
			{
				ms.WriteByte((byte)b);
			}
			return ms.ToArray();
		}

		public static void WriteByte(java.io.OutputStream stream, int v)
		{
			stream.Write(v & 0xFF);
		}

		public static void WriteShort(java.io.OutputStream stream, int v)
		{
			stream.Write((v >> 8) & 0xFF);
			stream.Write(v & 0xFF);
		}

		public static void WriteInt(java.io.OutputStream stream, int v)
		{
			for (int i = 3; i >= 0; i--)
			{
				stream.Write((v >> (i * 8)) & 0xFF);
			}
		}

		public static void WriteLong(java.io.OutputStream stream, long v)
		{
			for (int i = 7; i >= 0; i--)
			{
				stream.Write((int)((v >> (i * 8)) & 0xFF));
			}
		}

		// null は空文字列として書く
		public static void WriteString(java.io.OutputStream stream, string s)
		{
			byte[] buf = System.Text.Encoding.UTF8.GetBytes(s ?? "");
			WriteShort(stream, buf.Length);
			stream.Write(buf, 0, buf.Length);
		}
	}
}
