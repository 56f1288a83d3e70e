/*
 * Builds and updates the tile map's derived content: fence and slope-edge sprite objects around a
 * tile, road tile shapes, water tiles, and the screen height offset of a human standing on the
 * terrain. Tiles are addressed by map X/Y indices into the jagged arrays MapIndex, MapData and
 * MapTakasa. MapTakasa packs a height level (value / 20) with a surface shape (value % 20), where
 * 0 is flat and 1 to 4 are slopes. SimFence rebuilds sprite objects in the shared Objec* arrays,
 * SimMyRoad rewrites road codes in MapData and relies on MapSame to match neighbouring road tiles,
 * and TakasaY converts a human's position, at 600 units per tile, into a pixel lift.
 */
using System;
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Removes every enabled object of kind 4 or 5 anchored in the 3x3 block around (TX, TY),
		/// then recreates fence and edge sprites for that block. Only fence objects set up through
		/// NewObjec make the result 1; AddObjec edge pieces do not. New objects are anchored to
		/// tiles in the same block, so the removal pass clears them again on the next call for that
		/// block and repeated calls do not pile up copies. Tiles within 2 of the map edge are
		/// ignored, so the neighbour reads below stay inside the arrays.
		/// </summary>
		public static int SimFence(int TX, int TY, int TIndex, int TMode)
		{
			int SimFence_result = 0;
			int a;
			int b;
			int[] fenceSides;
			if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
			{
				for (int i2 = 0; i2 < ObjecEnabled.Length; i2++)
				{
					if (ObjecEnabled[i2] > 0 && (ObjecSyurui[i2] == 4 || ObjecSyurui[i2] == 5))
					{
						for (a = -1; a <= 1; a++)
						{
							for (b = -1; b <= 1; b++)
							{
								if (TX + a >= 0 && TY + b >= 0 && TX + a < MapMaxX - 2 && TY + b < MapMaxY - 2 && (int)(ObjecTX[i2]) == TX + a && (int)(ObjecTY[i2]) == TY + b)
								{
									ObjecEnabled[i2] = 0;
								}
							}
						}
					}
				}
				for (a = -1; a <= 1; a++)
				{
					for (b = -1; b <= 1; b++)
					{
						if (TX + a >= 2 && TY + b >= 2 && TX + a < MapMaxX - 2 && TY + b < MapMaxY - 2)
						{
							// A fence is built only on flat ground or a simple slope (shape 0 to
							// 4). SerchFence returns one flag per side, and side i2 picks the
							// corner offsets used below.
							if (FenceOn(TX + a, TY + b) > 0 && (int)(MapTakasa[TX + a][TY + b]) % 20 <= 4)
							{
								fenceSides = SerchFence(TX + a, TY + b);
								for (int i2 = 0; i2 < 4; i2++)
								{
									if (fenceSides[i2] == 1)
									{
										ObjecIndex = NewObjec();
										if (ObjecIndex >= 0)
										{
											ObjecEnabled[ObjecIndex] = 1;
											ObjecVisible[ObjecIndex] = 1;
											ObjecKentiku[ObjecIndex] = 0;
											ObjecSyurui[ObjecIndex] = 4;
											if (i2 == 0)
											{
												// Isometric projection: each +1 in X moves 30 px
												// right and 15 px down, each +1 in Y moves 30 px
												// left and 15 px down, and each height level
												// (MapTakasa / 20) lifts the sprite 15 px.
												ObjecX[ObjecIndex] = (short)((TX + a) * 30 - (TY + b - 1) * 30 - 1);
												ObjecY[ObjecIndex] = (short)((TX + a) * 15 + (TY + b - 1) * 15 - 8 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3);
											}
											else if (i2 == 1)
											{
												ObjecX[ObjecIndex] = (short)((TX + a) * 30 + 30 - (TY + b - 1) * 30 - 32);
												ObjecY[ObjecIndex] = (short)((TX + a) * 15 + 15 + (TY + b - 1) * 15 - 8 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3);
											}
											else if (i2 == 2)
											{
												ObjecX[ObjecIndex] = (short)((TX + a) * 30 - 30 - (TY + b - 1) * 30 - 1);
												ObjecY[ObjecIndex] = (short)((TX + a) * 15 + 15 + (TY + b - 1) * 15 - 8 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3);
											}
											else if (i2 == 3)
											{
												ObjecX[ObjecIndex] = (short)((TX + a) * 30 - (TY + b - 1) * 30 - 32);
												ObjecY[ObjecIndex] = (short)((TX + a) * 15 + (TY + b - 1) * 15 - 8 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3);
											}
											ObjecTX[ObjecIndex] = (short)(TX + a);
											ObjecTY[ObjecIndex] = (short)(TY + b);
											ObjecWX[ObjecIndex] = (short)32;
											// On flat ground, the FenceOn style selects a 32x34
											// cell from a sheet of 7 rows per 64 px column. For
											// example, style 9 gives (9 - 1) / 7 = 1, so CX is 32
											// + 64 = 96 on sides 0 and 2, and (9 - 1) % 7 = 1, so
											// CY is 34.
											if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 0)
											{
												ObjecWY[ObjecIndex] = 34;
												ObjecSY[ObjecIndex] = (short)26;
												if (i2 == 0 || i2 == 2)
												{
													ObjecCX[ObjecIndex] = (short)(32 + (FenceOn(TX + a, TY + b) - 1) / 7 * 64);
												}
												else if (i2 == 1 || i2 == 3)
												{
													ObjecCX[ObjecIndex] = (short)(0 + (FenceOn(TX + a, TY + b) - 1) / 7 * 64);
												}
												ObjecCY[ObjecIndex] = (short)((FenceOn(TX + a, TY + b) - 1) % 7 * 34);
											}
											else
											{
												// On a slope the object becomes kind 5 and uses the
												// MountFence style sheet instead, which has 3 rows
												// of 70 px. Sides 0 and 2 match slopes 2 and 4, and
												// sides 1 and 3 match slopes 1 and 3. The tall 47 px
												// cell is drawn 14 px higher and the short 21 px
												// cell sits 47 px lower on the sheet.
												ObjecSyurui[ObjecIndex] = 5;
												if (i2 == 0)
												{
													if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 2)
													{
														ObjecY[ObjecIndex] -= 14;
														ObjecWY[ObjecIndex] = 47;
														ObjecSY[ObjecIndex] = 30;
														ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70);
													}
													else if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 4)
													{
														ObjecY[ObjecIndex] -= 1;
														ObjecWY[ObjecIndex] = 21;
														ObjecSY[ObjecIndex] = (short)21;
														ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70 + 47);
													}
												}
												else if (i2 == 1)
												{
													if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 1)
													{
														ObjecY[ObjecIndex] -= 14;
														ObjecWY[ObjecIndex] = 47;
														ObjecSY[ObjecIndex] = 30;
														ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70);
													}
													else if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 3)
													{
														ObjecY[ObjecIndex] -= 1;
														ObjecWY[ObjecIndex] = 21;
														ObjecSY[ObjecIndex] = 19;
														ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70 + 47);
													}
												}
												else if (i2 == 2)
												{
													if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 2)
													{
														ObjecY[ObjecIndex] -= 14;
														ObjecWY[ObjecIndex] = 47;
														ObjecSY[ObjecIndex] = 30;
														ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70);
													}
													else if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 4)
													{
														ObjecY[ObjecIndex] -= 1;
														ObjecWY[ObjecIndex] = 21;
														ObjecSY[ObjecIndex] = (short)21;
														ObjecCX[ObjecIndex] = (short)(32 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70 + 47);
													}
												}
												else if (i2 == 3)
												{
													if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 1)
													{
														ObjecY[ObjecIndex] -= 14;
														ObjecWY[ObjecIndex] = 47;
														ObjecSY[ObjecIndex] = 30;
														ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70);
													}
													else if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 3)
													{
														ObjecY[ObjecIndex] -= 1;
														ObjecWY[ObjecIndex] = 21;
														ObjecSY[ObjecIndex] = 19;
														ObjecCX[ObjecIndex] = (short)(0 + (MountFence(TX + a, TY + b) - 1) / 3 * 64);
														ObjecCY[ObjecIndex] = (short)((MountFence(TX + a, TY + b) - 1) % 3 * 70 + 47);
													}
												}
											}
											ObjecBill[ObjecIndex] = 0;
											// ObjecMax is kept one past the highest index in use,
											// so scans of the object arrays can stop there.
											if (ObjecMax <= ObjecIndex)
											{
												ObjecMax = ObjecIndex + 1;
											}
											ObjecRefresh = 1;
											SimFence_result = 1;
										}
									}
								}
							}
							// Edge pieces are added where a flat, empty tile, or a building tile
							// whose KentikuMode is 5, borders a slope that rises away from it. The
							// checks are the tile at Y-1 with slope 3, X+1 with slope 2, Y+1 with
							// slope 1 and X-1 with slope 4.
							if (MapIndex[TX + a][TY + b] == 0 || (MapIndex[TX + a][TY + b] == 3 && KentikuMode[BillKentiku[MapData[TX + a][TY + b]]] == 5))
							{
								if ((int)(MapTakasa[TX + a][TY + b]) % 20 == 0)
								{
									if ((int)(MapTakasa[TX + a][TY + b - 1]) % 20 == 3)
									{
										AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 1, (TX + a) * 15 + (TY + b - 1) * 15 - 8 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3, 32, 102, (short)32, (short)34, (short)26, (short)0, 4, TX + a, TY + b, 1);
									}
									if ((int)(MapTakasa[TX + a + 1][TY + b]) % 20 == 2)
									{
										AddObjec((TX + a) * 30 + 30 - (TY + b - 1) * 30 - 32 + 1, (TX + a) * 15 + 15 + (TY + b - 1) * 15 - 8 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3, 0, 102, (short)32, (short)34, (short)26, (short)0, 4, TX + a, TY + b, 1);
									}
									if ((int)(MapTakasa[TX + a][TY + b + 1]) % 20 == 1)
									{
										AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 32 + 1, (TX + a) * 15 + (TY + b - 1) * 15 + 7 - 1 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3, 32, 102, (short)32, (short)33, (short)26, (short)0, 4, TX + a, TY + b, 1);
									}
									if ((int)(MapTakasa[TX + a - 1][TY + b]) % 20 == 4)
									{
										AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 32, (TX + a) * 15 + (TY + b - 1) * 15 - 7 - 1 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3, 0, 102, (short)32, (short)34, (short)26, (short)0, 4, TX + a, TY + b, 1);
									}
								}
							}
							// Shapes 6, 11, 9 and 10 on empty tiles each get one fixed decoration
							// sprite. These are also kind 4, so the removal pass clears them too.
							if (MapIndex[TX + a][TY + b] == 0 && (int)(MapTakasa[TX + a][TY + b]) % 20 == 6)
							{
								AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 32, (TX + a) * 15 + (TY + b - 1) * 15 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 2, 71, 126, (short)64, (short)12, (short)11, (short)0, 4, TX + a, TY + b, 1);
							}
							if (MapIndex[TX + a][TY + b] == 0 && (int)(MapTakasa[TX + a][TY + b]) % 20 == 11)
							{
								AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 32, (TX + a) * 15 + (TY + b - 1) * 15 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 + 3, 71, 126, (short)64, (short)12, (short)11, (short)0, 4, TX + a, TY + b, 1);
							}
							if (MapIndex[TX + a][TY + b] == 0 && (int)(MapTakasa[TX + a][TY + b]) % 20 == 9)
							{
								AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 4, (TX + a) * 15 + (TY + b - 1) * 15 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 - 8 - 1, 65, 102, (short)5, (short)36, (short)18, (short)0, 4, TX + a, TY + b, 1);
							}
							if (MapIndex[TX + a][TY + b] == 0 && (int)(MapTakasa[TX + a][TY + b]) % 20 == 10)
							{
								AddObjec((TX + a) * 30 - (TY + b - 1) * 30 - 2, (TX + a) * 15 + (TY + b - 1) * 15 - (int)(MapTakasa[TX + a][TY + b]) / 20 * 15 - 8 - 1, 65, 102, (short)5, (short)36, (short)18, (short)0, 4, TX + a, TY + b, 1);
							}
						}
					}
				}
			}
			return SimFence_result;
		}
		/// <summary>
		/// TMode 0 lays road type TIndex, TMode 2 only reports with 1 whether it could be laid, and
		/// TMode 1 removes a road and reports 2. Road codes are 40 + TIndex * 20 plus a shape
		/// offset, so each type owns a block of 20 codes.
		/// </summary>
		public static int SimMyRoad(int TX, int TY, int TIndex, int TMode)
		{
			int SimMyRoad_result = 0;
			int i;
			int j;
			int a = 40 + TIndex * 20;
			if (TX >= 2 && TY >= 2 && TX < MapMaxX - 2 && TY < MapMaxY - 2)
			{
				if (TMode == 0 || TMode == 2)
				{
					if (MapIndex[TX][TY] == 0 || MapIndex[TX][TY] == 1)
					{
						// A tile is refused when it already holds the same road type, compared by
						// block (MapData / 20), or when it is steeper than a simple slope.
						if (MapData[TX][TY] / 20 != (40 + TIndex * 20) / 20 && MapTakasa[TX][TY] % 20 <= 4)
						{
							if (TMode == 0)
							{
								MapIndex[TX][TY] = 1;
								MapData[TX][TY] = (short)(40 + TIndex * 20);
							}
							SimMyRoad_result = 1;
						}
					}
				}
				else if (TMode == 1)
				{
					if (MapIndex[TX][TY] == 1)
					{
						// Codes 20 to 39 are never removed. For a removable code, a and TIndex are
						// recovered from the tile itself, so neighbours are reshaped for the type
						// that was there. For example, MapData 65 gives TIndex 65 / 20 - 2 = 1.
						if (MapData[TX][TY] < 20 || MapData[TX][TY] >= 40)
						{
							a = MapData[TX][TY];
							TIndex = MapData[TX][TY] / 20 - 2;
							MapIndex[TX][TY] = 0;
							MapData[TX][TY] = 1;
							SimMyRoad_result = 2;
						}
					}
				}
				// Reshapes each road tile of the same type in the 3x3 block. After a removal the
				// centre tile no longer matches, so the neighbours lose their connection to it.
				if (TMode == 0 || TMode == 1)
				{
					for (i = -1; i <= 1; i++)
					{
						for (j = -1; j <= 1; j++)
						{
							if (TX + i >= 0 && TY + j >= 0 && TX + i < MapMaxX - 1 && TY + j < MapMaxY - 1 && MapSame(TX + i, TY + j, 1, a) == 1)
							{
								// The checks run from fewer to more connections, and later matches
								// overwrite earlier ones, so the most connected pattern wins. For
								// example, with TIndex 0 and matching roads at Y+1 and X+1 only,
								// the last match is the +6 corner, giving 46. A tile with no
								// matching neighbour keeps its current code. Any exception thrown
								// here is discarded and the loop moves on to the next tile.
								try
								{
									if (MapSame(TX + i, TY + j + 1, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(40 + TIndex * 20);
									}
									if (MapSame(TX + i, TY + j - 1, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(40 + TIndex * 20);
									}
									if (MapSame(TX + i + 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(41 + TIndex * 20);
									}
									if (MapSame(TX + i - 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(41 + TIndex * 20);
									}
									if (MapSame(TX + i, TY + j - 1, 1, a) == 1 && MapSame(TX + i + 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(44 + TIndex * 20);
									}
									if (MapSame(TX + i, TY + j + 1, 1, a) == 1 && MapSame(TX + i - 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(45 + TIndex * 20);
									}
									if (MapSame(TX + i, TY + j + 1, 1, a) == 1 && MapSame(TX + i + 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(46 + TIndex * 20);
									}
									if (MapSame(TX + i, TY + j - 1, 1, a) == 1 && MapSame(TX + i - 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(52 + TIndex * 20);
									}
									if (MapSame(TX + i - 1, TY + j, 1, a) == 1 && MapSame(TX + i + 1, TY + j, 1, a) == 1 && MapSame(TX + i, TY + j + 1, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(48 + TIndex * 20);
									}
									if (MapSame(TX + i, TY + j - 1, 1, a) == 1 && MapSame(TX + i, TY + j + 1, 1, a) == 1 && MapSame(TX + i + 1, TY + j, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(49 + TIndex * 20);
									}
									if (MapSame(TX + i - 1, TY + j, 1, a) == 1 && MapSame(TX + i, TY + j + 1, 1, a) == 1 && MapSame(TX + i, TY + j - 1, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(50 + TIndex * 20);
									}
									if (MapSame(TX + i - 1, TY + j, 1, a) == 1 && MapSame(TX + i + 1, TY + j, 1, a) == 1 && MapSame(TX + i, TY + j - 1, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(53 + TIndex * 20);
									}
									if (MapSame(TX + i + 1, TY + j, 1, a) == 1 && MapSame(TX + i - 1, TY + j, 1, a) == 1 && MapSame(TX + i, TY + j - 1, 1, a) == 1 && MapSame(TX + i, TY + j + 1, 1, a) == 1)
									{
										MapData[TX + i][TY + j] = (short)(42 + TIndex * 20);
									}
								}
								catch (Exception)
								{
								}
							}
						}
					}
				}
			}
			return SimMyRoad_result;
		}
		/// <summary>
		/// Returns 0 for a non-road tile, or the road code's block number plus 1. For example,
		/// MapData 65 gives 65 / 20 + 1 = 4.
		/// </summary>
		public int MapTest(int TX, int TY)
		{
			int MapTest_result = 0;
			if (MapIndex[TX][TY] == 1)
			{
				MapTest_result = MapData[TX][TY] / 20 + 1;
			}
			return MapTest_result;
		}
		/// <summary>
		/// Returns 1 when the tile's MapIndex equals TIndex and its MapData falls in the same block
		/// of 20 as TData, so any shape of one road type matches (60 and 65 both round to 60). It
		/// does not check bounds, so callers must keep coordinates inside the map arrays.
		/// </summary>
		public static int MapSame(int TX, int TY, int TIndex, int TData)
		{
			int MapSame_result = 0;
			if (MapIndex[TX][TY] == TIndex && MapData[TX][TY] / 20 * 20 == TData / 20 * 20)
			{
				MapSame_result = 1;
			}
			return MapSame_result;
		}
		/// <summary>
		/// Returns a pixel offset of 0 or less for drawing human THumanIndex on the terrain. HumanX
		/// and HumanY are in units of 600 per tile. Each height level adds -15, and a slope adds up
		/// to a further -15 across the tile: (600 - pos % 600) / 40 runs from 15 down to 0. For
		/// example, height 21 with HumanY % 600 = 200 gives -15 - 400 / 40 = -25.
		/// </summary>
		public static int TakasaY(int THumanIndex)
		{
			int TakasaY_result = 0;
            int a = THumanIndex;
			if (MapTakasa[HumanX[a] / 600][HumanY[a] / 600] > 0)
			{
				TakasaY_result -= 15 * (MapTakasa[HumanX[a] / 600][HumanY[a] / 600] / 20);
				// Slopes 1 and 3 rise toward lower and higher Y, and slopes 2 and 4 rise toward
				// lower and higher X.
				if (MapTakasa[HumanX[a] / 600][HumanY[a] / 600] % 20 == 1)
				{
					TakasaY_result -= (600 - HumanY[a] % 600) / 40;
				}
				else if (MapTakasa[HumanX[a] / 600][HumanY[a] / 600] % 20 == 2)
				{
					TakasaY_result -= (600 - HumanX[a] % 600) / 40;
				}
				else if (MapTakasa[HumanX[a] / 600][HumanY[a] / 600] % 20 == 3)
				{
					TakasaY_result -= HumanY[a] % 600 / 40;
				}
				else if (MapTakasa[HumanX[a] / 600][HumanY[a] / 600] % 20 == 4)
				{
					TakasaY_result -= HumanX[a] % 600 / 40;
				}
			}
			return TakasaY_result;
		}
		/// <summary>
		/// TMode 0 floods an empty tile that is flat or a simple slope, setting MapIndex 2 with
		/// data 0. TMode 1 resets the tile to empty ground with data 1, whatever it held.
		/// </summary>
		public void SimMizu(int TPoint, int TX, int TY, int TMode)
		{
			if (TMode == 0)
			{
				if (MapIndex[TX][TY] == 0 && (int)(MapTakasa[TX][TY]) % 20 <= 4)
				{
					MapIndex[TX][TY] = 2;
					MapData[TX][TY] = 0;
				}
			}
			else if (TMode == 1)
			{
				MapIndex[TX][TY] = 0;
				MapData[TX][TY] = 1;
			}
			// In both modes, when the tile lies on the innermost playable row or column (2 or Max
			// - 3), the outer border tile next to it is set to water.
			if (TX == 2)
			{
				MapIndex[TX - 1][TY] = 2;
			}
			if (TY == 2)
			{
				MapIndex[TX][TY - 1] = 2;
			}
			if (TX == MapMaxX - 3)
			{
				MapIndex[TX + 1][TY] = 2;
			}
			if (TY == MapMaxY - 3)
			{
				MapIndex[TX][TY + 1] = 2;
			}
		}
	}
}
