// Stand-in for the bririlin framework's RecordStore (the maker's library, not served): MIDP-style record
// stores kept on disk under the data folder (PROGRAM_DATA, default ~/.ooedo-towns). The callers address
// records by index from 0 (system save = 0, save1 = 1, ...); on disk a record keeps its MIDP record id,
// numbered from 1 (index + 1). The records of the resource store are the files named by SetResourceFiles.
namespace bririlin.unity.io
{
	public class RecordStore
	{
		private const int RS_RESOURCE = 1;

		private static readonly object lock_ = new object();
		private static string[] resourceFiles_;

		private readonly int id_;

		private RecordStore(int id)
		{
			id_ = id;
		}

		private static string GetFolder()
		{
			return System.IO.Path.Combine(Storage.GetDataFolder(), "recordstore");
		}

		private static string GetRecordFile(int id, int index)
		{
			string name;
			if (id == RS_RESOURCE && resourceFiles_ != null && index < resourceFiles_.Length)
			{
				name = resourceFiles_[index];
			}
			else
			{
				name = (index + 1) + ".rec";
			}
			return System.IO.Path.Combine(GetFolder(), "rs" + id, name);
		}

		// レコードストアが作成済みなら true
		public static bool Setup()
		{
			return System.IO.Directory.Exists(GetFolder());
		}

		// すべてのレコードストアを空で作り直す
		public static void CreateRecordStore()
		{
			lock (lock_)
			{
				string dir = GetFolder();
				if (System.IO.Directory.Exists(dir))
				{
					System.IO.Directory.Delete(dir, true);
				}
				System.IO.Directory.CreateDirectory(dir);
			}
		}

		public static RecordStore OpenRecordStore(int id)
		{
			lock (lock_)
			{
				System.IO.Directory.CreateDirectory(System.IO.Path.Combine(GetFolder(), "rs" + id));
			}
			return new RecordStore(id);
		}

		public static byte[] ReadRecord(int id, int index)
		{
			lock (lock_)
			{
				string file = GetRecordFile(id, index);
				if (!System.IO.File.Exists(file))
				{
					throw new System.IO.IOException("RecordStore " + id + ": レコード " + (index + 1) + " がありません");
				}
				return System.IO.File.ReadAllBytes(file);
			}
		}

		public static void WriteRecord(int id, int index, byte[] data)
		{
			lock (lock_)
			{
				string file = GetRecordFile(id, index);
				if (!System.IO.File.Exists(file))
				{
					throw new System.IO.IOException("RecordStore " + id + ": レコード " + (index + 1) + " がありません");
				}
				System.IO.File.WriteAllBytes(file, data);
			}
		}

		public static void SetResourceFiles(string[] names)
		{
			resourceFiles_ = names;
		}

		public static void SetListener(object listener)
		{
		}

		// PlayerPrefs に置かれた古いデータをファイルへ移す。この版のレコードは最初からファイルなので何もしない
		public static void PreferencesToFile()
		{
		}

		public int GetNumRecords()
		{
			lock (lock_)
			{
				int n = 0;
				while (System.IO.File.Exists(GetRecordFile(id_, n)))
				{
					n++;
				}
				return n;
			}
		}

		public void AddRecord(byte[] data)
		{
			lock (lock_)
			{
				System.IO.File.WriteAllBytes(GetRecordFile(id_, GetNumRecords()), data);
			}
		}

		// size バイト分の領域を確保した空のレコードを追加する
		public void AddRecord(int size)
		{
			AddRecord(new byte[0]);
		}

		public void WriteRecord(int index, byte[] data)
		{
			WriteRecord(id_, index, data);
		}

		public void RemoveAllRecord()
		{
			lock (lock_)
			{
				int num = GetNumRecords();
				for (int i = 0; i < num; i++)
				{
					System.IO.File.Delete(GetRecordFile(id_, i));
				}
			}
		}

		// レコードは書き込み時にファイルへ保存済み
		public void CloseRecordStore()
		{
		}
	}
}
