/*
 * Draws each frame of the game screen: it refreshes view size and zoom, then _draw lays down touch
 * regions, the scaled off-screen map image, the top status bar with counters and money, and one
 * bottom band (inspected building or resident, a sliding message bubble, or a cost preview for
 * laying, destroying or placing buildings). Frame-to-frame state lives in shared fields such as
 * the Zenkai copies of mode and camera, RefreshEvent, PointerInfoTime and MessageAnime, so most
 * branches compare against what the previous frame saw. The Zenkai mode copies are written only at
 * the end of a frame that finished without throwing.
 */
using main;
using bririlin.common.cfg;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using System;
using surface;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Refreshes VIEW_W and VIEW_H from the view before _draw runs, because every layout width
		/// below is derived from them.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			VIEW_W = view_.GetGameWidth();
			VIEW_H = view_.GetGameHeight();
			// The upper bound allows PINCH_SACLE_PADDING beyond GetScaleMax, and SetScale is
			// called only when the clamp actually changed scale_.
			int scale = AppData.Clamp(scale_, GetScaleMin(), GetScaleMax() + PINCH_SACLE_PADDING);
			if (scale != scale_) {
				SetScale(scale);
			}
			
			this._draw(g);
			if (Config.DEBUG_CMD) {
				if (DM_On[0] == 1) {
					g.SetColor(30, 30, 255);
				}
				if (DM_On[1] == 1) {
					g.SetColor(30, 30, 255);
				}
			}
		}
	
		public void _draw(Graphics g)
		{
			// errorFunc_ is a progress marker; the catch block logs its last value before
			// rethrowing.
			errorFunc_ = 5000;
			try
			{
				int i;
				int j;
				int h;
				String uttx;
				Font font = g.GetFont(null);
				errorFunc_ = 5400;
				// On the first touch, region 17 spans -1000 to 1000 in both axes with flag 40;
				// after that it covers the view plus the 23-pixel top bar.
				if (view_.CheckFirstTouch(17)) {
					GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, TouchOption.Drag(1, 1).Flag(40));
				} else {
					GameView.AddTouch(g, 17, 0, 0, VIEW_W, VIEW_H + 23, 0, TouchOption.Drag(1, 1));
				}
				if (this.state_ == 0) {
					GameView.AddTouch(g, 4, 0, -200, VIEW_W, 200 + 33, 22, TouchOption.Create(32));
				}
				
				errorFunc_ = 10000;
				DebugObjecDraw = 0;
				DebugAlphaDraw = 0;
				// && binds tighter than ||, so this reads OffScreenMode == 1 OR (the form mode
				// changed AND the new ModeForm is positive).
				if (OffScreenMode == 1 || ModeFormZenkai != ModeForm && ModeForm > 0) {
					OffScreenMode = 0;
					RefreshMode = 0;
					MapDrawFlag = 0;
				}
				// A mode change, or camera movement of more than 20 in either axis since the
				// previous frame's values, clears MapDrawFlag.
				if (ModeFormZenkai != ModeForm || CameraZenkaiY - CameraY > 20 || CameraZenkaiY - CameraY < -20 || CameraZenkaiX - CameraX > 20 || CameraZenkaiX - CameraX < -20) {
					MapDrawFlag = 0;
				}
				// Resets ObjecUpDown to the identity order 0..ObjecMax-1 before CheckTown runs,
				// then clears the request.
				if (ObjecRefresh != 0) {
					for (i = 0; i < ObjecMax; ++i) {
						ObjecUpDown[i] = (short)i;
					}
					CheckTown();
					ObjecRefresh = 0;
				}
				
				if (MainModeZenkai != MainMode || ModeFormZenkai != ModeForm) {
					RefreshEvent[1] = -1;
				}
				// ゲーム画面部分マップ表示
				g.SetClip(0, 0, DisplayX, DisplayY);
				g.ClearClip();
				if (offGameScreen_ != null) {
					// Stretches the whole off-screen game image to fill VIEW_W by VIEW_H.
					g.DrawScaledImage(offGameScreen_.Image, 0, 0, VIEW_W, VIEW_H, 0, 0, GetGameWidth(), GetGameHeight());
				}
				RefreshEvent[1] = GameForm.TimeDay;
				RefreshEvent[0] = -1;
				{
					g.DrawImage(imgInterface0, 0, 0, 0, 0, 240, 23);
					RefreshEvent[1] = 0;
					if (RefreshEvent[1] != GameForm.TimeDay) {
						RefreshEvent[1] = GameForm.TimeDay;
						RefreshEvent[0] = -999;
						// The bar is drawn as three slices: 28-pixel end caps are copied unscaled
						// and only the 184-pixel middle is stretched, so the caps keep their shape
						// at any width.
						g.DrawScaledImage(imgInterface0, 0, 0, 28, 25, 0, 0, 28, 25);
						g.DrawScaledImage(imgInterface0, 28, 0, VIEW_W - 28 * 2, 25, 28, 0, 184, 25);
						g.DrawScaledImage(imgInterface0, VIEW_W - 28, 0, 28, 25, 212, 0, 28, 25);
						g.DrawImage(imgMain, 7, 3, 168 + 18 * GameSeason, 0, 18, 18);
						i = 20;

						{
							// Three counters come from TimeDay: TimeDay/48+1 (capped at 9999),
							// (TimeDay/4)%12+1 and TimeDay%4+1. For TimeDay 500 they are 11, 6 and
							// 1.
							j = (GameForm.TimeDay / 48) + 1;
							if (j > 9999) {
								j = 9999;
							}
							// Digits are 8-pixel cells in row 40 of imgNum, and i advances 8 per
							// leading digit. With 11, i starts at 20, the tens digit goes at x 30,
							// i becomes 28, and the ones digit goes at x 38.
							if (j >= 1000) {
								g.DrawImage(imgNum, 10 + i, 7, 0 + 8 * ((j / 1000) % 10), 40, 8, 12);
								i += 8;
							}
							if (j >= 100) {
								g.DrawImage(imgNum, 10 + i, 7, 0 + 8 * ((j / 100) % 10), 40, 8, 12);
								i += 8;
							}
							if (j >= 10) {
								g.DrawImage(imgNum, 10 + i, 7, 0 + 8 * ((j / 10) % 10), 40, 8, 12);
								i += 8;
							}
							g.DrawImage(imgNum, 10 + i, 7, 0 + 8 * ((j / 1) % 10), 40, 8, 12);
							g.DrawImage(imgMain, 22 + i, 6, 78, 23, 13, 13);
						}
						// A second value of 10 or more gets an extra leading "1" cell (source x
						// 8), which shifts everything after it by 8.
						if ((GameForm.TimeDay / 4) % 12 + 1 >= 10) {
							g.DrawImage(imgNum, 36 + i, 7, 8, 40, 8, 12);
							i += 8;
						}
						g.DrawImage(imgNum, 37 + i, 7, 0 + 8 * (((GameForm.TimeDay / 4) % 12 + 1) % 10), 40, 8, 12);
						g.DrawImage(imgMain, 47 + i, 7, 91, 24, 13, 12);
						g.DrawImage(imgNum, 63 + i, 7, 0 + 8 * (GameForm.TimeDay % 4 + 1), 40, 8, 12);
						g.DrawImage(imgMain, 74 + i, 7, 104, 24, 14, 12);
						RefreshEvent[0] = -9999;
					}
				}
				// RefreshEvent[0] remembers the money value last drawn; the MainMode 99 branch
				// below runs only when it already matches Shikin.
				if (RefreshEvent[0] != GameForm.Shikin) {
					RefreshEvent[0] = GameForm.Shikin;
					{
						uttx = YEN(GameForm.Shikin);
						g.SetColor(51, 26, 89);
						g.DrawString(uttx, VIEW_W - 8 - 4, 6, 4);
					}
				} else {
					if (MainMode == 5) {
					} else if (MainMode == 99) {
						g.SetColor(255, 255, 255);
						g.FillRect(0, 0, 240, 240);
						{
							i = 0;
							for (; i < DDFaceMax; i++) {
								j = 0;
								for (; j < DDBodyMax; j++) {
									// MainMode 99 draws a grid of every face and body combination,
									// shifted by DebugHumanPataX and DebugHumanPataY in 20 and 30
									// pixel steps.
									DrawHuman(g, -20 * DebugHumanPataX + i * 20, -30 * DebugHumanPataY + j * 30, i, j, 6);
								}
							}
						}
						g.SetColor(255, 255, 255);
						g.FillRect(20, 0, 36, 30);
						g.SetColor(30, 30, 30);
						g.DrawString("顔 " + DebugHumanPataX, 16, 0);
						g.DrawString("体 " + DebugHumanPataY, 16, 13);
					}
				}
				
				// ゲーム画面部分メッセージと吹き出し
				int sx = view_.GetSideSoftWidth();
				// OUT is the game width raised to at least 240 + 2*sx. hei scales the 240-pixel
				// design layout to the band width: OUT 480 with sx 0 gives hei 2, so a design x of
				// 106 lands at 212.
				int OUT = main.AppData.ClampMin(view_.GetGameWidth(), 240 + sx * 2);
				float hei = (OUT - sx * 2) / 240f;
				int Hei = 0;
				// While a resident object or building is pointed at in the plain game mode, the
				// info panel records it, and PointerInfoTime climbs by one per frame up to 3.
				// Otherwise it decays by one per frame down to 0.
				if (PointerMode != 1 && (PointerBill >= 0 || (PointerObjec >= 0 && ObjecSyurui[PointerObjec] == 0)) && ModeMenu == 0 && ModeForm == 0 && (PointerTime > 0 || PointerMode == 2)) {
					PointerInfoOut = 1;
					PointerInfoTime++;
					PointerInfoObjec = PointerObjec;
					PointerInfoBill = PointerBill;
					if (PointerInfoTime >= 3) {
						PointerInfoTime = 3;
					}
				} else {
					if (ModeForm == 0) {
						PointerInfoOut = 0;
						PointerInfoTime--;
						if (PointerInfoTime < 0) {
							PointerInfoTime = 0;
						}
					}
				}
				if (PointerMode != 0 && PointerMode != 2) {
					PointerInfoTime = 0;
				}
				// On TDown or any open form, a visible panel is held at 30, so it takes 30
				// decrementing frames to fade once ModeForm is 0 again.
				if (TDown == 1 || ModeForm != 0) {
					if (PointerInfoTime >= 1) {
						PointerInfoTime = 30;
					}
				}
				
				// 村民表示
				if (PointerInfoTime > 0 && ModeMenu == 0 && ModeForm == 0) {
					// Both bottom bands use an origin of sx horizontally and 240 above the bottom
					// edge, so y 219 to 240 is the lowest 21 pixels.
					g.SetOrigin(sx, view_.GetGameHeight() - 240);
					int bid = PointerInfoBill;
					if (PointerInfoObjec >= 0) {
						// A pointed object shows its human's home building, so bid is a building
						// index on both paths.
						bid = HumanHome[ObjecHuman[PointerInfoObjec]];
					}
					Hei += 21;
					g.DrawScaledImage(imgInterface0, 0, 240 - Hei, OUT - sx * 2, 21, 0, 25, 240, 21);
					{
						// For KentikuMode 1 buildings, TList collects residents whose home is bid.
						// The first resident's face, job, level icon and name are shown, or the
						// building name if there are none.
						if (KentikuMode[BillKentiku[bid]] == 1) {
							TListMax = 0;
							for (i = 0; i < HumanMax; i++) {
								if (HumanEnabled[i] > 0 && HumanHome[i] == bid) {
									TList[TListMax++] = i;
								}
							}
							if (TListMax > 0) {
								g.SetClip(6, 219, 16, 19);
								DrawHuman(g, (int)(6 * hei), 219, HumanFace[TList[0]], HumanBody(TList[0]), 3);
								g.ClearClip();
								g.SetColor(60, 100, 200);
								g.DrawString(JobName[HumanJobIndex[TList[0]]], 106 * hei, 219 + 6);
								g.DrawImage(imgMain, 136 * hei, 219 + 7, 77, 10, 16, 10);
								// The level icon moves 10 pixels right per level and one 12-pixel
								// row down per 5 levels. Level 7 reads from x 201, y 32.
								g.DrawImage(imgMain, 153 * hei, 219 + 6, 131 + 10 * ZyuminJobLevel[HumanZyumin[TList[0]]][HumanJobIndex[TList[0]]], 20 + ZyuminJobLevel[HumanZyumin[TList[0]]][HumanJobIndex[TList[0]]] / 5 * 12, 10, 12);
								g.SetColor(30, 30, 30);
								g.DrawString(ZyuminName[HumanZyumin[TList[0]]], 28 * hei, 219 + 6);
							} else {
								g.SetColor(30, 30, 30);
								g.DrawString(KentikuName[BillKentiku[bid]], 10 * hei, 219 + 6);
							}
							g.SetColor(60, 100, 200);
							g.DrawString("石高", 173 * hei, 219 + 6);
							DrawYen(g, (int)(230 * hei), 219 + 7, TListMax > 0 ? CallHumanKokudaka(TList[0]) : 0, 0, 1, 3);
						} else {
							j = 0;
							// A pointed human who belongs to a Gyoretu group is labelled by that
							// group's Ryoko name, and j = 1 suppresses the building line.
							if (PointerObjec >= 0 && ObjecSyurui[PointerObjec] == 0 && HumanGyoretu[ObjecHuman[PointerObjec]] >= 0) {
								g.SetClip(0, 219, 240, 19);
								DrawHuman(g, (int)(6 * hei), 219, HumanFace[ObjecHuman[PointerObjec]], HumanBody(ObjecHuman[PointerObjec]), 3);
								g.ClearClip();
								g.SetColor(60, 100, 200);
								g.DrawString(LT("<0>ご一行", LT(RyokoName[GyoretuRyoko[HumanGyoretu[ObjecHuman[PointerObjec]]]])), 28 * hei, 219 + 6);
								j = 1;
							}
							if (j == 0) {
								g.SetColor(30, 30, 30);
								// Aisyo values 0 to 5 get a 15-pixel icon at source x
								// 131+15*value, and the name shifts right to make room for it.
								if (KentikuAisyo[BillKentiku[bid]] <= 5) {
									g.DrawString(KentikuName[BillKentiku[bid]], 27 * hei, 225);
									g.DrawImage(imgMain, 8 * hei, 223, 131 + 15 * KentikuAisyo[BillKentiku[bid]], 70, 15, 15);
								} else {
									g.DrawString(KentikuName[BillKentiku[bid]], 6 * hei, 219 + 6);
								}
								g.SetColor(60, 100, 200);
								g.DrawString("石高", 167 * hei, 219 + 6);
								DrawYen(g, (int)(230 * hei), 219 + 7, CallBillKokudaka(bid), 0, 1, 3);
							}
						}
					}
					g.SetOrigin(0, 0);
				}
				
				// 吹き出し
				if (MessageTime > 0 && ModeMenu == 0 && ModeForm == 0) {
					g.SetOrigin(sx, view_.GetGameHeight() - 240);
					// The sound plays once, on the frame MessageTime equals 60, unless
					// MessageNoSound is set. The flag is then cleared, so it mutes only one
					// message.
					if (MessageTime == 60) {
						if (MessageNoSound == 0) {
							SoundPlay(1, 9);
						}
						MessageNoSound = 0;
					}
					// MessageAnime grows to 3, giving bubble heights of 7, 14 and 21. Hei
					// accumulates, so a bubble stacks above the info panel when both are shown.
					MessageAnime++;
					if (MessageAnime > 3) {
						MessageAnime = 3;
					}
					Hei += (21) * MessageAnime / 3;
					g.DrawScaledImage(imgInterface0, 0, 240 - Hei, OUT - sx * 2, 21 * MessageAnime / 3, 0, 25, 240, 21 * MessageAnime / 3);
					h = 0;
					if (MessageIcon == 0) {
						// The icon is raised 19 pixels when the text would run within about 20
						// pixels of the band's right edge.
						if (8 + font.StringWidth(MessageText) + 6 < OUT - sx * 2 - 20) {
							g.DrawImage(imgDataIcon, OUT - sx * 2 - 22, 238 - Hei, 0, 59, 15, 21);
						} else {
							g.DrawImage(imgDataIcon, OUT - sx * 2 - 22, 238 - Hei - 19, 0, 59, 15, 21);
						}
					} else if (MessageIcon == 1) {
						g.DrawImage(imgMain, 8, OUT - sx * 2 - 5 - 12 - (MessageTime / 5) % 2 * (1) + 21 - Hei, 186, 0, 17, 14);
						h = 11;
					}
					if (MessageColor == 0) {
						g.SetColor(51, 26, 89);
					} else if (MessageColor == 1) {
						g.SetColor(205, 26, 39);
					}
					g.SetClip(0, 240 - Hei, OUT - sx * 2, 21 * MessageAnime / 3);
					g.DrawString(LF("10,,+1"), MessageText, 10 + h, 258 - Hei - 12);
					g.SetOrigin(0, 0);
					g.ClearClip();
				
				} else if (ModeForm == 0 && PointerMode == 1) {
					g.SetOrigin(sx, view_.GetGameHeight() - 240);
					g.DrawScaledImage(imgInterface0, 0, 219, OUT - sx * 2, 21, 0, 25, 240, 21);
					g.SetColor(51, 26, 89);
					if (PointerIndex >= 120 && PointerIndex < 130) {
						if (KentikuStep == 0) {
							g.DrawString(LT("どこから<0>を敷きますか？", LT(KentikuName[KentikuPointIndex[PointerIndex]])), 8, 219 + 6);
						} else {
							int kosu;
							kosu = 0;
							// The anchor tile (KentikuX, KentikuY) sits at screen x = 30*(X-Y)+30,
							// y = 15*(X+Y)+15, and the pointer's quadrant relative to it picks the
							// axis and direction. Anchor (4,2) is at (90,105), so a pointer at
							// (100,90) walks Y down toward KentikuY2. On ties the earlier branch
							// wins.
							if ((KentikuX * 30) - (KentikuY * 30) + 30 <= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 >= PointerY) {
								// The range is inclusive, and if the target lies the other way the
								// loop runs zero times and kosu stays 0.
								for (i = 0; i <= KentikuY - KentikuY2; i++) {
									kosu += SimMyRoad(KentikuX, KentikuY - i, PointerIndex - 120, 2);
								}
							} else if ((KentikuX * 30) - (KentikuY * 30) + 30 <= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 <= PointerY) {
								for (i = 0; i <= KentikuX2 - KentikuX; i++) {
									kosu += SimMyRoad(KentikuX + i, KentikuY, PointerIndex - 120, 2);
								}
							} else if ((KentikuX * 30) - (KentikuY * 30) + 30 >= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 <= PointerY) {
								for (i = 0; i <= KentikuY2 - KentikuY; i++) {
									kosu += SimMyRoad(KentikuX, KentikuY + i, PointerIndex - 120, 2);
								}
							} else if ((KentikuX * 30) - (KentikuY * 30) + 30 >= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 >= PointerY) {
								for (i = 0; i <= KentikuX - KentikuX2; i++) {
									kosu += SimMyRoad(KentikuX - i, KentikuY, PointerIndex - 120, 2);
								}
							}
							g.DrawString("どこまで敷きますか", 8, 219 + 6);
							// The total is blue when affordable and red otherwise.
							if (kosu * KentikuHiyou_(KentikuPointIndex[PointerIndex]) <= GameForm.Shikin) {
								g.SetColor(0, 36, 170);
							} else {
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LT("費用 <0>", YEN(kosu * KentikuHiyou_(KentikuPointIndex[PointerIndex]))), (int)(232 * hei), 219 + 6, 4);
						}
					} else if (PointerIndex == 2) {
						g.SetColor(205, 26, 39);
						if (KentikuStep == 0) {
							g.DrawString("どこを破壊しますか？", 8, 219 + 6);
							if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
								g.DrawString(LT("費用 <0>", YEN(HakaiCost(PointX, PointY))), (int)(232 * hei), 219 + 6, 4);
							}
						} else {
							int Kkakaku;
							int kosu;
							Kkakaku = kosu = 0;
							if (KentikuX >= 2 && KentikuY >= 2 && KentikuX < MapMaxX - 2 && KentikuY < MapMaxY - 2) {
								// Only tiles in the same MapData/20 group as the anchor, and at
								// least 2 tiles from every map edge, are added. An anchor of 45
								// counts a tile of 41 but not one of 60.
								Kkakaku = MapData[KentikuX][KentikuY];
								if ((KentikuX * 30) - (KentikuY * 30) + 30 <= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 >= PointerY) {
									for (i = 0; i <= KentikuY - KentikuY2; i++) {
										if (KentikuX >= 2 && KentikuY - i >= 2 && KentikuX < MapMaxX - 2 && KentikuY - i < MapMaxY - 2 && (Kkakaku / 20) == (MapData[KentikuX][KentikuY - i] / 20)) {
											kosu += HakaiCost(KentikuX, KentikuY - i);
										}
									}
								} else if ((KentikuX * 30) - (KentikuY * 30) + 30 <= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 <= PointerY) {
									for (i = 0; i <= KentikuX2 - KentikuX; i++) {
										if (KentikuX + i >= 2 && KentikuY >= 2 && KentikuX + i < MapMaxX - 2 && KentikuY < MapMaxY - 2 && (Kkakaku / 20) == (MapData[KentikuX + i][KentikuY] / 20)) {
											kosu += HakaiCost(KentikuX + i, KentikuY);
										}
									}
								} else if ((KentikuX * 30) - (KentikuY * 30) + 30 >= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 <= PointerY) {
									for (i = 0; i <= KentikuY2 - KentikuY; i++) {
										if (KentikuX >= 2 && KentikuY + i >= 2 && KentikuX < MapMaxX - 2 && KentikuY + i < MapMaxY - 2 && (Kkakaku / 20) == (MapData[KentikuX][KentikuY + i] / 20)) {
											kosu += HakaiCost(KentikuX, KentikuY + i);
										}
									}
								} else if ((KentikuX * 30) - (KentikuY * 30) + 30 >= PointerX && (KentikuX * 15) + (KentikuY * 15) + 15 >= PointerY) {
									for (i = 0; i <= KentikuX - KentikuX2; i++) {
										if (KentikuX - i >= 2 && KentikuY >= 2 && KentikuX - i < MapMaxX - 2 && KentikuY < MapMaxY - 2 && (Kkakaku / 20) == (MapData[KentikuX - i][KentikuY] / 20)) {
											kosu += HakaiCost(KentikuX - i, KentikuY);
										}
									}
								}
							}
							g.DrawString("どこまで破壊しますか？", 8, 219 + 6);
							g.DrawString(LT("費用 <0>", YEN(kosu)), (int)(232 * hei), 219 + 6, 4);
						}
						g.SetOrigin(0, 0);
					} else {
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2) {
							int cost;
							int ok;
							cost = MapNedan(PointX, PointY);
							// KentikuKatati 1 also prices the tile at x-1, 2 the tile at y-1, and
							// 3 all three neighbours that complete a 2x2 block ending at the
							// pointed tile.
							if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1) {
								cost += MapNedan(PointX - 1, PointY);
							} else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2) {
								cost += MapNedan(PointX, PointY - 1);
							} else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3) {
								cost += MapNedan(PointX, PointY - 1);
								cost += MapNedan(PointX - 1, PointY);
								cost += MapNedan(PointX - 1, PointY - 1);
							}
							ok = CheckBuild();
							g.DrawString(LT("场所(<0>，<1>)", PointX + "\t" + PointY), 8, 219 + 5);
							// Blue needs both enough money for price plus land and a zero result
							// from CheckBuild.
							if (KentikuHiyou_(KentikuPointIndex[PointerIndex]) + cost <= GameForm.Shikin && ok == 0) {
								g.SetColor(0, 36, 170);
							} else {
								g.SetColor(205, 26, 39);
							}
							g.DrawString(LT("計 <0>", YEN(cost + KentikuHiyou_(KentikuPointIndex[PointerIndex]))), (int)(232 * hei), 219 + 6, 4);
						}
					}
					g.SetOrigin(0, 0);
				} else if (ModeForm == 0 && PointerMode == 3) {
					g.DrawScaledImage(imgInterface0, 0, 219, OUT - sx * 2, 21, 0, 25, 240, 21);
					g.SetColor(51, 26, 89);
					g.DrawString(LT("<0>が滞在する宿を指定", LT(RyokoName[RyokoIndex])), 8, 219 + 6);
					g.SetOrigin(0, 0);
					g.ClearClip();
				}
				g.SetOrigin(0, 0);
				if (surface.GamePad.GetInstance().visibleTouchRange_) {
					g.SetColor(0, 0, 255);
					for (i = 0; i < TDownPo[0].Length; i++) {
						// Indices wrap with modulo, so the last point joins back to the first and
						// the touch polygon is drawn closed.
						g.DrawLine(TDownPo[0][i % TDownPo[0].Length], TDownPo[1][i % TDownPo[0].Length], TDownPo[0][(i + 1) % TDownPo[0].Length], TDownPo[1][(i + 1) % TDownPo[0].Length], 2);
					}
				}

				errorFunc_ = 11100;
				// Saving these only after a full frame means a frame that throws is compared
				// against again on the next call.
				ModeFormZenkai = ModeForm;
				MainModeZenkai = MainMode;
			} catch (Exception ex) {
				{
					if (Config.PRINT) {
						Log.Info("errLine=" + errorFunc_, null);
					}
				}
				throw ex;
			}
		}
		
		public void ResetOffscreen()
		{
			// Only raises resetOffscreen_; the off-screen image itself is not rebuilt here.
			resetOffscreen_ = true;
		}
	
		public void ResetOffscreenImage()
		{
			// Builds a new off-screen surface that renders through RenderGameScreen and takes its
			// layout from GetGameScreenSpec; _draw then scales its Image onto the view.
			offGameScreen_ = bririlin.unity.graphics.Offscreen.CreateOffscreen(new bririlin.unity.graphics.Offscreen.RenderMethod(RenderGameScreen), null, new bririlin.unity.graphics.Offscreen.GetLayoutMethod(GetGameScreenSpec), 0);
		}
		
		/// <summary>
		/// Debug overlay with white ticks at y 0, y 240 and the bottom row, plus right-aligned text
		/// with the scale percentage and the view and game sizes for checking layout math.
		/// </summary>
		public void _drawOrigin(Graphics g)
		{
			{
				g.SetColor(255, 255, 255);
				g.FillRect(0, 0, 12, 1);
				g.DrawString("0", 16, 0);
				g.FillRect(0, 240, 12, 1);
				g.DrawString("240", 16, 240);
				g.FillRect(0, view_.GetGameHeight() - 1, 12, 1);
				g.DrawString("view_.getGameHeight()-1", 16, view_.GetGameHeight(), 64);
				g.FillRect(view_.GetGameWidth() - 12, GetGameHeight() - 1, 12, 1);
				g.DrawString("getGameHeight()-1", view_.GetGameWidth(), GetGameHeight(), 68);
				g.SetColor(0, 0, 255);
				g.DrawString(scale_ + "%", view_.GetGameWidth(), 36, 4);
				g.SetColor(0, 0, 255);
				g.DrawString("getGameWidth() " + GetGameWidth() + "," + GetGameHeight(), view_.GetGameWidth(), 81, 4);
				g.DrawString("VIEW_W, VIEW_H " + VIEW_W + "," + VIEW_H, view_.GetGameWidth(), 96, 4);
				g.DrawString("view_.getSideSoftWidth() " + view_.GetSideSoftWidth(), view_.GetGameWidth(), 111, 4);
			}
		}
	}

}
