/*
 * Utility members of the partial GameForm class. They recompute per-building BillSenmon values
 * from the map, save and restore form cursor state, swap seasonal images, record the high score
 * and save the game, and draw common 2D widgets. SerchSenmon2 snapshots and clears BillSenmon,
 * scans the area around each enabled building, and calls SubInputSenmon to raise values in
 * matching buildings. It then compares the result with the snapshot to trigger CallFuki and to
 * announce first appearances. Most members share the static map, Bill*, Kentiku* and image fields,
 * so order matters: SeadonChange depends on EventGChange to load images, and GamePlaySave runs
 * HiScoreSave before SaveGame.
 */
namespace form {
    using System;
    using java.util;
    using java.lang;
    using java.io;

    using bririlin.unity.ui;
    using bririlin.unity.util;

	using bririlin.common.cfg;


    public partial class GameForm : MyFormBase {

        /// <summary>
        /// Rebuilds BillSenmon from scratch. Each evaluated map cell near an enabled building
        /// counts its 4x4 neighbourhood; every SenmonKentikuP requirement row that the counts
        /// satisfy adds points through SubInputSenmon. TMode 0 then compares old and new values to
        /// fire CallFuki and refresh SenmonPointList and SenmonEnabled. The first-appearance
        /// announcement at the end runs for any TMode.
        /// </summary>
        public static void SerchSenmon2(int TMode) {
            int index2;
            int i;

            // DebugCode is overwritten with a distinct number before each stage, so the value left
            // in it after a failure shows the last stage entered.
            DebugCode = 802;
            // The snapshot holds the previous values of enabled bills only; rows of other bills
            // stay zero. The TMode 0 pass compares against it to find values that rose.
            sbyte[][] TSenmonBak = JTool.MakeArray<sbyte[][]>(new int[] { BillEnabled.Length,48 });
            index2 = 0;
            while (index2 < BillMax) {
                if (BillEnabled[index2] == 1) {
                    for (i = 0; i < BillSenmon[0].Length; i++) {
                        TSenmonBak[index2][i] = BillSenmon[index2][i];
                    }
                }
                index2++;
            }

            DebugCode = 803;
            // The fresh zeroed array replaces BillSenmon, so every value below is rebuilt from
            // nothing. SubInputSenmon writes into this new array, not into the snapshot.
            BillSenmon = JTool.MakeArray<sbyte[][]>(new int[] { BillEnabled.Length,48 });

            DebugCode = 804;
            {
                // MapTempF marks cells already evaluated in this call. A cell that falls inside
                // the scan windows of two nearby bills is therefore evaluated only once.
                sbyte[][] MapTempF = JTool.MakeArray<sbyte[][]>(new int[] { MapMaxX, MapMaxY });

                int index3;
                int index4;
                int index5;
                int j;
                int xs;
                int ys;


                // Per-cell tally of neighbouring buildings, indexed by KentikuPoint, not by
                // building index. It is cleared before each evaluated cell.
                int[] KentikuBuff = new int[KentikuEnabled.Length];
                int SMirror;
                int SWater;
                int STree;
                int SGround;
                int SNum;
                int index8;
                int index9;
                int k;
                int l;

                index4 = 0;
                while (index4 < BillMax) {
                    // Bills whose KentikuMode is 5 never start a scan. They only count as
                    // neighbours through SMirror.
                    if (BillEnabled[index4] == 1 && KentikuMode[(int)BillKentiku[index4]] != 5) {

                        DebugCode = 805;
                        for (i = 0; i < 4; i++) {
                            for (j = 0; j < 4; j++) {
                                DebugCode = 806;
                                // Scan window is offsets -1..+2 around the bill point. Example: a
                                // bill at (10,10) evaluates x 9..12 and y 9..12.
                                index5 = BillPointX[index4] - 1 + i;
                                index3 = BillPointY[index4] - 1 + j;
                                // Cells within two of any map edge are skipped. The same margin
                                // test guards every neighbourhood below.
                                if (index5 >= 2 && index3 >= 2 && index5 < MapMaxX - 2 && index3 < MapMaxY - 2) {
                                    DebugCode = 807;
                                    if (MapTempF[index5][index3] == 0) {
                                        DebugCode = 808;
                                        MapTempF[index5][index3] = 1;
                                        SMirror = 0;
                                        SWater = 0;
                                        STree = 0;
                                        SGround = 0;
                                        SNum = 0;
                                        for (index8 = 0; index8 < KentikuEnabled.Length; index8++) {
                                            KentikuBuff[index8] = 0;
                                        }
                                        for (k = 0; k < 4; k++) {
                                            for (l = 0; l < 4; l++) {
                                                // Neighbourhood of an evaluated cell is offsets
                                                // -2..+1. Example: cell (9,9) looks at x 7..10 and y
                                                // 7..10.
                                                xs = index5 - 2 + k;
                                                ys = index3 - 2 + l;
                                                if (xs >= 2 && ys >= 2 && xs < MapMaxX - 2 && ys < MapMaxY - 2) {
                                                    if (MapTakasa[xs][ys] % 20 != 0) {
                                                        STree++;
                                                    }
                                                    // MapIndex 1 cells with MapData in 100..119 add to
                                                    // KentikuBuff[123], so a requirement value of 123
                                                    // can be met by them without a building.
                                                    if (MapIndex[xs][ys] == 1) {
                                                        if (MapData[xs][ys] >= 100 && MapData[xs][ys] < 120) {
                                                            KentikuBuff[123]++;
                                                        }
                                                        if (MapData[xs][ys] >= 120 && MapData[xs][ys] < 140) {
                                                            SGround++;
                                                        }
                                                    } else if (MapIndex[xs][ys] == 2) {
                                                        SWater++;
                                                    } else {
                                                        // Only MapIndex 3 cells whose BillKouzi entry is
                                                        // zero count as buildings. SNum counts them once per
                                                        // cell, so a building covering several cells of the
                                                        // window adds more than one.
                                                        if (MapIndex[xs][ys] == 3 && BillKouzi[(int)MapData[xs][ys]] == 0) {
                                                            KentikuBuff[KentikuPoint[(int)BillKentiku[(int)MapData[xs][ys]]]]++;
                                                            if (KentikuMode[(int)BillKentiku[(int)MapData[xs][ys]]] == 5) {
                                                                SMirror++;
                                                            }
                                                            SNum++;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        DebugCode = 809;
                                        // At least two counted building cells are needed before
                                        // any requirement row is tested.
                                        if (SNum >= 2) {
                                            for (index9 = 0; index9 < SenmonMax; index9++) {

                                                {
                                                    // SOKflag holds one flag per requirement slot,
                                                    // starting at 0; a slot value of 0 can never set it.
                                                    int[] SOKflag = new int[4];
                                                    DebugCode = 80900;
                                                    for (int TSengaKk = 0; TSengaKk < 4; TSengaKk++) {
                                                        DebugCode = 80901;
                                                        // Slot values 6 and 12 test SMirror and SWater.
                                                        // Other values look up the mode of
                                                        // KentikuPointIndex[value]: mode 0 or any mode other
                                                        // than 1 needs a matching KentikuBuff count, while
                                                        // mode 1 leaves the flag at 0.
                                                        if (SenmonKentikuP[index9][TSengaKk] == 0) {
                                                            DebugCode = 80902;
                                                            SOKflag[TSengaKk] = 0;
                                                        } else if (SenmonKentikuP[index9][TSengaKk] == 6) {
                                                            if (SMirror > 0) {
                                                                SOKflag[TSengaKk] = 1;
                                                            }
                                                        } else if (SenmonKentikuP[index9][TSengaKk] == 12) {
                                                            DebugCode = 80907;
                                                            if (SWater > 0) {
                                                                DebugCode = 80908;
                                                                SOKflag[TSengaKk] = 1;
                                                            }
                                                        } else if (KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] == 0) {
                                                            DebugCode = 80903;
                                                            if (KentikuBuff[(int)SenmonKentikuP[index9][TSengaKk]] > 0) {
                                                                DebugCode = 80904;
                                                                SOKflag[TSengaKk] = 1;
                                                            }
                                                        } else if (KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] != 0 && KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] != 1) {
                                                            DebugCode = 80903;
                                                            if (KentikuBuff[(int)SenmonKentikuP[index9][TSengaKk]] > 0) {
                                                                DebugCode = 80904;
                                                                SOKflag[TSengaKk] = 1;
                                                            }
                                                        }
                                                    }

                                                    DebugCode = 80913;
                                                    // Rule: slots 0 and 1 must both be met, plus at
                                                    // least one of slots 2 and 3. Example: row
                                                    // {4,9,0,15} matches only when 4, 9 and 15 are all
                                                    // present.
                                                    if (SOKflag[0] == 1 && SOKflag[1] == 1) {
                                                        if (SOKflag[2] == 1 || SOKflag[3] == 1) {
                                                            DebugCode = 80914;
                                                            // Award pass over the same -2..+1 neighbourhood used
                                                            // for counting.
                                                            for (int TSengaIx = 0; TSengaIx < 4; TSengaIx++) {

                                                                for (int TSengaIy = 0; TSengaIy < 4; TSengaIy++) {
                                                                    DebugCode = 80915;
                                                                    int TSengaX = index5 - 2 + TSengaIx;
                                                                    int TSengaY = index3 - 2 + TSengaIy;
                                                                    DebugCode = 80916;
                                                                    if (TSengaX >= 2 && TSengaY >= 2 && TSengaX < MapMaxX - 2 && TSengaY < MapMaxY - 2) {

                                                                        for (int TSengaKk = 0; TSengaKk < 4; TSengaKk++) {
                                                                            if (SenmonKentikuP[index9][TSengaKk] > 0) {

                                                                                DebugCode = 80917;
                                                                                if (MapIndex[TSengaX][TSengaY] == 3) {
                                                                                    DebugCode = 80918;
                                                                                    // Only buildings of modes 2, 3, 4, 7 or 8 can
                                                                                    // receive the award here. SubInputSenmon's own area
                                                                                    // can also reach mode 1 buildings.
                                                                                    if (KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] == 2 || KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] == 3 || KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] == 4 || KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] == 7 || KentikuMode[(int)KentikuPointIndex[(int)SenmonKentikuP[index9][TSengaKk]]] == 8) {

                                                                                        DebugCode = 80919;
                                                                                        // Each neighbourhood cell whose building
                                                                                        // KentikuPoint equals a nonzero slot value triggers
                                                                                        // one call. A building can therefore be passed
                                                                                        // several times in one rebuild, once per matching
                                                                                        // cell and per evaluated cell that sees it.
                                                                                        if (SenmonKentikuP[index9][TSengaKk] == KentikuPoint[(int)BillKentiku[(int)MapData[TSengaX][TSengaY]]]) {
                                                                                            DebugCode = 80920;
                                                                                            
                                                                                            SubInputSenmon(TSengaX, TSengaY, SenmonPoint[index9]);

                                                                                        }
                                                                                    }
                                                                                }

                                                                            }
                                                                        }


                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }

                    index4++;
                }
            } 

            DebugCode = 810;



            DebugCode = 811;
            // Only TMode 0 refreshes SenmonPointList and SenmonEnabled and fires CallFuki; other
            // modes just rebuild BillSenmon.
            if (TMode == 0) {
                index2 = 0;
                // Counts are rebuilt from zero each time, so they reflect only the current
                // BillSenmon.
                while (index2 < SenmonPointList.Length) {
                    SenmonPointList[index2] = 0;
                    index2++;
                }

                index2 = 0;
                while (index2 < BillMax) {
                    if (BillEnabled[index2] == 1) {

                        DebugCode = 812;
                        for (i = 0; i < BillSenmon[0].Length; i++) {

                            DebugCode = 813;
                            // A slot whose value rose above its snapshot makes the owning bill's
                            // object fire CallFuki. This can happen more than once per bill if
                            // several slots rose.
                            if (TSenmonBak[index2][i] < BillSenmon[index2][i]) {

                                DebugCode = 814;

                                DebugCode = 815;
                                // Bills of mode 1 or 5 never fire CallFuki. A positive
                                // ObjecFukidasiTime[..][0] is zeroed first, before the call.
                                if (KentikuMode[(int)BillKentiku[index2]] != 1 && KentikuMode[(int)BillKentiku[index2]] != 5) {
                                    if (ObjecFukidasiTime[(int)BillObjec[index2]][0] > 0) {
                                        ObjecFukidasiTime[(int)BillObjec[index2]][0] = 0;
                                    }
                                    CallFuki(3, 1, 1, 50, BillObjec[index2]);
                                }
                            }

                            // Any positive slot counts toward SenmonPointList at SenmonPoint[i]
                            // and enables the matching SenmonEnabled entry. SenmonEnabled is only
                            // ever set here, never cleared.
                            if (BillSenmon[index2][i] > 0) {
                                DebugCode = 816;
                                SenmonPointList[SenmonPoint[i]]++;
                                DebugCode = 817;
                                SenmonEnabled[SenmonPointIndex[SenmonPoint[i]]] = 1;
                            }

                        }
                    }
                    index2++;
                }
            }

            index2 = 0;
            while (index2 < SenmonMax) {
                // EventCall[200 + point] acts as a once-only flag, so the message for a given
                // point is added the first time its count is positive and never again. With TMode
                // other than 0 the counts from the last TMode 0 call are used.
                if (SenmonPointList[index2] > 0 && EventCall[200 + SenmonPoint[index2]] == 0) {
                    EventCall[200 + SenmonPoint[index2]] = 1;
                    AddMessage(0, 0, LT("『<0>』が初誕生しました!!", SenmonName[SenmonPointIndex[index2]]));
                }
                index2++;
            }
        }

        /// <summary>
        /// Adds one point, for the slot SenmonPointIndex[TSenP], to every qualifying building in an
        /// area around (x, y), capping each value at 100. The area's origin and size come from the
        /// building on (x, y) when it is a building of mode 1, 2, 3, 4, 7 or 8.
        /// </summary>
        public static void SubInputSenmon(int x, int y, int TSenP) {
            try {
                DebugCode = 80921;
                int xs = x;
                int ys = y;

                int SKK = 0;

                // On a qualifying building, the area is anchored at that building's BillPointX/Y
                // and shaped by its KentikuKatati. Otherwise the given cell is the anchor and the
                // shape stays 0.
                if (MapIndex[x][y] == 3) {
                    DebugCode = 80922;
                    if (KentikuMode[(int)BillKentiku[(int)MapData[x][y]]] == 1 || KentikuMode[(int)BillKentiku[(int)MapData[x][y]]] == 2 || KentikuMode[(int)BillKentiku[(int)MapData[x][y]]] == 3 || KentikuMode[(int)BillKentiku[(int)MapData[x][y]]] == 4 || KentikuMode[(int)BillKentiku[(int)MapData[x][y]]] == 7 || KentikuMode[(int)BillKentiku[(int)MapData[x][y]]] == 8) {
                        DebugCode = 80923;
                        SKK = KentikuKatati[(int)BillKentiku[(int)MapData[x][y]]];
                        DebugCode = 80924;
                        xs = BillPointX[(int)MapData[x][y]];
                        DebugCode = 80925;
                        ys = BillPointY[(int)MapData[x][y]];

                    }
                }

                // s1/s2 are width/height and s3/s4 shift the start; the area covers xs-1+s3 ..
                // xs-2+s3+s1. Shape 0: x and y from -2 to +2. Shape 1: x -3..+2. Shape 2: y
                // -3..+2. Shape 3: both -2..+3. Any other shape value keeps the 5x5 default.
                int s1 = 5;
                int s2 = 5;
                int s3 = -1;
                int s4 = -1;
                DebugCode = 80926;

                if (SKK == 0) {

                } else if (SKK == 1) {
                    s1 = 6;
                    s2 = 5;
                    s3 = -2;
                    s4 = -1;
                } else if (SKK == 2) {
                    s1 = 5;
                    s2 = 6;
                    s3 = -1;
                    s4 = -2;
                } else if (SKK == 3) {
                    s1 = 6;
                    s2 = 6;
                    s3 = -1;
                    s4 = -1;
                }  

                int ix,iy;
                DebugCode = 80927;
                for (ix = 0; ix < s1; ix++) {
                    for (iy = 0; iy < s2; iy++) {
                        // Same two-cell edge margin as the scan; only MapIndex 3 cells are
                        // considered.
                        if (xs - 1 + s3 + ix >= 2 && ys - 1 + s4 + iy >= 2 && xs - 1 + s3 + ix < MapMaxX - 2 && ys - 1 + s4 + iy < MapMaxY - 2 && MapIndex[xs - 1 + s3 + ix][ys - 1 + s4 + iy] == 3) {
                            DebugCode = 80928;
                            if (KentikuMode[(int)BillKentiku[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]]] == 1 || KentikuMode[(int)BillKentiku[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]]] == 2 || KentikuMode[(int)BillKentiku[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]]] == 3 || KentikuMode[(int)BillKentiku[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]]] == 4 || KentikuMode[(int)BillKentiku[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]]] == 7 || KentikuMode[(int)BillKentiku[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]]] == 8) {
                                DebugCode = 80929;
                                // The increment is applied per cell, so a building covering
                                // several cells in the area gains that many points. The clamp
                                // brings a value that passes 100 straight back to 100.
                                BillSenmon[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]][SenmonPointIndex[TSenP]] ++;
                                DebugCode = 80930;
                                if (BillSenmon[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]][SenmonPointIndex[TSenP]] > 100) {
                                    DebugCode = 80931;
                                    BillSenmon[(int)MapData[xs - 1 + s3 + ix][ys - 1 + s4 + iy]][SenmonPointIndex[TSenP]] = 100;
                                }
                            }
                        }
                    }
                }
                // MapDrawFlag is cleared after the values change, as SeadonChange also does.
                MapDrawFlag = 0;
            } catch (System.Exception e) {
                // Any exception is printed and swallowed. Increments made before the failure stay
                // in BillSenmon.
                Print("SubInputSenmon " + e.ToString());
            }
        }

        /// <summary>
        /// Stores the current form cursor and page into the slot for TModeForm, for LoadForm to
        /// restore later. Each value is cast to sbyte, so anything outside -128..127 wraps; for
        /// example 200 is stored as -56.
        /// </summary>
        public static void SaveForm(int TModeForm) {
            FormBackX[TModeForm] = (sbyte)FormX;
            FormBackY[TModeForm] = (sbyte)FormY;
            StatusBackX[TModeForm] = (sbyte)StatusX;
            StatusBackY[TModeForm] = (sbyte)StatusY;
            FormPageBack[TModeForm] = (sbyte)FormPageNow;
        }

        /// <summary>
        /// Restores what SaveForm stored for the same TModeForm. It has no effect on slots never
        /// saved beyond their existing contents.
        /// </summary>
        public static void LoadForm(int TModeForm) {
            FormX = FormBackX[TModeForm];
            FormY = FormBackY[TModeForm];
            StatusX = StatusBackX[TModeForm];
            StatusY = StatusBackY[TModeForm];
            FormPageNow = FormPageBack[TModeForm];
        }

        /// <summary>
        /// Returns the resident's name from ZyuminName, formatted through LT with a fixed template.
        /// TZyuminIndex must be a valid index.
        /// </summary>
        public static string Seibetu(int TZyuminIndex) {
            string SYOK;

            SYOK = LT("<0>さん", ZyuminName[TZyuminIndex]);

            return SYOK;
        }

        /// <summary>
        /// Gives a value in 0..n-1 for positive n. C# % keeps the dividend's sign, so Abs folds
        /// negatives back; for example NextInt -17 with n 5 gives -2, then 2. n of 0 throws
        /// DivideByZeroException.
        /// </summary>
        public static int Rndm(int n) {
            return JMath.Abs(Rnd.NextInt() % n);
        }

        public static void SeadonChange() {

            int TBun;
            // Maps the day counter to a 1..12 period, four days each. Example: TimeDay 20 gives 5
            // % 12 + 1 = 6, which is GameSeason 1.
            TBun = (TimeDay / 4) % 12 + 1;

            // Periods 3-5 become season 0, 6-8 season 1, 9-11 season 2, and 1, 2 and 12 season 3.
            if (TBun >= 3 && TBun <= 5) {
                GameSeason = 0;
            } else if (TBun >= 6 && TBun <= 8) {
                GameSeason = 1;
            } else if (TBun >= 9 && TBun <= 11) {
                GameSeason = 2;
            } else if (TBun <= 2 || TBun >= 12) {
                GameSeason = 3;
            }

            // The imgSeason sheet is reloaded only when the season differs from SeasonGraph.
            // SeasonGraph is then updated so the next call skips the reload.
            if (SeasonGraph != GameSeason) {
                EventGChange(3, GameSeason);

                SeasonGraph = GameSeason;
            }

            // 秋 //
            if (GameSeason == 2) {
                // Fence image: resMap_ index 2 in season 2, 1 in season 3, 0 otherwise. This and
                // the block below run on every call, not only on a season change.
                EventGChange(2, 2);
            }
            // 冬 //
            else if (GameSeason == 3) {
                EventGChange(2, 1);
            }
            else {
                EventGChange(2, 0);
            }

            // 冬 //
            if (GameSeason == 3) {
                // Season 3 selects resSeason_ image 5 for imgSeasonB and resMap_ images 4 and 13
                // for imgFence2 and imgRoad[5]; other seasons use 4, 3 and 11.
                EventGChange(7, 1);
                EventGChange(11, 4);
                EventGChange(8, 13);
            }
            else {
                EventGChange(7, 0);
                EventGChange(11, 3);
                EventGChange(8, 11);
            }

            MapDrawFlag = 0;
        }

        /// <summary>
        /// Loads one image slot chosen by T_Mode, using T_1 as the image index in the matching
        /// resource list. T_Mode values 1, 5, 6, 9 and 10, and any value above 11, change nothing.
        /// </summary>
        public static void EventGChange(int T_Mode, int T_1) {

            if (T_Mode == 0) {
                imgEvent[2] = apdat_.resEvent_.img[T_1];
            } else if (T_Mode == 1) {
            } else if (T_Mode == 2) {
                imgFence = apdat_.resMap_.img[T_1];
            } else if (T_Mode == 3) {
                imgSeason = apdat_.resSeason_.img[T_1];
            } else if (T_Mode == 4) {

                // Mode 4 also resets the event display state so the new event graphic starts from
                // its beginning.
                EventGraphic = T_1;
                EventTextTime = 0;
                EventJumpY = 0;
                EventJumpPower = 0;
                EventTime = 0;
                EventGraphMode = 0;

                // Four animation counters start staggered by 2, so they are out of step from the
                // first frame.
                EventGraphAnime[0] = 0; EventGraphAnime[1] = -2; EventGraphAnime[2] = -4; EventGraphAnime[3] = -6;

                imgEvent[0] = apdat_.resEvent_.img[T_1];
            } else if (T_Mode == 5) {
            } else if (T_Mode == 6) {
            } else if (T_Mode == 7) {
                // Mode 7 reads from index 4 + T_1 in resSeason_, after the entries used by mode 3.
                imgSeasonB = apdat_.resSeason_.img[4 + T_1];
            } else if (T_Mode == 8) {
                imgRoad[5] = apdat_.resMap_.img[T_1];
            } else if (T_Mode == 9) {
            } else if (T_Mode == 10) {
            } else if (T_Mode == 11) {
                imgFence2 = apdat_.resMap_.img[T_1];

            }

        }

        /// <summary>
        /// While GameClear is 0, a Shikin greater than KirokuSuzi[1] replaces record 1 with the
        /// town name and that amount and clears KirokuTouroku[1]. A tie does not replace it.
        /// </summary>
        public static void HiScoreSave() {
            int ari = 0;

            if (GameClear == 0) {
                if (KirokuSuzi[1] < Shikin) {
                    KirokuName[1] = TownName;
                    KirokuSuzi[1] = Shikin;
                    KirokuTouroku[1] = 0;

                    ari = 1;
                }
            }

            if (ari == 1) {
            }


        }

        public static void CallSaveGamen() {

            PreLoadSlot = 0;
            for (int i = 0; i < 2; i++) {
                try {
                    PreLoadSlot = i;

                } catch (System.Exception) {
                }

            }

            // Opens form mode 18 on page 0 with the cursor on the current SaveSlot. A negative
            // SaveSlot is clamped to 0.
            FormPageNow = 0;
            ModeForm = 18;
            StatusY = SaveSlot;
            if (StatusY < 0) {
                StatusY = 0;
            }

        }


        /// <summary>
        /// Records the chosen slot and sets KirokuLoad before saving. HiScoreSave runs first, so
        /// any record update is already in place when SaveGame starts.
        /// </summary>
        public static void GamePlaySave(int TSlot) {
            SaveSlot = TSlot;
            KirokuLoad = 1;

            HiScoreSave();

            try {

                apdat_.SaveGame();
                Log.Info("セーブ完了");

            } catch (System.Exception ex) {
                if (Config.PRINT) {
                    Log.Info(ex);
                }
            }
        }

        /// <summary>
        /// Draws a rider on a mount in three layers: a ground strip, the mount frame at y+9, and
        /// the rider at y+1. TAnime 0..5 picks mount frame row 24*TAnime and rider row 25*TAnime.
        /// Other values draw nothing.
        /// </summary>
        public void DrawUma(Graphics g, int x, int y, int TUma, int THito, int TAnime) {
            g.SetColor(37, 160, 255);

            if (TAnime == 0) {
                g.DrawImage(imgUma, x + 6, y + 29, 0, 144, 16, 2);
                g.DrawImage(imgUma, x + 0, y + 9, 0, 0, 30, 24);
                g.DrawImage(imgHito, x + 9, y + 1, 15 * THito, 0, 15, 25);
            }
            if (TAnime == 1) {
                g.DrawImage(imgUma, x + 6, y + 29, 0, 148, 16, 2);
                // Frames 1 and 4 raise the mount and rider by 2 pixels, and their ground strip
                // comes from a different source row.
                g.DrawImage(imgUma, x + 0, y + 9 - 2, 0, 24, 30, 24);
                g.DrawImage(imgHito, x + 9, y, 15 * THito, 25, 15, 25);
            }
            if (TAnime == 2) {
                g.DrawImage(imgUma, x + 4, y + 29, 0, 152, 20, 2);
                g.DrawImage(imgUma, x + 0, y + 9, 0, 48, 30, 24);
                g.DrawImage(imgHito, x + 9, y + 1, 15 * THito, 50, 15, 25);
            }
            if (TAnime == 3) {
                g.DrawImage(imgUma, x + 8, y + 29, 0, 144, 16, 2);
                g.DrawImage(imgUma, x + 0, y + 9, 0, 72, 30, 24);
                g.DrawImage(imgHito, x + 9, y + 1, 15 * THito, 75, 15, 25);
            }
            if (TAnime == 4) {
                g.DrawImage(imgUma, x + 8, y + 29, 0, 148, 16, 2);
                g.DrawImage(imgUma, x + 0, y + 9 - 2, 0, 96, 30, 24);
                g.DrawImage(imgHito, x + 9, y + 0, 15 * THito, 100, 15, 25);
            }
            if (TAnime == 5) {
                g.DrawImage(imgUma, x + 6, y + 29, 0, 152, 20, 2);
                g.DrawImage(imgUma, x + 0, y + 9, 0, 120, 30, 24);
                g.DrawImage(imgHito, x + 9, y + 1, 15 * THito, 125, 15, 25);
            }


        }

        /// <summary>
        /// Draws a titled window centred in a fixed 240x240 area and shifted down by GTop. Example:
        /// 200x100 with GTop 0 gives a border rectangle at (19,69) of 202x101 and a fill at (20,70)
        /// of 200x99.
        /// </summary>
        public static void DrawWindow(Graphics g,int GWidth,int GHeight,int GTop,string T_S) {
            int GameWidth = 240;
            int GameHeight = 240;

            g.SetColor(62,  36,   0);
            g.SetColor(70,  84,  79);
            g.SetColor(103,  85,  69);
            g.FillRect(GameWidth / 2 - GWidth / 2 - 1, GameHeight / 2 - GHeight / 2 - 1 + GTop, GWidth + 2, GHeight + 2 - 1);
            g.SetColor(240, 210, 178);
            g.FillRect(GameWidth / 2 - GWidth / 2    , GameHeight / 2 - GHeight / 2     + GTop, GWidth    , GHeight     - 1);

            // The clip keeps the seven 34-pixel tiles of imgInterface3, 238 pixels in all, inside
            // the fill. ClearClip then removes the clip so later drawing is not limited to this
            // window.
            g.SetClip(GameWidth / 2 - GWidth / 2 + 1, GameHeight / 2 - GHeight / 2 + GTop + 1, GWidth - 2, GHeight - 2 - 1);
            for (int i = 0; i < 7; i++) {
                g.DrawImage(imgInterface3, 34 * i, 0, 0, 0, 34, 240);
            }
            g.ClearClip();

            // The title bar strip is drawn inside the top edge, and the text goes at x = 120 with
            // anchor flag 2.
            g.DrawImage(imgInterface0, GameWidth / 2 - GWidth / 2 + 1, GameHeight / 2 - GHeight / 2 + GTop + 1, 0, 47, GWidth - 2, 18);
            g.SetColor(254, 253, 248);
            g.DrawString(T_S, GameWidth / 2, GameHeight / 2 - GHeight / 2 - 1 + GTop + 15 - 12, 2);
            // The colour is left black for whatever the caller draws next.
            g.SetColor(0, 0, 0);
        }

        /// <summary>
        /// Draws a box from (BoxX1,BoxY1) to (BoxX2,BoxY2) as three nested fills, each inset by one
        /// pixel, with 4x4 corner pieces on top. Example: (10,10,50,30) gives fills of 40x20, 38x18
        /// and 36x16 and corners at (10,10), (46,10), (46,26) and (10,26).
        /// </summary>
        public static void DrawBox(Graphics g, int BoxX1, int BoxY1, int BoxX2, int BoxY2) {
            g.SetColor(215, 187, 156);
            g.FillRect(BoxX1, BoxY1, BoxX2 - BoxX1, BoxY2 - BoxY1);
            g.SetColor(247, 237, 233);
            g.FillRect(BoxX1 + 1, BoxY1 + 1, BoxX2 - BoxX1 - 2, BoxY2 - BoxY1 - 2);
            g.SetColor(247, 253, 247);
            g.FillRect(BoxX1 + 2, BoxY1 + 2, BoxX2 - BoxX1 - 4, BoxY2 - BoxY1 - 4);
            g.DrawImage(imgInterface0, BoxX1, BoxY1, 17, 89, 4, 4);
            g.DrawImage(imgInterface0, BoxX2 - 4, BoxY1, 22, 89, 4, 4);
            g.DrawImage(imgInterface0, BoxX2 - 4, BoxY2 - 4, 22, 94, 4, 4);
            g.DrawImage(imgInterface0, BoxX1, BoxY2 - 4, 17, 94, 4, 4);
        }

        /// <summary>
        /// Shortcut that passes 0 for THanten.
        /// </summary>
        public static void DrawBillSample(Graphics g, int x, int y, int TKentikuIndex) {
            DrawBillSample(g, x, y, TKentikuIndex, 0);
        }

        public static void DrawBillSample(Graphics g, int x, int y, int TKentikuIndex,int THanten) {
            // A non-negative KentikuGraph is an imgBill sheet index: the whole HX x HY sprite is
            // centred on x+30 and its bottom sits at y+29. Example: HX 40, HY 50, ZX and ZY 0 at
            // (100,200) draw at (110,179).
            if (KentikuGraph[TKentikuIndex] >= 0) {

                g.DrawImage(imgBill[KentikuGraph[TKentikuIndex]], x + 30 - KentikuHX[TKentikuIndex] / 2 + KentikuZX[TKentikuIndex], y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex], 0, 0, KentikuHX[TKentikuIndex], KentikuHY[TKentikuIndex]);
            } else if (KentikuGraph[TKentikuIndex] == -3) {

                // Negative codes select a 60x29 tile from a road or season sheet, drawn 4 pixels
                // higher. Codes -5, -6, -8, -9 and -15 add two 32x34 fence pieces when SetDrawWall
                // is 1, the second 30 pixels right and 15 down. An unlisted negative code draws no
                // base image.
                g.DrawImage(imgRoad[1], x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex] - 4, 60, 0, 60, 29);
            } else if (KentikuGraph[TKentikuIndex] == -5) {
                g.DrawImage(imgRoad[0], x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex] - 4, 60, 29, 60, 29);

                if (SetDrawWall == 1) {
                    g.DrawImage(imgFence, x - 1, y - (KentikuHY[TKentikuIndex] - 29) - 14 - 8+3 + KentikuZY[TKentikuIndex] - 4, 0, 68, 32, 34);
                    g.DrawImage(imgFence, x - 1+30, y+15 - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 0, 68, 32, 34);
                }

            } else if (KentikuGraph[TKentikuIndex] == -6) {
                g.DrawImage(imgSeasonB, x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex] - 4, 0, 0, 60, 29);

