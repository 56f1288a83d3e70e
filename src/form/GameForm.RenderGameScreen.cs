/*
 * Draws one frame of the isometric town: road tiles from the map arrays, then each enabled object
 * that falls inside the display in depth order, then the pointer, placement and drag overlays, and
 * finally edge-scroll hints while a build drag is active. Positions use one projection throughout,
 * 30 pixels across and 15 down per map step, lifted 15 pixels per height level stored as MapTakasa
 * / 20, while MapTakasa % 20 selects a slope shape. State passes through form fields: the previous
 * camera in CameraZenkaiX/Y, the earthquake shake written into CameraX/CameraY, the ObjecUpDown
 * draw order sorted in place, and pending object sounds that are played or dropped. Flip mode,
 * render mode and linear filter are set around single draws and reset afterwards, and
 * VIEW_W/VIEW_H are restored even when drawing throws.
 */
using bririlin.unity.graph;
using bririlin.unity.graphics;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Returns true whenever it completes; an exception from any draw propagates after the
		/// finally block restores VIEW_W and VIEW_H. g supplies the font, the mesh manager and
		/// every drawing call, and offscreen is cleared and given the camera transform before
		/// anything else is drawn.
		/// </summary>
		public bool RenderGameScreen(Graphics g, Offscreen offscreen)
		{
			// The font is used only to measure the remaining-count text in the placement preview
			// further down.
			Font font = g.GetFont();
			// Per-frame debug counters; DebugAlphaDraw is incremented once per figure drawn in the
			// alpha pass below.
			DebugObjecDraw = 0;
			DebugAlphaDraw = 0;
			offscreen.Clear(0, 0, 0, 0);
			int savedViewW = VIEW_W;
			int savedViewH = VIEW_H;
			// DisplayX and DisplayY are refreshed each frame and bound every visibility test and
			// edge strip below.
			DisplayX = GetGameWidth();
			DisplayY = GetGameHeight();
			int originX = 0 - CameraX;
			int originY = 0 - CameraY;
			// Statics are shifted by the negated camera, the same shift every sprite below applies
			// as -CameraX and -CameraY.
			offscreen.SetStaticsTransform(-CameraX, -CameraY, 0);
			// resetOffscreen_ is read here, before the first-frame block further down sets it, so
			// setting it there only takes effect on the next call.
			if (resetOffscreen_)
			{
				offscreen.RenderStatics();
			}
			MeshManager meshManager = g.GetMeshManager();
			meshManager.SetDepth(0);
			// This sky-blue colour stays current for the camera-move strips filled further down.
			g.SetColor(106, 221, 246);
			// The rectangle starts at -960,-960 and spans 2000 by 2100, reaching well past the
			// origin on both axes.
			g.FillRect(-960f, -960f, 2000f, 2100f);
			int tileX = 0;
			int tileY = 0;
			try
			{
				// MapDrawFlag 0 marks the first pass: the previous camera is forced to -500,-500
				// so it differs from the current one (unless the camera sits exactly there) and
				// the strip fill below runs, and the offscreen is flagged for a statics rebuild.
				if (MapDrawFlag == 0)
				{
					MapDrawFlag = 1;
					resetOffscreen_ = true;
					CameraZenkaiX = -500;
					CameraZenkaiY = -500;
				}
				int scrollWidth = 0;
				int scrollHeight = 0;
				int scrollColumns = 0;
				int scrollRows = 0;
				if (CameraZenkaiY - CameraY > 0)
				{
					scrollHeight = CameraZenkaiY - CameraY;
					scrollRows = 0;
				}
				else if (CameraZenkaiY - CameraY < 0)
				{
					scrollHeight = -(CameraZenkaiY - CameraY);
					scrollRows = (DisplayX - scrollHeight) / 30;
				}
				else
				{
					scrollHeight = DisplayY;
					scrollRows = 0;
				}
				if (CameraZenkaiX - CameraX > 0)
				{
					scrollWidth = CameraZenkaiX - CameraX;
					scrollColumns = 0;
				}
				else if (CameraZenkaiX - CameraX < 0)
				{
					scrollWidth = -(CameraZenkaiX - CameraX);
					scrollColumns = (DisplayX - scrollWidth) / 60;
				}
				else
				{
					scrollWidth = DisplayX;
					scrollColumns = 0;
				}
				if ((CameraZenkaiX - CameraX > 0 && CameraZenkaiY - CameraY > 0) || (CameraZenkaiX - CameraX < 0 && CameraZenkaiY - CameraY > 0) || (CameraZenkaiY - CameraY < 0 && CameraZenkaiX - CameraX > 0) || (CameraZenkaiY - CameraY < 0 && CameraZenkaiX - CameraX < 0))
				{
					scrollHeight = DisplayY;
					scrollRows = 0;
					scrollWidth = DisplayX;
					scrollColumns = 0;
				}
				DebugDrawFlag = 1;
				int redrawCount = 0;
				// When the camera moved since the last frame, a band as thick as the move is
				// filled on the matching edge. Example: previous Y 100 and current Y 90 give 10,
				// so a 10-pixel band goes across the top; a negative difference fills that
				// thickness along the bottom, starting at DisplayY plus the difference. X works
				// the same on the left and right.
				if (CameraZenkaiX != CameraX || CameraZenkaiY != CameraY)
				{
					if (CameraZenkaiY - CameraY > 0)
					{
						g.FillRect(0f, 0f, DisplayX, CameraZenkaiY - CameraY);
					}
					if (CameraZenkaiY - CameraY < 0)
					{
						g.FillRect(0f, (float)DisplayY + (float)(CameraZenkaiY - CameraY), DisplayX, -(CameraZenkaiY - CameraY));
					}
					if (CameraZenkaiX - CameraX > 0)
					{
						g.FillRect(0f, 0f, CameraZenkaiX - CameraX, DisplayY);
					}
					if (CameraZenkaiX - CameraX < 0)
					{
						g.FillRect((float)DisplayX + (float)(CameraZenkaiX - CameraX), 0f, -(CameraZenkaiX - CameraX), DisplayY);
					}
				}
				// i runs over MapIndex rows and j over each row, but tiles are read as
				// MapIndex[tileX][tileY] with tileX = j. Tiles within two of any map edge are
				// skipped, which also keeps the ±1 neighbour reads below within the MapMaxX by
				// MapMaxY range.
				for (int i = 0; i < MapIndex.Length; i++)
				{
					for (int j = 0; j < MapIndex[i].Length; j++)
					{
						tileX = j;
						tileY = i;
						if (tileX < 2 || tileY < 2 || tileX >= MapMaxX - 2 || tileY >= MapMaxY - 2)
						{
							continue;
						}
						// Isometric projection: each x step moves 30 right and 15 down, each y
						// step 30 left and 15 down. Example: tile (5,3) with the camera at 0,0
						// lands at screenX 60, screenY 120.
						int screenX = -CameraX + tileX * 30 - tileY * 30;
						int screenY = -CameraY + tileX * 15 + tileY * 15;
						// A tile is kept when either its x lies in (-60, DisplayX) or its lifted y
						// lies in (-29, DisplayY + 30); only one of the two has to hold. MapTakasa
						// 43, for example, is level 2 lifted 30 pixels, with slope 3.
						if ((screenX > -60 && screenX < DisplayX) || (screenY - MapTakasa[tileX][tileY] / 20 * 15 > -29 && screenY - MapTakasa[tileX][tileY] / 20 * 15 < 30 + DisplayY))
						{
							// Only MapIndex value 2 is drawn in this pass; the border test repeats
							// the one above.
							if (tileX < 2 || tileY < 2 || tileX >= MapMaxX - 2 || tileY >= MapMaxY - 2 || MapIndex[tileX][tileY] != 2)
							{
								continue;
							}
							int roadFrame = 0;
							// roadFrame alternates every 15 ticks of KeyAnimeMain: 0 to 14 give 1,
							// 15 to 29 give 0, and so on. It picks the base tile column and,
							// scaled by 87, the source row of the edge pieces that animate.
							if (KeyAnimeMain / 15 % 2 == 0)
							{
								roadFrame = 1;
							}
							// Slope 0 is a flat road: the base tile first, then one edge piece per
							// side and corner patches, each chosen by whether the neighbour on
							// that side is also a road.
							if (MapTakasa[tileX][tileY] % 20 == 0)
							{
								g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 60 * roadFrame, 0, 60, 29);
								// Upper-left side (tileX - 1): no piece when that neighbour is a
								// road. A MapIndex 1 neighbour whose MapData / 20 is 5 uses the
								// fixed source row 69 instead of the animated row. Otherwise the
								// piece is 30 wide, 38 when the tileY - 1 neighbour is a road, or
								// 34 when the diagonal is a road as well.
								if (MapIndex[tileX - 1][tileY] == 2)
								{
								}
								else if (MapIndex[tileX - 1][tileY] == 1 && MapData[tileX - 1][tileY] / 20 == 5)
								{
									if (MapIndex[tileX][tileY - 1] == 2)
									{
										if (MapIndex[tileX - 1][tileY - 1] == 2)
										{
											g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 120, 69, 34, 18);
										}
										else
										{
											g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 120, 69, 38, 18);
										}
									}
									else
									{
										g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 120, 69, 30, 18);
									}
								}
								else if (MapIndex[tileX][tileY - 1] == 2)
								{
									if (MapIndex[tileX - 1][tileY - 1] == 2)
									{
										g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 120, 0 + roadFrame * 87, 34, 18);
									}
									else
									{
										g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 120, 0 + roadFrame * 87, 38, 18);
									}
								}
								else
								{
									g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15, 120, 0 + roadFrame * 87, 30, 18);
								}
								// Upper-right side (tileY - 1): mirrors the block above with the
								// two neighbour roles swapped. The x offset shrinks as the width
								// grows (30 wide at +30, 34 at +26, 38 at +22), so the right end
								// always lands at screenX + 60.
								if (MapIndex[tileX][tileY - 1] == 2)
								{
								}
								else if (MapIndex[tileX][tileY - 1] == 1 && MapData[tileX][tileY - 1] / 20 == 5)
								{
									if (MapIndex[tileX - 1][tileY] == 2)
									{
										if (MapIndex[tileX - 1][tileY - 1] == 2)
										{
											g.DrawImage(imgRoad[1], screenX + 26 - 4 + 4, screenY - MapTakasa[tileX][tileY] / 20 * 15, 162, 69, 34, 18);
										}
										else
										{
											g.DrawImage(imgRoad[1], screenX + 26 - 4, screenY - MapTakasa[tileX][tileY] / 20 * 15, 158, 69, 38, 18);
										}
									}
									else
									{
										g.DrawImage(imgRoad[1], screenX + 26 - 4 + 8, screenY - MapTakasa[tileX][tileY] / 20 * 15, 166, 69, 30, 18);
									}
								}
								else if (MapIndex[tileX - 1][tileY] == 2)
								{
									if (MapIndex[tileX - 1][tileY - 1] == 2)
									{
										g.DrawImage(imgRoad[1], screenX + 26 - 4 + 4, screenY - MapTakasa[tileX][tileY] / 20 * 15, 162, 0 + roadFrame * 87, 34, 18);
									}
									else
									{
										g.DrawImage(imgRoad[1], screenX + 26 - 4, screenY - MapTakasa[tileX][tileY] / 20 * 15, 158, 0 + roadFrame * 87, 38, 18);
									}
								}
								else
								{
									g.DrawImage(imgRoad[1], screenX + 26 - 4 + 8, screenY - MapTakasa[tileX][tileY] / 20 * 15, 166, 0 + roadFrame * 87, 30, 18);
								}
								// Lower-right side (tileX + 1), 13 pixels down: nothing when that
								// neighbour is a road, a 32-wide piece when the tileY + 1
								// neighbour is, otherwise a 30-wide piece shifted 2 right.
								if (MapIndex[tileX + 1][tileY] == 2)
								{
								}
								else if (MapIndex[tileX][tileY + 1] == 2)
								{
									g.DrawImage(imgRoad[1], screenX + 28, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 13, 164, 20, 32, 16);
								}
								else
								{
									g.DrawImage(imgRoad[1], screenX + 28 + 2, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 13, 166, 20, 30, 16);
								}
								// Lower-left side (tileY + 1): the same choice with the two
								// neighbours swapped, always anchored at screenX.
								if (MapIndex[tileX][tileY + 1] == 2)
								{
								}
								else if (MapIndex[tileX + 1][tileY] == 2)
								{
									g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 13, 120, 20, 32, 16);
								}
								else
								{
									g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 13, 120, 20, 30, 16);
								}
								// Corner patches: where two adjoining sides are both roads but the
								// diagonal tile between them is not, a small piece is added at
								// that corner. For the upper-left corner, a MapIndex 1 diagonal
								// with MapData / 20 of 5 also counts as a road and suppresses the
								// patch.
								if (MapIndex[tileX - 1][tileY] == 2 && MapIndex[tileX][tileY - 1] == 2 && MapIndex[tileX - 1][tileY - 1] != 2 && (MapIndex[tileX - 1][tileY - 1] != 1 || MapData[tileX - 1][tileY - 1] / 20 != 5))
								{
									g.DrawImage(imgRoad[1], screenX + 22, screenY - MapTakasa[tileX][tileY] / 20 * 15, 0, 29, 16, 7);
								}
								if (MapIndex[tileX + 1][tileY] == 2 && MapIndex[tileX][tileY + 1] == 2 && MapIndex[tileX + 1][tileY + 1] != 2)
								{
									g.DrawImage(imgRoad[1], screenX + 28, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 27, 42, 29, 4, 2);
								}
								if (MapIndex[tileX - 1][tileY] == 2 && MapIndex[tileX][tileY + 1] == 2 && MapIndex[tileX - 1][tileY + 1] != 2)
								{
									g.DrawImage(imgRoad[1], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 13, 18, 30, 4, 5);
								}
								if (MapIndex[tileX + 1][tileY] == 2 && MapIndex[tileX][tileY - 1] == 2 && MapIndex[tileX + 1][tileY - 1] != 2)
								{
									g.DrawImage(imgRoad[1], screenX + 50 + 6, screenY - MapTakasa[tileX][tileY] / 20 * 15 + 13, 36, 29, 4, 5);
								}
							}
							else
							{
								// A sloped road comes from imgRoad[4]. The Takasa* tables, indexed
								// by slope, give its y offset, source x shift, source row and
								// height, and source columns 2 and 3 hold its two animation
								// frames.
								g.DrawImage(imgRoad[4], screenX, screenY - MapTakasa[tileX][tileY] / 20 * 15 + TakasaMy3ZY[MapTakasa[tileX][tileY] % 20], 60 * (2 + roadFrame) + TakasaMy3CX[MapTakasa[tileX][tileY] % 20], TakasaMy3CY[MapTakasa[tileX][tileY] % 20], 60, TakasaMy3WY[MapTakasa[tileX][tileY] % 20]);
								// Slopes 1 to 4 each add one overlay from imgRoad[1]; any other
								// slope value gets none.
								if (MapTakasa[tileX][tileY] % 20 == 1)
								{
									g.DrawImage(imgRoad[1], screenX, screenY - 16 - MapTakasa[tileX][tileY] / 20 * 15, 0, 37, 60, 45);
								}
								if (MapTakasa[tileX][tileY] % 20 == 2)
								{
									g.DrawImage(imgRoad[1], screenX, screenY - 16 - MapTakasa[tileX][tileY] / 20 * 15, 60, 36, 60, 45);
								}
								if (MapTakasa[tileX][tileY] % 20 == 3)
								{
									g.DrawImage(imgRoad[1], screenX, screenY - 1 - MapTakasa[tileX][tileY] / 20 * 15, 121, 37, 58, 15);
								}
								if (MapTakasa[tileX][tileY] % 20 == 4)
								{
									g.DrawImage(imgRoad[1], screenX, screenY - 1 - MapTakasa[tileX][tileY] / 20 * 15, 121, 53, 58, 15);
								}
							}
						}
					}
				}
				meshManager.SetDepth(0, false);
				// The previous camera is recorded here, after the tiles and before the shake below
				// alters CameraX or CameraY, so the next frame's strip fill compares against this
				// unshaken value.
				CameraZenkaiX = CameraX;
				CameraZenkaiY = CameraY;
				// Earthquake shake: TownZisinIndex up to 10 moves CameraX, higher values move
				// CameraY. The amplitude is 2 while the index ends in 6 to 9 and more than 30
				// ticks remain, else 1. The entry is TownZisinTime / 2 % 4; time 37, for example,
				// gives 18 % 4 = 2, entry +2, so the camera value drops by 2. The change stays in
				// the camera field: objects and overlays below use it, the tiles above did not.
				if (TownZisinTime > 0 && TownZisinIndex > 0)
				{
					if (TownZisinIndex <= 10)
					{
						if (TownZisinIndex % 10 >= 6 && TownZisinTime > 30)
						{
							int[] shake = new int[4]
							{
							-2,
							0,
							2,
							0
							};
							CameraX -= shake[TownZisinTime / 2 % shake.Length];
						}
						else
						{
							int[] shake = new int[4]
							{
							-1,
							0,
							1,
							0
							};
							CameraX -= shake[TownZisinTime / 2 % shake.Length];
						}
					}
					else if (TownZisinIndex % 10 >= 6 && TownZisinTime > 30)
					{
						int[] shake = new int[4]
						{
						-2,
						0,
						2,
						0
						};
						CameraY -= shake[TownZisinTime / 2 % shake.Length];
					}
					else
					{
						int[] shake = new int[4]
						{
						-1,
						0,
						1,
						0
						};
						CameraY -= shake[TownZisinTime / 2 % shake.Length];
					}
				}
				// Insertion sort of ObjecUpDown by ObjecY + ObjecSY, smallest first, so larger
				// keys draw later and cover smaller ones. The inner loop stops at the first
				// ordered pair, so a list still sorted from the previous frame costs one
				// comparison per entry.
				for (int k = 1; k < ObjecMax; k++)
				{
					for (int sortIndex = k; sortIndex > 0; sortIndex--)
					{
						if (ObjecY[ObjecUpDown[sortIndex]] + ObjecSY[ObjecUpDown[sortIndex]] < ObjecY[ObjecUpDown[sortIndex - 1]] + ObjecSY[ObjecUpDown[sortIndex - 1]])
						{
							int swap = ObjecUpDown[sortIndex - 1];
							ObjecUpDown[sortIndex - 1] = ObjecUpDown[sortIndex];
							// The cast back to short matches the element type of ObjecUpDown.
							ObjecUpDown[sortIndex] = (short)swap;
						}
						else
						{
							break;
						}
					}
				}
				for (int l = 0; l < ObjecMax; l++)
				{
					// Drawn only when enabled and when the sprite box, from x to x + ObjecWX and
					// from the lifted y to y + ObjecWY, overlaps the display.
					if (ObjecEnabled[ObjecUpDown[l]] == 1 && -CameraX + ObjecX[ObjecUpDown[l]] + ObjecWX[ObjecUpDown[l]] >= 0 && -CameraX + ObjecX[ObjecUpDown[l]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[l]] - ObjecTakasa[ObjecUpDown[l]] + ObjecWY[ObjecUpDown[l]] > 0 && -CameraY + ObjecY[ObjecUpDown[l]] - ObjecTakasa[ObjecUpDown[l]] < DisplayY)
					{
						// A pending sound (value 0 or more) plays only when ModeForm is 0 and is
						// cleared either way; enabled objects off screen have theirs cleared in
						// the else branch, so sounds are never held for a later frame.
						if (ObjecSound[ObjecUpDown[l]] >= 0)
						{
							if (ModeForm == 0)
							{
								SoundPlay(1, ObjecSound[ObjecUpDown[l]]);
							}
							ObjecSound[ObjecUpDown[l]] = -1;
						}
						if (ObjecVisible[ObjecUpDown[l]] == 1)
						{
							// ObjecSyurui selects the drawing: 0 through DrawHuman, 1 from the
							// season or imgBill sheets, 2 from imgKouzi, 4 and 5 from the fence
							// sheets, 7 from imgBird, 30 and 31 from imgAnimal.
							if (ObjecSyurui[ObjecUpDown[l]] == 0)
							{
								DrawHuman(g, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]] - ObjecTakasa[ObjecUpDown[l]], HumanFace[ObjecHuman[ObjecUpDown[l]]], HumanBody(ObjecHuman[ObjecUpDown[l]]), HumanAnime[ObjecHuman[ObjecUpDown[l]]], HumanFireNow[ObjecHuman[ObjecUpDown[l]]], HumanFish[ObjecHuman[ObjecUpDown[l]]]);
								// HumanAnime 152 to 155 add a small imgMain sprite 26 pixels below
								// the object's y, placed without the height lift.
								if (HumanAnime[ObjecHuman[ObjecUpDown[l]]] >= 152 && HumanAnime[ObjecHuman[ObjecUpDown[l]]] <= 155)
								{
									g.DrawImage(imgMain, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]] + 26, 101, 5, 14, 3);
								}
							}
							else if (ObjecSyurui[ObjecUpDown[l]] == 1)
							{
								// Flip is set per object and always reset to 0 at the end of this
								// branch, so it cannot carry into the next object.
								if (ObjecHanten[ObjecUpDown[l]] == 1)
								{
									g.SetFlipMode(1);
								}
								// KentikuGraph values -12, -14 and -18 pick fixed sheets, the
								// first two taking their source corner from KentikuShort; any
								// other value uses the object's BillGraph entry and draws nothing
								// when that entry is negative.
								if (KentikuGraph[ObjecKentiku[ObjecUpDown[l]]] == -12)
								{
									g.DrawImage(imgSeason, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], KentikuShort[ObjecKentiku[ObjecUpDown[l]]][0], KentikuShort[ObjecKentiku[ObjecUpDown[l]]][1], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
								}
								else if (KentikuGraph[ObjecKentiku[ObjecUpDown[l]]] == -14)
								{
									g.DrawImage(imgSeasonB, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], KentikuShort[ObjecKentiku[ObjecUpDown[l]]][0], KentikuShort[ObjecKentiku[ObjecUpDown[l]]][1], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
								}
								else if (KentikuGraph[ObjecKentiku[ObjecUpDown[l]]] == -18)
								{
									g.DrawImage(imgBill[30], -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], ObjecCX[ObjecUpDown[l]], ObjecCY[ObjecUpDown[l]], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
								}
								else if (BillGraph[ObjecBill[ObjecUpDown[l]]] >= 0)
								{
									g.DrawImage(imgBill[BillGraph[ObjecBill[ObjecUpDown[l]]]], -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], ObjecCX[ObjecUpDown[l]], ObjecCY[ObjecUpDown[l]], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
								}
								// CallFuki runs only while PointerMode is 3 and the building's
								// KentikuMode is 8, once per drawn frame for each such visible
								// object.
								if (KentikuMode[BillKentiku[ObjecBill[ObjecUpDown[l]]]] == 8 && PointerMode == 3)
								{
									CallFuki(0, 56, 0, 1, ObjecUpDown[l]);
								}
								g.SetFlipMode(0);
							}
							else if (ObjecSyurui[ObjecUpDown[l]] == 2)
							{
								if (KentikuGraph[ObjecKentiku[ObjecUpDown[l]]] >= 0)
								{
									int offsetX = 0;
									int offsetY = 0;
									int spareX = 0;
									int spareY = 0;
									int kouziWidth = 0;
									int kouziHeight = 0;
									// The BillKouzi stage sets the site sprite size: 1 gives
									// 60x55, 2 gives 60x47, 3 gives 60x41, 4 or 5 give 60x45; any
									// other value leaves both at zero.
									if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 1)
									{
										kouziWidth = 60;
										kouziHeight = 55;
									}
									else if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 2)
									{
										kouziWidth = 60;
										kouziHeight = 47;
									}
									else if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 3)
									{
										kouziWidth = 60;
										kouziHeight = 41;
									}
									else if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 4 || BillKouzi[ObjecBill[ObjecUpDown[l]]] == 5)
									{
										kouziWidth = 60;
										kouziHeight = 45;
									}
									// KentikuKatati 3 draws three extra copies at (0,-30),
									// (-30,-15) and (+30,-15) from the base, and shifts every
									// copy, including the base one drawn next, 30 right and 30
									// down.
									if (KentikuKatati[BillKentiku[ObjecBill[ObjecUpDown[l]]]] == 3)
									{
										offsetX = 30;
										offsetY = 30;
										g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 30 + offsetY, 0, ObjecCY[ObjecUpDown[l]], kouziWidth, kouziHeight);
										g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] - 30 + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 15 + offsetY, 0, ObjecCY[ObjecUpDown[l]], kouziWidth, kouziHeight);
										g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + 30 + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 15 + offsetY, 0, ObjecCY[ObjecUpDown[l]], kouziWidth, kouziHeight);
									}
									g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] + offsetY, 0, ObjecCY[ObjecUpDown[l]], kouziWidth, kouziHeight);
									// Stages 1 to 3 add a worker overlay whose source row toggles
									// between 29 and 58 every 10 ticks of KeyAnimeMain. Stage 3
									// with BillTime of 20 or less, and stage 1 with BillTime above
									// KentikuKouziTime minus 20, use the still frame at row 0
									// instead; stage 2 uses column 87 and sits 20 pixels further
									// right.
									if (BillKouzi[ObjecBill[ObjecUpDown[l]]] <= 3)
									{
										if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 3 && BillTime[ObjecBill[ObjecUpDown[l]]] <= 20)
										{
											g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + 6 + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 4 + offsetY, 61, 0, 26, 29);
										}
										else if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 2)
										{
											g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + 26 + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 4 + offsetY, 87, 29 * (1 + KeyAnimeMain / 10 % 2), 24, 29);
										}
										else if (BillKouzi[ObjecBill[ObjecUpDown[l]]] == 1 && BillTime[ObjecBill[ObjecUpDown[l]]] > KentikuKouziTime[BillKentiku[ObjecBill[ObjecUpDown[l]]]] - 20)
										{
											g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + 6 + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 4 + offsetY, 61, 0, 26, 29);
										}
										else
										{
											g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]] + 6 + offsetX, -CameraY + ObjecY[ObjecUpDown[l]] - 4 + offsetY, 61, 29 * (1 + KeyAnimeMain / 10 % 2), 26, 29);
										}
									}
								}
								else if (KentikuMode[ObjecKentiku[ObjecUpDown[l]]] == 5 || KentikuMode[ObjecKentiku[ObjecUpDown[l]]] == 6)
								{
									// Sites whose KentikuGraph is negative draw only a ground
									// plate, and only for KentikuMode 5 or 6.
									g.DrawImage(imgKouzi, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]] + 14, 0, 188, 60, 41);
								}
							}
							else
							{
								if (ObjecSyurui[ObjecUpDown[l]] == 4)
								{
									// Both fence kinds appear only while SetDrawWall is 1.
									if (SetDrawWall == 1)
									{
										g.DrawImage(imgFence, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], ObjecCX[ObjecUpDown[l]], ObjecCY[ObjecUpDown[l]], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
									}
								}
								else if (ObjecSyurui[ObjecUpDown[l]] == 5)
								{
									if (SetDrawWall == 1)
									{
										g.DrawImage(imgFence2, -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], ObjecCX[ObjecUpDown[l]], ObjecCY[ObjecUpDown[l]], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
									}
								}
								else if (ObjecSyurui[ObjecUpDown[l]] == 7)
								{
									// Birds are hidden while PointerMode is 1; otherwise a blended
									// shadow from imgMain is drawn first and the render mode is
									// reset before the bird itself.
									if (PointerMode != 1)
									{
										g.SetRenderMode(1, 80, 175);
										g.DrawImage(imgMain, -CameraX + ObjecX[ObjecUpDown[l]] + 2, -CameraY + ObjecY[ObjecUpDown[l]] + 10, 101, 0, 14, 4);
										g.SetRenderMode();
										int birdFrameX = 0;
										// The wing frame follows KeyAnimeBird / 3 % 4 through
										// source columns 0, 36, 0, 18, so column 0 appears twice
										// per cycle.
										switch (KeyAnimeBird / 3 % 4)
										{
											case 0:
												birdFrameX = 0;
												break;
											case 1:
												birdFrameX = 36;
												break;
											case 2:
												birdFrameX = 0;
												break;
											case 3:
												birdFrameX = 18;
												break;
										}
										// ObjecCY of 38 or more draws flipped from row 57 -
										// ObjecCY; 40, for example, becomes row 17. Smaller values
										// use ObjecCY directly, unflipped.
										if (ObjecCY[ObjecUpDown[l]] >= 38)
										{
											g.SetFlipMode(1);
											g.DrawImage(imgBird[BirdGraph[ObjecHuman[ObjecUpDown[l]]]], -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]] - ObjecTakasa[ObjecUpDown[l]], birdFrameX, 57 - ObjecCY[ObjecUpDown[l]], 18, 19);
											g.SetFlipMode();
										}
										else
										{
											g.DrawImage(imgBird[BirdGraph[ObjecHuman[ObjecUpDown[l]]]], -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]] - ObjecTakasa[ObjecUpDown[l]], birdFrameX, ObjecCY[ObjecUpDown[l]], 18, 19);
										}
									}
								}
								else if (ObjecSyurui[ObjecUpDown[l]] >= 30 && ObjecSyurui[ObjecUpDown[l]] < 40)
								{
									// Only 30 and 31 draw here; 32 to 39 pass through with nothing
									// drawn.
									if (ObjecSyurui[ObjecUpDown[l]] == 30)
									{
										g.DrawImage(imgAnimal[3], -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], ObjecCX[ObjecUpDown[l]], ObjecCY[ObjecUpDown[l]], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
									}
									else if (ObjecSyurui[ObjecUpDown[l]] == 31)
									{
										g.DrawImage(imgAnimal[2], -CameraX + ObjecX[ObjecUpDown[l]], -CameraY + ObjecY[ObjecUpDown[l]], ObjecCX[ObjecUpDown[l]], ObjecCY[ObjecUpDown[l]], ObjecWX[ObjecUpDown[l]], ObjecWY[ObjecUpDown[l]]);
									}
								}
							}
							// Fire and smoke follow only for kinds 1 and 2 whose bill is in
							// BillKaziMode 1 or BillKouzi stage 5, and only on the object
							// BillObjec names for that bill, so each bill gets one effect even
							// when several objects share it. The kind test comes first, so other
							// kinds never index the bill arrays.
							if ((ObjecSyurui[ObjecUpDown[l]] != 1 && ObjecSyurui[ObjecUpDown[l]] != 2) || (BillKaziMode[ObjecBill[ObjecUpDown[l]]] != 1 && BillKouzi[ObjecBill[ObjecUpDown[l]]] != 5) || BillObjec[ObjecBill[ObjecUpDown[l]]] != ObjecUpDown[l])
							{
								continue;
							}
							// Flames appear only in BillKaziMode 1; the frame is
							// AnimeKazi[BillKaziTime / 5 % its length], 19 source pixels per step.
							if (BillKaziMode[ObjecBill[ObjecUpDown[l]]] == 1)
							{
								g.DrawImage(imgKazi, -CameraX + ObjecX[ObjecUpDown[l]] + ObjecWX[ObjecUpDown[l]] / 2 - 4 - 9, -CameraY + ObjecY[ObjecUpDown[l]] + ObjecWY[ObjecUpDown[l]] - 39, 0 + 19 * AnimeKazi[BillKaziTime[ObjecBill[ObjecUpDown[l]]] / 5 % AnimeKazi.Length], 22, 18, 34);
							}
							// Smoke shows for 4 of every 8 five-tick steps (BillKaziTime 0 to 19
							// on, 20 to 39 off, repeating), with its vertical bob taken from
							// AnimeKemuriY[BillKaziTime % 40]. Stage 5 sites not in fire mode get
							// the smoke alone.
							if (BillKaziTime[ObjecBill[ObjecUpDown[l]]] / 5 % 8 < 4)
							{
								g.DrawImage(imgKazi, -CameraX + ObjecX[ObjecUpDown[l]] + ObjecWX[ObjecUpDown[l]] / 2 - 4 + 1 - 8, -CameraY + ObjecY[ObjecUpDown[l]] + ObjecWY[ObjecUpDown[l]] - 39 - 10 + AnimeKemuriY[BillKaziTime[ObjecBill[ObjecUpDown[l]]] % 40], 0 + 16 * (BillKaziTime[ObjecBill[ObjecUpDown[l]]] / 5 % 8), 0, 16, 21);
							}
						}
					}
					else if (ObjecEnabled[ObjecUpDown[l]] == 1)
					{
						ObjecSound[ObjecUpDown[l]] = -1;
					}
				}
				// With SetDrawAlpha 1, a second pass redraws only kind-0 objects through
				// DrawHuman2 under render mode (1, 80, 175). Its lower-edge test needs more than
				// 23 pixels on screen rather than more than 0.
				if (SetDrawAlpha == 1)
				{
					g.SetRenderMode(1, 80, 175);
					for (int m = 0; m < ObjecMax; m++)
					{
						if (ObjecEnabled[ObjecUpDown[m]] == 1 && -CameraX + ObjecX[ObjecUpDown[m]] + ObjecWX[ObjecUpDown[m]] >= 0 && -CameraX + ObjecX[ObjecUpDown[m]] < DisplayX && -CameraY + ObjecY[ObjecUpDown[m]] - ObjecTakasa[ObjecUpDown[m]] + ObjecWY[ObjecUpDown[m]] > 23 && -CameraY + ObjecY[ObjecUpDown[m]] - ObjecTakasa[ObjecUpDown[m]] < DisplayY && ObjecVisible[ObjecUpDown[m]] == 1 && ObjecSyurui[ObjecUpDown[m]] == 0)
						{
							DrawHuman2(g, -CameraX + ObjecX[ObjecUpDown[m]], -CameraY + ObjecY[ObjecUpDown[m]] - ObjecTakasa[ObjecUpDown[m]], HumanFace[ObjecHuman[ObjecUpDown[m]]], HumanBody(ObjecHuman[ObjecUpDown[m]]), HumanAnime[ObjecHuman[ObjecUpDown[m]]], HumanFireNow[ObjecHuman[ObjecUpDown[m]]], HumanFish[ObjecHuman[ObjecUpDown[m]]]);
							DebugAlphaDraw++;
						}
					}
					g.SetRenderMode();
				}
				// The same insertion pass runs again after drawing, leaving ObjecUpDown ordered by
				// the current keys on return; n = 0 does nothing.
				for (int n = 0; n < ObjecMax; n++)
				{
					for (int sortIndex = n; sortIndex > 0; sortIndex--)
					{
						if (ObjecY[ObjecUpDown[sortIndex]] + ObjecSY[ObjecUpDown[sortIndex]] < ObjecY[ObjecUpDown[sortIndex - 1]] + ObjecSY[ObjecUpDown[sortIndex - 1]])
						{
							int swap = ObjecUpDown[sortIndex - 1];
							ObjecUpDown[sortIndex - 1] = ObjecUpDown[sortIndex];
							ObjecUpDown[sortIndex] = (short)swap;
						}
						else
						{
							break;
						}
					}
				}
				g.SetRenderMode();
				// PointerMode 0 draws the selection markers; 1 draws the placement cursor, preview
				// and run highlight; 3 draws nothing here.
				if (PointerMode == 0)
				{
					// The object marker needs ModeForm 0 and ModeMenu 0. For kind 0 it is skipped
					// while any ObjecFukidasiTime slot is positive; the slot count comes from row
					// 0, so every row is read with that length.
					if (PointerObjec >= 0 && ModeForm == 0 && ModeMenu == 0)
					{
						int hasFukidasi = 0;
						if (ObjecSyurui[PointerObjec] == 0)
						{
							for (int fukidasiIndex = 0; fukidasiIndex < ObjecFukidasiTime[0].Length; fukidasiIndex++)
							{
								if (ObjecFukidasiTime[PointerObjec][fukidasiIndex] > 0)
								{
									hasFukidasi = 1;
								}
							}
						}
						if (hasFukidasi == 0)
						{
							g.DrawImage(imgMain, -CameraX + ObjecX[PointerObjec] + 4, -CameraY + ObjecY[PointerObjec] - ObjecTakasa[PointerObjec] - 17, 131, 0, 10, 16);
						}
					}
					if (ModeMenu == 0 && PointerBill >= 0)
					{
						g.DrawImage(imgMain, -CameraX + PointerX, -CameraY + PointerY, 147, 0, 11, 19);
						// When the pointer tile is inside the border, PointerTime is positive and
						// the tile is MapIndex 3, its MapData is the bill index. The outline is
						// placed from that bill's BillPointX/Y tile but lifted by the pointed
						// tile's height and shifted by MTakasaBox for its slope, then 24 pixels
						// up.
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2 && PointerTime > 0 && MapIndex[PointX][PointY] == 3)
						{
							int billIndex = MapData[PointX][PointY];
							int katati = KentikuKatati[BillKentiku[MapData[PointX][PointY]]];
							int x = -CameraX + BillPointX[billIndex] * 30 - BillPointY[billIndex] * 30 + MTakasaBox[MapTakasa[PointX][PointY] % 20][0];
							int y = -CameraY + BillPointX[billIndex] * 15 + BillPointY[billIndex] * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + MTakasaBox[MapTakasa[PointX][PointY] % 20][1] - 24;
							// KentikuKatati picks the outline: 0 is a single tile, 1 to 3 are four
							// pieces at different offsets. KeyAnimeT / 10 % 2 switches every 10
							// ticks between two copies 62 pixels apart on imgInterface4.
							if (katati == 0)
							{
								g.DrawImage(imgInterface4, x, y, 62 * (KeyAnimeT / 10 % 2), 0, 60, 29);
							}
							if (katati == 1)
							{
								g.DrawImage(imgInterface4, x + 16, y + 15, 16 + 62 * (KeyAnimeT / 10 % 2), 15, 28, 14);
								g.DrawImage(imgInterface4, x + 44, y, 44 + 62 * (KeyAnimeT / 10 % 2), 0, 16, 29);
								g.DrawImage(imgInterface4, x + 16 - 30, y - 15, 16 + 62 * (KeyAnimeT / 10 % 2), 0, 28, 15);
								g.DrawImage(imgInterface4, x - 30, y - 15, 0 + 62 * (KeyAnimeT / 10 % 2), 0, 16, 29);
							}
							if (katati == 2)
							{
								g.DrawImage(imgInterface4, x + 16, y + 15, 16 + 62 * (KeyAnimeT / 10 % 2), 15, 28, 14);
								g.DrawImage(imgInterface4, x + 44 + 30, y - 15, 44 + 62 * (KeyAnimeT / 10 % 2), 0, 16, 29);
								g.DrawImage(imgInterface4, x + 16 + 30, y - 15, 16 + 62 * (KeyAnimeT / 10 % 2), 0, 28, 15);
								g.DrawImage(imgInterface4, x, y, 0 + 62 * (KeyAnimeT / 10 % 2), 0, 16, 29);
							}
							if (katati == 3)
							{
								g.DrawImage(imgInterface4, x + 16, y + 15, 16 + 62 * (KeyAnimeT / 10 % 2), 15, 28, 14);
								g.DrawImage(imgInterface4, x + 44 + 30, y - 15, 44 + 62 * (KeyAnimeT / 10 % 2), 0, 16, 29);
								g.DrawImage(imgInterface4, x + 16, y - 30, 16 + 62 * (KeyAnimeT / 10 % 2), 0, 28, 15);
								g.DrawImage(imgInterface4, x - 30, y - 15, 0 + 62 * (KeyAnimeT / 10 % 2), 0, 16, 29);
							}
						}
					}
				}
				else if (PointerMode == 1)
				{
					// PointerIndex 2 uses source column 0 of imgComTouch_ for the cursor plus a
					// three-step marker; every other index uses column 60 and may add a building
					// preview.
					if (PointerIndex == 2)
					{
						int heightOffset = 0;
						int outOfMap = 0;
						// Outside the two-tile border no height is read (the lift stays 0) and the
						// no-entry icon is drawn after the pulse.
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
						{
							heightOffset = -(15 * (MapTakasa[PointX][PointY] / 20));
						}
						else
						{
							outOfMap = 1;
						}
						g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 + heightOffset, 0, 0, 60, 29);
						// A 13-frame cycle of KeyAnimeT: frames 0 to 2, 3 to 5 and 6 to 12 place
						// the small marker at three offsets.
						int animeFrame = KeyAnimeT % 13;
						if (animeFrame <= 2)
						{
							g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 17, -CameraY + PointX * 15 + PointY * 15 + heightOffset + 1 - 2, 158, 74, 18, 18);
						}
						else if (animeFrame <= 5)
						{
							g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 6, -CameraY + PointX * 15 + PointY * 15 + heightOffset + 2 - 2, 140, 74, 18, 18);
						}
						else
						{
							g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30 + 20 + 2, -CameraY + PointX * 15 + PointY * 15 + heightOffset + 5 - 2, 122, 74, 18, 18);
						}
						// Alpha falls 20 per frame from 225 and is clamped to 30..255: frame 0
						// gives 225, frame 10 gives 25, which is clamped to 30.
						int alpha = 225 - animeFrame * 20;
						if (alpha >= 255)
						{
							alpha = 255;
						}
						if (alpha <= 30)
						{
							alpha = 30;
						}
						// Scale grows 0.03 per frame, from 1.0 at frame 0 to 1.36 at frame 12.
						float scale = 0f;
						if (animeFrame == 0)
						{
							scale = 1f;
						}
						if (animeFrame == 1)
						{
							scale = 1.03f;
						}
						if (animeFrame == 2)
						{
							scale = 1.06f;
						}
						if (animeFrame == 3)
						{
							scale = 1.09f;
						}
						if (animeFrame == 4)
						{
							scale = 1.12f;
						}
						if (animeFrame == 5)
						{
							scale = 1.15f;
						}
						if (animeFrame == 6)
						{
							scale = 1.18f;
						}
						if (animeFrame == 7)
						{
							scale = 1.21f;
						}
						if (animeFrame == 8)
						{
							scale = 1.24f;
						}
						if (animeFrame == 9)
						{
							scale = 1.27f;
						}
						if (animeFrame == 10)
						{
							scale = 1.3f;
						}
						if (animeFrame == 11)
						{
							scale = 1.33f;
						}
						if (animeFrame == 12)
						{
							scale = 1.36f;
						}
						// The current filter setting is saved, forced on for the scaled draw and
						// restored afterwards, so the caller's setting survives.
						bool linearFilter = g.IsLinearFilter();
						g.LinearFilter(true);
						g.SetRenderMode(1, alpha, 255 - alpha);
						// The pulse is centred on the tile by shifting half its growth: at scale
						// 1.36 it is 81.6 by 40.8 and moves 10.8 left and 5.4 up.
						g.DrawScaledImage(imgComTouch_, (float)(-CameraX + PointX * 30 - PointY * 30) - (60f * scale - 60f) / 2f, (float)(-CameraY + PointX * 15 + PointY * 15 + heightOffset) - (30f * scale - 30f) / 2f, 60f * scale, 30f * scale, 0, 0, 60, 30);
						g.SetRenderMode();
						g.LinearFilter(linearFilter);
						if (outOfMap == 1)
						{
							// Tiles in the border or off the map get imgCursorNo centred on the
							// tile, at (30 - 11, 15 - 11 - 1) from its corner.
							g.DrawImage(imgCursorNo, -CameraX + PointX * 30 - PointY * 30 + 30 - 11, -CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + heightOffset, 0, 0, 22, 22);
						}
					}
					else
					{
						int heightOffset = 0;
						int outOfMap = 0;
						if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
						{
							heightOffset = -(15 * (MapTakasa[PointX][PointY] / 20));
						}
						else
						{
							outOfMap = 1;
						}
						g.DrawImage(imgComTouch_, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 + heightOffset, 60, 0, 60, 29);
						int animeFrame = KeyAnimeT % 13;
						// Same pulse as the PointerIndex 2 branch but starting from 255: frame 0
						// gives 255, frame 12 gives 15, clamped to 30.
						int alpha = 255 - animeFrame * 20;
						if (alpha >= 255)
						{
							alpha = 255;
						}
						if (alpha <= 30)
						{
							alpha = 30;
						}
						float scale = 0f;
						if (animeFrame == 0)
						{
							scale = 1f;
						}
						if (animeFrame == 1)
						{
							scale = 1.03f;
						}
						if (animeFrame == 2)
						{
							scale = 1.06f;
						}
						if (animeFrame == 3)
						{
							scale = 1.09f;
						}
						if (animeFrame == 4)
						{
							scale = 1.12f;
						}
						if (animeFrame == 5)
						{
							scale = 1.15f;
						}
						if (animeFrame == 6)
						{
							scale = 1.18f;
						}
						if (animeFrame == 7)
						{
							scale = 1.21f;
						}
						if (animeFrame == 8)
						{
							scale = 1.24f;
						}
						if (animeFrame == 9)
						{
							scale = 1.27f;
						}
						if (animeFrame == 10)
						{
							scale = 1.3f;
						}
						if (animeFrame == 11)
						{
							scale = 1.33f;
						}
						if (animeFrame == 12)
						{
							scale = 1.36f;
						}
						bool linearFilter = g.IsLinearFilter();
						g.LinearFilter(true);
						g.SetRenderMode(1, alpha, 255 - alpha);
						g.DrawScaledImage(imgComTouch_, (float)(-CameraX + PointX * 30 - PointY * 30) - (60f * scale - 60f) / 2f, (float)(-CameraY + PointX * 15 + PointY * 15 + heightOffset) - (30f * scale - 30f) / 2f, 60f * scale, 30f * scale, 60, 0, 60, 30);
						g.SetRenderMode();
						g.LinearFilter(linearFilter);
						if (outOfMap == 1)
						{
							g.DrawImage(imgCursorNo, -CameraX + PointX * 30 - PointY * 30 + 30 - 11, -CameraY + PointX * 15 + PointY * 15 + 15 - 11 - 1 + heightOffset, 0, 0, 22, 22);
						}
						// PointerIndex 120 to 129 shows no building preview and no count.
						if (PointerIndex < 120 || PointerIndex >= 130)
						{
							if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
							{
								// The preview blinks, shown while KeyAnimeT / 12 % 2 is 0 (12
								// ticks on, 12 off), and is flipped when KentikuHanten is 1. It
								// draws the building KentikuPointIndex maps PointerIndex to.
								if (KeyAnimeT / 12 % 2 == 0)
								{
									if (KentikuHanten == 1)
									{
										g.SetFlipMode(1);
										DrawBillSample(g, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15, KentikuPointIndex[PointerIndex], 1);
										g.SetFlipMode();
									}
									else
									{
										DrawBillSample(g, -CameraX + PointX * 30 - PointY * 30, -CameraY + PointX * 15 + PointY * 15 - MapTakasa[PointX][PointY] / 20 * 15, KentikuPointIndex[PointerIndex]);
									}
								}
								// A non-negative KentikuBillMax shows how many more may be placed:
								// the cap minus KaishaPListMax[PointerIndex]. The icon sits 8
								// pixels plus the measured width / 6 * 10 left of where DrawYen
								// starts; a width of 12, for example, adds 20 pixels.
								if (KentikuBillMax[KentikuPointIndex[PointerIndex]] >= 0)
								{
									int remain = KentikuBillMax[KentikuPointIndex[PointerIndex]] - KaishaPListMax[PointerIndex];
									g.DrawImage(imgNum, -CameraX + PointX * 30 - PointY * 30 + 30 - KentikuHX[KentikuPointIndex[PointerIndex]] / 2 + KentikuZX[KentikuPointIndex[PointerIndex]] + KentikuHX[KentikuPointIndex[PointerIndex]] - 8 - font.StringWidth(remain + string.Empty) / 6 * 10 + 18, -CameraY + PointX * 15 + PointY * 15 + 28 - MapTakasa[PointX][PointY] / 20 * 15 + KentikuZY[KentikuPointIndex[PointerIndex]] - 10, 108, 0, 9, 10);
									DrawYen(g, -CameraX + PointX * 30 - PointY * 30 + 30 - KentikuHX[KentikuPointIndex[PointerIndex]] / 2 + KentikuZX[KentikuPointIndex[PointerIndex]] + KentikuHX[KentikuPointIndex[PointerIndex]] + 18, -CameraY + PointX * 15 + PointY * 15 + 28 - MapTakasa[PointX][PointY] / 20 * 15 + KentikuZY[KentikuPointIndex[PointerIndex]] - 10, remain, 0, 1);
								}
							}
						}
					}
					// With KentikuStep 1, a straight run from (KentikuX, KentikuY) toward the
					// pointer is highlighted, and its end tile is stored in KentikuX2 and
					// KentikuY2.
					if (KentikuStep == 1)
					{
						g.SetColor(255, 0, 0);
						int direction = 0;
						// The direction first comes from the pointer position (PointerX, PointerY,
						// without the camera) against the start tile's centre: right and above
						// gives 1, right and below 2, left and below 3, left and above 4, with
						// ties going to the earlier case. The four tests cover every position, so
						// the direction is never left at 0.
						if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
						{
							direction = 1;
						}
						else if (KentikuX * 30 - KentikuY * 30 + 30 <= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
						{
							direction = 2;
						}
						else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 <= PointerY)
						{
							direction = 3;
						}
						else if (KentikuX * 30 - KentikuY * 30 + 30 >= PointerX && KentikuX * 15 + KentikuY * 15 + 15 >= PointerY)
						{
							direction = 4;
						}
						// When the pointer tile shares an x or y with the start, the direction is
						// forced by comparing tiles instead; 1 and 3 run along y, 2 and 4 along x.
						if (KentikuX == PointX && KentikuY > PointY)
						{
							direction = 1;
						}
						else if (KentikuX < PointX && KentikuY == PointY)
						{
							direction = 2;
						}
						else if (KentikuX == PointX && KentikuY < PointY)
						{
							direction = 3;
						}
						else if (KentikuX > PointX && KentikuY == PointY)
						{
							direction = 4;
						}
						// Each run highlights tiles from the start toward the end, both included,
						// skipping any inside the border. If the end lies behind the chosen
						// direction, the bound is negative and nothing is drawn; direction 1 with
						// KentikuY 5 and PointY 8 is one such case.
						if (direction == 1)
						{
							KentikuX2 = KentikuX;
							KentikuY2 = PointY;
							for (int step = 0; step <= KentikuY - KentikuY2; step++)
							{
								if (KentikuX >= 2 && KentikuY - step >= 2 && KentikuX < MapMaxX - 2 && KentikuY - step < MapMaxY - 2)
								{
									int tx = KentikuX;
									int ty = KentikuY - step;
									// The highlight sprite depends on the slope: 0 is flat and 29
									// tall; 1 and 2 are raised 12 and 40 tall; 3 is raised 1 and
									// 14 tall; 4 is 14 tall at the tile's height; other slopes
									// draw none.
									if (MapTakasa[tx][ty] % 20 == 0)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 29, 60, 29);
									}
									else if (MapTakasa[tx][ty] % 20 == 1)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 0, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 2)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 60, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 3)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 1, 120, 58, 60, 14);
									}
									else if (MapTakasa[tx][ty] % 20 == 4)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 58, 60, 14);
									}
								}
							}
						}
						else if (direction == 2)
						{
							KentikuX2 = PointX;
							KentikuY2 = KentikuY;
							for (int step = 0; step <= KentikuX2 - KentikuX; step++)
							{
								if (KentikuX + step >= 2 && KentikuY >= 2 && KentikuX + step < MapMaxX - 2 && KentikuY < MapMaxY - 2)
								{
									int tx = KentikuX + step;
									int ty = KentikuY;
									if (MapTakasa[tx][ty] % 20 == 0)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 29, 60, 29);
									}
									else if (MapTakasa[tx][ty] % 20 == 1)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 0, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 2)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 60, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 3)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 1, 120, 58, 60, 14);
									}
									else if (MapTakasa[tx][ty] % 20 == 4)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 58, 60, 14);
									}
								}
							}
						}
						else if (direction == 3)
						{
							KentikuX2 = KentikuX;
							KentikuY2 = PointY;
							for (int step = 0; step <= KentikuY2 - KentikuY; step++)
							{
								if (KentikuX >= 2 && KentikuY + step >= 2 && KentikuX < MapMaxX - 2 && KentikuY + step < MapMaxY - 2)
								{
									int tx = KentikuX;
									int ty = KentikuY + step;
									if (MapTakasa[tx][ty] % 20 == 0)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 29, 60, 29);
									}
									else if (MapTakasa[tx][ty] % 20 == 1)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 0, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 2)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 60, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 3)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 1, 120, 58, 60, 14);
									}
									else if (MapTakasa[tx][ty] % 20 == 4)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 58, 60, 14);
									}
								}
							}
						}
						else if (direction == 4)
						{
							KentikuX2 = PointX;
							KentikuY2 = KentikuY;
							for (int step = 0; step <= KentikuX - KentikuX2; step++)
							{
								if (KentikuX - step >= 2 && KentikuY >= 2 && KentikuX - step < MapMaxX - 2 && KentikuY < MapMaxY - 2)
								{
									int tx = KentikuX - step;
									int ty = KentikuY;
									if (MapTakasa[tx][ty] % 20 == 0)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 29, 60, 29);
									}
									else if (MapTakasa[tx][ty] % 20 == 1)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 0, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 2)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 60, 60, 60, 40);
									}
									else if (MapTakasa[tx][ty] % 20 == 3)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 1, 120, 58, 60, 14);
									}
									else if (MapTakasa[tx][ty] % 20 == 4)
									{
										g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 58, 60, 14);
									}
								}
							}
						}
						else
						{
							KentikuX2 = PointX;
							KentikuY2 = PointY;
							int tx = KentikuX;
							int ty = KentikuY;
							if (MapTakasa[tx][ty] % 20 == 0)
							{
								g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 29, 60, 29);
							}
							else if (MapTakasa[tx][ty] % 20 == 1)
							{
								g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 0, 60, 60, 40);
							}
							else if (MapTakasa[tx][ty] % 20 == 2)
							{
								g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 12, 60, 60, 60, 40);
							}
							else if (MapTakasa[tx][ty] % 20 == 3)
							{
								g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20) - 1, 120, 58, 60, 14);
							}
							else if (MapTakasa[tx][ty] % 20 == 4)
							{
								g.DrawImage(imgComTouch_, -CameraX + tx * 30 - ty * 30, -CameraY + tx * 15 + ty * 15 - 15 * (MapTakasa[tx][ty] / 20), 180, 58, 60, 14);
							}
						}
					}
				}
				else if (PointerMode == 3)
				{
				}
				// _draw2 draws after all map overlays, and the clip is cleared once it returns.
				_draw2(g);
				g.ClearClip();
				// The drag hint shows only in PointerMode 1, with touchBuildDrag_ set and
				// view_.CheckFirstTouch(17) true.
				if (PointerMode == 1 && view_.CheckFirstTouch(17) && touchBuildDrag_)
				{
					if (PointX >= 2 && PointY >= 2 && PointX < MapMaxX - 2 && PointY < MapMaxY - 2)
					{
						errorFunc_ = 10360;
						// touchBuildDragFrame_ counts frames while the pointer is on a map tile.
						// Alpha stays 255 for the first 20 frames and then comes from
						// Graph.Easing(255, 0, 20, frame - 20); the arrows are skipped once it
						// reaches 0.
						touchBuildDragFrame_++;
						int dragAlpha = 255;
						if (touchBuildDragFrame_ > 20)
						{
							dragAlpha = bririlin.unity.graph.Graph.Easing(255, 0, 20, touchBuildDragFrame_ - 20);
						}
						if (dragAlpha > 0)
						{
							g.SetRenderMode(1, dragAlpha);
							// The arrows sit at four diagonal offsets of 60 by 30 around the tile
							// centre, which is lifted 15 per height level; the fourth is nudged a
							// further 2 left and 7 up.
							int centerX = 0 + -CameraX + PointX * 30 - PointY * 30 + 30;
							int centerY = 0 + -CameraY + PointX * 15 + PointY * 15 - 15 * (MapTakasa[PointX][PointY] / 20) + 15;
							apdat_.resComTouch_.DrawSeb(g, centerX + 60, centerY - 30, 2, 0);
							apdat_.resComTouch_.DrawSeb(g, centerX + 60, centerY + 30, 2, 1);
							apdat_.resComTouch_.DrawSeb(g, centerX - 60, centerY + 30, 2, 2);
							apdat_.resComTouch_.DrawSeb(g, centerX - 60 - 2, centerY - 30 - 7, 2, 3);
							g.SetRenderMode();
						}
					}
					errorFunc_ = 10380;
					int touchX = view_.lastTouchX;
					int touchY = view_.lastTouchY;
					// The margins shrink as scale_ grows, using integer division, so scale_ must
					// be non-zero; scale_ 2, for example, gives 1250 and 1050.
					int topMargin = 2500 / scale_;
					int bottomMargin = 2100 / scale_;
					int gameWidth = GetGameWidth();
					int gameHeight = GetGameHeight() - topMargin;
					// Each edge is tested separately against the last touch, so a touch in a
					// corner shows two hints: top within 47 pixels, right within 24 of VIEW_W,
					// bottom within 46 of VIEW_H, left within 24. Each hint is a bar stretched
					// along the edge (-1 leaves the other axis at its own size) plus an arrow at
					// the edge's middle.
					if (touchY < 47)
					{
						apdat_.DrawSebScale(g, 0, 0 + topMargin, apdat_.resComTouch_.seb[0], 0, gameWidth, -1);
						apdat_.resComTouch_.DrawSeb(g, 0 + gameWidth / 2, 0 + 2500 / scale_, 1, 0);
					}
					if (touchX > 0 + VIEW_W - 24)
					{
						apdat_.DrawSebScale(g, 0 + gameWidth, 0 + topMargin, apdat_.resComTouch_.seb[0], 1, -1, gameHeight);
						apdat_.resComTouch_.DrawSeb(g, 0 + gameWidth, 23 + gameHeight / 2, 1, 1);
					}
					if (touchY > 0 + VIEW_H - 22 - 24)
					{
						apdat_.DrawSebScale(g, 0, 0 + topMargin - bottomMargin + gameHeight, apdat_.resComTouch_.seb[0], 2, gameWidth, -1);
						apdat_.resComTouch_.DrawSeb(g, 0 + gameWidth / 2, 0 + topMargin - bottomMargin + gameHeight, 1, 2);
					}
					if (touchX < 24)
					{
						apdat_.DrawSebScale(g, 0, 0 + topMargin, apdat_.resComTouch_.seb[0], 3, -1, gameHeight);
						apdat_.resComTouch_.DrawSeb(g, 0f, 23 + gameHeight / 2, 1, 3);
					}
				}
				g.ClearClip();
			}
			finally
			{
				// These run whether the body completes or throws, so any change to VIEW_W or
				// VIEW_H made during drawing does not outlast the call.
				VIEW_W = savedViewW;
				VIEW_H = savedViewH;
			}
			// Every path that reaches here returns true.
			return true;
		}
	}
}
