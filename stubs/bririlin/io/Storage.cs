// Stand-in for the bririlin framework's Storage (the maker's library, not served): reads the game's
// resource files. Area 3 is the StreamingAssets folder (beside the running program, or the folder
// named by STREAMING_ASSETS); the area given to Setup is a folder under the data folder
// (PROGRAM_DATA, default ~/.ooedo-towns). The files here are plain: no decryption.
namespace bririlin.unity.io
{
	public class Storage
	{
		private const int AREA_STREAMING = 3;

		private static int setupArea_ = -1;
		private static string setupDir_;

		// データ保存先 (RecordStore / ScratchPad と共通)
		internal static string GetDataFolder()
		{
			string dir = System.Environment.GetEnvironmentVariable("PROGRAM_DATA");
			if (string.IsNullOrEmpty(dir))
			{
				dir = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".ooedo-towns");
			}
			System.IO.Directory.CreateDirectory(dir);
			return dir;
		}

		internal static string GetStreamingAssetsFolder()
		{
			string dir = System.Environment.GetEnvironmentVariable("STREAMING_ASSETS");
			if (string.IsNullOrEmpty(dir))
			{
				dir = System.IO.Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets");
			}
			return dir;
		}

		// num (領域の数) はこの版では使わない
		public static void Setup(int area, int num, string dir)
		{
			setupArea_ = area;
			setupDir_ = dir;
		}

		public static byte[] Read(int area, bool crypt, string name)
		{
			string dir;
			if (area == AREA_STREAMING)
			{
				dir = GetStreamingAssetsFolder();
			}
			else if (area == setupArea_)
			{
				dir = System.IO.Path.Combine(GetDataFolder(), setupDir_);
			}
			else
			{
				throw new System.IO.IOException("Storage: 領域 " + area + " は使えません");
			}
			return System.IO.File.ReadAllBytes(System.IO.Path.Combine(dir, name));
		}
	}
}
