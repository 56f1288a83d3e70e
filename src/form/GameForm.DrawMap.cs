/*
 * Draws the map overlays for one frame onto g: a cursor sprite and blue tile outline, an explosion
 * animation, the balloons above each visible object, and clouds with their shadows. Every map cell
 * uses the same isometric projection: screen x is X*30 - Y*30 - CameraX, and screen y is X*15 +
 * Y*15 - 15*(MapTakasa/20) - CameraY. The method also changes state while it draws. It advances
 * BombTime, recounts ObjecFukiNow and BillHomeMax, and can set EventCall[11] and queue an event.
 * Each temporary font and render mode is put back to the saved font or to mode 0 before the next
 * element is drawn.
 */
using bririlin.unity.ui;





using main;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		public void _draw2(Graphics g)
		{
			// Shared scratch counters. Each section below resets them before use, so a value left
			// by one section has no meaning in the next.
			int i, j, k, m;
			// The current font is saved here so that each temporary 10 px balloon font can be
			// swapped back after its text is drawn.
			Font fo = g.GetFont(null);
			bool isRandomToWa = AppData.GetInstance().sysSave_.ints[13] == 1; //横丁モードか判断
			// 色々
			if (ModeForm == 0 && ModeMenu == 0)
			{
				// The cursor and the tile outline appear only while PointerTime is positive and
				// neither a form nor a menu is open.
				if (PointerTime > 0)
				{
					// カーソル
					g.DrawImage(imgMain, -CameraX + PointerX, -CameraY + PointerY, 147, 0, 11, 19);
					// カーソル
					if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < (MapMaxY - 2))
					{
						// PointerMode 1 outlines whatever tile is pointed at. PointerMode 3
						// outlines the tile only if it passes the removal test further down.
						if (PointerMode == 1)
						{
							// MapTakasa packs two values into one number: the remainder mod 20
							// selects a row of MTakasaBox, and the quotient by 20 is a height step
							// of 15 px. A remainder of 0 draws no outline. For example, 47 selects
							// row 7 and raises the outline by 30 px.
							if (MapTakasa[PointX][PointY] % 20 == 0)
							{
							}
							else
							{
								//枠
								g.SetColor(0, 0, 255);
								// The four lines join offset pairs from the selected MTakasaBox
								// row: (0,1)-(2,3), (4,5)-(6,7), (0,1)-(8,9) and (10,11)-(6,7).
								// Each is drawn 10 px higher, relative to the tile origin. With
								// PointX 5 and PointY 3 that origin is (60 - CameraX, 120 -
								// CameraY).
								g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][2], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][3] - 10, 1);
								g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][4], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][5] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10, 1);
								g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][8], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][9] - 10, 1);
								g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][10], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][11] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10, 1);
							}
						}
						else if (PointerMode == 3) //撤去
						{
							// The tile's MapData value is used directly as an index into the Bill
							// arrays.
							int index = MapData[PointX][PointY];
							i = 0;
							// BillHomeMax is rebuilt from zero on every frame, so it always
							// matches the current residents.
							for (; i < BillMax; i++)BillHomeMax[i] = 0; //屋台入っているかどうか
							i = 0;
							// Counts, for each bill, the enabled humans whose HumanHome points to
							// it. A negative HumanHome means no home and is skipped.
							for (; i < HumanMax; i++) //住宅入っているかどうか
								if (HumanEnabled[i] > 0 && HumanHome[i] >= 0)BillHomeMax[HumanHome[i]]++; 
							// The outline is kept only if the bill is enabled, has BillKouzi equal
							// to 0, has a kentiku whose KentikuMode is 8, and has no residents.
							// Failing any one of these sets index to -1 and hides the outline.
							if ((BillEnabled[index] > 0 && BillKouzi[index] == 0 && (KentikuMode[BillKentiku[index]] == 8 && BillHomeMax[index] == 0))){
							}else index = -1;
							if (index >= 0)
							{
								if (MapTakasa[PointX][PointY] % 20 == 0)
								{
								}
								else
								{
									//枠
									g.SetColor(0, 0, 255);
									// The outline is drawn with the same four lines as in
									// PointerMode 1.
									g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][2], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][3] - 10, 1);
									g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][4], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][5] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10, 1);
									g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][0], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][8], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][9] - 10, 1);
									g.DrawLine(-CameraX + PointX * 30 - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][10], -CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][11] - 10, -CameraX + (PointX * 30) - (PointY * 30) + MTakasaBox[MapTakasa[PointX][PointY] % 20][6], (-CameraY + PointX * 15 + PointY * 15 - 15 * ((MapTakasa[PointX][PointY]) / 20)) + MTakasaBox[MapTakasa[PointX][PointY] % 20][7] - 10, 1);
								}
							}
						}
					}
				}
			}
			// 爆発
			if (BombTime > 0)
			{
				// i sets the last pass of the loop below. Shapes 1 and 2 get three passes, shape 3
				// gets five, and any other shape gets two.
				i = 1;
				if (BombKatati == 1 || BombKatati == 2) i = 2;
				else if (BombKatati == 3) i = 4;
				for (j = 0; j < i + 1; j++)
				{
					// k and m are tile offsets in X and Y from the blast origin. Every pass starts
					// again from (0,0).
					k = 0; m = 0;
					// Shape 1 adds the tile at (-1,0), shape 2 adds (0,-1), and shape 3 adds
					// (-1,0), (0,-1) and (-1,-1) to make a 2x2 block. Every other pass keeps the
					// origin tile.
					if (j == 1) if (BombKatati == 1 || BombKatati == 3) k = -1;
					if (j == 1 && BombKatati == 2) m = -1;
					if (j == 2 && BombKatati == 3) m = -1;
					if (j == 3 && BombKatati == 3) { k = -1; m = -1; }
					// BombTime picks the sprite frame. Values 1-3 give the 55x38 frame, 4-6 the
					// 69x43 frame and 7-9 the 88x48 frame. Each larger frame is shifted left and
					// up so it stays centred. Every cell takes its height from the origin tile's
					// MapTakasa.
					if (BombTime <= 3)
					{
						// One sprite is drawn for each pass, at the cell the pass has moved to.
						g.DrawImage(imgDestruct, -CameraX + (BombX + k) * 30 - ((BombY + m) * 30) + 2, -CameraY + (BombX + k) * 15 + (BombY + m) * 15 - 6 - 15 * ((MapTakasa[BombX][BombY]) / 20), 0, 0, 55, 38);
					}
					else if (BombTime <= 6)
					{
						g.DrawImage(imgDestruct, -CameraX + (BombX + k) * 30 - ((BombY + m) * 30) - 2, -CameraY + (BombX + k) * 15 + (BombY + m) * 15 - 8 - 15 * ((MapTakasa[BombX][BombY]) / 20), 0 + 55, 0, 69, 43);
					}
					else if (BombTime <= 9)
					{
						g.DrawImage(imgDestruct, -CameraX + (BombX + k) * 30 - ((BombY + m) * 30) - 13, -CameraY + (BombX + k) * 15 + (BombY + m) * 15 - 11 - 15 * ((MapTakasa[BombX][BombY]) / 20), 0 + 124, 0, 88, 48);
					}
				}
				// The timer advances inside the draw itself. An explosion started at 1 therefore
				// shows for nine drawn frames and then resets to 0 at 10, which stops it.
				BombTime++;
				if (BombTime >= 10) BombTime = 0;
			}
			// オブジェクト
			ObjecFukiNow = 0;
			// Objects are visited through ObjecUpDown instead of by raw index, so that array sets
			// the order in which the balloons are painted.
			i = 0;
			for (; i < ObjecMax; i++)
			{
				// The loop counts up to ObjecMax, but the enabled check and all reads use the
				// remapped index ObjecUpDown[i].
				if (ObjecEnabled[ObjecUpDown[i]] == 1)
				{
					// An object is skipped unless its box overlaps the screen. The top bound is
					// 22, not 0, so an object whose box ends at or above y 22 is skipped.
					if (-CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] > 0 && -CameraX + ObjecX[ObjecUpDown[i]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] > 22 && -CameraY + ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]] < DisplayY)
					{
						// drawn becomes 1 when any slot shows a balloon. Slot 0 wins over slots 1
						// and 2, and slot 1 wins over slot 2, but slots 4, 5 and kind-0 slot 3 are
						// drawn regardless and also set it.
						int drawn = 0;

						// 良いね
						if (ObjecFukidasiTime[ObjecUpDown[i]][0] > 0)
						{
							drawn = 1;
							// A negative index draws nothing, but drawn is still set, so slots 1
							// and 2 stay hidden while the slot 0 timer runs.
							int index = ObjecFukidasiIndex[ObjecUpDown[i]][0];
							if (index >= 0)
							{
								// The balloon is anchored at the object's horizontal centre and at
								// its top edge after the height is subtracted.
								int tx = -CameraX + (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2);
								int ty = -CameraY + (ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) + 6;

								// The offset depends on ObjecSyurui. Kinds 0 and 2 are raised by
								// 27 px, and kind 1 is raised by 14 px. Kind 1 is also shifted
								// right by 16 px when its building's KentikuKatati is 1 or 2. Kind
								// 1 and any kind above 2 bob up and down.
								if (ObjecSyurui[ObjecUpDown[i]] == 0)
								{
									tx = tx;
									ty -= 27;
								}
								else if (ObjecSyurui[ObjecUpDown[i]] == 1)
								{
									if (KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[i]]]] == 1 || KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[i]]]] == 2)
									{
										tx += 16;
										ty -= 14;
									}
									else
									{
										tx = tx;
										ty -= 14;
									}
									// (KeyAnimeT/6)%2 alternates between 0 and 1 every 6 ticks,
									// which gives a 1 px bob.
									ty -= (KeyAnimeT / 6) % 2;
								}
								else if (ObjecSyurui[ObjecUpDown[i]] == 2)
								{
									ty -= 27;
								}
								else
								{
									tx = tx;
									ty -= (KeyAnimeT / 6) % 2;
								}
								// The 20 px added here cancels most of the raise above. Kind 0
								// ends up 27 - 20 - 6 = 1 px above the object's top.
								DrawFukidashi(g, tx, ty + 20, index, 0, 0);
							}
						}
						// 持ち物変化
						if (ObjecFukidasiTime[ObjecUpDown[i]][1] > 0 && drawn == 0)
						{
							int time = ObjecFukidasiTime[ObjecUpDown[i]][1];
							// wa is a rise curve indexed by time - 2 and clamped to 0..6. At time
							// 5, j is 3, so the balloon sits 18 px higher.
							int[] wa = { 0, 8, 16, 18, 20, 20, 18 };
							int ya = 0;
							j = (time - 2);
							if (j < 0) j = 0;
							if (j >= wa.Length) j = wa.Length - 1;
							ya = wa[j];
							drawn = 1;
							int index = ObjecFukidasiIndex[ObjecUpDown[i]][1] % 10;
							int tx = -CameraX + (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2);
							int ty = -CameraY + (ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - ya - 1;

							int w = 0;
							// The background width is 5 px until time 9. It then widens in steps
							// to 25, 38 and 51 px, and the background is drawn centred on tx.
							w = 5;


							if (ObjecFukidasiPlus[ObjecUpDown[i]][1] >= 0)
							{
								if (time == 9) w = 25;
								if (time == 10) w = 38;
								if (time >= 11) w = 51;
							}
							else
							{
								if (time == 9) w = 25;
								if (time == 10) w = 38;
								if (time >= 11) w = 51;
							}
							// 背景
							g.DrawImage(imgDataIcon, tx - w / 2, ty, 0, 41, w, 17);

							// Text and icon appear only from time 9, once the background has
							// started to widen.
							if (time >= 9)
							{
								if (ObjecFukidasiPlus[ObjecUpDown[i]][1] >= 0)
								{
									// A 10 px font is set just for this label, and the saved font
									// fo is restored right after it. Without that, the later
									// DrawYen calls would inherit the small font.
									bririlin.unity.ui.Font fo2 = new bririlin.unity.ui.Font();
									fo2.SetSize(10, true);
									g.SetFont(fo2);
									g.SetColor(12, 69, 251);
									// The slot index mod 10 picks the FukiText2 entry. The same
									// reduction was applied to index above.
									g.DrawString(LT(FukiText2[ObjecFukidasiIndex[ObjecUpDown[i]][1] % 10]), tx - 23 + 8, ty + 4);
									g.SetFont(fo);
									// A non-negative ObjecFukidasiPlus draws the 14x14 icon at
									// source (52,42). A negative one draws the 21x13 icon at
									// (66,43) instead.
									g.DrawImage(imgDataIcon, tx - 23 + 9 + 22, ty, 52, 42, 14, 14);
								}
								else
								{
									bririlin.unity.ui.Font fo2 = new bririlin.unity.ui.Font();
									fo2.SetSize(10, true);
									g.SetFont(fo2);
									g.SetColor(12, 69, 251);
									g.DrawString(LT(FukiText2[ObjecFukidasiIndex[ObjecUpDown[i]][1] % 10]), tx - 23 + 8, ty + 4);
									g.SetFont(fo);
									g.DrawImage(imgDataIcon, tx - 25 + 7 + 22, ty + 3, 66, 43, 21, 13);
								}
							}
						}
						// 年齢&名前
						if (ObjecFukidasiTime[ObjecUpDown[i]][2] > 0 && drawn == 0)
						{
							drawn = 1;
							int tx = -CameraX + (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2);
							int ty = -CameraY + (ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 21;

							// The width is 33 when |value| is at most 9 and 43 when it is 10 or
							// more, which leaves room for one or two digits.
							int w = 19;
							if (ObjecFukidasiPlus[ObjecUpDown[i]][2] >= 10 || ObjecFukidasiPlus[ObjecUpDown[i]][2] <= -10) w += 24;
							else w += 14;
							// The balloon is made of a left half cut from source x 0 and a right
							// half that ends at source x 72, plus a 5x5 tail. With w 33 the total
							// is 47: the left part is 24 px wide and starts at tx - 23, and the
							// right part is 23 px wide and starts at tx + 1, cut from x 49.
							g.DrawImage(imgMain, tx - (w + 14) / 2, ty, 0, 23, (w + 14) / 2 + 1, 18);
							g.DrawImage(imgMain, tx - (w + 14) / 2 + (w + 14) - (w + 14) / 2, ty, 72 - (w + 14) / 2, 23, (w + 14) / 2, 18);
							g.DrawImage(imgMain, tx - 2, ty + 16, 72, 23, 5, 5);
							// 赤く
							int a = DrawYen(g, tx - (w + 14) / 2 + 23, ty + 4, ObjecFukidasiPlus[ObjecUpDown[i]][2], 2, 0, 1);
							// The icon is picked from a row of 16 px cells by the slot 3 index:
							// index 2 reads source x 32.
							g.DrawImage(imgDataIcon, tx - (w + 14) / 2 + 5, ty, 0 + 16 * ObjecFukidasiIndex[ObjecUpDown[i]][2], 16, 16, 16);
						}
						// スタック
						if (ObjecFukidasiTime[ObjecUpDown[i]][3] > 0)
						{
							if (ObjecSyurui[ObjecUpDown[i]] == 0)
							{
								drawn = 1;
								// ue is a bounce curve that rises by 2 per tick to 10 and then
								// falls back to 0. Time values past its end are clamped to the
								// last entry.
								int[] ue = { 0, 2, 4, 6, 8, 10, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 0, 0, 0, 0 };
								sbyte[] getTakasa = new sbyte[3];
								j = ObjecFukidasiTime[ObjecUpDown[i]][3];
								if (j >= ue.Length - 1) j = ue.Length - 1;
								getTakasa[0] = (sbyte)ue[j];//SCALE
								int tx = -CameraX + (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2);
								int ty = -CameraY + (ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 14;

								int waku = 40;
								j = ObjecFukidasiTime[ObjecUpDown[i]][3] - 1;
								if (j >= ue.Length - 1) j = ue.Length - 1;

								if (j >= 0)
								{
									// The frame uses the previous tick's height, ue[time-1]. Only
									// index 1 draws anything here.
									getTakasa[1] = (sbyte)ue[j]; //SCALE - 1
									//枠
									if (ObjecFukidasiIndex[ObjecUpDown[i]][3] == 1)
									{
										g.DrawImage(imgMain, tx + 3 - waku / 2, ty - getTakasa[1], 19, 213, 40, 15); //SCALE - 1
									}
								}
							}
							else if (ObjecSyurui[ObjecUpDown[i]] == 1 || ObjecSyurui[ObjecUpDown[i]] == 2)
							//横丁
							{
								//横丁オジェクト
								int tx = -CameraX + (BillPointX[ObjecBill[ObjecUpDown[i]]] * 30 - BillPointY[ObjecBill[ObjecUpDown[i]]] * 30) + 30;
								// Kinds 1 and 2 take their anchor from the bill's map tile, not
								// from the object's pixel position, and raise it by that tile's
								// height step.
								int ty = -CameraY + BillPointX[ObjecBill[ObjecUpDown[i]]] * 15 + BillPointY[ObjecBill[ObjecUpDown[i]]] * 15 - 26 - ((MapTakasa[BillPointX[ObjecBill[ObjecUpDown[i]]]][BillPointY[ObjecBill[ObjecUpDown[i]]]] / 20) * 15);
								if (ObjecFukidasiIndex[ObjecUpDown[i]][3] == 0)
								{
									//評価
									if (ObjecFukidasiPlus[ObjecUpDown[i]][3] > 0)
									{
										// The effect frame advances every 4 ticks. Values up to 9
										// use the four frames of imgEffect[2] for j 0-3. Larger
										// values use the five frames of imgEffect[1] for j 1-5,
										// each with its own height.
										j = ObjecFukidasiTime[ObjecUpDown[i]][3] / 4;
										if (ObjecFukidasiPlus[ObjecUpDown[i]][3] <= 9)
										{
											if (j == 0) g.DrawImage(imgEffect[2], tx - 15 - 2, ty + 26 - 10, 0 + 30 * 1, 0, 30, 37);
											else if (j == 1) g.DrawImage(imgEffect[2], tx - 15 - 2, ty + 26 - 10, 0 + 30 * 2, 0, 30, 37);
											else if (j == 2) g.DrawImage(imgEffect[2], tx - 15 - 2, ty + 26 - 10, 0 + 30 * 3, 0, 30, 37);
											else if (j == 3) g.DrawImage(imgEffect[2], tx - 15 - 2, ty + 26 - 10, 0 + 30 * 4, 0, 30, 37);
										}
										else
										{
											if (j == 1) g.DrawImage(imgEffect[1], tx - 30, ty + 26, 0 + 60 * 0, 0, 60, 28);
											else if (j == 2) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 1, 0 + 60 * 0, 0 + 28, 60, 29);
											else if (j == 3) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 13, 0 + 60 * 0, 0 + 57, 60, 41);
											else if (j == 4) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 19, 0 + 60 * 0, 0 + 98, 60, 47);
											else if (j == 5) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 9, 0 + 60 * 0, 0 + 145, 60, 37);
										}

										// The label appears at time 4 and rises along ue. Its
										// offset is ue[time-4] - 10, so at time 6 it is 9 - 10 =
										// -1, which puts it 1 px lower than the base.
										int[] ue = { 3, 6, 9, 11, 13, 15, 16 };
										sbyte[] getTakasa = new sbyte[3];
										j = ObjecFukidasiTime[ObjecUpDown[i]][3] - 4;
										if (j >= ue.Length - 1) j = ue.Length - 1;
										if (j >= 0) {
											getTakasa[0] = (sbyte)(ue[j] - 10);//SCALE
											int w = 32;
											// The label widens from 32 to 40 px for two-digit
											// values.
											if (ObjecFukidasiPlus[ObjecUpDown[i]][3] >= 10) w = 40;
											g.DrawImage(imgDataIcon, tx - (w + 14) / 2, ty - getTakasa[0] + 12, 4, 42, (w + 16) / 2 + 1, 17);
											g.DrawImage(imgDataIcon, tx - (w + 14) / 2 + (w + 14) - (w + 14) / 2, ty - getTakasa[0] + 12, 51 - (w + 14) / 2, 42, (w + 14) / 2, 17);
											bririlin.unity.ui.Font fo2 = new bririlin.unity.ui.Font();
											fo2.SetSize(10, true);
											g.SetFont(fo2);
											g.SetColor(12, 69, 251);
											g.DrawString(LT("石高 "), tx - (w + 14) / 2 + 4, ty - getTakasa[0] + 12 + 3);
											g.SetFont(fo);
											// Values up to 5 pass 0 as DrawYen's last argument,
											// and larger values pass 3.
											if (ObjecFukidasiPlus[ObjecUpDown[i]][3] <= 5)
											{
												int a = DrawYen(g, tx - (w + 14) / 2 + 4 + 21, ty - getTakasa[0] + 4 + 12 - 1, ObjecFukidasiPlus[ObjecUpDown[i]][3], 2, 0, 0);
											}
											else
											{
												int a = DrawYen(g, tx - (w + 14) / 2 + 4 + 21, ty - getTakasa[0] + 4 + 12 - 1, ObjecFukidasiPlus[ObjecUpDown[i]][3], 2, 0, 3);
											}
										}
											
									}
									else
									{
										// A value of 0 or less makes the label sink. Its offset
										// falls from ue[0] + 2 = 12, clamped at ue[8] + 2 = 3 from
										// time 8 on. A value of -10 or below widens it to 45 px.
										int[] ue = { 10, 9, 8, 7, 6, 5, 4, 3, 2, 1 };
										sbyte[] getTakasa = new sbyte[3];
										j = ObjecFukidasiTime[ObjecUpDown[i]][3];
										if (j >= ue.Length - 1) j = ue.Length - 1;
										getTakasa[0] = (sbyte)(ue[j] + 2);//SCALE
										int w = 37;
										if (ObjecFukidasiPlus[ObjecUpDown[i]][3] <= -10) w = 45;
										g.DrawImage(imgDataIcon, tx - (w + 14) / 2, ty - getTakasa[0] + 12, 4, 42, (w + 16) / 2 + 1, 17);
										g.DrawImage(imgDataIcon, tx - (w + 14) / 2 + (w + 14) - (w + 14) / 2, ty - getTakasa[0] + 12, 51 - (w + 14) / 2, 42, (w + 14) / 2, 17);
										bririlin.unity.ui.Font fo2 = new bririlin.unity.ui.Font();
										fo2.SetSize(10, true);
										g.SetFont(fo2);
										g.SetColor(12, 69, 251);
										g.DrawString(LT("石高 "), tx - (w + 14) / 2 + 6, ty - getTakasa[0] + 12 + 4);
										g.SetFont(fo);
										int a = DrawYen(g, tx - (w + 14) / 2 + 6 + 23, ty - getTakasa[0] + 4 + 12 - 1, ObjecFukidasiPlus[ObjecUpDown[i]][3], 2, 0, 1);
									}
								}
								else if (ObjecFukidasiIndex[ObjecUpDown[i]][3] == 1 && ObjecSyurui[ObjecUpDown[i]] == 1)
								{
									// This uses the same five-frame imgEffect[1] sequence as the
									// large-value rating above. It is drawn only for kind 1 with
									// index 1.
									j = ObjecFukidasiTime[ObjecUpDown[i]][3] / 4;
									if (j == 1) g.DrawImage(imgEffect[1], tx - 30, ty + 26, 0 + 60 * 0, 0, 60, 28);
									else if (j == 2) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 1, 0 + 60 * 0, 0 + 28, 60, 29);
									else if (j == 3) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 13, 0 + 60 * 0, 0 + 57, 60, 41);
									else if (j == 4) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 19, 0 + 60 * 0, 0 + 98, 60, 47);
									else if (j == 5) g.DrawImage(imgEffect[1], tx - 30, ty + 26 - 9, 0 + 60 * 0, 0 + 145, 60, 37);
									// The label appears from time 16 and rises from 7 to 13 px
									// above the anchor.
									int[] ue = { 1, 2, 3, 4, 5, 6, 7 };
									sbyte[] getTakasa = new sbyte[3];
									j = ObjecFukidasiTime[ObjecUpDown[i]][3] - 16;
									if (j >= ue.Length - 1) j = ue.Length - 1;
									if (j >= 0) {
										getTakasa[0] = (sbyte)(ue[j] + 6);//SCALE
										int w = 30;
										g.DrawImage(imgDataIcon, tx - (w + 14) / 2, ty - getTakasa[0], 4, 42, (w + 16) / 2 + 1, 17);
										g.DrawImage(imgDataIcon, tx - (w + 14) / 2 + (w + 14) - (w + 14) / 2, ty - getTakasa[0], 51 - (w + 14) / 2, 42, (w + 14) / 2, 17);
										bririlin.unity.ui.Font fo2 = new bririlin.unity.ui.Font();
										fo2.SetSize(10, true);
										g.SetFont(fo2);
										g.SetColor(12, 69, 251);
										g.DrawString(LT("横丁"), tx - (w + 14) / 2 + 6 + 7, ty - getTakasa[0] + 3);
										g.SetFont(fo);
									}	
									//会話
									if (ObjecFukidasiTime[ObjecUpDown[i]][3] == 39 && EventCall[11] == 0)
									{
										EventCall[11] = 1;
										AddEvent(17, 11, 0);
									}
								}
							}
						}
						// 入れた
						if (ObjecFukidasiTime[ObjecUpDown[i]][4] > 0)
						{
							drawn = 1;
							// taka bounces the label up to 10 px and settles at 3. Time values
							// past its end use the last entry.
							int[] taka = { 2, 4, 6, 8, 9, 10, 10, 9, 8, 7, 6, 5, 4, 3, 3, 3 };
							j = ObjecFukidasiTime[ObjecUpDown[i]][4];
							if (j >= taka.Length) j = taka.Length - 1;
							int dt = taka[j];

							if (ObjecSyurui[ObjecUpDown[i]] == 0)
							{
								// Kind 0 adds 26 px of base lift and every other kind adds 32.
								dt += 26;
							}
							else
							{
								dt += 32;
							}

							if (ObjecFukidasiIndex[ObjecUpDown[i]][4] == 0)
							{
								// The value returned by DrawYen, halved, shifts the animated icon
								// left so it sits beside the number. The icon cycles through six
								// 13 px rows every 3 ticks.
								int a = DrawYen(g, -CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2 + 6, -CameraY + (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 13 - dt + 2, ObjecFukidasiPlus[ObjecUpDown[i]][4], 1, -1);
								g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2 + 6 - 1 - a / 2 - 20, -CameraY + (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 13 - dt + 2 - 2, 114, 13 * ((ObjecFukidasiTime[ObjecUpDown[i]][4] / 3) % 6), 12, 13);
							}
							else
							{
								// The lift is fixed at 26 px here, and the icon bounces separately
								// along taka2, which peaks at 16 px at times 8-9 and is clamped to
								// 0 from time 25 on.
								int[] taka2 = { 0, 2, 4, 6, 8, 10, 12, 14, 16, 16, 15, 14, 13, 12, 11, 10, 9, 8, 7, 6, 5, 4, 3, 2, 1, 0 };
								j = ObjecFukidasiTime[ObjecUpDown[i]][4];
								if (j >= taka2.Length) j = taka2.Length - 1;
								int dt2 = taka2[j];
								dt = 26;
								

								int a = DrawYen(g, -CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2 + 6, -CameraY + (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 13 - dt + 2, ObjecFukidasiPlus[ObjecUpDown[i]][4], 3, -1, 3);
								// The bouncing icon is drawn before the fixed 14x13 icon at
								// (39,59) from time 10 on, and after it before time 10. This
								// changes which of the two lies on top.
								if (ObjecFukidasiTime[ObjecUpDown[i]][4] >= 10)
								{
									g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2 + 6 - 1 - a / 2 - 20, -CameraY + (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 13 - dt + 2 - 2 - dt2, 114, 13 * ((ObjecFukidasiTime[ObjecUpDown[i]][4] / 3) % 6), 12, 13);
								}
								g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2 + 6 - a / 2 - 21 - 1, -CameraY + (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 13 - dt + 2 - 1 - 1, 39, 59, 14, 13);
								if (ObjecFukidasiTime[ObjecUpDown[i]][4] < 10)
								{
									g.DrawImage(imgDataIcon, -CameraX + ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2 + 6 - 1 - a / 2 - 20, -CameraY + (ObjecY[ObjecUpDown[i]] + ObjecWY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 13 - dt + 2 - 2 - dt2, 114, 13 * ((ObjecFukidasiTime[ObjecUpDown[i]][4] / 3) % 6), 12, 13);
								}
							}
						}
						// 待機
						if (ObjecFukidasiTime[ObjecUpDown[i]][5] > 0)
						{
							drawn = 1;
							int index = ObjecFukidasiIndex[ObjecUpDown[i]][5];
							int tx = -CameraX + (ObjecX[ObjecUpDown[i]] + ObjecWX[ObjecUpDown[i]] / 2);
							int ty = -CameraY + (ObjecY[ObjecUpDown[i]] - ObjecTakasa[ObjecUpDown[i]]) - 19;
							// The offset is ue[time] - 10, which is negative, so the balloon
							// starts 10 px below ty and rises to 2 px below. The second image
							// follows one tick behind, using ue[time-1].
							int[] ue = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 8 };
							sbyte[] getTakasa = new sbyte[3];
							j = ObjecFukidasiTime[ObjecUpDown[i]][5];
							if (j >= ue.Length - 1) j = ue.Length - 1;
							getTakasa[0] = (sbyte)(ue[j] - 10);
							j = ObjecFukidasiTime[ObjecUpDown[i]][5] - 1;//SCALE
							if (j >= ue.Length - 1) j = ue.Length - 1;
							if (j >= 0) {//SCALE
								getTakasa[1] = (sbyte)(ue[j] - 10);
							}
							int w = 58;
							// A non-negative value draws an icon from a row of 23 px cells chosen
							// by index, followed by the number. A negative value draws the icon
							// and the 27x16 image at (15,172) instead.
							if (ObjecFukidasiPlus[ObjecUpDown[i]][5] >= 0)
							{
								w = 42;
								g.DrawImage(imgDataIcon, tx - w / 2 + 2, ty + 1 - getTakasa[0], 0 + 23 * ObjecFukidasiIndex[ObjecUpDown[i]][5], 32, 23, 13);
								int a = DrawYen(g, tx - w / 2 + 23 + 2, ty - getTakasa[0] + 3, ObjecFukidasiPlus[ObjecUpDown[i]][5], 2, 0, 1);
							}
							else
							{
								w = 58;
								g.DrawImage(imgDataIcon, tx - w / 2 + 4 + 7, ty + 1 - getTakasa[0], 0 + 23 * ObjecFukidasiIndex[ObjecUpDown[i]][5], 32, 23, 13);
								g.DrawImage(imgMain, tx - w / 2 + 29 + 4, ty - 2 - getTakasa[1], 15, 172, 27, 16);
							}
						}
						// Kind 1 and 2 slot 3 effects do not set drawn. An object showing only
						// those is not counted in ObjecFukiNow.
						if (drawn == 1)
						{
							ObjecFukiNow++;
						}
					}
				}
			}
			//雲
			if (SetDrawWall == 1 && SetDrawAlpha == 1 && PointerMode != 1 && PointerMode != 2 && PointerMode != 3)
			{

				//影
				i = 0;
				// All shadows are drawn in a first pass and the clouds in a second, so no shadow
				// can cover any cloud. Cloud positions are stored at ten times screen scale, hence
				// the division by 10.
				for (; i < CloudX.Length; i++)
				{
					if (-CameraX + CloudX[i] / 10 + CloudWX[i] >= 0 && -CameraX + CloudX[i] / 10 < DisplayX && -CameraY + CloudY[i] / 10 + CloudWY[i] + CloudTakasaY[i] > 23 && -CameraY + CloudY[i] / 10 + CloudTakasaY[i] < DisplayY)
					{
						// The shadow is cut from the source rows just below the cloud's own image
						// and moved down by CloudTakasaY. Render mode 0 is restored afterwards so
						// later draws are not blended.
						g.SetRenderMode(1, 80, 175);
						g.DrawImage(imgCloud, -CameraX + CloudX[i] / 10, -CameraY + CloudY[i] / 10 + CloudTakasaY[i], CloudCX[i], CloudCY[i] + CloudWY[i], CloudWX[i], CloudWY[i]);
						g.SetRenderMode(0, 255, 0);
					}
				}
				i = 0;
				for (; i < CloudX.Length; i++)
				{
					// The extra 41 px in the top test keeps the 41 px rain sprite below a cloud
					// visible when the cloud itself is just above the screen.
					if (-CameraX + CloudX[i] / 10 + CloudWX[i] >= 0 && -CameraX + CloudX[i] / 10 < DisplayX && -CameraY + CloudY[i] / 10 + CloudWY[i] + 41 > 23 && -CameraY + CloudY[i] / 10 < DisplayY)
					{
						int bb = 0;
						if (CloudRain[i] == 1)
						{
							// The rain sprite cycles through three 41 px frames, one every 5
							// KeyAnimeMain ticks.
							g.DrawImage(imgCloud, -CameraX + CloudX[i] / 10 + CloudWX[i] / 2 - 20, -CameraY + CloudY[i] / 10 + CloudWY[i], 186, 41 * ((KeyAnimeMain / 5) % 3), 41, 41);
							// On one third of the 8-tick periods, a raining cloud is drawn 1 px
							// lower so it bobs.
							if ((KeyAnimeMain / 8) % 3 == 0)
								bb = 1;
						}
						// The cloud is drawn in blended mode 1, and mode 0 is restored before the
						// next cloud.
						g.SetRenderMode(1, 240, 15);
						g.DrawImage(imgCloud, -CameraX + CloudX[i] / 10, -CameraY + CloudY[i] / 10 + bb, CloudCX[i], CloudCY[i], CloudWX[i], CloudWY[i]);
						g.SetRenderMode(0, 255, 0);

					}
				}
			}
		}
	}
}
