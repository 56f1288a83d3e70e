// Stand-in for the bririlin framework's Property (the maker's library, not served): a save record of
// ints, longs, strings, byte arrays and nested properties, made from default values and stored as bytes
// (ToByteArray / Load, written with StreamUtil). Loading an empty record fails, so an unused save
// slot stays unused.
namespace bririlin.unity.util
{
	public class Property
	{
		public int[] ints;
		public long[] lngs;
		public string[] strs;
		public byte[][] bins;
		private Property[] props_;

		public Property(Property[] props, int[] ints, long[] lngs, string[] strs, byte[][] bins)
		{
			props_ = new Property[props.Length];
			for (int i = 0; i < props.Length; i++)
			{
				props_[i] = new Property(props[i].props_, props[i].ints, props[i].lngs, props[i].strs, props[i].bins);
			}
			this.ints = (int[])ints.Clone();
			this.lngs = (long[])lngs.Clone();
			this.strs = (string[])strs.Clone();
			this.bins = new byte[bins.Length][];
			for (int i = 0; i < bins.Length; i++)
			{
				this.bins[i] = bins[i] == null ? null : (byte[])bins[i].Clone();
			}
		}

		public byte[] ToByteArray()
		{
			java.io.ByteArrayOutputStream os = new java.io.ByteArrayOutputStream();
			StreamUtil.WriteInt(os, ints.Length);
			foreach (int v in ints)
			{
				StreamUtil.WriteInt(os, v);
			}
			StreamUtil.WriteInt(os, lngs.Length);
			foreach (long v in lngs)
			{
				StreamUtil.WriteLong(os, v);
			}
			StreamUtil.WriteInt(os, strs.Length);
			foreach (string v in strs)
			{
				StreamUtil.WriteString(os, v);
			}
			StreamUtil.WriteInt(os, bins.Length);
			foreach (byte[] v in bins)
			{
				WriteBytes(os, v ?? new byte[0]);
			}
			StreamUtil.WriteInt(os, props_.Length);
			foreach (Property p in props_)
			{
				WriteBytes(os, p.ToByteArray());
			}
			return os.ToByteArray();
		}

		// 数が既定値と違うときは、合う分だけ読み込む
		public void Load(byte[] buf)
		{
			java.io.ByteArrayInputStream bin = new java.io.ByteArrayInputStream(buf);
			int n = StreamUtil.ReadInt(bin);
			for (int i = 0; i < n; i++)
			{
				int v = StreamUtil.ReadInt(bin);
				if (i < ints.Length)
					ints[i] = v;
			}
			n = StreamUtil.ReadInt(bin);
			for (int i = 0; i < n; i++)
			{
				long v = StreamUtil.ReadLong(bin);
				if (i < lngs.Length)
					lngs[i] = v;
			}
			n = StreamUtil.ReadInt(bin);
			for (int i = 0; i < n; i++)
			{
				string v = StreamUtil.ReadString(bin);
				if (i < strs.Length)
					strs[i] = v;
			}
			n = StreamUtil.ReadInt(bin);
			for (int i = 0; i < n; i++)
			{
				byte[] v = StreamUtil.Read(bin, true);
				if (i < bins.Length)
					bins[i] = v;
			}
			n = StreamUtil.ReadInt(bin);
			for (int i = 0; i < n; i++)
			{
				byte[] v = StreamUtil.Read(bin, true);
				if (i < props_.Length)
					props_[i].Load(v);
			}
		}

		private static void WriteBytes(java.io.OutputStream os, byte[] b)
		{
			StreamUtil.WriteInt(os, b.Length);
			os.Write(b, 0, b.Length);
		}
	}
}
