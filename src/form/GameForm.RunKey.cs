/*
 * Handles one input step while MainMode, ModeForm and ModeMenu are all 0. Direction keys move
 * PointerX/PointerY, or edge touches do so during a PointerMode 1 drag, and they also move the
 * camera. If no direction is held, leftover touchCameraSpeed_ momentum moves the pointer and the
 * call returns early. Otherwise the camera is clamped to the map and the first pulse among soft
 * key 1, B and A is handled according to PointerMode; each of these branches ends the call. Map
 * edits such as line tools, demolition and placement snapshot nearby bills' CallBillKokudaka
 * values into BillZenkaiKokudaka first, then pass any change to CallFuki.
 */
using java.lang;
using System;
using bririlin.common.cfg;
using bririlin.unity.util;
using bririlin.unity.surface;
using UnityEngine;
using Canvas = bririlin.unity.ui.Canvas;

namespace form
{
	public partial class GameForm:MyFormBase
	{

		public void  RunKey()
		{
			// a is the shared loop counter. b is a status code: 0 means proceed, 1 means funds
			// were short, 3 means the bill cannot be destroyed.
			int a,b;
			int n = 1;
			int mc = 1;
			// Progress marker; it becomes 20300 once movement handling is done.
			errorFunc_ = 20000;

			if (MainMode == 0 && ModeForm == 0 && ModeMenu == 0)
			{
				// Speed tiers grow with how long movement has been held: n is the straight step
				// and mc the diagonal step. At KeyCameraTime 0–3 the steps are 3 and 4, at 4–20
				// they are 6 and 8, and after that 12 and 10.
				if (KeyCameraTime <= 3)
				{
					n = 3;
					mc = 4;
				}
				else if (KeyCameraTime <= 20)
				{
					n = 6;
					mc = 8;
				}
				else
				{
					n = 12;
					mc = 10;
				}

				// A pulse on key 1 swaps ModeForm with form 99, keeping the form to return to in
				// DebugBackForm. The rest of this call still runs after the swap.
				if ((canvas_.CheckKeyPulse(1)) != false)
				{
					if (ModeForm == 99)
					{
						ModeForm = DebugBackForm;
					}
					else
					{
						DebugBackForm = ModeForm;
						ModeForm = 99;
					}
				}

				bool u = (canvas_.CheckKeyState(Canvas.KEY_UP));
				bool m = (canvas_.CheckKeyState(Canvas.KEY_DOWN));
				bool l = (canvas_.CheckKeyState(Canvas.KEY_LEFT));
				bool r = (canvas_.CheckKeyState(Canvas.KEY_RIGHT));

				bool touchCameraMove = (false);

				// Edge-of-screen touches stand in for direction keys only when no key is held,
				// PointerMode is 1 and touchBuildDrag_ is set.
				if (u == false && m == false && l == false && r == false)
				{
					if (PointerMode == 1 && view_.CheckFirstTouch(17) != false && touchBuildDrag_ != false)
					{
						int touchX, touchY;
						touchX = view_.lastTouchX;
						touchY = view_.lastTouchY;
						int touchCameraPadX = GameForm.VIEW_W;
						int touchCameraPadY = GameForm.VIEW_H - 2 * 11;

						// The thresholds give an edge band on each side. Up is touchY < 47, right
						// is touchX > VIEW_W - 24, down is touchY > VIEW_H - 68 (VIEW_H - 22 - 22
						// - 24), and left is touchX < 24. Corner touches set two flags and so move
						// diagonally.
						if (touchY < 47)
						{
							u = (true);
						}
						if (touchX > 0 + touchCameraPadX - 2 * 12)
						{
							r = (true);
						}
						if (touchY > 0 + touchCameraPadY - 22 - 2 * 12)
						{
							m = (true);
						}
						if (touchX < 2 * 12)
						{
							l = (true);
						}
						// When the move comes from a touch, the camera itself is shifted with the
						// pointer. Key moves go through SetCursorCamera and CameraControl instead.
						touchCameraMove = ((u != false || r != false || m != false || l != false));
					}
				}

				int key_ = 0;
				// Diagonals are tested before single directions, in the order right-up,
				// right-down, left-down, left-up. Up with down and no side key resolves to up.
				// Diagonal steps are mc on X and mc/2 on Y, matching the 2:1 tile slope. For
				// example, mc 10 gives (10, 5), and mc 4 gives (4, 2) after integer division.
				if ((r) != false && (u) != false)
				{
					if ((touchCameraMove) != false)
					{
						CameraX += mc / 1;
						CameraY -= mc / 2;
					}
					else
					{
						SetCursorCamera();
					}
					PointerX += mc / 1;
					PointerY -= mc / 2;
					key_ = 1;
				}
				else
				{
					if ((r) != false && (m) != false)
					{
						if ((touchCameraMove) != false)
						{
							CameraX += mc / 1;
							CameraY += mc / 2;
						}
						else
						{
							SetCursorCamera();
						}
						PointerX += mc / 1;
						PointerY += mc / 2;
						key_ = 1;
					}
					else
					{
						if ((l) != false && (m) != false)
						{
							if ((touchCameraMove) != false)
							{
								CameraX -= mc / 1;
								CameraY += mc / 2;
							}
							else
							{
								SetCursorCamera();
							}
							PointerX -= mc / 1;
							PointerY += mc / 2;
							key_ = 1;
						}
						else
						{
							if ((l) != false && (u) != false)
							{
								if ((touchCameraMove) != false)
								{
									CameraX -= mc / 1;
									CameraY -= mc / 2;
								}
								else
								{
									SetCursorCamera();
								}
								PointerX -= mc / 1;
								PointerY -= mc / 2;
								key_ = 1;
							}
							else
							{
								if ((u) != false)
								{
									if ((touchCameraMove) != false)
									{
										CameraY  -= n;
									}
									else
									{
										SetCursorCamera();
									}
									PointerY  -= n;
									key_ = 1;
								}
								else
								{
									if ((m) != false)
									{
										if ((touchCameraMove) != false)
										{
											CameraY  += n;
										}
										else
										{
											SetCursorCamera();
										}
										PointerY  += n;
										key_ = 1;
									}
									else
									{
										if ((r) != false)
										{
											if((touchCameraMove) != false)
											{
												CameraX  += n;
											}
											else
											{
												SetCursorCamera();
											}
											PointerX  += n;
											key_ = 1;
										}
										else
										{
											if ((l) != false)
											{
												if ((touchCameraMove) != false)
												{
													CameraX  -= n;
												}
												else
												{
													SetCursorCamera();
												}
												PointerX  -= n;
												key_ = 1;
											}
											else
											{
												// With no direction at all, both counters are reset,
												// so the next press starts again at the slowest
												// tier.
												KeyPointerPower = 0;
												KeyCameraTime = 0;
											}
										}
									}
								}
							}
						}
					}
				}
				// Any directed move ends PointerMode 2, the tracking state entered from the A key.
				if (PointerMode == 2 && key_ == 1)
				{
					MessageTime = 0;
					PointerMode = 0;
				}
				if (key_ == 1)
				{
					// Incrementing here raises the speed tier on later calls. Clearing
					// touchCameraSpeed_ stops leftover fling momentum from adding to key movement.
					KeyPointerPower++;
					KeyCameraTime++;
					PointerTime = 40;
					if ((touchCameraMove) == false)
					{
						CameraControl();
					}
					touchCameraSpeed_.Set(0.0f, 0.0f, 0.0f);
				}
				else
				{
					// Momentum runs only while X or Z speed is nonzero. Each call adds the speed
					// to the fractional accumulator, then divides the speed by 1.75, and snaps X
					// or Z to 0 once it falls below 0.5 in size. Y is divided but never snapped or
					// checked.
					if (touchCameraSpeed_.GetX() != 0.0f || touchCameraSpeed_.GetZ() != 0.0f)
					{
						touchCameraDecimal_.Add(touchCameraSpeed_);
						touchCameraSpeed_.Set(touchCameraSpeed_.GetX() / 1.75f, touchCameraSpeed_.GetY() / 1.75f, touchCameraSpeed_.GetZ() / 1.75f);
						if (JMath.Abs(touchCameraSpeed_.GetX()) < 0.5f)
						{
							touchCameraSpeed_.SetX(0.0f);
						}
						if (JMath.Abs(touchCameraSpeed_.GetZ()) < 0.5f)
						{
							touchCameraSpeed_.SetZ(0.0f);
						}

						// Only the integer part of the accumulator moves the pointer. For example,
						// speed 3.0 with 0.4 carried moves by 3. The following calls, with speeds
						// 1.714, 0.98 and 0.56, move by 2, 1 and 0, after which the speed of 0.32
						// snaps to 0.
						PointerX += (int)touchCameraDecimal_.GetX();
						PointerY += (int)touchCameraDecimal_.GetZ();
						// The pointer is kept inside the map's screen extent. With MapMaxX =
						// MapMaxY = 64, X stays within -1830..1888 and Y within 0..1887.
						if (PointerX < -((MapMaxY - 2) * 30 - 30))
						{
							PointerX = (-((MapMaxY - 2) * 30 - 30));
						}
						if (PointerX > (MapMaxX - 2) * 30 + 30 - 2)
						{
							PointerX = ((MapMaxX - 2) * 30 + 30 - 2);
						}
						if (PointerY > (30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3))
						{
							PointerY = (30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3);
						}
						if (PointerY < 0)
						{
							PointerY = (0);
						}

						CameraControl();

						// Subtracting the truncated integer part keeps only the fraction. A cast
						// to int truncates toward zero, so negative fractions carry over the same
						// way.
						touchCameraDecimal_.Add((float)(-(int)touchCameraDecimal_.GetX()), 0.0f, (float)(-(int)touchCameraDecimal_.GetZ()));

						// A momentum step returns here, so the camera clamp and the button
						// handling below are skipped for this call.
						return;
					}
				}
				errorFunc_ = 20300;
				// The camera uses the same bounds as the pointer shifted back by half the game
				// area, so the view's centre stays within the pointer range. For example, with
				// GameWidth 240 the lowest CameraX is 120 below the pointer minimum.
				if (CameraX < -((MapMaxY - 2) * 30 - 30) - GameWidth / 2)
				{
					CameraX = (-((MapMaxY - 2) * 30 - 30) - GameWidth / 2);
				}
				if (CameraX > (MapMaxX - 2) * 30 + 30 - 2 - GameWidth / 2)
				{
					CameraX = ((MapMaxX - 2) * 30 + 30 - 2 - GameWidth / 2);
				}
				if (CameraY > (30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3) - GameHeight / 2)
				{
					CameraY = (30 * (MapMaxX - 1 + MapMaxY - 1) / 2 - 3 - GameHeight / 2);
				}
				if (CameraY < 0 - GameHeight / 2)
				{
					CameraY = (0 - GameHeight / 2);
				}
				// Soft key 1 saves in the free pointer mode. In PointerMode 1 it flips
				// KentikuHanten between 0 and 1 (2 wraps to 0), except for KentikuKatati 1 or 2,
				// which only show a message.
				if ((canvas_.CheckKeyPulse(Canvas.KEY_SOFT_1)) != false)
				{
					if (PointerMode == 0)
					{
						try
						{
							// If GamePlaySave throws, the form switch below is skipped. The
							// exception is logged only when Config.PRINT is set.
							GamePlaySave(0);
							Log.Info("セーブ完了", null);
							ModeFormBack = ModeForm;
							ModeForm = 15;
							ModeCaption = 51;
						}
						catch (System.Exception e)
						{
							if (Config.PRINT)
							{
								Log.Info(e);
							}
						}
					}
					else
					{
						// A negative KentikuHanten leaves this key with no effect.
						if (PointerMode == 1 && KentikuHanten >= 0)
						{
							if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1 || KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
							{
								AddMessage(1, 0, "この建物は回転できません");
							}
							else
							{
								if (KentikuMode[KentikuPointIndex[PointerIndex]] != 0 || PointerIndex == 47)
								{
									SoundPlay(1, 6);
								}
								KentikuHanten++;
								KeyAnimeT = 0;
								if (KentikuHanten > 1)
								{
									KentikuHanten = 0;
								}
							}
						}
					}
					// Every soft-key branch clears KeyPress and returns, so B and A are not
					// checked in the same call.
					KeyPress = 0;
					return;
				}

				// B backs out one level, depending on the mode. In PointerMode 0 it opens the menu
				// after CheckTown. In PointerMode 1 during step 1 of a line tool it cancels only
				// the line start. In PointerMode 1 otherwise, and in PointerMode 2, it returns to
				// PointerMode 0. In PointerMode 3 it loads form 33.
				if ((canvas_.CheckKeyPulse(Canvas.KEY_B)) != false)
				{
					if (PointerMode == 0)
					{
						MenuTime[0] = 0;
						CheckTown();
						ModeMenu = 1;
					}
					else if (PointerMode == 1)
					{
						if (PointerIndex >= 120 && PointerIndex < 130 && KentikuStep == 1)
						{
							KentikuStep = 0;
						}
						else
						{
							MessageTime = 0;
							PointerBill = -1;
							PointerObjec = -1;
							PointerMode = 0;
							MapDrawFlag = 0;
						}
					}
					else if (PointerMode == 2)
					{
						MessageTime = 0;
						PointerMode = 0;
					}
					else if (PointerMode == 3)
					{
						PointerMode = 0;
						ModeForm = 33;
						LoadForm(ModeForm);
					}
					KeyPress = 0;
					return;
				}

				if ((canvas_.CheckKeyPulse(Canvas.KEY_A)) != false)
				{
					// In PointerMode 0 a pointed object takes precedence over a pointed bill.
					// ObjecSyurui 0 and 7 act; any other type does nothing.
					if (PointerMode == 0)
					{
						if (PointerObjec >= 0)
						{
							if (ObjecSyurui[PointerObjec] == 0)
							{
								HumanIndex = ObjecHuman[PointerObjec];
								// HumanGyoretu -1 opens form 10 for this human with scroll and
								// page state reset. Any other value starts tracking instead.
								if (HumanGyoretu[HumanIndex] == -1)
								{
									StatusY = 0;
									FormTime = 0;
									FormTime2 = 0;
									FormX = 0;
									FormY = 0;
									FormZyuminBack = ModeForm;
									FormPageNow = 0;
									StatusX = 1;
									ModeForm = 10;
									// Save slot ints[6] is a one-time flag, so this explanation
									// dialog appears only the first time.
									if (apdat_.save_.ints[6] == 0)
									{
										apdat_.save_.ints[6] = 1;
										AddKaiwa(MyFormBase.LT("住民の情報を表示します。|スクロールバーを上下させれば、より詳しい情報も見れます。/また、左ソフトキーの「追跡」を押して追跡することもできます。"), ModeForm);
									}
								}
								else
								{
									// Tracking starts a Hosoku transition from the current pointer
									// to the object's centre. That centre is X + WX/2, and Y +
									// WY/2 raised by ObjecTakasa. PointerMode 2 then keeps the
									// selection.
									HosokuTime = 1;
									HosokuSX = PointerX;
									HosokuSY = PointerY;
									HosokuGX = ObjecX[PointerObjec] * 1 + ObjecWX[PointerObjec] / 2;
									HosokuGY = ObjecY[PointerObjec] * 1 + ObjecWY[PointerObjec] / 2 - ObjecTakasa[PointerObjec];
									PointerObjec = PointerObjec;
									PointerMode = 2;
									PointerTime = 0;
									ModeForm = 0;
									AddMessage(0, 0, MyFormBase.LT("<0>さんを追跡開始", ZyuminName[HumanZyumin[HumanIndex]]));
								}
							}
							else if (ObjecSyurui[PointerObjec] == 7)
							{
								HosokuTime = 1;
								HosokuSX = PointerX;
								HosokuSY = PointerY;
								HosokuGX = ObjecX[PointerObjec] * 1 + ObjecWX[PointerObjec] / 2;
								HosokuGY = ObjecY[PointerObjec] * 1 + ObjecWY[PointerObjec] / 2 - ObjecTakasa[PointerObjec];
								PointerObjec = PointerObjec;
								PointerMode = 2;
								PointerTime = 0;
								ModeForm = 0;
								AddMessage(0, 0, "野鳥を追跡開始");
							}
						}
						else
						{
							if (PointerBill >= 0)
							{
								BillIndex = PointerBill;

								// Bills with KentikuMode 9 only show a dialog. Mode 1 opens form
								// 10 for the first enabled human whose HumanHome is this bill; if
								// none matches, no form changes. Other modes open form 11.
								// KeyNext107 is set in all of these cases.
								if (KentikuMode[BillKentiku[BillIndex]] == 9)
								{
									AddKaiwa("ここはお城の予定地です。/まだ幕府から建築許可が下りていませんが、領内の石高を上げて町が発展すれば許可が下りるようです。", ModeForm);
								}
								else
								{
									if (KentikuMode[BillKentiku[BillIndex]] == 1)
									{
										for (a = 0; a < HumanMax; a++)
										{
											if (HumanEnabled[a] > 0)
											{
												if (HumanHome[a] == BillIndex)
												{
													HumanIndex = a;
													StatusY = 0;
													FormTime = 0;
													FormTime2 = 0;
													FormX = 0;
													FormY = 0;
													FormZyuminBack = ModeForm;
													FormPageNow = 0;
													StatusX = 1;
													ModeForm = 10;
													break;
												}
											}
										}
									}
									else
									{
										FormX = 0;
										FormY = 0;
										StatusX = 0;
										StatusY = 0;
										ModeForm = 11;
									}
								}
								KeyNext107 = 1;
							}
						}
					}
					else
					{
						if (PointerMode == 1)
						{
							// Map edits accept only tiles at least 2 away from every edge. For
							// example, with MapMaxX 64, PointX must be 2..61.
							if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
							{
								MapDrawFlag = 0;
								// PointerIndex 120..129 is a two-step line tool. The first A
								// records a start tile whose MapTakasa % 20 is 4 or less. The
								// second A lays along a line, with PointerIndex - 120 passed to
								// SimMyRoad as the variant.
								if (PointerIndex >= 120 && PointerIndex < 130)
								{
									if (KentikuStep == 0)
									{
										if (MapTakasa[PointX][PointY] % 20 <= 4)
										{
											KentikuX = PointX;
											KentikuY = PointY;
											KentikuStep++;
											SoundPlay(1, 9);
										}
									}
									else
									{
										// byuu marks, by bill index, every bill occupying a tile
										// (MapIndex 3) within the 49 AroundX/AroundY offsets of
										// any tile on the line. Those bills get before/after
										// values compared later.
										int[] byuu = new int[BillEnabled.Length];
										// The line direction comes from where the pointer lies
										// relative to the start tile's screen point (KentikuX*30 -
										// KentikuY*30 + 30, KentikuX*15 + KentikuY*15 + 15). Right
										// and above runs toward lower Y down to KentikuY2. Right
										// and below runs toward higher X up to KentikuX2. Left and
										// below runs toward higher Y. Left and above runs toward
										// lower X. Exact ties go to the first matching branch. For
										// example, start (10,5) gives the point (180,240), and a
										// pointer at (200,230) picks the first branch.
										if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											for (a = 0; a <= KentikuY - KentikuY2; a++)
											{
												for (int k = 0; k < 7 * 7; k++)
												{
													if (KentikuX + AroundX[k] >= 2 && KentikuY - a + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY - a + AroundY[k] < MapMaxY - 2)
													{
														if (MapIndex[KentikuX + AroundX[k]][KentikuY - a + AroundY[k]] == 3)
														{
															byuu[MapData[KentikuX + AroundX[k]][KentikuY - a + AroundY[k]]] = 1;
														}
													}
												}
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											for (a = 0; a <= KentikuX2 - KentikuX; a++)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX + a + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX + a + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2)
													{
														if (MapIndex[KentikuX + a + AroundX[k]][KentikuY + AroundY[k]] == 3)
														{
															byuu[MapData[KentikuX + a + AroundX[k]][KentikuY + AroundY[k]]] = 1;
														}
													}
												}
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											for (a = 0; a <= KentikuY2 - KentikuY; a++)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX + AroundX[k] >= 2 && KentikuY + a + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY + a + AroundY[k] < MapMaxY - 2)
													{
														if (MapIndex[KentikuX + AroundX[k]][KentikuY + a + AroundY[k]] == 3)
														{
															byuu[MapData[KentikuX + AroundX[k]][KentikuY + a + AroundY[k]]] = 1;
														}
													}
												}
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											for (a = 0; a <= KentikuX - KentikuX2; a++)
											{
												for (int k = 0; k < 49; k++)
												{
													if (KentikuX - a + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX - a + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2)
													{
														if (MapIndex[KentikuX - a + AroundX[k]][KentikuY + AroundY[k]] == 3)
														{
															byuu[MapData[KentikuX - a + AroundX[k]][KentikuY + AroundY[k]]] = 1;
														}
													}
												}
											}
										}
										// The snapshot array is rebuilt at the full BillEnabled
										// length, and only marked bills whose KentikuMode is not 5
										// are recorded. Values are stored as short, so a
										// CallBillKokudaka result outside the short range wraps.
										BillZenkaiKokudaka = new short[BillEnabled.Length];
										for (a = 0; a < BillMax; a++)
										{
											if (BillEnabled[a] > 0 && byuu[a] == 1)
											{
												int ppp = a;
												if (KentikuMode[BillKentiku[ppp]] != 5)
												{
													BillZenkaiKokudaka[ppp] = (short)CallBillKokudaka(ppp);
												}
											}
										}
										// The same four direction tests pick the same line again.
										// Each tile is charged only when SimMyRoad returns 1. The
										// funds test is repeated for each tile, and a failed test
										// sets b to 1 and skips that tile while the loop
										// continues.
										b = 0;
										if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											for (a = 0; a <= KentikuY - KentikuY2; a++)
											{
												if (Shikin >= KentikuHiyou_(KentikuPointIndex[PointerIndex]))
												{
													if (SimMyRoad(KentikuX, KentikuY - a, PointerIndex - 120, 0) == 1)
													{
														Calcu(-KentikuHiyou_(KentikuPointIndex[PointerIndex]), 3);
													}
												}
												else
												{
													b = 1;
												}
											}
											// Fences are updated in a separate pass after every
											// tile of the line has been processed.
											for (a = 0; a <= KentikuY - KentikuY2; a++)
											{
												SimFence(KentikuX, KentikuY - a, PointerIndex - 120, 0);
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											for (a = 0; a <= KentikuX2 - KentikuX; a++)
											{
												if (Shikin >= KentikuHiyou_(KentikuPointIndex[PointerIndex]))
												{
													if (SimMyRoad(KentikuX + a, KentikuY, PointerIndex - 120, 0) == 1)
													{
														Calcu(-KentikuHiyou_(KentikuPointIndex[PointerIndex]), 3);
													}
												}
												else
												{
													b = 1;
												}
											}
											for (a = 0; a <= KentikuX2 - KentikuX; a++)
											{
												SimFence(KentikuX + a, KentikuY, PointerIndex - 120, 0);
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
										{
											for (a = 0; a <= KentikuY2 - KentikuY; a++)
											{
												if (Shikin >= KentikuHiyou_(KentikuPointIndex[PointerIndex]))
												{
													if (SimMyRoad(KentikuX, KentikuY + a, PointerIndex - 120, 0) == 1)
													{
														Calcu(-KentikuHiyou_(KentikuPointIndex[PointerIndex]), 3);
													}
												}
												else
												{
													b = 1;
												}
											}
											for (a = 0; a <= KentikuY2 - KentikuY; a++)
											{
												SimFence(KentikuX, KentikuY + a, PointerIndex - 120, 0);
											}
										}
										else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
										{
											for (a = 0; a <= KentikuX - KentikuX2; a++)
											{
												if (Shikin >= KentikuHiyou_(KentikuPointIndex[PointerIndex]))
												{
													if (SimMyRoad(KentikuX - a, KentikuY, PointerIndex - 120, 0) == 1)
													{
														Calcu(-KentikuHiyou_(KentikuPointIndex[PointerIndex]), 3);
													}
												}
												else
												{
													b = 1;
												}
											}
											for (a = 0; a <= KentikuX - KentikuX2; a++)
											{
												SimFence(KentikuX - a, KentikuY, PointerIndex - 120, 0);
											}
										}
										SenmonMode = 1;
										if (b == 1)
										{
											AddMessage(1, 0, "資金が足りません");
										}
										else
										{
											SoundPlay(1, 8);
										}
										KentikuStep = 0;
										// Each marked bill whose value changed gets CallFuki with
										// the signed difference. For example, 120 before and 135
										// after passes 15, and 135 before and 120 after passes
										// -15. Equal values produce no call.
										for (a = 0; a < BillMax; a++)
										{
											if (BillEnabled[a] > 0 && byuu[a] == 1)
											{
												int qqq = a;
												if (KentikuMode[BillKentiku[qqq]] != 5)
												{
													if (CallBillKokudaka(qqq) > BillZenkaiKokudaka[qqq])
													{
														CallFuki(3, 0, CallBillKokudaka(qqq) - BillZenkaiKokudaka[qqq], 36, BillObjec[qqq]);
													}
													else
													{
														if (CallBillKokudaka(qqq) < BillZenkaiKokudaka[qqq])
														{
															CallFuki(3, 0, (CallBillKokudaka(qqq) - BillZenkaiKokudaka[qqq]), 36, BillObjec[qqq]);
														}
													}
												}
											}
										}
									}
								}
								else
								{
									// PointerIndex 2 demolishes. At step 0 on a MapIndex 1 tile
									// whose height is low enough, the tile becomes the line start.
									// At step 0 on any other tile it demolishes that single tile.
									// At step 1 it removes a line.
									if (PointerIndex == 2)
									{
										int koreda = 0;
										if (KentikuStep == 0)
										{
											if (MapIndex[PointX][PointY] == 1)
											{
												if (MapTakasa[PointX][PointY] % 20 <= 4)
												{
													KentikuX = PointX;
													KentikuY = PointY;
													KentikuStep++;
													SoundPlay(1, 7);
												}
											}
											else
											{
												koreda = 1;
											}
										}
										else
										{
											koreda = 1;
										}
										if (koreda == 1)
										{
											b = 0;
											if (KentikuStep == 1)
											{
												// koredamax holds the start tile's MapData for the
												// group test below. koresum holds each tile's
												// HakaiCost.
												int koredamax = 0;
												int koresum = 0;
												b = 0;
												int[] hituyou = new int[BillEnabled.Length];
												if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
												{
													for (a = 0; a <= KentikuY - KentikuY2; a++)
													{
														for (int k = 0; k < 49; k++)
														{
															if (KentikuX + AroundX[k] >= 2 && KentikuY - a + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY - a + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[KentikuX + AroundX[k]][KentikuY - a + AroundY[k]] == 3)
																{
																	hituyou[MapData[KentikuX + AroundX[k]][KentikuY - a + AroundY[k]]] = 1;
																}
															}
														}
													}
												}
												else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
												{
													for (a = 0; a <= KentikuX2 - KentikuX; a++)
													{
														for (int k = 0; k < 49; k++)
														{
															if (KentikuX + a + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX + a + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[KentikuX + a + AroundX[k]][KentikuY + AroundY[k]] == 3)
																{
																	hituyou[MapData[KentikuX + a + AroundX[k]][KentikuY + AroundY[k]]] = 1;
																}
															}
														}
													}
												}
												else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
												{
													for (a = 0; a <= KentikuY2 - KentikuY; a++)
													{
														for (int k = 0; k < 49; k++)
														{
															if (KentikuX + AroundX[k] >= 2 && KentikuY + a + AroundY[k] >= 2 && KentikuX + AroundX[k] < MapMaxX - 2 && KentikuY + a + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[KentikuX + AroundX[k]][KentikuY + a + AroundY[k]] == 3)
																{
																	hituyou[MapData[KentikuX + AroundX[k]][KentikuY + a + AroundY[k]]] = 1;
																}
															}
														}
													}
												}
												else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
												{
													for (a = 0; a <= KentikuX - KentikuX2; a++)
													{
														for (int k = 0; k < 49; k++)
														{
															if (KentikuX - a + AroundX[k] >= 2 && KentikuY + AroundY[k] >= 2 && KentikuX - a + AroundX[k] < MapMaxX - 2 && KentikuY + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[KentikuX - a + AroundX[k]][KentikuY + AroundY[k]] == 3)
																{
																	hituyou[MapData[KentikuX - a + AroundX[k]][KentikuY + AroundY[k]]] = 1;
																}
															}
														}
													}
												}
												// Neighbouring bills are snapshotted here, as in the
												// building line tool, so changes can be reported
												// after the removal.
												BillZenkaiKokudaka = new short[BillEnabled.Length];
												for (a = 0; a < BillMax; a++)
												{
													if (BillEnabled[a] > 0 && hituyou[a] == 1)
													{
														int ppp = a;
														if (KentikuMode[BillKentiku[ppp]] != 5)
														{
															BillZenkaiKokudaka[ppp] = (short)CallBillKokudaka(ppp);
														}
													}
												}
												if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
												{
													// A tile on the line is removed only if it is
													// MapIndex 1 and its MapData / 20 equals that of the
													// start tile. For example, a start of 41 matches 45
													// (both give 2) but not 39, which gives 1. The cost
													// is charged only when SimMyRoad returns 2.
													koredamax = MapData[KentikuX][KentikuY];
													for (a = 0; a <= KentikuY - KentikuY2; a++)
													{
														koresum = HakaiCost(KentikuX, KentikuY - a);
														if (koredamax / 20 == MapData[KentikuX][KentikuY - a] / 20 && MapIndex[KentikuX][KentikuY - a] == 1)
														{
															if (SimMyRoad(KentikuX, KentikuY - a, 0, 1) == 2)
															{
																Calcu(-koresum, 3);
															}
														}
													}
													for (a = 0; a <= KentikuY - KentikuY2; a++)
													{
														SimFence(KentikuX, KentikuY - a, 0, 0);
													}
												}
												else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
												{
													koredamax = MapData[KentikuX][KentikuY];
													for (a = 0; a <= KentikuX2 - KentikuX; a++)
													{
														koresum = HakaiCost(KentikuX + a, KentikuY);
														if (koredamax / 20 == MapData[KentikuX + a][KentikuY] / 20 && MapIndex[KentikuX + a][KentikuY] == 1)
														{
															if (SimMyRoad(KentikuX + a, KentikuY, 0, 1) == 2)
															{
																Calcu(-koresum, 3);
															}
														}
													}
													for (a = 0; a <= KentikuX2 - KentikuX; a++)
													{
														SimFence(KentikuX + a, KentikuY, 0, 0);
													}
												}
												else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
												{
													koredamax = MapData[KentikuX][KentikuY];
													for (a = 0; a <= KentikuY2 - KentikuY; a++)
													{
														koresum = HakaiCost(KentikuX, KentikuY + a);
														if (koredamax / 20 == MapData[KentikuX][KentikuY + a] / 20 && MapIndex[KentikuX][KentikuY + a] == 1)
														{
															if (SimMyRoad(KentikuX, KentikuY + a, 0, 1) == 2)
															{
																Calcu(-koresum, 3);
															}
														}
													}
													for (a = 0; a <= KentikuY2 - KentikuY; a++)
													{
														SimFence(KentikuX, KentikuY + a, 0, 0);
													}
												}
												else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
												{
													koredamax = MapData[KentikuX][KentikuY];
													for (a = 0; a <= KentikuX - KentikuX2; a++)
													{
														koresum = HakaiCost(KentikuX - a, KentikuY);
														if (koredamax / 20 == MapData[KentikuX - a][KentikuY] / 20 && MapIndex[KentikuX - a][KentikuY] == 1)
														{
															if (SimMyRoad(KentikuX - a, KentikuY, 0, 1) == 2)
															{
																Calcu(-koresum, 3);
															}
														}
													}
													for (a = 0; a <= KentikuX - KentikuX2; a++)
													{
														SimFence(KentikuX - a, KentikuY, 0, 0);
													}
												}
												SenmonMode = 1;
												// HelpTalk[6] makes this dialog one-time. The
												// removal message below is shown even when no tile
												// on the line qualified.
												if (HelpTalk[6] == 0)
												{
													HelpTalk[6] = 1;
													AddKaiwa("道を破壊します。/道は人が歩くのに必要で、破壊する場所によってはお店や働きに出かけられない危険もあります。/途切れてる場合は改めて敷きなおしましょう!!", ModeForm);
												}
												AddMessage(1, 0, "道を破壊しました", 1);
												for (a = 0; a < BillMax; a++)
												{
													if (BillEnabled[a] > 0 && hituyou[a] == 1)
													{
														int qqq = a;
														if (KentikuMode[BillKentiku[qqq]] != 5)
														{
															if (CallBillKokudaka(qqq) > BillZenkaiKokudaka[qqq])
															{
																CallFuki(3, 0, CallBillKokudaka(qqq) - BillZenkaiKokudaka[qqq], 36, BillObjec[qqq]);
															}
															else
															{
																if (CallBillKokudaka(qqq) < BillZenkaiKokudaka[qqq])
																{
																	CallFuki(3, 0, (CallBillKokudaka(qqq) - BillZenkaiKokudaka[qqq]), 36, BillObjec[qqq]);
																}
															}
														}
													}
												}
											}
											else
											{
												// The cost is read before the tile changes. MapIndex
												// 1 tiles are left alone here.
												int hakaicost = HakaiCost(PointX, PointY);
												PointerBill = -1;
												if (MapIndex[PointX][PointY] == 1)
												{
												}
												else if (MapIndex[PointX][PointY] == 2)
												{
													// For MapIndex 2, the cost is charged under category
													// 0, SimMizu and SimFence run with flag 1, and sound
													// 7 plays. Because b stays 0, the same sound plays
													// again below.
													Calcu(-hakaicost, 0);
													SimMizu(KentikuPointIndex[12], PointX, PointY, 1);
													SimFence(PointX, PointY, KentikuPointIndex[12], 1);
													AddMessage(1, 0, "池を破壊しました", 1);
													SoundPlay(1, 7);
												}
												else if (MapIndex[PointX][PointY] == 3)
												{
													PointerBill = MapData[PointX][PointY];
													// Bills whose KentikuMode is 4 or 9 set b to 3. They
													// are neither removed nor charged, and a message
													// naming them is shown.
													if (KentikuMode[BillKentiku[PointerBill]] == 9)
													{
														b = 3;
													}
													else if (KentikuMode[BillKentiku[PointerBill]] == 4)
													{
														b = 3;
													}
													else
													{
														// Only bills around the pointed tile are
														// snapshotted, not around the bill's whole
														// footprint. The Bomb fields record the removed
														// bill's shape and position before SimKentiku runs
														// in mode 1.
														BillZenkaiKokudaka = new short[BillEnabled.Length];
														for (int k = 0; k < 7 * 7; k++)
														{
															if (PointX + AroundX[k] >= 2 && PointY + AroundY[k] >= 2 && PointX + AroundX[k] < MapMaxX - 2 && PointY + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[PointX + AroundX[k]][PointY + AroundY[k]] == 3)
																{
																	int koredamax = MapData[PointX + AroundX[k]][PointY + AroundY[k]];
																	if (KentikuMode[BillKentiku[koredamax]] != 5)
																	{
																		BillZenkaiKokudaka[koredamax] = (short)CallBillKokudaka(koredamax);
																		Print(KentikuName[BillKentiku[koredamax]] + " " + BillZenkaiKokudaka[koredamax] + "");
																	}
																}
															}
														}
														BombTime = 1;
														BombKatati = KentikuKatati[BillKentiku[PointerBill]];
														BombX = BillPointX[PointerBill];
														BombY = BillPointY[PointerBill];
														AddMessage(1, 0, MyFormBase.LT("<0>を破壊しました", MyFormBase.LT(KentikuName[BillKentiku[PointerBill]])), 1);
														SimKentiku(0, PointX, PointY, 1, 0, 0);
														// After removal, tiles that are no longer MapIndex 3
														// drop out, so only surviving neighbours are
														// compared and reported.
														for (int k = 0; k < 49; k++)
														{
															if (PointX + AroundX[k] >= 2 && PointY + AroundY[k] >= 2 && PointX + AroundX[k] < MapMaxX - 2 && PointY + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[PointX + AroundX[k]][PointY + AroundY[k]] == 3)
																{
																	int koredamax = MapData[PointX + AroundX[k]][PointY + AroundY[k]];
																	Print(KentikuName[BillKentiku[koredamax]] + " " + BillZenkaiKokudaka[koredamax] + "");
																	if (KentikuMode[BillKentiku[koredamax]] != 5)
																	{
																		if (CallBillKokudaka(koredamax) > BillZenkaiKokudaka[koredamax])
																		{
																			CallFuki(3, 0, CallBillKokudaka(koredamax) - BillZenkaiKokudaka[koredamax], 36, BillObjec[koredamax]);
																		}
																		else
																		{
																			if (CallBillKokudaka(koredamax) < BillZenkaiKokudaka[koredamax])
																			{
																				CallFuki(3, 0, CallBillKokudaka(koredamax) - BillZenkaiKokudaka[koredamax], 36, BillObjec[koredamax]);
																			}
																		}
																	}
																}
															}
														}
														SoundPlay(1, 7);
													}
													if (b == 0)
													{
														Calcu(-hakaicost, 3);
													}
												}
												else
												{
													// Any MapIndex value other than 1, 2 or 3 is reset
													// straight to index 0 with data 1, with no charge.
													MapIndex[PointX][PointY] = 0;
													MapData[PointX][PointY] = 1;
												}
												SenmonMode = 1;
											}
											if (b == 1)
											{
												AddMessage(1, 0, "資金が足りません");
											}
											else
											{
												if (b == 3)
												{
													AddMessage(1, 0, MyFormBase.LT("<0>は破壊できません", MyFormBase.LT(KentikuName[BillKentiku[PointerBill]])));
												}
												else
												{
													SoundPlay(1, 7);
												}
											}
											KentikuStep = 0;
										}
									}
									else
									{
										// PointerIndex 12 charges under category 6 only on an
										// empty tile (MapIndex 0) whose height % 20 is 0. SimMizu,
										// SimFence and the sound run whether or not it charged.
										if (PointerIndex == 12)
										{
											if (MapIndex[PointX][PointY] == 0 && MapTakasa[PointX][PointY] % 20 == 0)
											{
												Calcu(-KentikuHiyou_(KentikuPointIndex[PointerIndex]), 6);
											}
											SimMizu(KentikuPointIndex[12], PointX, PointY, 0);
											SimFence(PointX, PointY, KentikuPointIndex[12], 0);
											SoundPlay(1, 8);
										}
										else
										{
											// Indexes 14 and 15 raise and lower land through
											// SimTakasa, with direction 0 or 1.
											if (PointerIndex == 14)
											{
												SimTakasa(PointX, PointY, 0, 0);
												AddMessage(0, 0, "土地上昇実行");
											}
											else if (PointerIndex == 15)
											{
												SimTakasa(PointX, PointY, 1, 0);
												AddMessage(0, 0, "土地下降実行");
											}
											else
											{
												// Placement cost is the base cost plus MapNedan of
												// every footprint tile. KentikuKatati 1 adds
												// (X-1,Y), 2 adds (X,Y-1), and 3 adds three tiles
												// for a 2x2 shape. For example, a base of 500 with
												// four tiles at 20 each gives 580.
												int koreda = MapNedan(PointX, PointY);
												if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 1)
												{
													koreda += MapNedan(PointX - 1, PointY);
												}
												else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 2)
												{
													koreda += MapNedan(PointX, PointY - 1);
												}
												else if (KentikuKatati[KentikuPointIndex[PointerIndex]] == 3)
												{
													koreda += MapNedan(PointX, PointY - 1);
													koreda += MapNedan(PointX - 1, PointY);
													koreda += MapNedan(PointX - 1, PointY - 1);
												}
												int there = 0;
												there = CheckBuild();
												int hukin = KentikuHiyou_(KentikuPointIndex[PointerIndex]) + koreda;
												// Falling short of funds sets the result to 1, which
												// overrides whatever CheckBuild returned. Results 1
												// through 7 each show a message and place nothing;
												// any other value proceeds.
												if (hukin > Shikin)
												{
													there = 1;
												}
												if (there == 1)
												{
													AddMessage(1, 0, "資金が足りません");
												}
												else if (there == 2)
												{
													AddMessage(1, 0, "地形が適していません");
												}
												else if (there == 3)
												{
													AddMessage(1, 0, "下に障害物があります");
												}
												else if (there == 4)
												{
													AddMessage(1, 0, "そこには建てられません");
												}
												else if (there == 5)
												{
													AddMessage(1, 0, "この施設の最大数に達しています");
												}
												else if (there == 6)
												{
													AddMessage(1, 0, "マップの左下か右上のフチに建てられます");
												}
												else if (there == 7)
												{
													AddMessage(1, 0, "マップの左上か右下のフチに建てられます");
												}
												else
												{
													int poi = PointerIndex;
													// DebugCode values mark progress through placement.
													DebugCode = 11500;
													BillZenkaiKokudaka = new short[BillEnabled.Length];
													DebugCode = 11501;
													for (int k = 0; k < 49; k++)
													{
														DebugCode = 115020;
														if (PointX + AroundX[k] >= 2 && PointY + AroundY[k] >= 2 && PointX + AroundX[k] < MapMaxX - 2 && PointY + AroundY[k] < MapMaxY - 2)
														{
															if (MapIndex[PointX + AroundX[k]][PointY + AroundY[k]] == 3)
															{
																DebugCode = 11502;
																int koredamax = MapData[PointX + AroundX[k]][PointY + AroundY[k]];
																DebugCode = 11503;
																DebugCode = 11504;
																if (KentikuMode[BillKentiku[koredamax]] != 5)
																{
																	DebugCode = 11505;
																	BillZenkaiKokudaka[koredamax] = (short)CallBillKokudaka(koredamax);
																	DebugCode = 11506;
																}
															}
														}
													}
													DebugCode = 11510;
													// SimKentiku returns the new bill's index, or a
													// negative value on failure. On failure nothing is
													// charged and no message is shown.
													int tati = SimKentiku(poi, PointX, PointY, 0, 0, KentikuHanten);
													if (tati >= 0)
													{
														// The effect is placed at the tile's screen
														// position, adjusted by camera and height. For
														// example, tile (10,5) with camera 0 and MapTakasa
														// 40 gives (150, 225 - 30 = 195). arg_ carries the
														// bill's BillKentiku value.
														surface.TouchEffect tutti = view_.AddEffect(3, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15, -1, null);
														tutti.arg_ = new int[] { 0, 0, BillKentiku[tati] };
														for (int k = 0; k < 49; k++)
														{
															if (PointX + AroundX[k] >= 2 && PointY + AroundY[k] >= 2 && PointX + AroundX[k] < MapMaxX - 2 && PointY + AroundY[k] < MapMaxY - 2)
															{
																if (MapIndex[PointX + AroundX[k]][PointY + AroundY[k]] == 3)
																{
																	int koredamax = MapData[PointX + AroundX[k]][PointY + AroundY[k]];
																	Print(KentikuName[BillKentiku[koredamax]] + " " + BillZenkaiKokudaka[koredamax] + "");
																	// The new bill is skipped because it had no snapshot
																	// value, so only pre-existing neighbours report a
																	// change.
																	if (koredamax != tati)
																	{
																		if (KentikuMode[BillKentiku[koredamax]] != 5)
																		{
																			if (CallBillKokudaka(koredamax) > BillZenkaiKokudaka[koredamax])
																			{
																				CallFuki(3, 0, CallBillKokudaka(koredamax) - BillZenkaiKokudaka[koredamax], 36, BillObjec[koredamax]);
																			}
																			else
																			{
																				if (CallBillKokudaka(koredamax) < BillZenkaiKokudaka[koredamax])
																				{
																					Print("ダウン");
																					CallFuki(3, 0, CallBillKokudaka(koredamax) - BillZenkaiKokudaka[koredamax], 36, BillObjec[koredamax]);
																				}
																			}
																		}
																	}
																}
															}
														}
														DebugCode = 11510;
														KentikuIndex = KentikuPointIndex[PointerIndex];
														// The full cost, including land prices, is charged
														// under category 3 only after placement succeeds.
														Calcu(-hukin, 3);
														SoundPlay(1, 8);
														// When KentikuBillMax is non-negative and the
														// KaishaPListMax count has reached it, the mode
														// returns to PointerMode 0, leaving PointerMode 1.
														if (KentikuBillMax[KentikuIndex] >= 0 && KaishaPListMax[KentikuPoint[KentikuIndex]] >= KentikuBillMax[KentikuIndex])
														{
															PointerMode = 0;
															MapDrawFlag = 0;
														}
													}
												}
											}
										}
									}
								}
							}
						}
						else
						{
							if (PointerMode == 2)
							{
								// In tracking mode, A opens form 10 for the tracked human, but
								// only for object type 0 with HumanGyoretu -1. HumanIndex is
								// reassigned from ObjecHuman even when that test fails.
								HumanIndex = ObjecHuman[PointerObjec];
								if (HumanGyoretu[HumanIndex] == -1 && ObjecSyurui[PointerObjec] == 0)
								{
									StatusX = 0;
									FormTime = 0;
									FormTime2 = 0;
									FormX = 0;
									FormY = 0;
									FormPageNow = 0;
									FormZyuminBack = ModeForm;
									StatusX = 1;
									ModeForm = 10;
								}
							}
						}
					}
				}
			}
		}
	}
}
