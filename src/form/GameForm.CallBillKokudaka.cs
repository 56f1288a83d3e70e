/*
 * Scores one building's kokudaka from its own building type and from what lies around it on the
 * tile map, and offers two small map queries that read the same grids. CallBillKokudaka reads the
 * building's type tables, then scans a rectangle around its anchor tile. That scan counts road
 * tiles by value band, water tiles, tiles whose height is off a multiple of 20, and neighbouring
 * buildings by aisyo and by point. Those tallies drive a series of bonus stages that are summed,
 * scaled by the building's senmon percentage and floored at 1. HakaiCost calls CallBillKokudaka,
 * so all the static arrays below must be filled before either method runs.
 */
namespace form
{
	public partial class GameForm : MyFormBase
	{
		/// <summary>
		/// Only DebugMode[2] is read here: when it is 1 and ModeForm is 10 or 11, each scoring
		/// stage prints its partial result.
		/// </summary>
		internal static int[] DebugMode = new int[3];

		/// <summary>
		/// Map width in tiles; the scan in CallBillKokudaka skips every tile with x &lt; 2 or x
		/// &gt;= MapMaxX - 2.
		/// </summary>
		internal static int MapMaxX;

		/// <summary>
		/// Map height in tiles, with the same 2-tile margin as MapMaxX.
		/// </summary>
		internal static int MapMaxY;

		/// <summary>
		/// Tile kind per [x][y]. The code reads 0 in TakasaSyuui, 1 as a road tile whose MapData is
		/// banded, 2 as a water tile, and 3 as a tile whose MapData holds a building index.
		/// </summary>
		internal static sbyte[][] MapIndex;

		/// <summary>
		/// Per-tile payload whose meaning depends on MapIndex: a banded value for kind 1, and an
		/// index into the Bill* arrays for kind 3.
		/// </summary>
		internal static short[][] MapData;

		/// <summary>
		/// Per-tile height used by CallBillKokudaka; any value not divisible by 20 counts toward
		/// gakeCount, whatever the tile kind.
		/// </summary>
		internal static sbyte[][] MapTakasa;

		/// <summary>
		/// Per-tile height used by TakasaSyuui, compared in bands of 20 by integer division.
		/// </summary>
		internal static sbyte[][] TTakasa;

		/// <summary>
		/// Only its Length is used here; it sizes pointCount and modeCount, so every KentikuPoint
		/// and KentikuMode value must be below it, and it must exceed 140 because pointCount[140]
		/// is read.
		/// </summary>
		internal static sbyte[] KentikuEnabled;

		/// <summary>
		/// Point id per building type; it indexes pointCount and is matched against the souhou
		/// table and the many point-specific bonus rules.
		/// </summary>
		internal static int[] KentikuPoint;

		/// <summary>
		/// Aisyo class per building type; it indexes a 7-slot array, so values must be 0 to 6, and
		/// only 0 to 5 pick a bonus table.
		/// </summary>
		internal static short[] KentikuAisyo;

		/// <summary>
		/// Footprint shape code per building type (0 to 3); it picks the size and offset of the
		/// area scanned around the anchor tile.
		/// </summary>
		internal static sbyte[] KentikuKatati;

		/// <summary>
		/// Mode per building type; it indexes modeCount and selects the road weights, the wood rule
		/// and the water rate.
		/// </summary>
		internal static sbyte[] KentikuMode;

		/// <summary>
		/// Base kokudaka per building type, the starting value of the score.
		/// </summary>
		internal static short[] KentikuKokudaka;

		/// <summary>
		/// Anchor tile X per building; the scan rectangle is placed relative to it.
		/// </summary>
		internal static sbyte[] BillPointX;

		/// <summary>
		/// Anchor tile Y per building, paired with BillPointX.
		/// </summary>
		internal static sbyte[] BillPointY;

		/// <summary>
		/// Building-type index per building; every Kentiku* table is read through it.
		/// </summary>
		internal static short[] BillKentiku;

		/// <summary>
		/// Per-building flag; only buildings with 0 here add to the senmon tally in the scan.
		/// </summary>
		internal static sbyte[] BillKouzi;

		/// <summary>
		/// Per-building flat amount added to the base before any bonus.
		/// </summary>
		internal static short[] BillUpKokudaka;

		/// <summary>
		/// Per building, one entry per senmon slot (SenmonMax); any entry above 0 means the slot is
		/// active.
		/// </summary>
		internal static sbyte[][] BillSenmon;

		/// <summary>
		/// Per senmon slot, an index into the senmonCount tally built during the scan.
		/// </summary>
		internal static int[] SenmonPoint;

		/// <summary>
		/// Per senmon slot; element [0] is the percentage added to the final score when the
		/// building has that slot active.
		/// </summary>
		internal static int[][] SenmonUpPara;

