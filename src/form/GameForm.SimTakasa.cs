/*
 * Raises or lowers one bare tile by one step. It first checks the tile's position, its shape, a
 * gap of at most one step to all eight neighbours, and the cost. A real run charges the cost and
 * edits a copy in the shared TTakasa grid. SakaMuki then re-derives the slopes of the tile and its
 * four orthogonal neighbours from that copy, and those cells are copied back before the fences are
 * rebuilt.
 */
namespace form
{
    public partial class GameForm : MyFormBase
    {
        // 土地の上昇・下降
        // MapTakasa = 段 * 20 + 形 (0:平ら 1:Y-1へ上る坂 2:X-1へ上る坂 3:Y+1へ上る坂 4:X+1へ上る坂)
        // TUpDown 0:上昇 1:下降 / TMode 0:実行 1:判定のみ
        public static int SimTakasa(int TX, int TY, int TUpDown, int TMode)
        {
            int SimTakasa_result = 0;
            int a;
            int b;
            int i;
            int takasa;
            // Offset 0 is the tile itself, followed by its four orthogonal neighbours; the slope,
            // copy-back and fence loops all use this order.
            int[] sx = new int[] { 0, 0, 1, 0, -1 };
            int[] sy = new int[] { 0, -1, 0, 1, 0 };

            // 周りに坂を作るので外周より内側のみ
            if (TX < 3 || TY < 3 || TX >= MapMaxX - 3 || TY >= MapMaxY - 3)
            {
                // The margin of 3 keeps every cell read later inside the map, including SakaMuki's
                // reads two cells away from the tile.
                return 0;
            }
            // 更地のみ
            if (MapIndex[TX][TY] != 0 || (int)(MapTakasa[TX][TY]) % 20 > 4)
            {
                return 0;
            }
            // For example, a MapTakasa value of 43 means step 2 with shape 3, a slope rising
            // toward Y+1.
            takasa = (int)(MapTakasa[TX][TY]) / 20;
            if (TUpDown == 0)
            {
                // sbyte に収まる高さまで
                if (takasa >= 5)
                {
                    return 0;
                }
                takasa++;
            }
            else
            {
                if (takasa <= 0)
                {
                    return 0;
                }
                takasa--;
            }
            // 周りと2段以上の差はつけられない
            for (a = -1; a <= 1; a++)
            {
                for (b = -1; b <= 1; b++)
                {
                    // Only step levels are compared, diagonals included. For example, a new step
                    // of 3 beside a neighbour at step 1 differs by 2 and is refused.
                    if ((a != 0 || b != 0) && ((int)(MapTakasa[TX + a][TY + b]) / 20 - takasa >= 2 || takasa - (int)(MapTakasa[TX + a][TY + b]) / 20 >= 2))
                    {
                        return 0;
                    }
                }
            }
            // 費用は道具 (14:土地上昇 15:土地下降) の値段
            int hiyou = KentikuHiyou_(KentikuPointIndex[14 + TUpDown]);
            if (Shikin < hiyou)
            {
                return 0;
            }
            SimTakasa_result = 1;
            // With TMode nonzero, the method returns 1 having changed nothing, so a caller can
            // test whether the edit is allowed.
            if (TMode != 0)
            {
                return SimTakasa_result;
            }
            Calcu(-hiyou, 3);

            // 作業用の高さ
            if (TTakasa == null || TTakasa.Length != MapTakasa.Length)
            {
                // The grid is reallocated only when it is missing or its outer length differs;
                // otherwise the old rows are reused and overwritten by the copy below.
                TTakasa = new sbyte[MapTakasa.Length][];
                for (i = 0; i < MapTakasa.Length; i++)
                {
                    TTakasa[i] = new sbyte[MapTakasa[i].Length];
                }
            }
            for (i = 0; i < MapTakasa.Length; i++)
            {
                System.Array.Copy(MapTakasa[i], TTakasa[i], MapTakasa[i].Length);
            }
            // The changed tile is stored flat (shape 0) before its slope is recomputed.
            TTakasa[TX][TY] = (sbyte)(takasa * 20);

            // 中心と上下左右の坂を付け直す
            for (i = 0; i < sx.Length; i++)
            {
                a = TX + sx[i];
                b = TY + sy[i];
                // Only cells with MapIndex 0 or 1 and a shape of 4 or less get a new slope; all
                // other cells keep their copied value.
                if ((MapIndex[a][b] == 0 || MapIndex[a][b] == 1) && (int)(TTakasa[a][b]) % 20 <= 4)
                {
                    TTakasa[a][b] = (sbyte)((int)(TTakasa[a][b]) / 20 * 20 + SakaMuki(a, b));
                }
            }
            for (i = 0; i < sx.Length; i++)
            {
                MapTakasa[TX + sx[i]][TY + sy[i]] = TTakasa[TX + sx[i]][TY + sy[i]];
            }

            // 柵と段差の壁を作り直す
            for (i = 0; i < sx.Length; i++)
            {
                SimFence(TX + sx[i], TY + sy[i], 0, 0);
            }
            ObjecRefresh = 1;
            return SimTakasa_result;
        }

        // 1段高い隣が一方向だけならそちらへ上る坂、それ以外は平ら (TTakasa で判定)
        static int SakaMuki(int TX, int TY)
        {
            int a = 0;
            int count = 0;
            int takasa = (int)(TTakasa[TX][TY]) / 20;
            int[] sx = new int[] { 0, -1, 0, 1 };
            int[] sy = new int[] { -1, 0, 1, 0 };
            for (int i = 0; i < 4; i++)
            {
                // For i=0, the neighbour at Y-1 with shape 1 rises away toward Y-1, so its low
                // edge meets this tile, and returning 1 makes this tile rise toward it as well.
                int t = (int)(TTakasa[TX + sx[i]][TY + sy[i]]);
                // 隣の低い側の辺がこちらを向いていればつながる
                if (t / 20 == takasa + 1 && (t % 20 == 0 || t % 20 == i + 1))
                {
                    a = i + 1;
                    count++;
                }
            }
            // No matching neighbour, or more than one, leaves the tile flat; for example, higher
            // tiles both north and east give 0.
            if (count != 1)
            {
                a = 0;
            }
            return a;
        }
    }
}
