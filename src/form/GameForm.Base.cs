/*
 * Helpers shared by the game's drawing and simulation code, all working on static fields of the
 * form. The drawing routines paint sprites from image fields: a seven-frame firework, a speech
 * bubble, a scroll bar and money amounts with digit separators. The integer math gives a
 * table-based angle, a weighted distance and a floor square root. The rest manages fixed-size slot
 * tables kept in parallel arrays. AddHuman claims a free object slot and a free human slot and
 * links them, BackToHome resets a human's trip state, and DelHuman runs BackToHome before freeing
 * both slots. AddKaiwa wraps dialogue text into pages of KaiwaLine rows.
 */
using bririlin.unity.ui;
using bririlin.unity.util;
using java.lang;
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		//人描画
		/// </summary>
		public void DrawHuman2(Graphics g, int x, int y, int TFace, int TBody, int TMode, int TFire, int TFish)
		{
			DrawHuman(g, x, y, TFace, TBody, TMode, TFire, TFish);
		}


		/// <summary>
		//花火描画
		/// </summary>
		public static void DrawHanabi(Graphics g, int tx, int ty, int TTime, int TSpeed)
		{
			// TTime / TSpeed picks one of seven frames, so each frame lasts TSpeed ticks and the
			// burst repeats every 7 x TSpeed ticks; TTime 17 with TSpeed 4 gives 4 % 7 = 4. TSpeed
			// must be non-zero, as integer division by zero throws, and a negative TTime gives a
			// negative remainder that matches no branch, so nothing is drawn.
			TTime = TTime / TSpeed % 7;

			if (TTime == 0) {
				// Each frame is shifted left and up by about half its size (1 for 3 px, 5 for 11,
				// 9 for 19, 19 for 38), so the burst stays centered on (tx, ty) as it grows.
				g.DrawImage(imgEffect[0], tx - 1, ty - 1, 0, 0, 3, 3);
			}

			if (TTime == 1) {
				g.DrawImage(imgEffect[0], tx - 5, ty - 5, 0, 3, 11, 11);
			}

			if (TTime == 2) {
				g.DrawImage(imgEffect[0], tx - 9, ty - 9, 0, 14, 19, 19);
			}

			if (TTime == 3) {
				g.DrawImage(imgEffect[0], tx - 19, ty - 19, 19, 0, 38, 38);
			}

			if (TTime == 4) {
				g.DrawImage(imgEffect[0], tx - 19, ty - 19, 57, 0, 38, 38);
			}

			if (TTime == 5) {
				g.DrawImage(imgEffect[0], tx - 19, ty - 19, 57, 0, 38, 38);
				g.DrawImage(imgEffect[0], tx - 19, ty - 19, 95, 0, 38, 38);
			}

			if (TTime == 6) {
				g.DrawImage(imgEffect[0], tx - 19, ty - 19, 95, 0, 38, 38);
			}
		}

		public static void DrawFuki(Graphics g, int tx, int ty, int TFuki)
		{
			// The bubble width is W = FukiWX + 18 + FukiZWX, stitched from two 18-px-high pieces
			// of imgMain: a left piece W/2 + 1 wide from the left of the strip, and a right piece
			// W/2 wide that ends at source x 72. With FukiWX 20 and FukiZWX 0, W is 38: the left
			// piece starts at tx - 19 and the right piece starts at tx, read from source x 53.
			g.DrawImage(imgMain, tx - (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2, ty, 0, 23, (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2 + 1, 18);
			g.DrawImage(imgMain, tx - (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2 + (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) - (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2, ty, 72 - (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2, 23, (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2, 18);

			// Only indices below 150 get an inner picture, placed 9 px in from the bubble's left
			// edge and 4 px below its top plus the FukiZX/FukiZY offsets; higher indices draw the
			// empty frame and tail.
			if (TFuki < 150) {
				g.DrawImage(imgFuki, tx - (FukiWX[TFuki] + (18 + FukiZWX[TFuki])) / 2 + 9 + FukiZX[TFuki], ty + 4 + FukiZY[TFuki], FukiCX[TFuki], FukiCY[TFuki], FukiWX[TFuki], FukiWY[TFuki]);
			}

			// The 5x5 tail is centered on tx at ty + 16, overlapping the bottom of the 18-px body,
			// so (tx, ty) is the bubble's top center.
			g.DrawImage(imgMain, tx - 2, ty + 16, 72, 23, 5, 5);
		}

		public static void Print(string S)
		{
			Log.Info(S);
		}

		public void DebugPrint(string S)
		{
			// Logs only while DM_On[2] is 1, whereas Print always logs.
			if (DM_On[2] == 1) {
				Log.Info(S);
			}
		}


		//スクロールバー
		public static void DrawScrollBarY(Graphics g, int TX, int TY, int THeight, int TBarCountMax, int TFormY, int TMax)
		{
			// The track is one pixel shorter than THeight and never below 1. Tmax counts scroll
			// positions beyond the TBarCountMax visible rows (0 when all fit); the thumb is
			// THeight/(Tmax+1)+1 high and its top is THeight x TFormY/(Tmax+1) down. Example:
			// THeight 101 becomes 100, TMax 14 with 5 visible gives Tmax 9, an 11-px thumb, and at
			// TFormY 3 its top is 30 px down.
			THeight--;

			if (THeight <= 1) {
				THeight = 1;
			}

			g.SetColor(228, 214, 218);
			g.FillRect(TX, TY, 3, THeight);

			int Tmax = TMax - TBarCountMax;

			if (Tmax < 0) {
				Tmax = 0;
			}

			g.SetColor(179, 118, 95);
			g.FillRect(TX, TY + THeight * TFormY / (Tmax + 1), 3, THeight / (Tmax + 1) + 1);

			g.SetColor(255, 220, 149);
			g.FillRect(TX + 1, TY + THeight * TFormY / (Tmax + 1) + 1, 1, THeight / (1 + Tmax) + 1 - 2);
		}

		public static int DrawYen(Graphics g, int x, int y, int TYen, int TKigou, int TMode)
		{
			return DrawYen(g, x, y, TYen, TKigou, TMode, 0);
		}

		/// <summary>
		/// Draws TYen with 8-px imgNum digits and returns the width of prefix plus digits; the
		/// suffix width t1 is not included, so 1234 with TKigou 3 returns 9 + 32 = 41. TKigou 1
		/// adds a 10-px suffix, 2 a 9-px prefix, 3 both. TMode 1 right-aligns at x, -1 centers and
		/// shifts 2 px left, anything else left-aligns.
		/// </summary>
		public static int DrawYen(Graphics g, int x, int y, int TYen, int TKigou, int TMode, int TColor)
		{
			int i = 1;

			// Negative amounts are drawn as their absolute value with i = 0, which selects glyph
			// row 20 and the second prefix glyph. Negating int.MinValue leaves it negative in
			// unchecked arithmetic, so only that value reaches the else branch and gets -1.
			if (TYen < 0) {
				i = 0;
				TYen = -TYen;
			}

			int D;

			int T = 0;
			int t1 = 0;

			if (TYen >= 0) {
				string S1 = JInteger.ToString(TYen);

				if (TKigou == 1) {
					t1 = 10;
				}

				if (TKigou == 2) {
					T = 9;
				}

				if (TKigou == 3) {
					t1 = 10;
					T = 9;
				}

				int G = 0;

				// Negative amounts always use row 20; otherwise TColor 0 to 3 picks rows 0, 10, 20
				// or 30, and any other TColor keeps row 0.
				if (i == 0) {
					G = 20;
				} else if ((TColor == 0) && (i == 1)) {
					G = 0;
				} else if ((TColor == 1) && (i == 1)) {
					G = 10;
				} else if ((TColor == 2) && (i == 1)) {
					G = 20;
				} else if ((TColor == 3) && (i == 1)) {
					G = 30;
				}

				int x2 = 0;

				if (TMode == 1) {
					x2 = -(S1.Length * 8 + T + t1);
				}

				if (TMode == -1) {
					x2 = -(S1.Length * 8 + T + t1) / 2 - 2;
				}

				if (TKigou == 1 || TKigou == 3) {
					g.DrawImage(imgNum, x + x2 + T + S1.Length * 8, y, 126, G, 9, 10);
				}

				if (TKigou == 2 || TKigou == 3) {
					if (i == 1) {
						g.DrawImage(imgNum, x + x2, y, 92, G, 8, 10);
					} else {
						g.DrawImage(imgNum, x + x2, y, 100, G, 8, 10);
					}
				}

				// Digits are drawn from the right: D = 0 is the last character, and digit d comes
				// from source x 9 + 8 x d. After every third digit from the right a small mark
				// goes into the right part of that digit's cell, so 12345 shows a mark between 2
				// and 3.
				for (D = 0; D < S1.Length; D++) {
					int T1 = JInteger.ParseInt(S1.SubstringJ(S1.Length - D - 1, S1.Length - D));
					g.DrawImage(imgNum, x + x2 + (S1.Length * 8 + T) - D * 8 - 8, y, 9 + 8 * T1, G, 8, 10);

					if (D > 0 && D % 3 == 0) {
						g.DrawImage(imgNum, x + x2 + (S1.Length * 8 + T) - D * 8 - 8 + 6, y + 5, 89, G + 6, 3, 4);
					}
				}

				T += S1.Length * 8;
			} else {
				T = -1;
			}

			return T;
		}

		/// <summary>
		/// Returns the direction from (tx1, ty1) to (tx2, ty2) in degrees 0 to 359, with Y flipped
		/// so up on screen is positive; equal points return 0. Both components are scaled so the
		/// larger magnitude becomes 15, giving atantbl indices 0 to 15, and the entry, read as 4096
		/// units per turn, is converted to degrees. Example: 10 right and 5 up scales to 15 and 7,
		/// so atantbl[7][15] is used.
		/// </summary>
		public int Atan2(int tx1, int ty1, int tx2, int ty2)
		{
			int X = -tx1 + tx2;
			int Y = -(-ty1 + ty2);
			int D = 0;

			if (X == 0 && Y == 0) {
			} else {
				int X3 = X;
				int Y3 = Y;

				while (X3 < 0) {
					X3 = -X3;
				}

				while (Y3 < 0) {
					Y3 = -Y3;
				}

				if (X3 >= Y3) {
					X = X * 15 / X3;
					Y = Y * 15 / X3;
				} else {
					X = X * 15 / Y3;
					Y = Y * 15 / Y3;
				}

				// From the first-quadrant angle a: X < 0 with Y >= 0 gives 180 - a, both negative
				// gives 180 + a, X >= 0 with Y < 0 gives 360 - a; the final % 360 turns an exact
				// 360 into 0.
				if (X >= 0 && Y >= 0) {
					D = atantbl[Y][X] * 360 / 4096;
				} else if (X < 0 && Y >= 0) {
					D = -atantbl[Y][-X] * 360 / 4096 + 180;
				} else if (X < 0 && Y < 0) {
					D = atantbl[-Y][-X] * 360 / 4096 + 180;
				} else if (X >= 0 && Y < 0) {
					D = -atantbl[-Y][X] * 360 / 4096 + 360;
				}
			}

			D %= 360;
			return D;
		}

		/// <summary>
		///整数 x の '平方根' の 整数部
		/// </summary>
		internal int MyISqrt(int x)
		{
			// Newton's method for the floor square root: the first loop finds a power-of-two
			// start, then each step sets r1 to (x/r1 + r1) / 2 (+ binds tighter than >>) until r1
			// stops falling. Example x = 10: the start is 4, then 3, then 3 again, so 3 is
			// returned. Zero and negatives return 0.
			if (x <= 0) {
				return 0;
			}

			int r1 = 1;
			int r2 = x;

			while (r1 < r2) {
				r1 <<= 1;
				r2 >>= 1;
			}

			do {
				r2 = r1;
				r1 = x / r1 + r1 >> 1;
			} while (r1 < r2);

			return r2;
		}

		/// <summary>
		/// Not Euclidean: |dx| + |dy| x 150/100, rounded down, so vertical steps weigh more.
		/// Example: 4 across and 10 down gives 4 + 15 = 19.
		/// </summary>
		public int Distan(int tx1, int ty1, int tx2, int ty2)
		{
			int D = 0;

			int X = -tx1 + tx2;
			int Y = -(-ty1 + ty2);

			if (X == 0 && Y == 0) {
			} else {
				int X3 = X;
				int Y3 = Y;

				while (X3 < 0) {
					X3 = -X3;
				}

				while (Y3 < 0) {
					Y3 = -Y3;
				}

				D = X3 + Y3 * 150 / 100;
			}

			return D;
		}

		public static void DelHuman(int THumanIndex)
		{
			//住人送り返し
			BackToHome(THumanIndex);

			//詰み解除
			if (HumanBill[THumanIndex] >= 0) {
				if (HumanLastPX[THumanIndex] != 0 || HumanLastPY[THumanIndex] != 0) {
					for (int i = 0; i < HumanMax; i++) {
						if (HumanEnabled[i] == 1 && i != THumanIndex && HumanNarabuLock[i] == 1) {
							if (HumanBill[i] == HumanBill[THumanIndex]) {
								if (HumanNarabuIndex[i] >= BillInMax[HumanBill[i]]) {
									HumanNarabuIndex[i]--;
								}
							}
						}
					}
				}
			}

			//ビルに入居人数
			if (HumanMode[THumanIndex] == 2) {
				if (HumanBill[THumanIndex] >= 0 && BillEnabled[HumanBill[THumanIndex]] > 0) {
					BillInNow[HumanBill[THumanIndex]]--;

					if (BillInNow[HumanBill[THumanIndex]] < 0) {
						BillInNow[HumanBill[THumanIndex]] = 0;
						Dialog dialog = new Dialog(1, "ｴﾗｰ");
						dialog.SetText("DelHumanｴﾗｰ " + ZyuminName[HumanZyumin[THumanIndex]]);
						dialog.Show();
						Print("DelHumanｴﾗｰ " + ZyuminName[HumanZyumin[THumanIndex]]);
					}
				}
			}

			if (HumanBillWaitCount[THumanIndex] == 1) {
				HumanBillWaitCount[THumanIndex] = 0;
				BillWaitMax[HumanBill[THumanIndex]]--;
			}

			//住人や家の情報をクリア
			if (PointerMode == 2 && ObjecSyurui[PointerObjec] == 0 && THumanIndex == ObjecHuman[PointerObjec]) {
				PointerMode = 0;
			}

			ObjecEnabled[HumanObjec[THumanIndex]] = 0;
			ObjecHuman[HumanObjec[THumanIndex]] = -1;

			for (int i = 0; i < ObjecFukidasiTime[HumanObjec[THumanIndex]].Length; i++) {
				//吹き出しの情報をクリア
				ObjecFukidasiTime[HumanObjec[THumanIndex]][i] = 0;
				ObjecFukidasiIndex[HumanObjec[THumanIndex]][i] = 0;
				ObjecFukidasiPlus[HumanObjec[THumanIndex]][i] = 0;
			}

			// Friendship is stored both ways, so this human's row and its column in every other
			// row are cleared before CheckFriend runs.
			for (int i = 0; i < HumanMax; i++) {
				HumanFriend[THumanIndex][i] = 0;
			}

			for (int i = 0; i < HumanMax; i++) {
				HumanFriend[i][THumanIndex] = 0;
			}

			CheckFriend();
			ZyuminHuman[HumanZyumin[THumanIndex]] = -1;

			// The resident returns to state 2, the state AddHuman requires before it places that
			// resident again.
			if (HumanSyurui[THumanIndex] == 0) {
				ZyuminEnabled[HumanZyumin[THumanIndex]] = 2;
			} else {
				ZyuminEnabled[HumanZyumin[THumanIndex]] = 2;
			}

			HumanEnabled[THumanIndex] = 0;
			HumanMode[THumanIndex] = 0;

			//弾かれの解除
			HumanStop[THumanIndex] = 0;

			ObjecRefresh = 1;
		}

		/// <summary>
		///home
		/// </summary>
		public static void BackToHome(int t)
		{
			// CallHumanNarabuUp runs before HumanBill is cleared, so it still sees the building
			// the human was in.
			if (HumanZyumin[t] >= 0) {
				Print(ZyuminName[HumanZyumin[t]] + " 強制送還");
			}

			CallHumanNarabuUp(t);
			HumanBill[t] = -1;
			HumanBillMode[t] = 0;
			HumanBillData[t] = 0;
			HumanMode[t] = 0;
			HumanTime[t] = 0;
			HumanFish[t] = 0;

			//アクション中断
			HumanActionMode[t] = 0;

			//時間リセット
			HumanActionTime[t] = 0;
			if (HumanHome[t] >= 0) {
				// Tile index times 600 plus 300, so tile 3 gives 2100; the short cast holds only
				// up to tile 54 (32700). Humans without a home keep their position.
				HumanX[t] = (short)(BillPointX[HumanHome[t]] * 60 * 10 + 300);
				HumanY[t] = (short)(BillPointY[HumanHome[t]] * 60 * 10 + 300);
			}

			//歩行経路計算
			HumanLastPX[t] = 0;
			HumanLastPY[t] = 0;

			//表示
			HumanZX[t] = 0;
			HumanZY[t] = 0;

			//着替え
			HumanKigae[t] = 0;

			//弾かれの解除
			HumanStop[t] = 0;

			//合流の解除
			HumanGoMeet[t] = -1;
			HumanMeetHost[t] = 0;
			HumanMeetWait[t] = 0;

			//駐車場記録の初期化
			HumanBackTime[t] = 0;
			HumanCarIndex[t] = 0;
			HumanCarYoyaku[t] = 0;
			HumanCarCount[t] = 0;

			//乗り換えの情報を初期化

			HumanChangeTime[t] = 0;
			HumanChangeCar[t] = 0;

			HumanBillMax[t] = 0;
			HumanWalkLong[t] = 0;
			HumanNarabuIndex[t] = 0;
			HumanBillWaitCount[t] = 0;
			HumanNarabuNon[t] = 0;

			//移動を止めた吹き出しの情報の初期化
			HumanNextFuki[t] = 0;
			HumanNextBill[t] = -1;
			HumanRoadCancel[t] = 0;
			HumanStatus[t] = 0;
			// The object stays allocated, only hidden and lowered to height 0; DelHuman is what
			// frees it.
			ObjecVisible[HumanObjec[t]] = 0;
			ObjecTakasa[HumanObjec[t]] = 0;
		}

		public static int AddObjec(int x, int y, int cx, int cy, int wx, int wy, int sy, int kentiku, int syurui, int tx, int ty, int visible)
		{
			// On -1 from NewObjec nothing is written and -1 is returned. ObjecMax only grows, to
			// one past the highest slot used.
			int TNewIndex = NewObjec();

			if (TNewIndex >= 0) {
				ObjecEnabled[TNewIndex] = 1;
				ObjecVisible[TNewIndex] = (sbyte)visible;
				ObjecKentiku[TNewIndex] = (short)kentiku;
				ObjecSyurui[TNewIndex] = (sbyte)syurui;

				ObjecX[TNewIndex] = (short)x;
				ObjecY[TNewIndex] = (short)y;

				ObjecTX[TNewIndex] = (short)tx;
				ObjecTY[TNewIndex] = (short)ty;

				ObjecWX[TNewIndex] = (short)wx;
				ObjecWY[TNewIndex] = (short)wy;
				ObjecSY[TNewIndex] = (short)sy;
				ObjecCX[TNewIndex] = (short)cx;
				ObjecCY[TNewIndex] = (short)cy;

				if (ObjecMax <= TNewIndex) {
					ObjecMax = TNewIndex + 1;
				}

				ObjecRefresh = 1;
			}

			return TNewIndex;
		}

		public static int AddHuman(int TZyuminPoint, int TSyurui, int THomeBill)
		{
			// Returns the new human index or -1. A negative THomeBill sets home to 1 only so the
			// slot check passes; such a human keeps HumanHome -1 and gets no position. A THomeBill
			// naming a disabled building leaves home -1, so the add fails.
			int R = -1;

			int ZyuminPoint = -1;
			int i;
			int j;

			int home = -1;

			if (THomeBill >= 0) {
				if (BillEnabled[THomeBill] > 0) {
					home = THomeBill;
				}
			} else {
				home = 1;
			}

			ZyuminPoint = -1;

			if (TZyuminPoint >= 0) {
				ZyuminPoint = ZyuminPointIndex[TZyuminPoint];
			}

			//空きがある
			ObjecIndex = -1;

			for (i = 0; i < ObjecEnabled.Length; i++) {
				if (ObjecEnabled[i] == 0) {
					ObjecIndex = i;

					break;
				}
			}

			HumanIndex = -1;

			for (i = 0; i < HumanTime.Length; i++) {
				if (HumanEnabled[i] == 0) {
					HumanIndex = i;

					break;
				}
			}

			//未使用かつそのビル番号の入力は終わっている
			if (ZyuminPoint >= 0 && ZyuminEnabled[ZyuminPoint] == 2 || ZyuminPoint == -1) {
				if (ObjecIndex >= 0 && HumanIndex >= 0 && home >= 0) {
					if (ZyuminPoint >= 0) {
						ZyuminEnabled[ZyuminPoint] = 3;
						HumanZyumin[HumanIndex] = ((sbyte)ZyuminPoint);
						ZyuminHuman[ZyuminPoint] = ((sbyte)HumanIndex);
					}

					HumanEnabled[HumanIndex] = 1;
					HumanSyurui[HumanIndex] = ((sbyte)TSyurui);

					//移動を止めた吹き出しの情報の初期化
					HumanStop[HumanIndex] = 0;
					HumanGoMeet[HumanIndex] = -1;
					HumanMeetHost[HumanIndex] = 0;
					HumanMeetWait[HumanIndex] = 0;
					HumanNextFuki[HumanIndex] = 0;
					HumanNextBill[HumanIndex] = -1;
					HumanStatus[HumanIndex] = 0;

					HumanBillMax[HumanIndex] = 1;

					//滞在ビル
					HumanBill[HumanIndex] = -1;
					HumanBillMode[HumanIndex] = 0;
					HumanBillData[HumanIndex] = 0;
					HumanTempAnime[HumanIndex] = 0;
					HumanGyoretu[HumanIndex] = -1;

					//予定時間
					HumanGoTime[HumanIndex] = 0;
					HumanTime[HumanIndex] = 0;

					//駐車場記録の初期化
					HumanCarIndex[HumanIndex] = 0;
					HumanCarYoyaku[HumanIndex] = 0;
					HumanCarCount[HumanIndex] = 0;

					//エレベーター待ち時間
					HumanChangeTime[HumanIndex] = 0;
					HumanChangeCar[HumanIndex] = 0;

					for (j = 0; j < HumanHaveCar[HumanIndex].Length; j++) {
						HumanHaveCar[HumanIndex][j] = 0;
					}

					HumanHaveCar[HumanIndex][0] = 12;

					HumanFish[HumanIndex] = 0;

					//済ませたアクション
					HumanActionMode[HumanIndex] = 0;

					//アクション時間
					HumanActionTime[HumanIndex] = 0;

					//ハートの予約数
					HumanHeartIndex[HumanIndex] = 0;
					HumanHeartTime[HumanIndex] = 0;

					//移動した量
					HumanGoalLong[HumanIndex] = 0;

					//炎の状態
					HumanFireNow[HumanIndex] = 0;

					//ジャンプ
					HumanZX[HumanIndex] = 0;
					HumanZY[HumanIndex] = 0;

					//向き
					HumanDegree[HumanIndex] = 0;

					//出発時の歩行距離
					HumanWalkLong[HumanIndex] = 0;

					//ならび
					HumanNarabuIndex[HumanIndex] = 0;

					//住人の生活
					HumanTanka[HumanIndex] = 0;
					HumanChokin[HumanIndex] = 15;

					if (ZyuminPoint >= 0) {
						HumanJobIndex[HumanIndex] = ZyuminJobIndex[HumanZyumin[HumanIndex]];
					}
					HumanJobKeiken[HumanIndex] = 0;

					// Gives the resident at least level 1 in the job it starts with.
					if (ZyuminPoint >= 0 && ZyuminJobLevel[HumanZyumin[HumanIndex]][HumanJobIndex[HumanIndex]] == 0) {
						ZyuminJobLevel[HumanZyumin[HumanIndex]][HumanJobIndex[HumanIndex]] = 1;
					}

					HumanBillWaitCount[HumanIndex] = 0;
					HumanNarabuNon[HumanIndex] = 0;
					HumanRoadCancel[HumanIndex] = 0;
					HumanPNow[HumanIndex] = 0;

					HumanNarabuLock[HumanIndex] = 0;
					HumanNarabuIndex[HumanIndex] = 0;
					HumanNarabuDirec[HumanIndex] = 0;
					HumanNarabuNon[HumanIndex] = 0;
					HumanLastPX[HumanIndex] = 0;
					HumanLastPY[HumanIndex] = 0;

					for (j = 0; j < HumanMax; j++) {
						HumanFriend[HumanIndex][j] = 0;
					}

					if (ZyuminPoint >= 0) {
						HumanFace[HumanIndex] = ZyuminFace[HumanZyumin[HumanIndex]];
					}
					HumanKigae[HumanIndex] = 0;
					HumanHome[HumanIndex] = -1;

					if (THomeBill >= 0 && home >= 0) {
						HumanHome[HumanIndex] = (short)home;
						HumanX[HumanIndex] = (short)(BillPointX[HumanHome[HumanIndex]] * 60 * 10 + 300);
						HumanY[HumanIndex] = (short)(BillPointY[HumanHome[HumanIndex]] * 60 * 10 + 300);
					}

					// The human and its object point at each other; DelHuman follows HumanObjec to
					// free the object.
					HumanObjec[HumanIndex] = (short)ObjecIndex;
					ObjecHuman[ObjecIndex] = (short)HumanIndex;

					for (j = 0; j < HumanByte[0].Length; j++) {
						HumanByte[HumanIndex][j] = 0;
					}

					for (j = 0; j < HumanData[0].Length; j++) {
						HumanData[HumanIndex][j] = 0;
					}

					for (j = 0; j < HumanDayAction[0].Length; j++) {
						HumanDayAction[HumanIndex][j] = 0;
					}

					ObjecEnabled[ObjecIndex] = 1;
					ObjecTakasa[ObjecIndex] = 0;
					ObjecSY[ObjecIndex] = 28;

					ObjecSyurui[ObjecIndex] = 0;
					ObjecVisible[ObjecIndex] = 0;

					if (ObjecIndex + 1 > ObjecMax) {
						ObjecMax = ObjecIndex + 1;
					}

					ObjecRefresh = 1;
					R = HumanIndex;
					Print((ZyuminPoint >= 0 ? ZyuminName[ZyuminPoint] : "") + " 追加成功");

					// HumanMax grows to one past the highest human index used, so loops up to
					// HumanMax include the new human.
					if (HumanIndex + 1 > HumanMax) {
						HumanMax = HumanIndex + 1;
					}
				} else {
					Print((ZyuminPoint >= 0 ? ZyuminName[ZyuminPoint] : "") + " 追加失敗");
				}
			} else {
				Print(ZyuminName[ZyuminPoint] + " 追加失敗");
			}

			return R;
		}

		public static void AddEvent(int T_Mode, int T_Temp, int T_Temp2)
		{
			int i;

			// Events go into the first slot whose EventMode is 0; when all are taken the event is
			// dropped silently, and a T_Mode of 0 would leave the slot looking free.
			for (i = 0; i < EventMode.Length; i++) {
				if (EventMode[i] == 0) {
					EventMode[i] = (short)T_Mode;
					EventTemp[i] = T_Temp;
					EventTemp2[i] = T_Temp2;

					break;
				}
			}
		}

		public static void AddMessage(int TColor, int TIcon, string TText)
		{
			AddMessage(TColor, TIcon, TText, 0, 50);
		}

		public static void AddMessage(int TColor, int TIcon, string TText, int TNoSound)
		{
			AddMessage(TColor, TIcon, TText, TNoSound, 50);
		}

		public static void AddMessage(int TColor, int TIcon, string TText, int TNoSound, int TTime)
		{
			// Only one message is held, so each call replaces the text and restarts its animation.
			MessageAnime = 0;
			MessageTime = TTime;
			MessageMode = 0;
			MessageColor = TColor;
			MessageIcon = TIcon;
			MessageText = TText;
			MessageNoSound = TNoSound;
		}

		public static void AddMessageWait(int TColor, int TIcon, string TText)
		{
			AddMessageWait(TColor, TIcon, TText, 0, 60);
		}

		public static void AddMessageWait(int TColor, int TIcon, string TText, int TNoSound)
		{
			AddMessageWait(TColor, TIcon, TText, TNoSound, 60);
		}

		public static void AddMessageWait(int TColor, int TIcon, string TText, int TNoSound, int TTime)
		{
			// A waiting message replaced while still showing keeps its animation running; it
			// restarts only when none was shown.
			if (MessageWaitTime == 0) {
				MessageWaitAnime = 0;
			}

			MessageWaitTime = TTime;
			MessageWaitMode = 0;
			MessageWaitColor = TColor;
			MessageWaitIcon = TIcon;
			MessageWaitText = TText;
			MessageWaitNoSound = TNoSound;
		}

		public static void AddKaiwa(string TK, int TModori)
		{
			// "-2" is a marker that the full overload replaces with the default speaker name.
			AddKaiwa(TK, TModori, 1, 14, 4, "-2", -2, -2);
		}

		public static void AddKaiwa(string TK, int TModori, int TWindow, int TWidth, int THeight)
		{
			AddKaiwa(TK, TModori, TWindow, TWidth, THeight, string.Empty, -1, -1);
		}

		public static void AddKaiwa(string TK, int TModori, int TWindow, int TWidth, int THeight, string TName, int TFaceG, int TBodyG)
		{
			// Splits the text into KaiwaLine rows no wider than TWidth x 12 px in the current font
			// (TWidth 14 gives 168 px), in pages of THeight rows. KaiwaLine has 80 entries, so
			// text rows, page padding and the final THeight blank rows must fit in 80.
			Canvas TCanvas = Canvas.GetInstance();
			Graphics g = TCanvas.BeginPaint();
			Font f = g.GetFont();

			TK = LT(TK);

			int i;
			int j;
			int m = 0;

			KaiwaMax = 0;
			KeyPress = 0;
			KaiwaNextNews = -1;
			KaiwaName = TName;

			if (KaiwaName.Equals("-2")) {
				KaiwaName = "事情通の おひしょ";
			}

			KaiwaFaceG = TFaceG;
			KaiwaBodyG = TBodyG;

			KaiwaLine = new string[80];

			int x = 0;
			int y = 0;
			int z = 0;

			int SpaceFlg = 0;
			// Word breaks at spaces are used only outside Japanese mode and only if the text has a
			// space; z then holds the last space on the current line.
			if( (!Jp()) && TK.IndexOf(" ") >= 0){
				SpaceFlg = 1;
			}

			// x scans one character per pass, y marks the start of the current line, and
			// SubstringJ takes begin and end indices.
			while (m == 0) {
				if (x >= TK.Length) {
					KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);

					m = 1;
				} else {
					if (SpaceFlg == 1 && TK.SubstringJ(x, x + 1).Equals(" ")) {	//英語専用 単語分離
						z = x;
					}

					// '|' ends the line; '/' also pads with empty rows to the next multiple of
					// THeight, so THeight 4 after 6 rows adds 2. Both markers are skipped, as y
					// moves past them.
					if (TK.SubstringJ(x, x + 1).Equals("|")) { //改行

						KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);
						y = x + 1;
						z = 0;
					} else if (TK.SubstringJ(x, x + 1).Equals("/")) { //改ページ

						KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);

						if (KaiwaMax % THeight != 0) {
							j = THeight - KaiwaMax % THeight;

							for (i = 0; i < j; i++) {
								KaiwaLine[KaiwaMax++] = string.Empty;
							}
						}

						y = x + 1;
						z = 0;
					} else if (f.StringWidth(TK.SubstringJ(y, x)) >= TWidth * 12) {
						if (f.StringWidth(TK.SubstringJ(y, x)) > TWidth * 12) {
							if ( SpaceFlg == 1 && z > 0 &&  y != 0 ) {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, z);
								y = z + 1;
								z = 0;
							} else {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x - 1);
								y = x - 1;
								z = 0;
							}
						} else {
							if ( SpaceFlg == 1 && z > 0 && y != 0 ) {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, z);
								y = z + 1;
								z = 0;
							} else {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);
								y = x;
								z = 0;
							}
						}
					}
				}

				x++;
			}

			//ページ数合わせ
			for (i = 0; i < THeight; i++) {
				KaiwaLine[KaiwaMax + i] = string.Empty;
			}

			KaiwaPage = 0;
			KaiwaMoforiForm = TModori;

			if (TWindow == 1) {
				ModeForm = 14;
			}
		}

		public static void AddKaiwa_Ryokyaku(string TK, int TModori, int TWindow, int TWidth, int THeight, string TName, int TFaceG, int TBodyG)
		{
			// Same splitting as AddKaiwa, except that spaces are tracked whenever the game is not
			// in Japanese mode, and a space break is also allowed on a line starting at 0.
			Canvas TCanvas = Canvas.GetInstance();
			Graphics g = TCanvas.GetGraphicsInstance();
			Font f = g.GetFont();

			TK = LT(TK);

			int i;
			int j;
			int m = 0;

			KaiwaMax = 0;
			KeyPress = 0;
			KaiwaNextNews = -1;
			KaiwaName = TName;

			if (KaiwaName.Equals("-2")) {
				KaiwaName = "事情通の おひしょ";
			}

			KaiwaFaceG = TFaceG;
			KaiwaBodyG = TBodyG;

			KaiwaLine = new string[80];

			int x = 0;
			int y = 0;
			int z = 0;

			while (m == 0) {
				if (x >= TK.Length) {
					KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);

					m = 1;
				} else {
					if (!Jp() && TK.SubstringJ(x, x + 1).Equals(" ")) {	//英語専用 単語分離
						z = x;
					}

					if (TK.SubstringJ(x, x + 1).Equals("|")) { //改行

						KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);
						y = x + 1;
					} else if (TK.SubstringJ(x, x + 1).Equals("/")) { //改ページ
						KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);

						if (KaiwaMax % THeight != 0) {
							j = THeight - KaiwaMax % THeight;

							for (i = 0; i < j; i++) {
								KaiwaLine[KaiwaMax++] = string.Empty;
							}
						}

						y = x + 1;
					} else if (f.StringWidth(TK.SubstringJ(y, x)) >= TWidth * 12) {
						if (f.StringWidth(TK.SubstringJ(y, x)) > TWidth * 12) {
							if ( !Jp() && z > 0 ) {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, z);
								y = z + 1;
								z = 0;
							} else {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x - 1);
								y = x - 1;
							}
						} else {
							if ( !Jp() && z > 0 ) {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, z);
								y = z + 1;
								z = 0;
							} else {
								KaiwaLine[KaiwaMax++] = TK.SubstringJ(y, x);
								y = x;
							}
						}
					}
				}

				x++;
			}

			//ページ数合わせ
			for (i = 0; i < THeight; i++) {
				KaiwaLine[KaiwaMax + i] = string.Empty;
			}

			KaiwaPage = 0;
			KaiwaMoforiForm = TModori;

			if (TWindow == 1) {
				ModeForm = 14;
			}
		}

		public static int NewObjec()
		{
			// Does not claim the slot, so the caller must set ObjecEnabled before the next search.
			int TIndex = -1;

			for (int i = 0; i < ObjecEnabled.Length; i++) {
				if (ObjecEnabled[i] == 0) {
					TIndex = i;

					break;
				}
			}

			return TIndex;
		}

		public static int MapNedan(int TX, int TY)
		{
			int R = 0;

			int E = 100;

			R = R * E / 100;

			return R;
		}

		public static int CallHumanKokudaka(int TIndex)
		{
			// Home value from CallBillKokudaka plus the resident's job levels weighted 5, 6, 2, 10
			// and 15 for jobs 0 to 4; working job 3 multiplies by 1.5 and job 4 by 2, rounded
			// down. Example: 100 plus levels 1, 0, 0, 2, 0 gives 125, and 187 in job 3.
			int G = 0;
			G += CallBillKokudaka(HumanHome[TIndex]);

			G += ZyuminJobLevel[HumanZyumin[TIndex]][0] * 5;
			G += ZyuminJobLevel[HumanZyumin[TIndex]][1] * 6;
			G += ZyuminJobLevel[HumanZyumin[TIndex]][2] * 2;
			G += ZyuminJobLevel[HumanZyumin[TIndex]][3] * 10;
			G += ZyuminJobLevel[HumanZyumin[TIndex]][4] * 15;

			if (HumanJobIndex[TIndex] == 3) {
				G = G * 15 / 10;
			}

			if (HumanJobIndex[TIndex] == 4) {
				G = G * 20 / 10;
			}

			return G;
		}
	}
}
