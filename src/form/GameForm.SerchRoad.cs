/*
 * Finds routes across a tile grid, plays music and sound effects, evaluates points on a quadratic
 * curve, and checks whether the selected construction can be placed at the pointer cell. SerchRoad
 * fills a local direction map by spreading walkers outward from the start. It then walks that map
 * back from the goal and turns the route into waypoint lists in the shared Human arrays. The
 * remaining methods are small static helpers. They read or write the same static GameForm tables,
 * such as MapIndex, MapData, MapTakasa and KentikuKatati.
 */
using System;

using UnityEngine;
using char2 = System.Int32;//MonoBehaviourにcharが定義されているので対処

using main;


namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Returns -1 when no route exists, 0 when only reachability was asked (T_Go 0), or the
		/// step count of the route when T_Go is 1. With T_Go 1 it also rewrites walker t's waypoint
		/// list. NextKensakuLong receives the same length, or -1 on failure, once the bounds check
		/// has passed.
		/// </summary>
		public int SerchRoad(int t, int X1, int Y1, int X2, int Y2, int T_Go, int TJump, int TMode) {
			DebugCode = 750;
			int result = -1;
			// Start equals goal and only a reachability answer is wanted, so no search is needed.
			if (X1 == X2 && Y1 == Y2 && T_Go == 0) {
				result = 0;
				return result;
			} else {
				DebugCode = 751;
				// Only the start's low edges and the goal's high edges are tested here; failing
				// the test skips all search and leaves the result at -1.
				if (X1 >= 2 && Y1 >= 2 && X2 <= MapMaxX - 3 && Y2 <= MapMaxY - 3) {
					DebugCode = 752;
					int openCount = 0;
					int isGoal = 0;
					// Cell codes: 0 unvisited, 1..4 the step index plus one that leads back toward
					// the start, 5 start cells, 6 goal cells.
					sbyte[][] routeMap = java.util.JTool.MakeArray<sbyte[][]>(new int[] {
						GameForm.MapMaxX,
						GameForm.MapMaxY
					});
					// Parallel open-list arrays with a fixed capacity of 1224 walkers; coordinates
					// are stored as sbyte, so they must lie within 0..127.
					sbyte[] openX = new sbyte[1224];
					sbyte[] openY = new sbyte[1224];
					sbyte[] closed = new sbyte[1224];
					sbyte[] waitCount = new sbyte[1224];
					DebugCode = 753;
					// One copy of the start is queued for every passable neighbour, so a start
					// with three open sides seeds three walkers.
					for (int i = 0; i < 4; i++) {
						isGoal = 0;
						if (X1 + GameForm.SerchAroundX[i] == X2 && Y1 + GameForm.SerchAroundY[i] == Y2) {
							isGoal = 1;
						}
						if (MapCheck(X1, Y1, X1 + GameForm.SerchAroundX[i], Y1 + GameForm.SerchAroundY[i], TMode, i, isGoal) > 0) {
							openX[openCount] = (sbyte)X1;
							openY[openCount] = (sbyte)Y1;
							openCount++;
						}
					}
					// The goal is marked after the start, so it keeps code 6 even when both
					// coordinates coincide.
					routeMap[X1][Y1] = 5;
					routeMap[X2][Y2] = 6;
					DebugCode = 754;
					int goalIsBill = 0;
					// When the start lies on a building, walkers are also seeded from the
					// building's anchor point and from its extra footprint cells, facing outward
					// only.
					if (T_Go <= 1 && GameForm.MapIndex[X1][Y1] == 3) {
						int billX = GameForm.BillPointX[GameForm.MapData[X1][Y1]];
						int billY = GameForm.BillPointY[GameForm.MapData[X1][Y1]];
						if (routeMap[billX][billY] == 0) {
							for (int i = 0; i < 4; i++) {
								if (MapCheck(billX, billY, billX + GameForm.SerchAroundX[i], billY + GameForm.SerchAroundY[i], TMode, 0) > 0) {
									openX[openCount] = (sbyte)billX;
									openY[openCount] = (sbyte)billY;
									// A wait of 1 makes these walkers skip the first pass of the
									// main loop before they move.
									waitCount[openCount] = 1;
									openCount++;
								}
							}
							routeMap[billX][billY] = 5;
						}
						// Shapes 1 and 3 extend the footprint one cell toward lower X; that cell
						// becomes a start cell and is tried toward X-2, Y-1 and Y+1.
						if (GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X1][Y1]]] == 1 || GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X1][Y1]]] == 3) {
							if (routeMap[billX - 1][billY] == 0) {
								routeMap[billX - 1][billY] = 5;
								if (MapCheck(billX - 1, billY, billX - 2, billY, TMode, 0) > 0) {
									openX[openCount] = (sbyte)(billX - 1);
									openY[openCount] = (sbyte)billY;
									waitCount[openCount] = 1;
									openCount++;
								}
								if (MapCheck(billX - 1, billY, billX - 1, billY - 1, TMode, 0) > 0) {
									openX[openCount] = (sbyte)(billX - 1);
									openY[openCount] = (sbyte)billY;
									waitCount[openCount] = 1;
									openCount++;
								}
								if (MapCheck(billX - 1, billY, billX - 1, billY + 1, TMode, 0) > 0) {
									openX[openCount] = (sbyte)(billX - 1);
									openY[openCount] = (sbyte)billY;
									waitCount[openCount] = 1;
									openCount++;
								}
							}
						}
						// Shapes 2 and 3 extend one cell toward lower Y, tried toward Y-2, X-1 and
						// X+1.
						if (GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X1][Y1]]] == 2 || GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X1][Y1]]] == 3) {
							if (routeMap[billX][billY - 1] == 0) {
								routeMap[billX][billY - 1] = 5;
								if (MapCheck(billX, billY - 1, billX, billY - 2, TMode, 0) > 0) {
									openX[openCount] = (sbyte)billX;
									openY[openCount] = (sbyte)(billY - 1);
									waitCount[openCount] = 1;
									openCount++;
								}
								if (MapCheck(billX, billY - 1, billX - 1, billY - 1, TMode, 0) > 0) {
									openX[openCount] = (sbyte)billX;
									openY[openCount] = (sbyte)(billY - 1);
									waitCount[openCount] = 1;
									openCount++;
								}
								if (MapCheck(billX, billY - 1, billX + 1, billY - 1, TMode, 0) > 0) {
									openX[openCount] = (sbyte)billX;
									openY[openCount] = (sbyte)(billY - 1);
									waitCount[openCount] = 1;
									openCount++;
								}
							}
						}
						// Shape 3 also covers the diagonal cell (X-1, Y-1).
						if (GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X1][Y1]]] == 3 && routeMap[billX - 1][billY - 1] == 0) {
							routeMap[billX - 1][billY - 1] = 5;
							if (MapCheck(billX - 1, billY - 1, billX - 2, billY - 1, TMode, 0) > 0) {
								openX[openCount] = (sbyte)(billX - 1);
								openY[openCount] = (sbyte)(billY - 1);
								waitCount[openCount] = 1;
								openCount++;
							}
							if (MapCheck(billX - 1, billY - 1, billX - 1, billY - 2, TMode, 0) > 0) {
								openX[openCount] = (sbyte)(billX - 1);
								openY[openCount] = (sbyte)(billY - 1);
								waitCount[openCount] = 1;
								openCount++;
							}
						}
					}
					DebugCode = 755;
					// A building goal marks its footprint cells as goals too, and goalIsBill makes
					// arrival require a MapCheck pass with the extra goal flag.
					if (GameForm.MapIndex[X2][Y2] == 3) {
						goalIsBill = 1;
						if (GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X2][Y2]]] == 1 && routeMap[X2 - 1][Y2] == 0) {
							routeMap[X2 - 1][Y2] = 6;
						}
						if (GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X2][Y2]]] == 2 && routeMap[X2][Y2 - 1] == 0) {
							routeMap[X2][Y2 - 1] = 6;
						}
						if (GameForm.KentikuKatati[GameForm.BillKentiku[GameForm.MapData[X2][Y2]]] == 3) {
							if (routeMap[X2 - 1][Y2] == 0) {
								routeMap[X2 - 1][Y2] = 6;
							}
							if (routeMap[X2][Y2 - 1] == 0) {
								routeMap[X2][Y2 - 1] = 6;
							}
							if (routeMap[X2 - 1][Y2 - 1] == 0) {
								routeMap[X2 - 1][Y2 - 1] = 6;
							}
						}
					}
					DebugCode = 756;
					int closedCount = 0;
					int searchState = 0;
					int lastX = 0;
					int lastY = 0;
					int arriveDirec = 0;
					// No passable first step means immediate failure; start equals goal with T_Go
					// other than 0 skips the search and keeps -1.
					if (openCount == 0) {
						searchState = 2;
					}
					if (X1 == X2 && Y1 == Y2) {
						searchState = 3;
					}
					int routeX = 0;
					int routeY = 0;
					DebugCode = 757;
					// Each pass moves every live walker one cell, so the walkers spread out like a
					// wave front, and the first walker to touch a goal cell ends the search.
					while (searchState == 0) {
						closedCount = 0;
						DebugCode = 7570;
						// openCount is re-read on every iteration, so clones appended during a
						// pass are also processed in that same pass.
						for (int j = 0; j < openCount; j++) {
							DebugCode = 7571;
							if (waitCount[j] == 0) {
								DebugCode = 7572;
								if (closed[j] == 0) {
									DebugCode = 7573;
									// A walker standing on a goal cell succeeds with arriveDirec
									// still 0 and lastX/lastY still 0.
									if (routeMap[openX[j]][openY[j]] == 6) {
										closed[j] = 1;
										routeX = openX[j];
										routeY = openY[j];
										searchState = 1;
										break;
									}
									DebugCode = 7574;
									// Adjacent goal cells are tested in the order +X, -X, +Y, -Y,
									// and the goal cell is stamped with the back-pointing code,
									// e.g. 4 for a step to +X.
									if (routeMap[openX[j] + 1][openY[j]] == 6 && ((goalIsBill == 1 && MapCheck(openX[j], openY[j], openX[j] + 1, openY[j], TMode, 2, 1) > 0) || goalIsBill == 0)) {
										closed[j] = 1;
										routeMap[openX[j] + 1][openY[j]] = 4;
										routeX = openX[j] + 1;
										routeY = openY[j];
										arriveDirec = 4;
										searchState = 1;
										lastX = openX[j];
										lastY = openY[j];
										break;
									}
									if (routeMap[openX[j] - 1][openY[j]] == 6 && ((goalIsBill == 1 && MapCheck(openX[j], openY[j], openX[j] - 1, openY[j], TMode, 4, 1) > 0) || goalIsBill == 0)) {
										closed[j] = 1;
										routeMap[openX[j] - 1][openY[j]] = 2;
										routeX = openX[j] - 1;
										routeY = openY[j];
										arriveDirec = 2;
										searchState = 1;
										lastX = openX[j];
										lastY = openY[j];
										break;
									}
									if (routeMap[openX[j]][openY[j] + 1] == 6 && ((goalIsBill == 1 && MapCheck(openX[j], openY[j], openX[j], openY[j] + 1, TMode, 3, 1) > 0) || goalIsBill == 0)) {
										closed[j] = 1;
										routeMap[openX[j]][openY[j] + 1] = 1;
										routeX = openX[j];
										routeY = openY[j] + 1;
										arriveDirec = 1;
										searchState = 1;
										lastX = openX[j];
										lastY = openY[j];
										break;
									}
									if (routeMap[openX[j]][openY[j] - 1] == 6 && ((goalIsBill == 1 && MapCheck(openX[j], openY[j], openX[j], openY[j] - 1, TMode, 1, 1) > 0) || goalIsBill == 0)) {
										closed[j] = 1;
										routeMap[openX[j]][openY[j] - 1] = 3;
										routeX = openX[j];
										routeY = openY[j] - 1;
										arriveDirec = 3;
										searchState = 1;
										lastX = openX[j];
										lastY = openY[j];
										break;
									}
									int moved = 0;
									for (int i = 0; i < 4; i++) {
										// The walker moves into the first passable, unvisited
										// neighbour in SerchAround order.
										if (MapCheck(openX[j], openY[j], openX[j] + GameForm.SerchAroundX[i], openY[j] + GameForm.SerchAroundY[i], TMode, i + 1) > 0 && routeMap[openX[j] + GameForm.SerchAroundX[i]][openY[j] + GameForm.SerchAroundY[i]] == 0) {
											openX[j] += (sbyte)GameForm.SerchAroundX[i];
											openY[j] += (sbyte)GameForm.SerchAroundY[i];
											// The code written is i+3 wrapped into 1..4, e.g. i=2
											// gives 5, then 1. The backtrack loop steps by
											// SerchAroundX/Y[code-1] from such a cell.
											routeMap[openX[j]][openY[j]] = (sbyte)(i + 1 + 2);
											if (routeMap[openX[j]][openY[j]] > 4) {
												routeMap[openX[j]][openY[j]] -= 4;
											}
											// Every other open neighbour of the new cell spawns a
											// clone at the same cell, so branches are explored in
											// parallel.
											for (int k = 0; k < 4; k++) {
												if (routeMap[openX[j] + GameForm.SerchAroundX[k]][openY[j] + GameForm.SerchAroundY[k]] == 0 && MapCheck(openX[j], openY[j], openX[j] + GameForm.SerchAroundX[k], openY[j] + GameForm.SerchAroundY[k], TMode, k + 1) > 0) {
													openX[openCount] = openX[j];
													openY[openCount] = openY[j];
													openCount++;
												}
											}
											moved = 1;
											break;
										}
									}
									// A walker with no unvisited neighbour is closed for good.
									if (moved == 0) {
										closed[j] = 1;
									}
								} else {
									// Closed entries are counted per pass; once they reach
									// openCount the search fails, and the cancel note is printed
									// only for walker t when HumanRoadCancel[t] is 0.
									closedCount++;
									if (openCount <= closedCount) {
										if (T_Go == 1 && GameForm.HumanRoadCancel[t] == 0) {
											Print("キャンセル " + X1 + " " + Y1 + " " + X2 + " " + Y2);
										}
										searchState = 2;
									}
								}
							} else {
								waitCount[j]--;
							}
						}
					}
					DebugCode = 758;
					int routeLength = 0;
					int prevDirec = 0;
					int endX = 0;
					int endY = 0;
					int cornerCount = 0;
					sbyte[] cornerX = new sbyte[256];
					sbyte[] cornerY = new sbyte[256];
					int reachedStart = 0;
					// A reachability query succeeds with 0 and builds no waypoints.
					if (searchState == 1 && T_Go == 0) {
						result = 0;
					}
					DebugCode = 759;
					if (searchState == 1 && T_Go == 1) {
						// The backtrack follows direction codes from the goal until a start cell
						// (5) is reached. endX/endY finish on the cell next to the start.
						while (reachedStart == 0) {
							endX = routeX;
							endY = routeY;
							for (int l = 0; l < 4; l++) {
								if (routeMap[routeX][routeY] == l + 1) {
									routeLength++;
									// prevDirec starts at 0, so the goal cell itself is always the
									// first corner, and corners are collected from the goal back
									// toward the start.
									if (prevDirec != routeMap[routeX][routeY]) {
										cornerX[cornerCount] = (sbyte)routeX;
										cornerY[cornerCount] = (sbyte)routeY;
										cornerCount++;
									}
									prevDirec = routeMap[routeX][routeY];
									routeX += GameForm.SerchAroundX[l];
									routeY += GameForm.SerchAroundY[l];
									break;
								}
							}
							if (routeMap[routeX][routeY] == 5) {
								reachedStart = 1;
							}
						}
						// Row 0 of HumanPX serves as the capacity of every walker's waypoint list.
						if (GameForm.HumanPX[0].Length - 1 < cornerCount) {
							Print("SerchRoadｴﾗｰ SerchPMax=" + cornerCount);
						}
						if (routeLength >= 0) {
							result = routeLength;
						}
						// Waypoints are written only when the corner list fits, with room for the
						// extra points added below.
						if (reachedStart == 1 && GameForm.HumanPX[0].Length - 1 > cornerCount && T_Go == 1) {
							GameForm.HumanNarabuDirec[t] = (sbyte)arriveDirec;
							if (TJump == 1) {
								// Positions are in units of 600 per cell, with +300 giving the
								// cell centre, e.g. cell 3 maps to 2100.
								GameForm.HumanX[t] = (short)(X1 * 600 + 300);
								GameForm.HumanY[t] = (short)(Y1 * 600 + 300);
							}
							GameForm.HumanPNow[t] = 0;
							GameForm.HumanPMax[t] = 0;
							// The cell next to the start is emitted first, unless it is already
							// the start-most corner.
							if (endX != cornerX[cornerCount - 1] || endY != cornerY[cornerCount - 1]) {
								GameForm.HumanPX[t][GameForm.HumanPMax[t]] = (short)(endX * 600 + 300);
								GameForm.HumanPY[t][GameForm.HumanPMax[t]] = (short)(endY * 600 + 300);
								GameForm.HumanPMax[t]++;
							}
							for (int j = 0; j < cornerCount; j++) {
								// Before the final corner (the goal), the cell the walker stood on
								// when it saw the goal is inserted, unless it duplicates the
								// previous waypoint.
								if (j == cornerCount - 1 && (GameForm.HumanPMax[t] <= 0 || GameForm.HumanPX[t][GameForm.HumanPMax[t] - 1] != lastX * 600 + 300 || GameForm.HumanPY[t][GameForm.HumanPMax[t] - 1] != lastY * 600 + 300)) {
									GameForm.HumanPX[t][GameForm.HumanPMax[t]] = (short)(lastX * 600 + 300);
									GameForm.HumanPY[t][GameForm.HumanPMax[t]] = (short)(lastY * 600 + 300);
									GameForm.HumanPMax[t]++;
								}
								GameForm.HumanPX[t][GameForm.HumanPMax[t]] = (short)(cornerX[cornerCount - 1 - j] * 600 + 300);
								GameForm.HumanPY[t][GameForm.HumanPMax[t]] = (short)(cornerY[cornerCount - 1 - j] * 600 + 300);
								GameForm.HumanPMax[t]++;
							}
						}
					}
					DebugCode = 760;
					// On success with T_Go 0, routeLength is still 0, so 0 is stored.
					if (result >= 0) {
						GameForm.NextKensakuLong = routeLength;
					} else {
						GameForm.NextKensakuLong = -1;
					}
				} else {
					// Out-of-range coordinates only print a note, and the method returns -1.
					Print("目的地にたどり着けない");
				}
				return result;
			}
		}

		/// <summary>
		/// Forwards to the three-argument overload with both parameters set to 0.
		/// </summary>
		public static void CommonCode(int TIndex)
		{
			GameForm.CommonCode(TIndex, 0, 0);
		}

		public static void CommonCode(int TIndex, int TPara0, int TPara1)
		{
		}

		/// <summary>
		/// Forwards with TMode 0.
		/// </summary>
		public static void SoundPlay(int TIndex, int TSound)
		{
			GameForm.SoundPlay(TIndex, TSound, 0);
		}

		/// <summary>
		/// TIndex 0 drives background music, and TIndex 1 drives one-shot sounds; any other index
		/// plays nothing.
		/// </summary>
		public static void SoundPlay(int TIndex, int TSound, int TMode)
		{
			// TSound -1 requests the main BGM and returns early if that track is already recorded
			// as playing.
			if (TIndex == 0 && TSound == -1)
			{
				if (GameForm.SoundBGM == SoundMainBGM())
				{
					return;
				}
				GameForm.SoundBGM = SoundMainBGM();
				TSound = GameForm.SoundBGM;
			}
			if (TIndex == 0)
			{
				GameForm.SoundBGM = TSound;
				GameForm.apdat_.PlayBgm(GameForm.SoundBGM);
			}
			if (TIndex == 1)
			{
				// TMode 1 or sounds 1..4 go through the jingle player, and all other sounds go
				// through the effect player; both add 3 to the sound number.
				if (TMode == 1 || TSound == 1 || TSound == 2 || TSound == 3 || TSound == 4)
				{
					GameForm.apdat_.PlayJingle(3 + TSound);
				}
				else
				{
					GameForm.apdat_.PlaySe(3 + TSound);
				}
			}
		}

		/// <summary>
		/// Evaluates a quadratic Bezier curve with t in 4096ths (0 at the first point, 4096 at the
		/// third). The method writes into the given array, or into a new two-element array when
		/// null is passed.
		/// </summary>
		public static int[] Bezier(long x1, long y1, long x2, long y2, long x3, long y3, int t, int[] result)
		{
			if (result == null)
			{
				result = new int[2];
			}
			// Weights are (4096-t)², 2t(4096-t) and t², and they sum to 4096². E.g. t=2048 with x
			// = 0, 100, 200 gives (0 + 838860800 + 838860800) / 16777216 = 100.
			long px = x1 * (long)(4096 - t) * (long)(4096 - t) + 2L * x2 * (long)t * (long)(4096 - t) + x3 * t * t;
			long py = y1 * (long)(4096 - t) * (long)(4096 - t) + 2L * y2 * (long)t * (long)(4096 - t) + y3 * t * t;
			// Dividing by 16777216 (4096²) removes the fixed-point scale; integer division
			// truncates toward zero.
			result[0] = (int)(px / 16777216L);
			result[1] = (int)(py / 16777216L);
			return result;
		}

		/// <summary>
		/// Returns 0 when the selected construction fits at PointX/PointY. Otherwise it returns 2
		/// for uneven or mismatched height, 3 for an unsuitable tile, 4 for a footprint cell out of
		/// range, 5 for the count limit, and 6 or 7 for an edge-placement rule. Later checks
		/// overwrite earlier codes, so the last failing check decides.
		/// </summary>
		public static int CheckBuild()
		{
			int result = 0;
			sbyte baseTakasa = GameForm.MapTakasa[GameForm.PointX][GameForm.PointY];
			// A cell is usable if MapIndex is 0, or if MapIndex is 1 with MapData in 40..79 or
			// 100..159.
			if (GameForm.MapIndex[GameForm.PointX][GameForm.PointY] == 0 || (GameForm.MapIndex[GameForm.PointX][GameForm.PointY] == 1 && ((GameForm.MapData[GameForm.PointX][GameForm.PointY] >= 40 && GameForm.MapData[GameForm.PointX][GameForm.PointY] < 60) || (GameForm.MapData[GameForm.PointX][GameForm.PointY] >= 60 && GameForm.MapData[GameForm.PointX][GameForm.PointY] < 80) || (GameForm.MapData[GameForm.PointX][GameForm.PointY] >= 100 && GameForm.MapData[GameForm.PointX][GameForm.PointY] < 120) || (GameForm.MapData[GameForm.PointX][GameForm.PointY] >= 120 && GameForm.MapData[GameForm.PointX][GameForm.PointY] < 140) || (GameForm.MapData[GameForm.PointX][GameForm.PointY] >= 140 && GameForm.MapData[GameForm.PointX][GameForm.PointY] < 160))))
			{
				// For the anchor cell only the multiple-of-20 test can fail, since its height is
				// baseTakasa itself.
				if (GameForm.MapTakasa[GameForm.PointX][GameForm.PointY] % 20 != 0 || GameForm.MapTakasa[GameForm.PointX][GameForm.PointY] != baseTakasa)
				{
					result = 2;
				}
			}
			else
			{
				result = 3;
			}
			// Footprint cells must lie within 2..MapMax-3 and match the anchor's height.
			if (GameForm.KentikuKatati[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 1 || GameForm.KentikuKatati[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 3)
			{
				if (GameForm.PointX - 1 >= 2 && GameForm.PointY >= 2 && GameForm.PointX - 1 < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2)
				{
					if (GameForm.MapIndex[GameForm.PointX - 1][GameForm.PointY] == 0 || (GameForm.MapIndex[GameForm.PointX - 1][GameForm.PointY] == 1 && ((GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] >= 40 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] < 60) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] >= 60 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] < 80) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] >= 100 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] < 120) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] >= 120 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] < 140) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] >= 140 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY] < 160))))
					{
						if (GameForm.MapTakasa[GameForm.PointX - 1][GameForm.PointY] % 20 != 0 || GameForm.MapTakasa[GameForm.PointX - 1][GameForm.PointY] != baseTakasa)
						{
							result = 2;
						}
					}
					else
					{
						result = 3;
					}
				}
				else
				{
					result = 4;
				}
			}
			if (GameForm.KentikuKatati[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 2 || GameForm.KentikuKatati[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 3)
			{
				if (GameForm.PointX >= 2 && GameForm.PointY - 1 >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY - 1 < GameForm.MapMaxY - 2)
				{
					if (GameForm.MapIndex[GameForm.PointX][GameForm.PointY - 1] == 0 || (GameForm.MapIndex[GameForm.PointX][GameForm.PointY - 1] == 1 && ((GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] >= 40 && GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] < 60) || (GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] >= 60 && GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] < 80) || (GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] >= 100 && GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] < 120) || (GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] >= 120 && GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] < 140) || (GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] >= 140 && GameForm.MapData[GameForm.PointX][GameForm.PointY - 1] < 160))))
					{
						if (GameForm.MapTakasa[GameForm.PointX][GameForm.PointY - 1] % 20 != 0 || GameForm.MapTakasa[GameForm.PointX][GameForm.PointY - 1] != baseTakasa)
						{
							result = 2;
						}
					}
					else
					{
						result = 3;
					}
				}
				else
				{
					result = 4;
				}
			}
			if (GameForm.KentikuKatati[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 3)
			{
				if (GameForm.PointX - 1 >= 2 && GameForm.PointY - 1 >= 2 && GameForm.PointX - 1 < GameForm.MapMaxX - 2 && GameForm.PointY - 1 < GameForm.MapMaxY - 2)
				{
					if (GameForm.MapIndex[GameForm.PointX - 1][GameForm.PointY - 1] == 0 || (GameForm.MapIndex[GameForm.PointX - 1][GameForm.PointY - 1] == 1 && ((GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] >= 40 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] < 60) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] >= 60 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] < 80) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] >= 100 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] < 120) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] >= 120 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] < 140) || (GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] >= 140 && GameForm.MapData[GameForm.PointX - 1][GameForm.PointY - 1] < 160))))
					{
						if (GameForm.MapTakasa[GameForm.PointX - 1][GameForm.PointY - 1] % 20 != 0 || GameForm.MapTakasa[GameForm.PointX - 1][GameForm.PointY - 1] != baseTakasa)
						{
							result = 2;
						}
					}
					else
					{
						result = 3;
					}
				}
				else
				{
					result = 4;
				}
			}
			// A negative KentikuBillMax means no count limit is applied.
			if (GameForm.KentikuBillMax[GameForm.KentikuPointIndex[GameForm.PointerIndex]] >= 0 && GameForm.KaishaPListMax[GameForm.PointerIndex] >= GameForm.KentikuBillMax[GameForm.KentikuPointIndex[GameForm.PointerIndex]])
			{
				result = 5;
			}
			// In mode 6, point 18 must sit on row 2 or row MapMaxY-3, and point 19 must sit on
			// column 2 or column MapMaxX-3.
			if (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 6)
			{
				if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 18)
				{
					if (GameForm.PointY != 2 && GameForm.PointY != GameForm.MapMaxY - 3)
					{
						result = 6;
					}
				}
				else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.PointerIndex]] == 19 && GameForm.PointX != 2 && GameForm.PointX != GameForm.MapMaxX - 3)
				{
					result = 7;
				}
			}
			return result;
		}
	}
}
