// Stand-in for the bririlin framework's ScratchPad (the maker's library, not served): the i-appli
// scratch pad, one file per pad under the data folder (PROGRAM_DATA, default ~/.ooedo-towns).
namespace bririlin.unity.io
{
	public class ScratchPad
	{
		public static void WriteByteArray(int pad, int offset, byte[] data)
		{
			string file = System.IO.Path.Combine(Storage.GetDataFolder(), "scratchpad" + pad + ".bin");
			using (System.IO.FileStream fs = new System.IO.FileStream(file, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write))
			{
				fs.Seek(offset, System.IO.SeekOrigin.Begin);
				fs.Write(data, 0, data.Length);
			}
		}
	}
}
