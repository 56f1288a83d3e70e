using bririlin.unity.ui;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		// 吹き出し (tx, ty は尻尾の先)
		public static void DrawFukidashi(Graphics g, int tx, int ty, int TFuki)
		{
			DrawFukidashi(g, tx, ty, TFuki, 0, 0);
		}

		public static void DrawFukidashi(Graphics g, int tx, int ty, int TFuki, int TMode)
		{
			DrawFukidashi(g, tx, ty, TFuki, TMode, 0);
		}

		// TMode, TPlus は通常の吹き出し (0) のみ
		public static void DrawFukidashi(Graphics g, int tx, int ty, int TFuki, int TMode, int TPlus)
		{
			// An out-of-range balloon index draws nothing.
			if (TFuki < 0 || TFuki >= FukiMax)
			{
				return;
			}
			// 枠の高さ18 + 尻尾
			DrawFuki(g, tx, ty - 20, TFuki);
		}

		// イベントの絵 (EventGChange(4, TGraphic) で imgEvent[0] に読み込んだ 180x80)
		public static void DrawEvent(Graphics g, int x, int y, int TGraphic)
		{
			DrawEvent(g, x, y, TGraphic, -1);
		}

		// TRyoko: 到着した旅行者 (RyokoBG)
		public static void DrawEvent(Graphics g, int x, int y, int TGraphic, int TRyoko)
		{
			int i;
			int c;
			int px;
			int goal;
			// EventTime advances once per call and drives both the jump timing and the walk-in.
			EventTime++;
			// Clipped to the 180x80 picture so walkers entering from the left are cut at its edge.
			g.SetClip(x, y, 180, 80);
			g.DrawImage(imgEvent[0], x, y, 0, 0, 180, 80);

			if (EventGraphMode == 1)
			{
				//入居 新しい住人が跳ねる
				if (EventJumpY == 0 && EventJumpPower == 0 && EventTime % 30 == 1)
				{
					// A jump starts only at rest on EventTime % 30 == 1. Heights run 6, 11, 15,
					// 18, 20, 21, 21, 20, 18, 15, 11, 6, 0, landing after 13 frames.
					EventJumpPower = 6;
				}
				EventJumpY += EventJumpPower;
				EventJumpPower--;
				if (EventJumpY <= 0)
				{
					// Zeroing both lets the start condition hold again.
					EventJumpY = 0;
					EventJumpPower = 0;
				}
				DrawHuman(g, x + 82, y + 44 - EventJumpY, HumanFace[HumanIndex], HumanBody(HumanIndex), 3);
			}
			else if (EventGraphMode == 2 || EventGraphMode == 3)
			{
				//喜ぶ人たち (2:建物 3:研究)
				c = 0;
				if (EventGraphMode == 3)
				{
					c = 2;
				}
				DrawYorokobi(g, x + 3, y + 46, 7, c, KeyAnimeT);
				DrawYorokobi(g, x + 3 + 20, y + 46 - 1, 5, c, KeyAnimeT);
				DrawYorokobi(g, x + 180 - 20, y + 46, 0, c, KeyAnimeT);
				DrawYorokobi(g, x + 180 - 20 - 20, y + 46 - 1, 2, c, KeyAnimeT);
			}
			else if (EventGraphMode == 4 && TRyoko >= 0)
			{
				//旅行者のご一行が歩いてくる
				c = 22;
				// Spacing 22 px, tightened to 19 for four or more.
				if (RyokoZyuminMax[TRyoko] >= 4)
				{
					c = 19;
				}
				for (i = 0; i < RyokoZyuminMax[TRyoko]; i++)
				{
					goal = x + 110 - c * i;
					// Each walker starts 120 px left of its goal and moves 2 px per tick, arriving
					// at EventTime 60. With i 0 and EventTime 10, px is x + 10.
					px = goal - (120 - EventTime * 2);
					if (px >= goal)
					{
						DrawHuman(g, goal, y + 44, ZyuminFace[ZyuminPointIndex[RyokoZyuminPoint[TRyoko][i]]], ZyuminBody[ZyuminPointIndex[RyokoZyuminPoint[TRyoko][i]]], 3);
					}
					else
					{
						// The walk frame changes every 6 ticks, offset 5 ticks per walker so their
						// steps differ.
						DrawHuman(g, px, y + 44, ZyuminFace[ZyuminPointIndex[RyokoZyuminPoint[TRyoko][i]]], ZyuminBody[ZyuminPointIndex[RyokoZyuminPoint[TRyoko][i]]], 3 + WalkAnime[(KeyAnimeT + 5 * i) / 6 % 4]);
					}
				}
			}
			g.ClearClip();
		}
	}
}