		/// <summary>
		/// Returns the score of building TIndex, at least 1. It adds a base, then aisyo, souhou and
		/// road bonuses, then wood, water, height and aisyoPlus bonuses, and finally applies a
		/// percentage. The method only reads shared state, so HakaiCost can call it for any
		/// building on the map.
		/// </summary>
		public static int CallBillKokudaka(int TIndex)
		{
			int kokudaka = 0;
			int bonus = 0;
			int num4;
			int point = 0;
			int mode = 0;
			int[] senmonCount = new int[SenmonMax];
			// Counts distinct neighbouring buildings per point id, plus road tiles in slots 120,
			// 121, 123, 124 and 125, which the road scan fills.
			int[] pointCount = new int[KentikuEnabled.Length];
			int[] modeCount = new int[KentikuEnabled.Length];
			// Marks buildings already added to pointCount and modeCount, so a multi-tile neighbour
			// is counted once; sized by BillMax, so every building index must be below it.
			int[] counted = new int[BillMax];
			// Unlike pointCount, this counts tiles rather than buildings, so one large neighbour
			// can reach the 4-tile thresholds on its own.
			int[] aisyoCount = new int[7];
			int aisyo = 0;
			int num9 = 0;
			int gakeCount = 0;
			int mizuCount = 0;
			int michiCount = 0;
			// The base is the type's kokudaka plus this building's own flat addition; point, mode
			// and aisyo are cached because every later stage keys on them.
			kokudaka = KentikuKokudaka[BillKentiku[TIndex]];
			kokudaka += BillUpKokudaka[TIndex];
			point = KentikuPoint[BillKentiku[TIndex]];
			mode = KentikuMode[BillKentiku[TIndex]];
			aisyo = KentikuAisyo[BillKentiku[TIndex]];
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("------------");
				Print("\u57fa\u790e =" + KentikuKokudaka[BillKentiku[TIndex]] + " P=" + point + " M=" + mode);
				Print("\u5de5\u82b8+=" + BillUpKokudaka[TIndex]);
			}
			// Default scan area is 3x3 starting at the anchor itself. Shapes 0 to 3 widen it and
			// shift it up and left, for example shape 0 at anchor (10,10) scans x and y from 8 to
			// 12.
			int areaX = BillPointX[TIndex];
			int areaY = BillPointY[TIndex];
			int areaW = 3;
			int areaH = 3;
			if (KentikuKatati[BillKentiku[TIndex]] == 0)
			{
				areaX -= 2;
				areaY -= 2;
				areaW = 5;
				areaH = 5;
			}
			else if (KentikuKatati[BillKentiku[TIndex]] == 1)
			{
				areaX -= 3;
				areaY -= 2;
				areaW = 6;
				areaH = 5;
			}
			else if (KentikuKatati[BillKentiku[TIndex]] == 2)
			{
				areaX -= 3;
				areaY -= 5;
				areaW = 5;
				areaH = 6;
			}
			else if (KentikuKatati[BillKentiku[TIndex]] == 3)
			{
				areaX -= 3;
				areaY -= 3;
				areaW = 6;
				areaH = 6;
			}
			// Point 26 overrides the shape: the area moves one more tile up and left and becomes
			// 8x8, whatever the shape set.
			if (KentikuPoint[BillKentiku[TIndex]] == 26)
			{
				areaX--;
				areaY--;
				areaW = 8;
				areaH = 8;
			}
			// Road counting uses the area minus its outer ring, so x runs from areaX+1 to
			// areaX+areaW-2. For shape 0 at (10,10) that is the 3x3 block from 9 to 11.
			for (int i = areaX + 1; i < areaX + 1 + areaW - 2; i++)
			{
				for (int j = areaY + 1; j < areaY + 1 + areaH - 2; j++)
				{
					// The 2-tile margin check comes first, so no grid access happens near the map
					// edge.
					if (i < 2 || j < 2 || i >= MapMaxX - 2 || j >= MapMaxY - 2 || MapIndex[i][j] != 1)
					{
						continue;
					}
					michiCount++;
					// Road values are binned into five bands of 20 (40-59, 60-79, 100-119,
					// 120-139, 140-159). Values outside these bands, such as 80-99, add nothing to
					// pointCount.
					if (MapData[i][j] >= 60 && MapData[i][j] < 80)
					{
						pointCount[121]++;
					}
					if (MapData[i][j] >= 140 && MapData[i][j] < 160)
					{
						pointCount[125]++;
					}
					if (MapData[i][j] >= 100 && MapData[i][j] < 120)
					{
						pointCount[123]++;
					}
					if (MapData[i][j] >= 40 && MapData[i][j] < 60)
					{
						pointCount[120]++;
					}
					if (MapData[i][j] >= 120 && MapData[i][j] < 140)
					{
						pointCount[124]++;
					}
				}
			}
			// The full rectangle is scanned for height steps, water and neighbouring buildings,
			// using the same 2-tile margin.
			for (int k = areaX; k < areaX + areaW; k++)
			{
				for (int l = areaY; l < areaY + areaH; l++)
				{
					if (k < 2 || l < 2 || k >= MapMaxX - 2 || l >= MapMaxY - 2)
					{
						continue;
					}
					if (MapTakasa[k][l] % 20 != 0)
					{
						gakeCount++;
					}
					// A water tile is counted and then skipped, so it is never treated as a
					// building tile.
					if (MapIndex[k][l] == 2)
					{
						mizuCount++;
						continue;
					}
					if (MapIndex[k][l] != 3)
					{
						continue;
					}
					// On a building tile, MapData is the building index. The building's own tiles
					// are excluded from every tally except the senmon tally.
					int bill = MapData[k][l];
					if (bill != TIndex)
					{
						aisyoCount[KentikuAisyo[BillKentiku[bill]]]++;
					}
					if (KentikuMode[BillKentiku[bill]] == 5 && bill != TIndex)
					{
						num9++;
					}
					if (BillKouzi[bill] == 0)
					{
						for (num4 = 0; num4 < SenmonMax; num4++)
						{
							if (BillSenmon[bill][num4] > 0)
							{
								senmonCount[SenmonPoint[num4]]++;
							}
						}
					}
					// pointCount and modeCount go up once per distinct neighbour; point 47 is
					// tallied as mode 1 whatever its own mode.
					if (counted[bill] == 0 && bill != TIndex)
					{
						counted[bill] = 1;
						pointCount[KentikuPoint[BillKentiku[bill]]]++;
						if (KentikuPoint[BillKentiku[bill]] == 47)
						{
							modeCount[1]++;
						}
						else
						{
							modeCount[KentikuMode[BillKentiku[bill]]]++;
						}
					}
				}
			}
			// Each of aisyo 0 to 5 has its own table. Per neighbour aisyo class, 4 or more tiles
			// give a fixed amount, and 1 to 3 tiles give count times a weight. For example, aisyo
			// 0 with aisyoCount[0]=3 gives 6, and aisyoCount[2]=5 gives 16.
			int aisyoBonus = 0;
			if (aisyo == 0)
			{
				if (aisyoCount[0] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[0] >= 1)
				{
					aisyoBonus += aisyoCount[0] * 2;
				}
				if (aisyoCount[1] >= 4)
				{
					aisyoBonus += 6;
				}
				else if (aisyoCount[1] >= 1)
				{
					aisyoBonus += aisyoCount[1] * 1;
				}
				if (aisyoCount[2] >= 4)
				{
					aisyoBonus += 16;
				}
				else if (aisyoCount[2] >= 1)
				{
					aisyoBonus += aisyoCount[2] * 1;
				}
				if (aisyoCount[3] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[3] >= 1)
				{
					aisyoBonus += aisyoCount[3] * 0;
				}
				if (aisyoCount[4] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[4] >= 1)
				{
					aisyoBonus += aisyoCount[4] * 0;
				}
				if (aisyoCount[5] >= 4)
				{
					aisyoBonus += 6;
				}
				else if (aisyoCount[5] >= 1)
				{
					aisyoBonus += aisyoCount[5] * 1;
				}
				// A few classes add a flat amount when one specific point id is nearby; these
				// amounts are scaled by 2.5 below, like the rest.
				if (pointCount[86] > 0)
				{
					aisyoBonus += 4;
				}
			}
			if (aisyo == 1)
			{
				if (aisyoCount[0] >= 4)
				{
					aisyoBonus += 6;
				}
				else if (aisyoCount[0] >= 1)
				{
					aisyoBonus += aisyoCount[0] * 1;
				}
				if (aisyoCount[1] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[1] >= 1)
				{
					aisyoBonus += aisyoCount[1] * 2;
				}
				if (aisyoCount[2] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[2] >= 1)
				{
					aisyoBonus += aisyoCount[2] * 0;
				}
				if (aisyoCount[3] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[3] >= 1)
				{
					aisyoBonus += aisyoCount[3] * 2;
				}
				if (aisyoCount[4] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[4] >= 1)
				{
					aisyoBonus += aisyoCount[4] * 0;
				}
				if (aisyoCount[5] >= 4)
				{
					aisyoBonus += 6;
				}
				else if (aisyoCount[5] >= 1)
				{
					aisyoBonus += aisyoCount[5] * 1;
				}
				if (pointCount[80] > 0)
				{
					aisyoBonus += 6;
				}
			}
			if (aisyo == 2)
			{
				if (aisyoCount[0] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[0] >= 1)
				{
					aisyoBonus += aisyoCount[0] * 0;
				}
				if (aisyoCount[1] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[1] >= 1)
				{
					aisyoBonus += aisyoCount[1] * 0;
				}
				if (aisyoCount[2] >= 4)
				{
					aisyoBonus += 16;
				}
				else if (aisyoCount[2] >= 1)
				{
					aisyoBonus += aisyoCount[2] * 3;
				}
				if (aisyoCount[3] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[3] >= 1)
				{
					aisyoBonus += aisyoCount[3] * 2;
				}
				if (aisyoCount[4] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[4] >= 1)
				{
					aisyoBonus += aisyoCount[4] * 0;
				}
				if (aisyoCount[5] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[5] >= 1)
				{
					aisyoBonus += aisyoCount[5] * 0;
				}
			}
			if (aisyo == 3)
			{
				if (aisyoCount[0] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[0] >= 1)
				{
					aisyoBonus += aisyoCount[0] * 0;
				}
				if (aisyoCount[1] >= 4)
				{
					aisyoBonus += 6;
				}
				else if (aisyoCount[1] >= 1)
				{
					aisyoBonus += aisyoCount[1] * 1;
				}
				if (aisyoCount[2] >= 4)
				{
					aisyoBonus += 16;
				}
				else if (aisyoCount[2] >= 1)
				{
					aisyoBonus += aisyoCount[2] * 1;
				}
				if (aisyoCount[3] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[3] >= 1)
				{
					aisyoBonus += aisyoCount[3] * 2;
				}
				if (aisyoCount[4] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[4] >= 1)
				{
					aisyoBonus += aisyoCount[4] * 0;
				}
				if (aisyoCount[5] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[5] >= 1)
				{
					aisyoBonus += aisyoCount[5] * 0;
				}
			}
			if (aisyo == 4)
			{
				if (aisyoCount[0] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[0] >= 1)
				{
					aisyoBonus += aisyoCount[0] * 2;
				}
				if (aisyoCount[1] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[1] >= 1)
				{
					aisyoBonus += aisyoCount[1] * 0;
				}
				if (aisyoCount[2] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[2] >= 1)
				{
					aisyoBonus += aisyoCount[2] * 0;
				}
				if (aisyoCount[3] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[3] >= 1)
				{
					aisyoBonus += aisyoCount[3] * 0;
				}
				if (aisyoCount[4] >= 4)
				{
					aisyoBonus += 16;
				}
				else if (aisyoCount[4] >= 1)
				{
					aisyoBonus += aisyoCount[4] * 3;
				}
				if (aisyoCount[5] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[5] >= 1)
				{
					aisyoBonus += aisyoCount[5] * 0;
				}
				if (pointCount[23] > 0)
				{
					aisyoBonus += 5;
				}
				if (pointCount[36] > 0)
				{
					aisyoBonus += 5;
				}
			}
			if (aisyo == 5)
			{
				if (aisyoCount[0] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[0] >= 1)
				{
					aisyoBonus += aisyoCount[0] * 0;
				}
				if (aisyoCount[1] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[1] >= 1)
				{
					aisyoBonus += aisyoCount[1] * 0;
				}
				if (aisyoCount[2] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[2] >= 1)
				{
					aisyoBonus += aisyoCount[2] * 0;
				}
				if (aisyoCount[3] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[3] >= 1)
				{
					aisyoBonus += aisyoCount[3] * 0;
				}
				if (aisyoCount[4] >= 4)
				{
					aisyoBonus++;
				}
				else if (aisyoCount[4] >= 1)
				{
					aisyoBonus += aisyoCount[4] * 0;
				}
				if (aisyoCount[5] >= 4)
				{
					aisyoBonus += 11;
				}
				else if (aisyoCount[5] >= 1)
				{
					aisyoBonus += aisyoCount[5] * 2;
				}
			}
			// Scales by 2.5 with integer division, so 22 becomes 55 and 3 becomes 7.
			aisyoBonus = aisyoBonus * 250 / 100;
			// Added after scaling and for every aisyo class, including 6, which has no table
			// above.
			if (aisyoCount[0] >= 2)
			{
				aisyoBonus += 5;
			}
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("\u76f8\u6027 " + aisyoBonus);
			}
			kokudaka += aisyoBonus;
			int souhouBonus = 0;
			// Rows are {point A, point B, amount}. A row applies when the building is A and some
			// neighbour is B, or the other way round. Negative amounts lower the score.
			int[][] souhouTable = new int[117][]
			{
				new int[3] { 37, 79, 10 },
				new int[3] { 37, 9, 10 },
				new int[3] { 51, 52, 5 },
				new int[3] { 57, 61, 10 },
				new int[3] { 57, 57, 10 },
				new int[3] { 57, 53, 10 },
				new int[3] { 70, 85, 10 },
				new int[3] { 70, 44, 15 },
				new int[3] { 70, 28, 15 },
				new int[3] { 39, 68, 10 },
				new int[3] { 58, 65, -12 },
				new int[3] { 58, 63, -12 },
				new int[3] { 58, 94, 10 },
				new int[3] { 44, 85, 15 },
				new int[3] { 62, 93, 12 },
				new int[3] { 73, 74, 10 },
				new int[3] { 63, 93, 10 },
				new int[3] { 63, 64, 12 },
				new int[3] { 63, 72, 10 },
				new int[3] { 63, 27, 15 },
				new int[3] { 43, 91, -10 },
				new int[3] { 43, 59, 10 },
				new int[3] { 43, 41, 10 },
				new int[3] { 43, 32, 5 },
				new int[3] { 31, 27, 15 },
				new int[3] { 31, 7, 10 },
				new int[3] { 31, 62, 10 },
				new int[3] { 31, 81, 10 },
				new int[3] { 79, 69, 15 },
				new int[3] { 79, 63, 15 },
				new int[3] { 79, 31, 25 },
				new int[3] { 79, 27, 15 },
				new int[3] { 79, 81, 15 },
				new int[3] { 79, 71, 15 },
				new int[3] { 34, 79, 12 },
				new int[3] { 71, 102, 12 },
				new int[3] { 71, 28, 15 },
				new int[3] { 71, 58, -50 },
				new int[3] { 71, 60, 15 },
				new int[3] { 71, 51, 15 },
				new int[3] { 97, 66, 10 },
				new int[3] { 97, 61, 10 },
				new int[3] { 97, 57, 10 },
				new int[3] { 97, 62, 10 },
				new int[3] { 42, 54, 5 },
				new int[3] { 42, 36, 10 },
				new int[3] { 42, 28, 10 },
				new int[3] { 42, 89, 20 },
				new int[3] { 42, 93, 13 },
				new int[3] { 56, 60, 10 },
				new int[3] { 56, 68, 10 },
				new int[3] { 56, 66, 12 },
				new int[3] { 56, 91, 12 },
				new int[3] { 56, 39, 10 },
				new int[3] { 80, 57, 10 },
				new int[3] { 80, 61, 10 },
				new int[3] { 80, 31, 20 },
				new int[3] { 65, 69, 10 },
				new int[3] { 65, 62, 10 },
				new int[3] { 65, 86, 15 },
				new int[3] { 65, 32, 8 },
				new int[3] { 27, 28, 10 },
				new int[3] { 27, 71, 10 },
				new int[3] { 26, 20, 20 },
				new int[3] { 26, 61, 30 },
				new int[3] { 26, 66, 40 },
				new int[3] { 26, 51, 20 },
				new int[3] { 26, 52, 20 },
				new int[3] { 26, 53, 30 },
				new int[3] { 26, 56, 40 },
				new int[3] { 26, 57, 50 },
				new int[3] { 26, 39, 20 },
				new int[3] { 26, 40, 20 },
				new int[3] { 26, 59, 30 },
				new int[3] { 26, 60, 40 },
				new int[3] { 26, 68, 30 },
				new int[3] { 26, 69, 40 },
				new int[3] { 26, 70, 10 },
				new int[3] { 26, 85, 20 },
				new int[3] { 26, 89, 50 },
				new int[3] { 26, 37, 20 },
				new int[3] { 26, 62, 50 },
				new int[3] { 26, 93, 30 },
				new int[3] { 26, 94, 10 },
				new int[3] { 26, 73, 20 },
				new int[3] { 26, 74, 30 },
				new int[3] { 26, 81, 20 },
				new int[3] { 26, 41, 30 },
				new int[3] { 26, 72, 25 },
				new int[3] { 26, 42, 50 },
				new int[3] { 26, 83, 50 },
				new int[3] { 26, 58, 10 },
				new int[3] { 26, 63, 30 },
				new int[3] { 26, 64, 40 },
				new int[3] { 26, 65, 50 },
				new int[3] { 26, 86, 40 },
				new int[3] { 26, 87, 30 },
				new int[3] { 26, 43, 40 },
				new int[3] { 26, 95, 30 },
				new int[3] { 26, 96, 50 },
				new int[3] { 26, 97, 60 },
				new int[3] { 26, 91, 60 },
				new int[3] { 26, 54, 20 },
				new int[3] { 26, 102, 30 },
				new int[3] { 26, 71, 50 },
				new int[3] { 26, 80, 60 },
				new int[3] { 26, 55, 30 },
				new int[3] { 26, 79, 40 },
				new int[3] { 26, 103, 60 },
				new int[3] { 26, 31, 50 },
				new int[3] { 26, 27, 50 },
				new int[3] { 26, 36, 20 },
				new int[3] { 26, 45, 30 },
				new int[3] { 26, 44, 30 },
				new int[3] { 26, 28, 30 },
				new int[3] { 26, 34, 20 },
				new int[3] { 26, 32, 20 }
			};
			// Each row adds at most once, however many matching neighbours there are. A row like
			// {57, 57, 10} also adds only 10, because both sides sit in one OR.
			for (num4 = 0; num4 < souhouTable.Length; num4++)
			{
				if ((point == souhouTable[num4][0] && pointCount[souhouTable[num4][1]] > 0) || (point == souhouTable[num4][1] && pointCount[souhouTable[num4][0]] > 0))
				{
					souhouBonus += souhouTable[num4][2];
				}
			}
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("\u305d\u3046\u307b\u3046 " + souhouBonus);
			}
			kokudaka += souhouBonus;
			int michiBonus = 0;
			// Road bands are weighted by mode group. For example, mode 1 with two tiles in the
			// 40-59 band (pointCount[120]) gives 2 * 7 = 14.
			if (mode == 1 || point == 6)
			{
				if (pointCount[121] > 0)
				{
					michiBonus += pointCount[121] * 3;
				}
				if (pointCount[125] > 0)
				{
					michiBonus += pointCount[125] * 3;
				}
				if (pointCount[123] > 0)
				{
					michiBonus += pointCount[123] * 3;
				}
				if (pointCount[120] > 0)
				{
					michiBonus += pointCount[120] * 7;
				}
				if (pointCount[124] > 0)
				{
					michiBonus += pointCount[124] * 6;
				}
			}
			else if (mode == 4 || mode == 8)
			{
				if (pointCount[121] > 0)
				{
					michiBonus += pointCount[121] * 3;
				}
				if (pointCount[125] > 0)
				{
					michiBonus += pointCount[125] * 5;
				}
				if (pointCount[123] > 0)
				{
					michiBonus += pointCount[123] * 6;
				}
				if (pointCount[120] > 0)
				{
					michiBonus += pointCount[120] * 7;
				}
				if (pointCount[124] > 0)
				{
					michiBonus += pointCount[124] * 6;
				}
			}
			else if (mode == 2 || mode == 7)
			{
				if (pointCount[121] > 0)
				{
					michiBonus += pointCount[121] * 3;
				}
				if (pointCount[125] > 0)
				{
					michiBonus += pointCount[125] * 6;
				}
				if (pointCount[123] > 0)
				{
					michiBonus += pointCount[123] * 4;
				}
				if (pointCount[120] > 0)
				{
					michiBonus += pointCount[120] * 5;
				}
				if (pointCount[124] > 0)
				{
					michiBonus += pointCount[124] * 4;
				}
			}
			else
			{
				if (pointCount[121] > 0)
				{
					michiBonus += pointCount[121] * 3;
				}
				if (pointCount[125] > 0)
				{
					michiBonus += pointCount[125] * 3;
				}
				if (pointCount[123] > 0)
				{
					michiBonus += pointCount[123] * 5;
				}
				if (pointCount[120] > 0)
				{
					michiBonus += pointCount[120] * 3;
				}
				if (pointCount[124] > 0)
				{
					michiBonus += pointCount[124] * 3;
				}
			}
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("\u9053 " + michiBonus);
			}
			kokudaka += michiBonus;
			// Each nearby building of these point ids adds a fixed weight per building, for
			// example two point-9 neighbours give 28.
			int kiBonus = 0;
			if (pointCount[6] > 0)
			{
				kiBonus += pointCount[6] * 2;
			}
			if (pointCount[18] > 0)
			{
				kiBonus += pointCount[18] * 2;
			}
			if (pointCount[130] > 0)
			{
				kiBonus += pointCount[130] * 3;
			}
			if (pointCount[139] > 0)
			{
				kiBonus += pointCount[139] * 3;
			}
			if (pointCount[140] > 0)
			{
				kiBonus += pointCount[140] * 3;
			}
			if (pointCount[7] > 0)
			{
				kiBonus += pointCount[7] * 4;
			}
			if (pointCount[137] > 0)
			{
				kiBonus += pointCount[137] * 4;
			}
			if (pointCount[132] > 0)
			{
				kiBonus += pointCount[132] * 4;
			}
			if (pointCount[135] > 0)
			{
				kiBonus += pointCount[135] * 6;
			}
			if (pointCount[131] > 0)
			{
				kiBonus += pointCount[131] * 6;
			}
			if (pointCount[138] > 0)
			{
				kiBonus += pointCount[138] * 10;
			}
			if (pointCount[136] > 0)
			{
				kiBonus += pointCount[136] * 10;
			}
			if (pointCount[133] > 0)
			{
				kiBonus += pointCount[133] * 11;
			}
			if (pointCount[9] > 0)
			{
				kiBonus += pointCount[9] * 14;
			}
			if (pointCount[134] > 0)
			{
				kiBonus += pointCount[134] * 18;
			}
			if (pointCount[83] > 0)
			{
				kiBonus += pointCount[83] * 2;
			}
			if (pointCount[79] > 0)
			{
				kiBonus += pointCount[79] * 12;
			}
			if (pointCount[103] > 0)
			{
				kiBonus += pointCount[103] * 50;
			}
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("\u6728 " + kiBonus);
			}
			// Mode 5 buildings get no wood bonus here, though point 26 adds kiBonus again inside
			// aisyoPlus below.
			if (mode != 5)
			{
				bonus += kiBonus;
			}
			int aisyoPlus = 0;
			int gakeBonus = 0;
			int mizuBonus = 0;
			// Most aisyoPlus rules follow one pattern: up to a small count, count times a weight,
			// and above it a fixed cap. Here 3 point-35 neighbours give 36 and 4 or more give 66.
			if (mode == 2 || mode == 3)
			{
				if (pointCount[35] <= 3)
				{
					aisyoPlus += pointCount[35] * 12;
				}
				else
				{
					aisyoPlus += 66;
				}
			}
			// Mode 1 buildings and point 47 buildings get rewards for other mode-1 neighbours and
			// for several specific point ids.
			if (mode == 1 || point == 47)
			{
				if (modeCount[1] > 0)
				{
					if (modeCount[1] <= 2)
					{
						aisyoPlus += modeCount[1] * 3;
					}
					else
					{
						aisyoPlus += 11;
					}
				}
				if (pointCount[33] > 0)
				{
					aisyoPlus += 10;
				}
				if (pointCount[23] > 0)
				{
					if (pointCount[23] <= 2)
					{
						aisyoPlus += pointCount[23] * 10;
					}
					else
					{
						aisyoPlus += 36;
					}
				}
				if (pointCount[34] > 0)
				{
					if (pointCount[34] <= 2)
					{
						aisyoPlus += pointCount[34] * 8;
					}
					else
					{
						aisyoPlus += 26;
					}
				}
				if (pointCount[86] > 0)
				{
					if (pointCount[86] <= 2)
					{
						aisyoPlus += pointCount[86] * 12;
					}
					else
					{
						aisyoPlus += 60;
					}
				}
				if (pointCount[20] > 0)
				{
					aisyoPlus += 12;
				}
				if (pointCount[61] > 0)
				{
					aisyoPlus += 20;
				}
				if (pointCount[70] > 0)
				{
					aisyoPlus += 6;
				}
				if (pointCount[93] > 0)
				{
					aisyoPlus += 8;
				}
				// This block repeats most of the wood weights, so for these buildings those
				// neighbours count both in kiBonus and in aisyoPlus.
				if (pointCount[6] > 0)
				{
					aisyoPlus += pointCount[6] * 2;
				}
				if (pointCount[18] > 0)
				{
					aisyoPlus += pointCount[18] * 2;
				}
				if (pointCount[130] > 0)
				{
					aisyoPlus += pointCount[130] * 3;
				}
				if (pointCount[139] > 0)
				{
					aisyoPlus += pointCount[139] * 3;
				}
				if (pointCount[140] > 0)
				{
					aisyoPlus += pointCount[140] * 3;
				}
				if (pointCount[7] > 0)
				{
					aisyoPlus += pointCount[7] * 4;
				}
				if (pointCount[137] > 0)
				{
					aisyoPlus += pointCount[137] * 4;
				}
				if (pointCount[132] > 0)
				{
					aisyoPlus += pointCount[132] * 4;
				}
				if (pointCount[135] > 0)
				{
					aisyoPlus += pointCount[135] * 6;
				}
				if (pointCount[131] > 0)
				{
					aisyoPlus += pointCount[131] * 6;
				}
				if (pointCount[138] > 0)
				{
					aisyoPlus += pointCount[138] * 10;
				}
				if (pointCount[136] > 0)
				{
					aisyoPlus += pointCount[136] * 10;
				}
				if (pointCount[133] > 0)
				{
					aisyoPlus += pointCount[133] * 11;
				}
				if (pointCount[9] > 0)
				{
					aisyoPlus += pointCount[9] * 14;
				}
				if (pointCount[134] > 0)
				{
					aisyoPlus += pointCount[134] * 18;
				}
			}
			// Point 49 is rewarded for nearby point 49, 33, 34, 82, 59 and 134 buildings, each
			// with its own weight and cap.
			if (point == 49)
			{
				if (pointCount[49] > 0)
				{
					if (pointCount[49] <= 2)
					{
						aisyoPlus += pointCount[49] * 8;
					}
					else
					{
						aisyoPlus += 30;
					}
				}
				if (pointCount[33] > 0)
				{
					if (pointCount[33] <= 1)
					{
						aisyoPlus += pointCount[33] * 8;
					}
					else
					{
						aisyoPlus += 18;
					}
				}
				if (pointCount[34] > 0)
				{
					if (pointCount[34] <= 1)
					{
						aisyoPlus += pointCount[34] * 8;
					}
					else
					{
						aisyoPlus += 18;
					}
				}
				if (pointCount[82] > 0)
				{
					if (pointCount[82] <= 1)
					{
						aisyoPlus += pointCount[82] * 10;
					}
					else
					{
						aisyoPlus += 20;
					}
				}
				if (pointCount[56] > 0)
				{
					if (pointCount[137] <= 1)
					{
						aisyoPlus += pointCount[137] * 15;
					}
					else
					{
						aisyoPlus += 25;
					}
				}
				if (pointCount[59] > 0)
				{
					if (pointCount[59] <= 1)
					{
						aisyoPlus += pointCount[59] * 10;
					}
					else
					{
						aisyoPlus += 25;
					}
				}
				if (pointCount[134] > 0)
				{
					if (pointCount[134] <= 2)
					{
						aisyoPlus += pointCount[134] * 20;
					}
					else
					{
						aisyoPlus += 120;
					}
				}
			}
			if (point == 66 && pointCount[68] > 0)
			{
				aisyoPlus += 5;
			}
			// Point 79 next to other point-79 buildings gives 80 for one, 160 for two and 260 for
			// three or more.
			if (point == 79 && pointCount[79] > 0)
			{
				if (pointCount[79] <= 2)
				{
					aisyoPlus += pointCount[79] * 80;
				}
				else
				{
					aisyoPlus += 260;
				}
			}
			if (point == 68)
			{
				if (pointCount[66] > 0)
				{
					aisyoPlus += 5;
				}
				if (pointCount[97] > 0)
				{
					if (pointCount[97] <= 2)
					{
						aisyoPlus += pointCount[97] * 16;
					}
					else
					{
						aisyoPlus += 52;
					}
				}
			}
			if (point == 97)
			{
				if (pointCount[68] > 0)
				{
					if (pointCount[68] <= 2)
					{
						aisyoPlus += pointCount[68] * 16;
					}
					else
					{
						aisyoPlus += 52;
					}
				}
				if (pointCount[66] > 0)
				{
					if (pointCount[66] <= 2)
					{
						aisyoPlus += pointCount[66] * 10;
					}
					else
					{
						aisyoPlus += 35;
					}
				}
			}
			if (point == 87)
			{
				if (pointCount[102] > 0)
				{
					if (pointCount[102] <= 2)
					{
						aisyoPlus += pointCount[102] * 20;
					}
					else
					{
						aisyoPlus += 80;
					}
				}
				if (pointCount[89] > 0)
				{
					if (pointCount[89] <= 2)
					{
						aisyoPlus += pointCount[89] * 6;
					}
					else
					{
						aisyoPlus += 28;
					}
				}
			}
			if (point == 39 || point == 39)
			{
				if (pointCount[49] > 0)
				{
					if (pointCount[49] <= 2)
					{
						aisyoPlus += pointCount[49] * 6;
					}
					else
					{
						aisyoPlus += 20;
					}
				}
			}
			// Points 51 and 52 reward each other symmetrically: one neighbour gives 10 and two or
			// more give 22.
			if (point == 51 && pointCount[52] > 0)
			{
				if (pointCount[52] <= 1)
				{
					aisyoPlus += pointCount[52] * 10;
				}
				else
				{
					aisyoPlus += 22;
				}
			}
			if (point == 52 && pointCount[51] > 0)
			{
				if (pointCount[51] <= 1)
				{
					aisyoPlus += pointCount[51] * 10;
				}
				else
				{
					aisyoPlus += 22;
				}
			}
			if (point == 56)
			{
				if (pointCount[9] > 0)
				{
					if (pointCount[9] <= 2)
					{
						aisyoPlus += pointCount[9] * 8;
					}
					else
					{
						aisyoPlus += 26;
					}
				}
				if (pointCount[137] > 0)
				{
					if (pointCount[137] <= 2)
					{
						aisyoPlus += pointCount[137] * 6;
					}
					else
					{
						aisyoPlus += 22;
					}
				}
				// Having both a point-9 and a point-137 neighbour adds 10 on top of their separate
				// amounts.
				if (pointCount[9] > 0 && pointCount[137] > 0)
				{
					aisyoPlus += 10;
				}
			}
			if (point == 63 && pointCount[9] > 0)
			{
				if (pointCount[9] <= 2)
				{
					aisyoPlus += pointCount[9] * 12;
				}
				else
				{
					aisyoPlus += 44;
				}
			}
			if (point == 34 && pointCount[136] > 0)
			{
				if (pointCount[136] <= 1)
				{
					aisyoPlus += pointCount[136] * 20;
				}
				else
				{
					aisyoPlus += 30;
				}
			}
			// Water pays 1 per tile for mode 5 and 3 for other modes, capped at 80; for example 30
			// water tiles at rate 3 would be 90 and are cut to 80.
			if (mode == 5)
			{
				mizuBonus += mizuCount * 1;
			}
			else
			{
				mizuBonus += mizuCount * 3;
			}
			if (mizuBonus >= 80)
			{
				mizuBonus = 80;
			}
			// Point 26 has the largest rewards. Its 8x8 area makes these counts reach further than
			// for other types.
			if (point == 26)
			{
				if (pointCount[26] > 0)
				{
					// One or two other point-26 buildings give 1000 each, while three or more give
					// a flat 1000.
					if (pointCount[26] <= 2)
					{
						aisyoPlus += pointCount[26] * 1000;
					}
					else
					{
						aisyoPlus += 1000;
					}
				}
				// Each tile whose height is not a multiple of 20 gives 80, and more than 10 such
				// tiles give a flat 800.
				if (gakeCount > 0)
				{
					if (gakeCount <= 10)
					{
						gakeBonus += gakeCount * 80;
					}
					else
					{
						gakeBonus += 800;
					}
				}
				if (pointCount[36] > 0)
				{
					if (pointCount[36] <= 2)
					{
						aisyoPlus += pointCount[36] * 30;
					}
					else
					{
						aisyoPlus += 80;
					}
				}
				if (pointCount[42] > 0)
				{
					if (pointCount[42] <= 2)
					{
						aisyoPlus += pointCount[42] * 15;
					}
					else
					{
						aisyoPlus += 60;
					}
					// A point-54 neighbour adds 25 here when a point-42 neighbour exists, on top
					// of the point-54 amount just below.
					if (pointCount[54] > 0)
					{
						aisyoPlus += 25;
					}
				}
				if (pointCount[54] > 0)
				{
					if (pointCount[54] <= 3)
					{
						aisyoPlus += pointCount[54] * 12;
					}
					else
					{
						aisyoPlus += 80;
					}
				}
				if (pointCount[62] > 0)
				{
					if (pointCount[62] <= 2)
					{
						aisyoPlus += pointCount[62] * 15;
					}
					else
					{
						aisyoPlus += 50;
					}
				}
				if (pointCount[91] > 0)
				{
					if (pointCount[91] <= 2)
					{
						aisyoPlus += pointCount[91] * 40;
					}
					else
					{
						aisyoPlus += 120;
					}
				}
				if (pointCount[65] > 0)
				{
					if (pointCount[65] <= 2)
					{
						aisyoPlus += pointCount[65] * 20;
					}
					else
					{
						aisyoPlus += 70;
					}
				}
				if (pointCount[57] > 0)
				{
					if (pointCount[57] <= 2)
					{
						aisyoPlus += pointCount[57] * 15;
					}
					else
					{
						aisyoPlus += 60;
					}
				}
				aisyoPlus += kiBonus;
			}
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("\u30ac\u30b1+=" + gakeBonus);
				Print("\u30df\u30ba+=" + mizuBonus);
				Print("\u76f8\u6027+=" + aisyoPlus);
			}
			// The wood, height, water and aisyoPlus amounts are summed and added in one step,
			// after the aisyo, souhou and road bonuses.
			bonus += gakeBonus;
			bonus += mizuBonus;
			bonus += aisyoPlus;
			kokudaka += bonus;
			int senmonUp = 0;
			// Each active senmon slot of this building adds its SenmonUpPara percentage; slots
			// combine by addition.
			for (num4 = 0; num4 < SenmonMax; num4++)
			{
				if (BillSenmon[TIndex][num4] > 0)
				{
					senmonUp += SenmonUpPara[num4][0];
				}
			}
			// Integer percentage with truncation: 250 with senmonUp 20 gives 300, and 7 with 10
			// gives 77 / 10 = 7.
			kokudaka = kokudaka * (100 + senmonUp) / 100;
			if ((ModeForm == 10 || ModeForm == 11) && DebugMode[2] == 1)
			{
				Print("合計" + kokudaka + "から 横丁" + senmonUp + "%ｱｯﾌﾟで=" + kokudaka);
			}
			// Negative souhou amounts can push the total to zero or below, so the result is
			// floored at 1.
			if (kokudaka < 1)
			{
				kokudaka = 1;
			}
			return kokudaka;
		}

		/// <summary>
		/// Counts, from 0 to 9, the cells in the 3x3 block around (TX, TY) that have MapIndex 0.
		/// The centre needs only that test; each neighbour must also have a TTakasa band of 20 that
		/// is at least the centre's band. No bounds check is made, so TX and TY must be at least 1
		/// tile from every edge.
		/// </summary>
		public int TakasaSyuui(int TX, int TY)
		{
			int count = 0;
			if (MapIndex[TX][TY] == 0)
			{
				count++;
			}
			// Heights are compared by band. A centre of 45 and a neighbour of 40 share band 2, so
			// the neighbour counts; a neighbour of 39 is in band 1 and does not.
			if (MapIndex[TX + 1][TY] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY] / 20)
			{
				count++;
			}
			if (MapIndex[TX + 1][TY + 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY + 1] / 20)
			{
				count++;
			}
			if (MapIndex[TX][TY + 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX][TY + 1] / 20)
			{
				count++;
			}
			if (MapIndex[TX - 1][TY + 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY + 1] / 20)
			{
				count++;
			}
			if (MapIndex[TX - 1][TY] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY] / 20)
			{
				count++;
			}
			if (MapIndex[TX - 1][TY - 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX - 1][TY - 1] / 20)
			{
				count++;
			}
			if (MapIndex[TX][TY - 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX][TY - 1] / 20)
			{
				count++;
			}
			if (MapIndex[TX + 1][TY - 1] == 0 && TTakasa[TX][TY] / 20 <= TTakasa[TX + 1][TY - 1] / 20)
			{
				count++;
			}
			return count;
		}

		/// <summary>
		/// Returns a cost for the tile at (TX, TY) by kind. Kind 1 costs 5, kind 2 costs 400 and
		/// kind 3 costs 20, and any other kind costs 0.
		/// </summary>
		public static int HakaiCost(int TX, int TY)
		{
			int cost = 0;
			if (MapIndex[TX][TY] == 1)
			{
				cost = 5;
			}
			else if (MapIndex[TX][TY] == 2)
			{
				cost = 400;
			}
			else if (MapIndex[TX][TY] == 3)
			{
				cost = 20;
				// For a building of mode 1, the cost is three times its current score; for example
				// a score of 40 gives 120. This recomputes the full neighbourhood scan on each
				// call.
				if (KentikuMode[BillKentiku[MapData[TX][TY]]] == 1)
				{
					cost = CallBillKokudaka(MapData[TX][TY]) * 3;
				}
				else if (KentikuMode[BillKentiku[MapData[TX][TY]]] == 1)
				{
					cost = 5;
				}
			}
			return cost;
		}
	}
}
