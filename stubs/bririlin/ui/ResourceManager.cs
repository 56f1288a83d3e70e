// Stand-in for the bririlin framework's ResourceManager (the maker's library, not served): loads a resource
// file into the arrays the code indexes: img (Image), seb (sprite sets) and sound (Sound). Images are blank
// placeholders of the given size.
//
// Resource file format (plain UTF-8 text, one entry a line; '#' starts a comment, blank lines are skipped):
//   img W H [N]                          N images (default 1) of W x H, appended to img[]
//   seb                                  starts the next sprite set of seb[]
//   spr F I SX SY W H OX OY              a sprite of the last sprite set in frame F: part (SX,SY,W,H) of
//                                        img[I] drawn at offset (OX,OY); I = -1 is an empty sprite
//   sound NAME [N]                       N sounds (default 1) named NAME, appended to sound[]
using System.Collections.Generic;
using bririlin.unity.io;

namespace bririlin.unity.ui
{
	public class ResourceManager
	{
		public Image[] img = new Image[0];
		public Seb[] seb = new Seb[0];
		public Sound[] sound = new Sound[0];

		// 7つの引数はフレームワークの読み込み用の指定 (コードはすべて null を渡す; ここでは使わない)
		public ResourceManager(object arg0, object arg1, object arg2, object arg3, object arg4, object arg5, object arg6)
		{
		}

		public ResourceManager SetRecordNameBits(int bits)
		{
			return this;
		}

		// 名前で読む: StreamingAssets の NAME.dat
		public void Load(string name, int area)
		{
			Load(Storage.Read(3, false, name + ".dat"), area);
		}

		public void Load(byte[] data, int area)
		{
			List<Image> imgs = new List<Image>();
			List<Seb> sebs = new List<Seb>();
			List<Sound> sounds = new List<Sound>();
			string text = System.Text.Encoding.UTF8.GetString(data);
			foreach (string line in text.Split('\n'))
			{
				string l = line;
				int comment = l.IndexOf('#');
				if (comment >= 0)
				{
					l = l.Substring(0, comment);
				}
				string[] w = l.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0)
				{
					continue;
				}
				switch (w[0])
				{
				case "img":
					for (int i = 0, n = (w.Length > 3) ? int.Parse(w[3]) : 1; i < n; i++)
					{
						imgs.Add(new Image(int.Parse(w[1]), int.Parse(w[2])));
					}
					break;
				case "seb":
					sebs.Add(new Seb(this));
					break;
				case "spr":
					int[] spr = new int[8];
					for (int i = 1; i < 8; i++)
					{
						spr[i] = int.Parse(w[i + 1]);
					}
					sebs[sebs.Count - 1].Add(int.Parse(w[1]), spr);
					break;
				case "sound":
					for (int i = 0, n = (w.Length > 2) ? int.Parse(w[2]) : 1; i < n; i++)
					{
						sounds.Add(new Sound(w[1]));
					}
					break;
				default:
					throw new System.IO.IOException("ResourceManager: unknown entry '" + w[0] + "'");
				}
			}
			img = imgs.ToArray();
			seb = sebs.ToArray();
			sound = sounds.ToArray();
		}

		public void DrawSeb(Graphics g, float x, float y, int index, int frame)
		{
			seb[index].DrawFrame(g, x, y, img, frame);
		}

		public void Dispose()
		{
			img = new Image[0];
			seb = new Seb[0];
			sound = new Sound[0];
		}
	}
}