                if (SetDrawWall == 1) {
                    g.DrawImage(imgFence, x - 1, y - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 0, 34, 32, 34);
                    g.DrawImage(imgFence, x - 1 + 30, y + 15 - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 0, 34, 32, 34);
                }
            } else if (KentikuGraph[TKentikuIndex] == -8) {
                g.DrawImage(imgRoad[0], x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex] - 4, 0, 29, 60, 29);
                if (SetDrawWall == 1) {
                    g.DrawImage(imgFence, x - 1, y - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 64, 34, 32, 34);
                    g.DrawImage(imgFence, x - 1 + 30, y + 15 - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 64, 34, 32, 34);
                }
            } else if (KentikuGraph[TKentikuIndex] == -9) {
                g.DrawImage(imgSeason, x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex] - 4, 180, 0, 60, 29);
                if (SetDrawWall == 1) {
                    g.DrawImage(imgFence, x - 1, y - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 64, 68, 32, 34);
                    g.DrawImage(imgFence, x - 1 + 30, y + 15 - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 64, 68, 32, 34);
                }
            } else if (KentikuGraph[TKentikuIndex] == -12) {

                // Codes -12, -13, -14 and -18 take their source position from KentikuShort and
                // their size from KentikuHX/HY.
                g.DrawImage(imgSeason, x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex], (int)KentikuShort[TKentikuIndex][0], (int)KentikuShort[TKentikuIndex][1], KentikuHX[TKentikuIndex], KentikuHY[TKentikuIndex]);
            } else if (KentikuGraph[TKentikuIndex] == -13) {

                g.DrawImage(imgBill[13], x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex], (int)KentikuShort[TKentikuIndex][0], (int)KentikuShort[TKentikuIndex][1], KentikuHX[TKentikuIndex], KentikuHY[TKentikuIndex]);

            } else if (KentikuGraph[TKentikuIndex] == -14) {

                g.DrawImage(imgSeasonB, x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex], (int)KentikuShort[TKentikuIndex][0], (int)KentikuShort[TKentikuIndex][1], KentikuHX[TKentikuIndex], KentikuHY[TKentikuIndex]);

            } else if (KentikuGraph[TKentikuIndex] == -15) {

                g.DrawImage(imgRoad[0], x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex] - 4, 0, 58, 60, 29);
                if (SetDrawWall == 1) {
                    g.DrawImage(imgFence, x - 1, y - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 64, 0, 32, 34);
                    g.DrawImage(imgFence, x - 1 + 30, y + 15 - (KentikuHY[TKentikuIndex] - 29) - 14 - 8 + 3 + KentikuZY[TKentikuIndex] - 4, 64, 0, 32, 34);
                }
            } else if (KentikuGraph[TKentikuIndex] == -18) {
                g.DrawImage(imgBill[30], x, y - (KentikuHY[TKentikuIndex] - 29) + KentikuZY[TKentikuIndex], (int)KentikuShort[TKentikuIndex][0], (int)KentikuShort[TKentikuIndex][1], KentikuHX[TKentikuIndex], KentikuHY[TKentikuIndex]);
            }

            // Extra pieces go to every KenPlus entry whose point equals this building's
            // KentikuPoint. Each piece is cut from imgBill[KentikuGraph] at KenPlusCX/CY with size
            // KenPlusWX/WY and offset by KenPlusX/Y from the main sprite position.
            for (int i = 0; i < KenPlusMax; i++) {
                if (KenPlusPoint[i] == KentikuPoint[TKentikuIndex]) {
                    g.DrawImage(imgBill[KentikuGraph[TKentikuIndex]], x + 30 - KentikuHX[TKentikuIndex] / 2 + (int)(KentikuZX[TKentikuIndex]) + KenPlusX[i], y - (KentikuHY[TKentikuIndex] - 29) + (int)(KentikuZY[TKentikuIndex]) + KenPlusY[i], (int)KenPlusCX[i], (int)KenPlusCY[i], (int)KenPlusWX[i], (int)KenPlusWY[i]);
                }
            }

                

        }

        /// <summary>
        /// Draws a 16x32 figure frame from imgYorokobi. TMode picks the frame column YCC and the
        /// lift YBN, and TGraph picks row, flip and the 96-pixel block.
        /// </summary>
        public static void DrawYorokobi(Graphics g, int x,int y,int TGraph,int TMode,int TTime){
            int WalkLoop;

            int YBN = 0;
            int YCC = 0;

            if (TMode == 0) {

                // One pass of the table is 37 entries. WalkLoop cycles through 46 steps and is
                // clamped to index 36, so steps 36..45 hold the final 0. Example: TTime 10 gives
                // index 5 and value 7; TTime 60 gives index 30 and value 2.
                int[] WaveBuff = { 0,0,5,6,6,7,7,6,5,0,0,0,5,6,6,7,7,6,5,0,0,0,2,1,2,1,2,1,2,1,2,1,2,1,2,1,0 };
                WalkLoop = TTime / 2 % 46;
                if (WalkLoop >= WaveBuff.Length - 1) {
                    WalkLoop = WaveBuff.Length - 1;
                }
                int TWaveY = WaveBuff[WalkLoop];
                YCC = TWaveY;
                // Table values 5..7 all use frame column 5. They instead lift the figure by 1..3
                // pixels through YBN and draw a ground strip, whose x shifts by one pixel with
                // TGraph parity.
                if (YCC >= 5) {
                    YCC = 5;
                }
                if (TWaveY >= 5) {
                    if (TGraph % 2 == 0) {
                        g.DrawImage(imgMain, x + 1, y + 32 - 3, 101, 5, 13, 3);
                    } else {
                        g.DrawImage(imgMain, x + 2, y + 32 - 3, 101, 5, 13, 3);
                    }
                }
                if (TWaveY == 5) {
                    YBN = 1;
                } else if(TWaveY == 6) {
                    YBN = 2;
                } else if(TWaveY == 7) {
                    YBN = 3;
                }
            } else if (TMode == 1) {
                // Alternates between columns 3 and 4 every 5 ticks.
                YCC = 3 + ((TTime / 5) % 2);
            } else if (TMode == 2) {
                YCC = 0;
            }

            // TGraph % 4 picks the row and flip: 0 is row 0, 1 is row 0 mirrored, 2 is row 32, and
            // 3 is row 32 mirrored. TGraph / 4 moves 96 pixels right per group. A negative TGraph
            // matches no branch and draws nothing.
            if (32 * (TGraph % 4) == 0) {
                g.DrawImage(imgYorokobi, x, y - YBN, (16 * YCC) + 96 * (TGraph / 4), 0, 16, 32);
            } else if (32 * (TGraph % 4) == 32) {
                // Flip mode is set back to 0 right after the draw so later images are not
                // mirrored.
                g.SetFlipMode(1);
                g.DrawImage(imgYorokobi, x, y - YBN, (16 * YCC) + 96 * (TGraph / 4), 0, 16, 32);
                g.SetFlipMode(0);
            } else if (32 * (TGraph % 4) == 64) {
                g.DrawImage(imgYorokobi, x, y - YBN, (16 * YCC) + 96 * (TGraph / 4), 32, 16, 32);
            } else if (32 * (TGraph % 4) == 96) {
                g.SetFlipMode(1);
                g.DrawImage(imgYorokobi, x, y - YBN, (16 * YCC) + 96 * (TGraph / 4), 32, 16, 32);
                g.SetFlipMode(0);
            }

        }

        /// <summary>
        /// Forwards with TFire 0.
        /// </summary>
        public static void DrawHuman(Graphics g, int x, int y, int TFace, int TBody, int TMode) {
            DrawHuman(g, x, y, TFace, TBody, TMode, 0);
        }
        /// <summary>
        /// Forwards to the eight-argument overload with 0 as its last argument.
        /// </summary>
        public static void DrawHuman(Graphics g, int x, int y, int TFace, int TBody, int TMode, int TFire) {
            DrawHuman(g, x, y, TFace, TBody, TMode, TFire, 0);
        }

    }
}
