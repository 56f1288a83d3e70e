/*
 * Fills the static parallel tables of GameForm and derives town-wide totals from them. Each Add
 * method writes one record into the slot given by its Max counter and then advances that counter.
 * Most of them also record the external point id both ways: PointIndex maps the id to the slot,
 * and Point maps the slot back to the id. AddKenPara reads KentikuPointIndex, so it only works for
 * a point already registered with AddKentiku. CheckTown and CheckBillKokudaka rebuild per-building
 * lists, counts and totals from the Bill, Human and Kougei tables, and Calcu posts money into
 * SyusiList and Shikin.
 */
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Appends one record at slot RyokoMax. Calling it twice with the same TPoint makes
        /// RyokoPointIndex point at the newer slot, while the older slot keeps its data and still
        /// counts toward RyokoMax.
        /// </summary>
        public static void AddRyoko(int TPoint, int TEnabled, string TName, int TChokin, int TManzokuMax, int TZyuminP0, int TZyuminP1, int TZyuminP2, int TZyuminP3, string TMemo2, int TKokudaka, string TMemo0, string TMemo1)
        {
            RyokoPointIndex[TPoint]	    = RyokoMax;
            // The point id is narrowed to sbyte here, so only its low 8 bits are kept in
            // RyokoPoint, while RyokoPointIndex above was indexed with the full int.
            RyokoPoint[RyokoMax]		= (sbyte)TPoint;
            RyokoEnabled[RyokoMax]	    = (sbyte)TEnabled;
            RyokoName[RyokoMax]		    = TName;
            RyokoChokin[RyokoMax]		= TChokin;
            RyokoManzokuMax[RyokoMax]	= (short)TManzokuMax;
            RyokoZyuminPoint[RyokoMax][0]	= (short)TZyuminP0; 
            RyokoZyuminPoint[RyokoMax][1]	= (short)TZyuminP1; 
            RyokoZyuminPoint[RyokoMax][2]	= (short)TZyuminP2; 
            RyokoZyuminPoint[RyokoMax][3]	= (short)TZyuminP3; 
            // RyokoZyuminMax is reset first because the slot may hold an old value. It then counts
            // how many of the four entries are above zero, so P0=3, P1=0, P2=-1, P3=5 gives 2. The
            // loop width comes from row 0, so every row must be at least that long.
            RyokoZyuminMax[RyokoMax] = 0;
            for( int i = 0; i < RyokoZyuminPoint[0].Length ; i++ )
            {
                if( RyokoZyuminPoint[RyokoMax][i] > 0 )
                {
                    RyokoZyuminMax[RyokoMax]++;
                }
            }
            RyokoMemo[RyokoMax][2]	 = TMemo2; 
            RyokoAddKokudaka[RyokoMax] = TKokudaka;
            RyokoMemo[RyokoMax][0]	 = TMemo0;
            RyokoMemo[RyokoMax][1]	 = TMemo1;
            // The counter advances only after every field is written, so all the writes above land
            // in the same slot.
            RyokoMax++;
        }
        /// <summary>
        /// Follows the same append-and-index pattern as AddRyoko, but ItemPoint keeps the full int
        /// id rather than an sbyte.
        /// </summary>
        public static void AddItem(int TPoint, int TEnabled, int TStar, string TName, int TKenkyu0, int TKenkyu1, int TKenkyu2, int TKenkyu3, string TMemo)
        {
            ItemPointIndex[TPoint]	= ItemMax;
            ItemPoint[ItemMax]		= TPoint;
            ItemEnabled[ItemMax]		= (sbyte)TEnabled;
            ItemName[ItemMax]			= TName; 
            ItemStar[ItemMax]			= (sbyte)TStar;
            ItemKenkyu[ItemMax][0]		= TKenkyu0; 
            ItemKenkyu[ItemMax][1]		= TKenkyu1; 
            ItemKenkyu[ItemMax][2]		= TKenkyu2; 
            ItemKenkyu[ItemMax][3]		= TKenkyu3; 
            ItemMemo[ItemMax]			= TMemo;
            ItemMax++;
        }
        /// <summary>
        /// Does nothing unless TownStart is exactly 1. Otherwise it overwrites the entry for object
        /// TObjecIndex in mode TMode, and setting the time to 1 restarts that entry's timer.
        /// </summary>
        public static void CallFuki( int TMode , int TIndex , int TPlus, int TTime, int TObjecIndex)
        {
            if( TownStart == 1 )
            {
                ObjecFukidasiIndex[TObjecIndex][TMode] = (short)TIndex;
                ObjecFukidasiTime[TObjecIndex][TMode] = 1;
                ObjecFukidasiPlus[TObjecIndex][TMode] = TPlus;
            }
        }
        /// <summary>
        /// Rows are addressed only by the order of the calls, because no point index is kept. Every
        /// value is narrowed to short.
        /// </summary>
        public static void AddFuki(int TCX, int TCY, int TWX, int TWY, int TZX, int TZY, int TZWX)
        {
            FukiCX[FukiMax] = (short)TCX;
            FukiCY[FukiMax] = (short)TCY;
            FukiWX[FukiMax] = (short)TWX;
            FukiWY[FukiMax] = (short)TWY;
            FukiZX[FukiMax] = (short)TZX;
            FukiZY[FukiMax] = (short)TZY;
            FukiZWX[FukiMax] = (short)TZWX;
            FukiMax++;
        }
        /// <summary>
        /// Appends one row of fifteen shorts at BodyFaceMax; the position in the row is the only
        /// meaning each value has here.
        /// </summary>
        public static void AddBodyFace(int P0, int P1, int P2, int P3, int P4, int P5, int P6, int P7, int P8, int P9, int P10, int P11, int P12, int P13, int P14)
        {
            BodyFace[BodyFaceMax][0] = (short)P0;
            BodyFace[BodyFaceMax][1] = (short)P1;
            BodyFace[BodyFaceMax][2] = (short)P2;
            BodyFace[BodyFaceMax][3] = (short)P3;
            BodyFace[BodyFaceMax][4] = (short)P4;
            BodyFace[BodyFaceMax][5] = (short)P5;
            BodyFace[BodyFaceMax][6] = (short)P6;
            BodyFace[BodyFaceMax][7] = (short)P7;
            BodyFace[BodyFaceMax][8] = (short)P8;
            BodyFace[BodyFaceMax][9] = (short)P9;
            BodyFace[BodyFaceMax][10] = (short)P10;
            BodyFace[BodyFaceMax][11] = (short)P11;
            BodyFace[BodyFaceMax][12] = (short)P12;
            BodyFace[BodyFaceMax][13] = (short)P13;
            BodyFace[BodyFaceMax][14] = (short)P14;
            BodyFaceMax++;
        }
        /// <summary>
        /// Fills the five per-level columns of a building that AddKentiku has already registered.
        /// It also leaves the shared static KentikuIndex set to that building's slot, so later code
        /// that reads KentikuIndex sees it.
        /// </summary>
        public static void AddKenPara(int TPoint, int TLvUpRaikyaku, int THanbai, int TSeichoMax, int TNinki, int TS0, int TS1, int TS2, int TS3, int TK0, int TK1, int TK2, int TK3)
        {
            int TempIndex							= KentikuPointIndex[TPoint];
            KentikuIndex							= TempIndex;

            for (int i = 0; i < 5 ; i ++ )
            {
                // Integer math truncates and the floor is 20. A value of 100 gives 30, 50 gives
                // 15, which is raised to 20, and 70 gives 21. The base is the same on every pass
                // of the loop.
                int Raikyaku = 30 * TLvUpRaikyaku / 100; //30が100％

                if (Raikyaku < 20)
                {
                    Raikyaku = 20;
                }

                // The levels scale the base by 1, 5, 10, 30 and 60 times. A base of 30 gives 30,
                // 150, 300, 900 and 1800.
                if (i == 0)
                {
                    KentikuLvUpRaikyaku[KentikuIndex][i] = Raikyaku;
                }
                if (i == 1)
                {
                    KentikuLvUpRaikyaku[KentikuIndex][i] = Raikyaku * 500 / 100;
                }
                if (i == 2)
                {
                    KentikuLvUpRaikyaku[KentikuIndex][i] = Raikyaku * 1000 / 100;
                }
                if (i == 3)
                {
                    KentikuLvUpRaikyaku[KentikuIndex][i] = Raikyaku * 3000 / 100;
                }
                if (i == 4)
                {
                    KentikuLvUpRaikyaku[KentikuIndex][i] = Raikyaku * 6000 / 100;
                }
                //販売能力 -------------------------------------------
                if (THanbai <= 7)
                {
                    // For values up to 7, including negatives, the levels add 0, 2, 3, 4 and 5, so
                    // 5 gives 5, 7, 8, 9 and 10.
                    if (i == 0)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai;
                    }
                    if (i == 1)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 2;
                    }
                    if (i == 2)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 3;
                    }
                    if (i == 3)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 4;
                    }
                    if (i == 4)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 5;
                    }
                }
                else if (THanbai <= 10)
                {
                    // For values from 8 to 10, the levels add 0, 3, 4, 6 and 8, so 10 gives 10,
                    // 13, 14, 16 and 18.
                    if (i == 0)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai;
                    }
                    if (i == 1)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 3;
                    }
                    if (i == 2)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 4;
                    }
                    if (i == 3)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 6;
                    }
                    if (i == 4)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 8;
                    }
                }
                else
                {
                    // For values above 10, the levels add 0, 4, 6, 8 and 10, so 12 gives 12, 16,
                    // 18, 20 and 22.
                    if (i == 0)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai;
                    }
                    if (i == 1)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 4;
                    }
                    if (i == 2)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 6;
                    }
                    if (i == 3)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 8;
                    }
                    if (i == 4)
                    {
                        KentikuHanbai[KentikuIndex][i] = THanbai + 10;
                    }
                }
                //成長限界 -------------------------------------------
                KentikuSeichoMax[KentikuIndex][i]		= TSeichoMax;
                // KentikuNinki, like KentikuSeichoMax just above, gets the same value at all five
                // levels. Only LvUpRaikyaku and Hanbai change with the level.
                KentikuNinki[KentikuIndex][i]			= (sbyte)TNinki;

                // These arrays are indexed [slot][field][level], unlike the [slot][level] layout
                // of the arrays above, so the level index comes last.
                KentikuSeikaku[KentikuIndex][0][i]	= (short)TS0;
                KentikuSeikaku[KentikuIndex][1][i]	= (short)TS1;
                KentikuSeikaku[KentikuIndex][2][i]	= (short)TS2;
                KentikuSeikaku[KentikuIndex][3][i]	= (short)TS3;
                
                KentikuKenkyu[KentikuIndex][0][i]	= (sbyte)TK0;
                KentikuKenkyu[KentikuIndex][1][i]	= (sbyte)TK1;
                KentikuKenkyu[KentikuIndex][2][i]	= (sbyte)TK2;
                KentikuKenkyu[KentikuIndex][3][i]	= (sbyte)TK3;
            }
        }
        /// <summary>
        /// Appends in call order. TPoint is stored as a plain short value with no index table, so
        /// finding the entries for a point means scanning up to KenPlusMax.
        /// </summary>
        public static void AddKenPlusOb(int TPoint , int TX , int TY , int TCX , int TCY , int TWX , int TWY , int TSY)
        {
            KenPlusPoint[KenPlusMax] = (short)TPoint;
            KenPlusX[KenPlusMax] = (short)TX;
            KenPlusY[KenPlusMax] = (short)TY;
            KenPlusCX[KenPlusMax] = (short)TCX;
            KenPlusCY[KenPlusMax] = (short)TCY;
            KenPlusWX[KenPlusMax] = (short)TWX;
            KenPlusWY[KenPlusMax] = (short)TWY;
            KenPlusSY[KenPlusMax] = (short)TSY;
            KenPlusMax++;
        }
        /// <summary>
        /// Registers the main building record at KentikuMax. The slot is written into
        /// KentikuPointIndex as an sbyte, so only its low 8 bits are kept there. TLevel goes into
        /// KentikuEnabled, not KentikuLevel.
        /// </summary>
        public static void AddKentiku(int TPoint , string TName , int THiyou , int TLevel , int TKokudaka , int TAisyo , int TIzihi , int TSeigen , int TMode , int TGraph , int TKoumoku , int TInMax , int THX , int THY , int TSY , int TKatati , 
                                        int TNukemiti, int TKouziTime , int TActionMax , int KP0 , int KP1 , int KP2 , int KP3 , int TBarY , int TLook , int TNoTurn , string TMemo)
        {
            KentikuPointIndex[TPoint]     = (sbyte)KentikuMax;
            KentikuPoint[KentikuMax]		= TPoint;
            KentikuName[KentikuMax]		= TName;
            KentikuHiyou[KentikuMax]	= THiyou;
            KentikuEnabled[KentikuMax]	    = (sbyte)TLevel;
            KentikuKokudaka[KentikuMax]	= (short)TKokudaka;
            KentikuAisyo[KentikuMax]	        = (short)TAisyo;
            KentikuIzihi[KentikuMax]	= TIzihi;
            KentikuKoumoku[KentikuMax]	    = (sbyte)TKoumoku;
            // KentikuFormX comes from the static KentikuAdFormX as it stands at call time, not
            // from a parameter, so that value has to be set before each call.
            KentikuFormX[KentikuMax]	    = (sbyte)KentikuAdFormX;
            KentikuSeigen[KentikuMax]	    = (sbyte)TSeigen;
            KentikuMode[KentikuMax]	    = (sbyte)TMode;
            // KentikuBillMax is only written when Seigen is 0, where it becomes -1. For any other
            // Seigen it keeps whatever the slot already held.
            if (KentikuSeigen[KentikuMax] == 0)
            {
                KentikuBillMax[KentikuMax] = -1;
            }
            KentikuGraph[KentikuMax] = TGraph;
            KentikuInMax[KentikuMax] = (sbyte)TInMax;
            // KentikuLevel is not taken from the arguments. It is only raised from 0 to 1, so a
            // nonzero value already in the slot survives.
            if (KentikuLevel[KentikuMax] == 0)
            {
                KentikuLevel[KentikuMax] = 1;
            }
            KentikuHX[KentikuMax] = THX;
            KentikuHY[KentikuMax] = THY;
            KentikuSY[KentikuMax] = TSY;
            KentikuKatati[KentikuMax] = (sbyte)TKatati;
            // Katati 0 gives the offset (0,0), 1 gives (-15,0) and 2 gives (15,0). Any other value
            // leaves KentikuZX and KentikuZY as they were.
            if (TKatati == 0)
            {
                KentikuZX[KentikuMax] = 0;
                KentikuZY[KentikuMax] = 0;
            }
            else if (TKatati == 1)
            {
                KentikuZX[KentikuMax] = -15;
                KentikuZY[KentikuMax] = 0;
            }
            else if (TKatati == 2)
            {
                KentikuZX[KentikuMax] = 15;
                KentikuZY[KentikuMax] = 0;
            }
            KentikuNukemiti[KentikuMax] = TNukemiti;
            KentikuKouziTime[KentikuMax] = TKouziTime;
            KentikuActionMax[KentikuMax] = TActionMax;
            KentikuShort[KentikuMax][0] = (short)KP0;
            KentikuShort[KentikuMax][1] = (short)KP1;
            KentikuShort[KentikuMax][2] = (short)KP2;
            KentikuShort[KentikuMax][3] = (short)KP3;
            KentikuBarY[KentikuMax] = (sbyte)TBarY;
            KentikuLook[KentikuMax] = (sbyte)TLook;
            KentikuNoTurn[KentikuMax] = (sbyte)TNoTurn;
            KentikuMemo[KentikuMax] = TMemo;
            KentikuMax++;
        }
        /// <summary>
        /// Appends at SenmonMax using the same two-way point index as the other tables. The
        /// argument order differs from the storage order: the building points come first in the
        /// call but are stored after UpPara.
        /// </summary>
        public static void AddSenmon(int TPoint , string TName, int SKP0, int SKP1, int SKP2, int SKP3, int TUpPara0, int TUpPara1, int TUpKenkyu0, int TUpKenkyu1, int TUpKenkyu2, int TUpKenkyu3, int TUpSeikaku0, int TUpSeikaku1, int TUpSeikaku2, int TUpSeikaku3)
        {
            SenmonPointIndex[TPoint]	= SenmonMax;
            SenmonPoint[SenmonMax]		= TPoint;
            SenmonName[SenmonMax]		= TName;

            SenmonUpPara[SenmonMax][0]	= TUpPara0;
            SenmonUpPara[SenmonMax][1]	= TUpPara1;

            SenmonKentikuP[SenmonMax][0]	= (short)SKP0;
            SenmonKentikuP[SenmonMax][1]	= (short)SKP1;
            SenmonKentikuP[SenmonMax][2]	= (short)SKP2;
            SenmonKentikuP[SenmonMax][3]	= (short)SKP3;

            SenmonUpKenkyu[SenmonMax][0]	= TUpKenkyu0;
            SenmonUpKenkyu[SenmonMax][1]	= TUpKenkyu1;
            SenmonUpKenkyu[SenmonMax][2]	= TUpKenkyu2;
            SenmonUpKenkyu[SenmonMax][3]	= TUpKenkyu3;

            SenmonUpSeikaku[SenmonMax][0]	= TUpSeikaku0;
            SenmonUpSeikaku[SenmonMax][1]	= TUpSeikaku1;
            SenmonUpSeikaku[SenmonMax][2]	= TUpSeikaku2;
            SenmonUpSeikaku[SenmonMax][3]	= TUpSeikaku3;
            SenmonMax++;
        }
        /// <summary>
        /// Appends one map record with a two-way point index; TEnabled is narrowed to sbyte.
        /// </summary>
        public static void AddMap(int TPoint , int TEnabled , string TName , string TMemo)
        {
            MapFieldPointIndex[TPoint]	= MapFieldMax;
            MapFieldPoint[MapFieldMax]	= TPoint;
            MapFieldEnabled[MapFieldMax]	= (sbyte)TEnabled;
            MapFieldName[MapFieldMax]		= TName;
            MapFieldMemo[MapFieldMax]	= TMemo;
            MapFieldMax++;
        }
        /// <summary>
        /// Besides appending at ZyuminMax, it sets the static humanindex to the point id of the
        /// newest resident. Some fields are rolled through Rndm, so the same arguments can give
        /// different records.
        /// </summary>
        public static void AddZyumin(int TPoint , int TEnabled , int TSyurui , string TName , int TFace , int TBody , int TSeibetu , int TWalk , int TSL0 , int TSL1 , int TSL2 , int TSL3 , int TRank , int TJobIndex , int TLevel0 , int TLevel1 , int TLevel2 , int TLevel3 , int TLevel4 , string TFrom)
        {
            humanindex = TPoint;
            ZyuminPointIndex[TPoint]		= (short)ZyuminMax;
            ZyuminPoint[ZyuminMax]		= TPoint;

            ZyuminEnabled[ZyuminMax]	= (sbyte)TEnabled;
            ZyuminSyurui[ZyuminMax]		= (sbyte)TSyurui;

            // Both the current name and the Moto copy get the same LT result with a U+0008
            // character appended, so they start out equal.
            ZyuminName[ZyuminMax]		= LT(TName) + "\u0008";
            ZyuminNameMoto[ZyuminMax]	= LT(TName) + "\u0008";
            ZyuminFace[ZyuminMax]		= (sbyte)TFace;
            ZyuminBody[ZyuminMax]		= (sbyte)TBody;
            ZyuminSeibetu[ZyuminMax]	= (sbyte)TSeibetu;
            // One is subtracted from TWalk, and the result of Rndm(4) is added to it.
            ZyuminWalkLong[ZyuminMax]	= (sbyte)(TWalk - 1 + Rndm(4));
            ZyuminHuman[ZyuminMax]	= -1;

            // Each value is the given level times ten plus Rndm(17), so a level of 3 gives 30 plus
            // the roll.
            ZyuminParaNow[ZyuminMax][0] = (short)(TSL0 * 10 + Rndm(17));
            ZyuminParaNow[ZyuminMax][1] = (short)(TSL1 * 10 + Rndm(17));
            ZyuminParaNow[ZyuminMax][2] = (short)(TSL2 * 10 + Rndm(17));
            ZyuminParaNow[ZyuminMax][3] = (short)(TSL3 * 10 + Rndm(17));
            // The Moto values are copied from the rolled values instead of being rolled again, so
            // Now and Moto start out identical and Moto keeps the starting roll if Now later
            // changes.
            ZyuminParaMoto[ZyuminMax][0] = ZyuminParaNow[ZyuminMax][0];
            ZyuminParaMoto[ZyuminMax][1] = ZyuminParaNow[ZyuminMax][1];
            ZyuminParaMoto[ZyuminMax][2] = ZyuminParaNow[ZyuminMax][2];
            ZyuminParaMoto[ZyuminMax][3] = ZyuminParaNow[ZyuminMax][3];
            ZyuminRank[ZyuminMax] = (sbyte)TRank;
            
            ZyuminFrom[ZyuminMax]	= TFrom;
            ZyuminJobIndex[ZyuminMax] = (sbyte)TJobIndex; 
            ZyuminJobLevel[ZyuminMax][0] = (sbyte)TLevel0;
            ZyuminJobLevel[ZyuminMax][1] = (sbyte)TLevel1;
            ZyuminJobLevel[ZyuminMax][2] = (sbyte)TLevel2;
            ZyuminJobLevel[ZyuminMax][3] = (sbyte)TLevel3;
            ZyuminJobLevel[ZyuminMax][4] = (sbyte)TLevel4;
            ZyuminMax++;
        }
        /// <summary>
        /// Appends at JobMax with a two-way point index. Cost, the four per-parameter rates and the
        /// four experience thresholds are narrowed to short.
        /// </summary>
        public static void AddJob(int TPoint , int TEnabled , string TName , int THiyou , int TPer0 , int TPer1 , int TPer2 , int TPer3 , int TKeiken0 , int TKeiken1 , int TKeiken2 , int TKeiken3 , string TMemo)
        {
            JobPointIndex[TPoint]	= JobMax;
            JobPoint[JobMax]		= TPoint;

            JobEnabled[JobMax]		= (sbyte)TEnabled;
            
            JobName[JobMax]			= TName;
            JobHiyou[JobMax]		= (short)THiyou;
            JobParaPer[JobMax][0]		= (short)TPer0;
            JobParaPer[JobMax][1]		= (short)TPer1;
            JobParaPer[JobMax][2]		= (short)TPer2;
            JobParaPer[JobMax][3]		= (short)TPer3;
            JobLevelKeiken[JobMax][0]	= (short)TKeiken0;
            JobLevelKeiken[JobMax][1]	= (short)TKeiken1;
            JobLevelKeiken[JobMax][2]	= (short)TKeiken2;
            JobLevelKeiken[JobMax][3]	= (short)TKeiken3;
            JobMemo[JobMax]			= TMemo;
            JobMax++;
        }
        /// <summary>
        /// Appends at HanMax with a two-way point index. Face, body and kokudaka are stored as full
        /// ints.
        /// </summary>
        public static void AddHan(int TPoint , int TEnabled , string TName , int TFace , int TBody , int TKokudaka)
        {
            HanPointIndex[TPoint]	= HanMax;
            HanPoint[HanMax]		= TPoint;
            HanEnabled[HanMax]		= (sbyte)TEnabled;
            HanName[HanMax]			= TName; 
            HanFace[HanMax]		= TFace;
            HanBody[HanMax]		= TBody; 
            HanKokudaka[HanMax]	= TKokudaka;
            HanMax++;
        }
        /// <summary>
        /// Follows the same append pattern as the others, but it is declared without static, so
        /// calling it needs a GameForm instance.
        /// </summary>
        public void AddMeisan(int TPoint, int TEnabled , string TName , int TKokudaka)
        {
            MeisanPointIndex[TPoint]  = MeisanMax;
            MeisanPoint[MeisanMax]    = TPoint;
            MeisanEnabled[MeisanMax]  = (sbyte)TEnabled;
            MeisanName[MeisanMax]     = TName;
            MeisanKokudaka[MeisanMax]     = TKokudaka;
            MeisanMax++;
        }
        /// <summary>
        /// KougeiUpPara packs ten values per slot: 0 to 3 take TPara0 to TPara3, 4 to 7 take the
        /// four Kenkyu values, 8 takes THanbaiUP and 9 takes TKokudakaUP. The base kokudaka goes to
        /// KougeiKokudaka_, because CheckTown reads KougeiKokudaka as a method.
        /// </summary>
        public static void AddKougei(int TPoint, int TEnabled , string TName , int TGraph , int TKokudaka , int TPara0, int TPara1, int TPara2, int TPara3, int TKen , int TAisyo0 , int TAisyo1 , int TAisyo2 , int TAisyo3 , int TAisyo4 , int TWalk , int TKenkyu0 , int TKenkyu1 , int TKenkyu2 , int TKenkyu3 , int THanbaiUP , int TKokudakaUP)
        {
            KougeiPointIndex[TPoint]	= KougeiMax;
            KougeiPoint[KougeiMax]		= TPoint;
            KougeiEnabled[KougeiMax]	= (sbyte)TEnabled;
            KougeiName[KougeiMax]		= TName; 
            KougeiGraph[KougeiMax]		= (sbyte)TGraph;
            KougeiKokudaka_[KougeiMax] = TKokudaka; 
            KougeiUpPara[KougeiMax][0] = TPara0; 
            KougeiUpPara[KougeiMax][1] = TPara1; 
            KougeiUpPara[KougeiMax][2] = TPara2; 
            KougeiUpPara[KougeiMax][3] = TPara3; 
            KougeiZairyoKen[KougeiMax]= (sbyte)TKen;
            KougeiAisyo[KougeiMax][0]	= (sbyte)TAisyo0;
            KougeiAisyo[KougeiMax][1]	= (sbyte)TAisyo1;
            KougeiAisyo[KougeiMax][2]	= (sbyte)TAisyo2;
            KougeiAisyo[KougeiMax][3]	= (sbyte)TAisyo3;
            KougeiAisyo[KougeiMax][4]	= (sbyte)TAisyo4;
            KougeiWalk[KougeiMax]		= (sbyte)TWalk;
            KougeiUpPara[KougeiMax][4]	= TKenkyu0; 
            KougeiUpPara[KougeiMax][5]	= TKenkyu1; 
            KougeiUpPara[KougeiMax][6]	= TKenkyu2; 
            KougeiUpPara[KougeiMax][7]	= TKenkyu3;
            KougeiUpPara[KougeiMax][8]	= THanbaiUP;
            KougeiUpPara[KougeiMax][9]	= TKokudakaUP;
            KougeiMax++;
        }
        /// <summary>
        /// Returns 2 when TownStar is 3 or more and 1 otherwise.
        /// </summary>
        public static int SoundMainBGM()
        {
            int TempR = 0;
            if (TownStar >= 3)
            {
                TempR = 2;
            }
            else
            {
                TempR = 1;
            }
            return TempR;
        }
        /// <summary>
        /// Amounts of zero or more go to row 0 of SyusiList[TMode], and negative amounts go to row
        /// 1 with their sign flipped. In both cases the amount is added to all three columns.
        /// Calcu(-500, m) adds 500 to SyusiList[m][1][0], [1] and [2] and lowers Shikin by 500.
        /// </summary>
        public static void Calcu(long TMoney , int TMode)
        {
            if (TMoney >= 0)
            {
                SyusiList[TMode][0][0] += (int)TMoney;
                SyusiList[TMode][0][1] += (int)TMoney;
                SyusiList[TMode][0][2] += (int)TMoney;
            }
            else
            {
                SyusiList[TMode][1][0] += -(int)TMoney;
                SyusiList[TMode][1][1] += -(int)TMoney;
                SyusiList[TMode][1][2] += -(int)TMoney;
            }

            Shikin += TMoney;
        }
        /// <summary>
        /// Left-pads the decimal text with zeros up to TKeta characters, so (7, 3) gives "007".
        /// Text that is already TKeta characters or longer is returned unchanged.
        /// </summary>
        public string AddZero(long TNum, int TKeta)
        {
            string NumStr = java.lang.JString.ValueOf(TNum);
            if (java.lang.StringEx.Length(NumStr) < TKeta)
            {
                int Sa = TKeta - java.lang.StringEx.Length(NumStr);
                for (int i = 0; i < Sa; i++)
                {
                    NumStr = "0" + NumStr;
                }
            }
            return NumStr;
        }
        public static void CheckFriend()
        {
        }
        /// <summary>
        /// Refreshes the cached kokudaka of every enabled bill; disabled bills keep their old
        /// value.
        /// </summary>
        public static void CheckBillKokudaka()
        {
            for (int i = 0; i < BillMax; i++)
            {
                if (BillEnabled[i] > 0)
                {
                    BillKokudaka[i] = CallBillKokudaka(i);
                }
            }
        }
        /// <summary>
        /// Runs in three stages: it regroups enabled bills by building point, counts residents,
        /// then sums the kokudaka slots into TownKokudaka. Every total is reset at the start of its
        /// stage, so the method can be called repeatedly.
        /// </summary>
        public static void CheckTown()
        {
            //街にあるお店リスト作る
            int i = 0;
            // Only the counts are cleared. The old contents of KaishaPList stay in place but are
            // overwritten as the counts grow again.
            for (; i < KaishaPListMax.Length; i++)
            {
                KaishaPListMax[i] = 0;
            }
            i = 0;
            for (; i < BillMax; i++)
            {
                if (BillEnabled[i] == 1)
                {
                    // Bills are grouped by the point id of their building, and each one is
                    // appended at that group's current count.
                    KaishaPList[KentikuPoint[BillKentiku[i]]][KaishaPListMax[KentikuPoint[BillKentiku[i]]]] = (short)i;
                    KaishaPListMax[KentikuPoint[BillKentiku[i]]]++;

                    // For each point, the first finished bill found with BillKouzi at 0 sets
                    // KaishaPListNew and gets BillMast 3. KaishaPListNew is never cleared here, so
                    // this happens at most once per point across all calls.
                    if (BillKouzi[i] == 0 && KaishaPListNew[KentikuPoint[BillKentiku[i]]] == 0)
                    {
                        KaishaPListNew[KentikuPoint[BillKentiku[i]]] = 1;
                        BillMast[i] = 3;
                    }
                }
            }

            //国高集計する
            TownKokudaka = 0;
            i = 0;
            for (; i < TownListKokudaka.Length; i++)
            {
                TownListKokudaka[i] = 0;
            }

            // Slot 0 starts from TownKokudakaKiso; kokudaka from mode-4 bills is added to it
            // later.
            TownListKokudaka[0] = TownKokudakaKiso;

            //街住民　人数算出
            TownZyuminMax = 0;
            i = 0;
            for (; i < HumanMax; i++)
            {
                // A human counts as a resident only if it is enabled, has a home bill index of 0
                // or more, and that bill's building has mode 1. Their kokudaka goes to slot 1.
                if (HumanEnabled[i] > 0 && HumanHome[i] >= 0 && KentikuMode[BillKentiku[HumanHome[i]]] == 1)
                {
                    TownZyuminMax++;
                    TownListKokudaka[1] += CallHumanKokudaka(i);
                }
            }

            //施設別　集計
            KentikuPointMax = new int[KentikuPointMax.Length];
            // KentikuPointMax has just been replaced with a new zeroed array of the same length,
            // so the per-point building counts restart from zero.
            i = 0;
            for (; i < BillMax; i++)
            {
                if (BillEnabled[i] == 1)
                {
                    KentikuPointMax[KentikuPoint[BillKentiku[i]]]++;
                    // Mode-1 buildings count toward KentikuPointMax but add no kokudaka here,
                    // because their residents were already counted in slot 1. Mode 4 adds to slot
                    // 0, mode 5 to slot 3 and any other mode to slot 2.
                    if (KentikuMode[BillKentiku[i]] != 1)
                    {
                        if (KentikuMode[BillKentiku[i]] == 4)
                        {
                            TownListKokudaka[0] += CallBillKokudaka(i);
                        }
                        else if (KentikuMode[BillKentiku[i]] == 5)
                        {
                            TownListKokudaka[3] += CallBillKokudaka(i);
                        }
                        else
                        {
                            TownListKokudaka[2] += CallBillKokudaka(i);
                        }
                    }
                }
            }

            i = 0;
            for (; i < KougeiMax; i++)
            {
                // Only Kougei entries whose enabled value is 3 or more add to slot 4.
                if (KougeiEnabled[i] >= 3)
                {
                    TownListKokudaka[4] += KougeiKokudaka(i);
                }
            }
			// TownKokudaka was zeroed at the start of the tally, so it becomes the sum of all the
			// slots: 100, 40, 60, 0 and 10 give 210.
			i = 0;
            for (; i < TownListKokudaka.Length; i++)
            {
                TownKokudaka += TownListKokudaka[i];
            }
        }
    }
}
