/*
 * Places and demolishes buildings in shared static arrays, and decides whether movement between
 * neighbouring tiles is allowed. SimKentiku mode 0 reserves a building slot and object slots, may
 * pick a waiting resident, then writes the building, its objects and its map footprint. Mode 2
 * only runs the checks, and modes 1 and 3 free the building on a tile. Every call then rebuilds
 * the KaishaPList groups, and for modes other than 2 fences may be refreshed first. MapCheck reads
 * the MapIndex and MapData written here, plus each building's BillKouzi, kind and flip.
 */
using System;
using UnityEngine;

namespace form
{
    public partial class GameForm : MyFormBase
    {
        // 建物データとオブジェクトのデータを消す ,0 ,1 ,2 ,3
        public static int SimKentiku(int TPoint, int TX, int TY, int TMode, int TKansei, int THanten)
        {
            // Returns the building slot used (mode 0), the slot a placement would use (mode 2), or
            // -1 when placement is impossible. Modes 1 and 3 return 0, and any other TMode only
            // rebuilds the group lists. TPoint indexes KentikuPointIndex, and TX/TY is the anchor
            // tile. TKansei 1 starts the building as if it had zero construction time, may raise
            // its KaishaPListNew flag, and skips the fence pass. THanten becomes the flip of every
            // object of the building.
            int i;
            int j;
            int ret = 0;
            // tx, ty and tkatati feed the fence pass at the end. When no building is written or
            // found they keep TX, TY and shape 0, so only the anchor tile is refreshed.
            int tx = TX;
            int ty = TY;
            int tkatati = 0;

            try
            {
                // Mode 2 runs the same slot and resident checks as mode 0 without writing
                // building, object or map data. It still overwrites BillIndex, HumanIndex, TList
                // and TListMax.
                if (TMode == 0 || TMode == 2)
                {
                    // pcnt is how many objects the building needs: one main object plus one for
                    // each KenPlusPoint entry equal to TPoint.
                    int pcnt = 1;
                    int opcnt = 0;
                    // tobojec collects the reserved object slot numbers, one building's worth as
                    // sized by a BillPlusObjec row; -1 marks entries not filled.
                    int[] tobojec = new int[BillPlusObjec[0].Length];

                    int tmode = 0;
                    // tmode 1 means this kind needs both a resident and a free human slot before
                    // it can be placed.
                    if (KentikuMode[KentikuPointIndex[TPoint]] == 1)
                    {
                        tmode = 1;
                    }

                    for (i = 0; i < tobojec.Length; i++)
                    {
                        tobojec[i] = -1;
                    }

                    // Only the first KenPlusMax entries of KenPlusPoint are scanned.
                    for (i = 0; i < KenPlusMax; i++)
                    {
                        if (TPoint == KenPlusPoint[i])
                        {
                            pcnt++;
                        }
                    }
                    // Shape 1 and 2 kinds need at least two objects, because placement attaches a
                    // kind-2 extra object to them. Example: a shape-2 kind with no matching
                    // KenPlusPoint entry starts at 1 and is raised to 2; with two matching entries
                    // it stays at 3.
                    if (KentikuKatati[KentikuPointIndex[TPoint]] == 1 || KentikuKatati[KentikuPointIndex[TPoint]] == 2)
                    {
                        if (pcnt < 2)
                        {
                            pcnt = 2;
                        }
                    }

                    // First free building slot (BillEnabled 0). It stays -1 when every slot is in
                    // use, which later yields the first failure message.
                    BillIndex = -1;
                    for (i = 0; i < BillEnabled.Length; i++)
                    {
                        if (BillEnabled[i] == 0)
                        {
                            BillIndex = i;
                            break;
                        }
                    }

                    // The human slot is only searched when a resident is needed; otherwise it
                    // stays -1 and is not tested.
                    HumanIndex = -1;
                    if (tmode == 1)
                    {
                        for (i = 0; i < HumanTime.Length; i++)
                        {
                            if (HumanEnabled[i] == 0)
                            {
                                HumanIndex = i;
                                break;
                            }
                        }
                    }

                    // Object slots are reserved in a copy of ObjecEnabled, so a failed or mode-2
                    // attempt leaves the real flags untouched. Each outer pass takes the lowest
                    // slot still unmarked. Example: with only slots 0 and 3 free and pcnt 2,
                    // tobojec starts {0, 3} and opcnt is 2. With fewer free slots, opcnt ends
                    // below pcnt.
                    int[] tempenabled = new int[ObjecEnabled.Length];
                    for (i = 0; i < ObjecEnabled.Length; i++)
                    {
                        tempenabled[i] = ObjecEnabled[i];
                    }
                    for (j = 0; j < pcnt; j++)
                    {
                        for (i = 0; i < ObjecEnabled.Length; i++)
                        {
                            if (tempenabled[i] == 0)
                            {
                                tempenabled[i] = 1;
                                tobojec[opcnt] = i;
                                opcnt++;
                                break;
                            }
                        }
                    }

                    // 居住者を入居希望リストから探す
                    int tzyumin = -1;

                    // A resident already found by an earlier call (IzyuZyuminIndex not negative)
                    // is reused as is; otherwise candidates are gathered into TList.
                    if (tmode == 1)
                    {
                        // 前回までの時点でみつかっている？
                        if (IzyuZyuminIndex >= 0)
                        {
                            tzyumin = IzyuZyuminIndex;
                        }
                        else
                        {
                            // 前回までの時点で見つかっていないので、ﾘｽﾄから探し出す
                            TListMax = 0;

                            // _ZyuminMax 居住者数
                            for (i = 1; i < ZyuminEnabled.Length; i++)
                            {
                                // Candidates start at index 1, so entry 0 is never chosen. Each
                                // needs ZyuminEnabled 2, ZyuminSyurui 0 and a ZyuminRank no higher
                                // than TownStar.
                                if (ZyuminEnabled[i] == 2)
                                {
                                    if (ZyuminSyurui[i] == 0)
                                    {
                                        if (TownStar >= ZyuminRank[i])
                                        {
                                            // While TownStart is 0, only residents with job index
                                            // 0 qualify. Afterwards, a non-negative IzyuJobIndex
                                            // limits candidates to that one job, and a negative
                                            // value accepts any job.
                                            if (TownStart == 0)
                                            {
                                                if (ZyuminJobIndex[i] == 0)
                                                {
                                                    TList[TListMax] = i;
                                                    TListMax++;
                                                }
                                            }
                                            else
                                            {
                                                // 市民を順番に取り出しための職業名をチェック
                                                if (IzyuJobIndex >= 0)
                                                {
                                                    // 職業を順番に見つける
                                                    if (IzyuJobIndex == ZyuminJobIndex[i])
                                                    {
                                                        TList[TListMax] = i;
                                                        TListMax++;
                                                    }
                                                }
                                                else
                                                {
                                                    TList[TListMax] = i;
                                                    TListMax++;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // One candidate is drawn at random with Rndm over the TListMax
                            // gathered. With none, tzyumin stays -1 and placement fails for
                            // resident kinds.
                            if (TListMax > 0)
                            {
                                tzyumin = TList[Rndm(TListMax)];
                            }
                        }
                    }
                    else
                    {
                        // tzyumin is only read when tmode is 1.
                        tzyumin = 0;
                    }

                    // 居住者と建物のインデックス番号があるなら
                    if (BillIndex >= 0 && opcnt >= pcnt)
                    {
                        // Placement needs a free building slot and all pcnt object slots. Resident
                        // kinds also need a free human slot and a chosen resident. If anything is
                        // missing, control falls through to the failure handling below.
                        if (tmode == 0 || (tmode == 1 && HumanIndex >= 0 && tzyumin >= 0))
                        {
                            if (TMode == 0)
                            {
                                // The first reserved slot becomes the main, visible object. ret is
                                // set before any array is written, so an exception in the writes
                                // below is caught and this slot is still returned.
                                ObjecIndex = tobojec[0];
                                ret = BillIndex;

                                // ビルに値を設定

                                // ビル使用インデックス
                                BillEnabled[BillIndex] = 1;

                                // XY座標
                                BillPointX[BillIndex] = (sbyte)TX;
                                // Coordinates are stored as sbyte, and tx/ty are read back from
                                // the stored values for the fence pass.
                                BillPointY[BillIndex] = (sbyte)TY;
                                tx = BillPointX[BillIndex];
                                ty = BillPointY[BillIndex];

                                // 建物番号
                                BillKentiku[BillIndex] = KentikuPointIndex[TPoint];

                                // 建物形状
                                tkatati = KentikuKatati[BillKentiku[BillIndex]];

                                // The display number is this kind's count so far plus one, and the
                                // counter is raised only afterwards. So the first building of a
                                // kind is numbered 1 and the next 2. Demolition in this file never
                                // lowers the counter.
                                BillName[BillIndex] = LT("その <0>", KentikuNumber[BillKentiku[BillIndex]] + 1);
                                BillNumber[BillIndex] = (short)(KentikuNumber[BillKentiku[BillIndex]] + 1);
                                // Occupancy starts empty; the capacity below comes from the kind's
                                // table.
                                BillInNow[BillIndex] = 0;

                                // 入居者数上限
                                BillInMax[BillIndex] = KentikuInMax[KentikuPointIndex[TPoint]];

                                // 売上
                                BillRieki[BillIndex] = 0;

                                // 建物数
                                KentikuNumber[BillKentiku[BillIndex]]++;

                                // 来客
                                BillRaikyaku[BillIndex] = 0;

                                // 集客
                                BillMast[BillIndex] = 0;

                                // ｵｰﾅｰ待ち時間
                                BillWaitMax[BillIndex] = 0;

                                // 作物ｲﾝﾃﾞｯｸｽ
                                BillPlantIndex[BillIndex] = 0;

                                // 作物栽培ｽﾃｯﾌﾟ
                                BillPlantStep[BillIndex] = 0;

                                // 時間
                                BillTime[BillIndex] = 0;

                                // 架設表示状態
                                BillKaziMode[BillIndex] = 0;

                                // 架設表示：点滅用
                                BillKaziTime[BillIndex] = 0;

                                // 架設表示：枠だけか、中まで塗りつぶしか
                                BillKaziPower[BillIndex] = 0;

                                // 出会い
                                BillMeet[BillIndex] = 0;

                                // 高さ上げ
                                BillUpKokudaka[BillIndex] = 0;

                                // 安売りタイプ
                                BillUpHanbai[BillIndex] = 0;

                                // 安売り情報
                                for (i = 0; i < BillUpPara[0].Length; i++)
                                {
                                    BillUpPara[BillIndex][i] = 0;
                                }

                                // 成長度
                                BillSeichoNow[BillIndex] = 0;
                                // The growth maximum comes from the kind's table at its current
                                // KentikuLevel, so that level must be at least 1. A table value of
                                // 0 is stored as 1.
                                BillSeichoMax[BillIndex] = (short)KentikuSeichoMax[KentikuPointIndex[TPoint]][KentikuLevel[KentikuPointIndex[TPoint]] - 1];
                                if (BillSeichoMax[BillIndex] == 0)
                                {
                                    BillSeichoMax[BillIndex] = 1;
                                }

                                // 畑の状態
                                for (i = 0; i < BillPlantKakoIndex[0].Length; i++)
                                {
                                    // Field history entries are set to -1 rather than 0.
                                    BillPlantKakoIndex[BillIndex][i] = -1;
                                    BillPlantKakoNedan[BillIndex][i] = -1;
                                }

                                // 植えてある作物
                                BillPlantMost[BillIndex] = 0;
                                BillPlantTime[BillIndex] = 0;
                                BillPlantNedan[BillIndex] = 0;

                                // 会社からの依頼
                                if (KaishaPListNew[KentikuPoint[BillKentiku[BillIndex]]] == 0)
                                {
                                    if (TKansei == 1)
                                    {
                                        KaishaPListNew[KentikuPoint[BillKentiku[BillIndex]]] = 1;
                                    }
                                }

                                // 吹き出し状態チェック
                                for (i = 0; i < ObjecFukidasiTime[ObjecIndex].Length; i++)
                                {
                                    // The main object's bubble arrays are cleared for the new
                                    // building.
                                    ObjecFukidasiTime[ObjecIndex][i] = 0;
                                    ObjecFukidasiIndex[ObjecIndex][i] = 0;
                                    ObjecFukidasiPlus[ObjecIndex][i] = 0;
                                }

                                // オブジェクト番号
                                BillObjec[BillIndex] = (short)ObjecIndex;

                                // 画像ｲﾝﾃﾞｯｸｽ
                                BillGraph[BillIndex] = (short)KentikuGraph[KentikuPointIndex[TPoint]];

                                // 工事時間
                                if (KentikuKouziTime[KentikuPointIndex[TPoint]] == 0 || TKansei == 1)
                                {
                                    BillKouzi[BillIndex] = 1;
                                    BillTime[BillIndex] = 1000;
                                }
                                else
                                {
                                    BillKouzi[BillIndex] = 3;
                                    BillTime[BillIndex] = 0;
                                }

                                // Only here are the real object flags written; until now the slots
                                // were marked only in the temporary copy.
                                ObjecEnabled[ObjecIndex] = 1;
                                ObjecVisible[ObjecIndex] = 1;
                                ObjecTakasa[ObjecIndex] = 0;
                                ObjecBill[ObjecIndex] = (short)BillIndex;
                                // MapCheck uses this flip to swap which direction set the building
                                // lets through. It is copied to every extra object.
                                ObjecHanten[ObjecIndex] = (sbyte)THanten;

                                // オブジェクト=表示用
                                ObjecKentiku[ObjecIndex] = KentikuPointIndex[TPoint];  //建物番号
                                ObjecSyurui[ObjecIndex] = 2;

                                int tsub = 0;

                                // 建物を追加
                                BillPlusObjecMax[BillIndex] = 0;
                                // Shape 1 and 2 kinds take tobojec[1] as a hidden extra object of
                                // kind 2, like the main object, before SetBillKouzi runs. The
                                // remaining extras added later get kind 1.
                                if (KentikuKatati[KentikuPointIndex[TPoint]] == 1 || KentikuKatati[KentikuPointIndex[TPoint]] == 2)
                                {
                                    // tsub is one past the current extra count, because tobojec[0]
                                    // already holds the main object.
                                    tsub = BillPlusObjecMax[BillIndex] + 1;
                                    BillPlusObjec[BillIndex][(int)BillPlusObjecMax[BillIndex]] = (short)tobojec[tsub];
                                    BillPlusObjecMax[BillIndex]++;

                                    ObjecEnabled[tobojec[tsub]] = 1;
                                    ObjecHanten[tobojec[tsub]] = ObjecHanten[ObjecIndex];
                                    ObjecVisible[tobojec[tsub]] = 0;
                                    ObjecKentiku[tobojec[tsub]] = KentikuPointIndex[TPoint];
                                    ObjecSyurui[tobojec[tsub]] = 2;
                                    ObjecBill[tobojec[tsub]] = (short)BillIndex;
                                }

                                SetBillKouzi(BillIndex);

                                if (pcnt > 1)
                                {
                                    // The loop counter and BillPlusObjecMax rise together, so this
                                    // adds pcnt - 1 - BillPlusObjecMax hidden kind-1 objects, each
                                    // taking the next reserved slot. Example: shape 1 with pcnt 3
                                    // already has one extra, so i runs once and adds tobojec[2].
                                    // Shape 0 with pcnt 2 adds tobojec[1] here.
                                    for (i = BillPlusObjecMax[BillIndex]; i < pcnt - 1; i++)
                                    {
                                        tsub = BillPlusObjecMax[BillIndex] + 1;
                                        BillPlusObjec[BillIndex][(int)BillPlusObjecMax[BillIndex]] = (short)tobojec[tsub];
                                        BillPlusObjecMax[BillIndex]++;

                                        ObjecEnabled[tobojec[tsub]] = 1;
                                        ObjecHanten[tobojec[tsub]] = ObjecHanten[ObjecIndex];
                                        ObjecVisible[tobojec[tsub]] = 0;
                                        ObjecKentiku[tobojec[tsub]] = KentikuPointIndex[TPoint];
                                        ObjecSyurui[tobojec[tsub]] = 1;
                                        ObjecBill[tobojec[tsub]] = (short)BillIndex;
                                    }
                                }

                                // オブジェクトの最大値再確認
                                for (i = 0; i < ObjecEnabled.Length; i++)
                                {
                                    // ObjecMax is recomputed over the whole array as one past the
                                    // highest enabled slot, so it can also shrink when higher
                                    // slots were freed earlier.
                                    if (ObjecEnabled[i] > 0)
                                    {
                                        ObjecMax = i + 1;
                                    }
                                }

                                // BillMax only grows, staying one past the highest slot ever used;
                                // the list rebuild below scans up to it.
                                if (BillIndex + 1 > BillMax)
                                {
                                    BillMax = BillIndex + 1;
                                }

                                // マップ
                                MapIndex[TX][TY] = 3;
                                // MapIndex 3 marks a building tile and MapData holds its slot. The
                                // footprint extends from the anchor toward lower coordinates:
                                // shape 1 adds (TX-1, TY), shape 2 adds (TX, TY-1), and shape 3
                                // fills the 2x2 block from (TX-1, TY-1) to (TX, TY). A tile
                                // outside the arrays raises an exception that the catch below
                                // reports.
                                MapData[TX][TY] = (short)BillIndex;

                                if (KentikuKatati[BillKentiku[BillIndex]] == 1)
                                {
                                    MapIndex[TX - 1][TY] = 3;
                                    MapData[TX - 1][TY] = (short)BillIndex;
                                }
                                else if (KentikuKatati[BillKentiku[BillIndex]] == 2)
                                {
                                    MapIndex[TX][TY - 1] = 3;
                                    MapData[TX][TY - 1] = (short)BillIndex;
                                }
                                else if (KentikuKatati[BillKentiku[BillIndex]] == 3)
                                {
                                    MapIndex[TX - 1][TY] = 3;
                                    MapData[TX - 1][TY] = (short)BillIndex;
                                    MapIndex[TX][TY - 1] = 3;
                                    MapData[TX][TY - 1] = (short)BillIndex;
                                    MapIndex[TX - 1][TY - 1] = 3;
                                    MapData[TX - 1][TY - 1] = (short)BillIndex;
                                }

                                if (tmode == 1)
                                {
                                    // 住人をﾏｯﾌﾟに出現
                                    int thuman = AddHuman(ZyuminPoint[tzyumin], 0, BillIndex);
                                    // The resident was added through AddHuman with its ZyuminPoint
                                    // and this slot as home. The arrival event is queued only once
                                    // TownStart is nonzero, MainMode is 0 and AddHuman returned a
                                    // valid index.
                                    if (TownStart != 0 && MainMode == 0)
                                    {
                                        if (thuman >= 0)
                                        {
                                            AddEvent(2, thuman, 0);
                                        }
                                    }
                                }
                                // Skips the failure messages and the ret = -1 reset.
                                goto info;
                            }
                        }
                    }
                    // 建物データを足りない
                    if (TMode == 0)
                    {
                        // Messages are shown only in mode 0 and are checked in order: no free
                        // building slot, then too few object slots. Otherwise a generic failure is
                        // shown, which covers a missing human slot or resident.
                        if (BillIndex < 0)
                        {
                            AddMessage(1, 0, "これ以上建物を追加できません");
                        }
                        else if (opcnt < pcnt)
                        {
                            AddMessage(1, 0, "ｵﾌﾞｼﾞｪｸﾄ数の限界です");
                        }
                        else
                        {
                            AddMessage(1, 0, "建築失敗");
                        }
                    }
                    ret = -1;
                    // Mode 2 repeats the success test and returns the slot a real placement would
                    // take.
                    if (TMode == 2)
                    {
                        if (BillIndex >= 0 && opcnt >= pcnt)
                        {
                            if (tmode == 0 || (tmode == 1 && HumanIndex >= 0 && tzyumin >= 0))
                            {
                                ret = BillIndex;
                            }
                        }
                    }

                info:
                    ObjecRefresh = 1;
                }
                else if (TMode == 1 || TMode == 3)
                {
                    // ビル解体

                    // ﾏｯﾌﾟ上の0-15のｲﾝﾃﾞｯｸｽから建物ｲﾝﾃﾞｯｸｽを引き出す
                    BillIndex = -1;
                    // Every tile of a multi-tile building leads to the same slot, because
                    // placement wrote it into each footprint tile. A tile without MapIndex 3
                    // leaves BillIndex -1, and nothing is removed.
                    if (MapIndex[TX][TY] == 3)
                    {
                        BillIndex = MapData[TX][TY];
                    }

                    // 建物が存在するなら
                    if (BillIndex >= 0)
                    {
                        // Anchor and shape come from the stored building rather than TX/TY, so the
                        // fence pass covers the full footprint even when a non-anchor tile was
                        // passed.
                        tx = BillPointX[BillIndex];
                        ty = BillPointY[BillIndex];
                        tkatati = KentikuKatati[BillKentiku[BillIndex]];

                        // 住人を消す
                        for (i = 0; i < HumanMax; i++)
                        {
                            // Every enabled human below HumanMax whose home is this slot is
                            // removed with DelHuman.
                            if (HumanEnabled[i] > 0)
                            {
                                if (HumanHome[i] == BillIndex)
                                {
                                    DelHuman(i);
                                }
                            }
                        }

                        // 建物を消す
                        if (BillPlusObjecMax[BillIndex] > 0)
                        {
                            // Extra objects are freed and their bubble arrays cleared; their count
                            // is then reset to 0.
                            for (i = 0; i < BillPlusObjecMax[BillIndex]; i++)
                            {
                                ObjecEnabled[BillPlusObjec[BillIndex][i]] = 0;

                                // 吹き出し状態初期化
                                for (j = 0; j < ObjecFukidasiTime[BillPlusObjec[BillIndex][i]].Length; j++)
                                {
                                    ObjecFukidasiTime[BillPlusObjec[BillIndex][i]][j] = 0;
                                    ObjecFukidasiIndex[BillPlusObjec[BillIndex][i]][j] = 0;
                                    ObjecFukidasiPlus[BillPlusObjec[BillIndex][i]][j] = 0;
                                }
                            }
                        }
                        BillPlusObjecMax[BillIndex] = 0;

                        // 吹き出し状態初期化
                        for (i = 0; i < ObjecFukidasiTime[BillObjec[BillIndex]].Length; i++)
                        {
                            ObjecFukidasiTime[BillObjec[BillIndex]][i] = 0;
                            ObjecFukidasiIndex[BillObjec[BillIndex]][i] = 0;
                            ObjecFukidasiPlus[BillObjec[BillIndex]][i] = 0;
                        }

                        // The cleared footprint mirrors placement, using the stored anchor. Each
                        // tile gets MapIndex 0 and MapData 1.
                        MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex]] = 0;
                        MapData[BillPointX[BillIndex]][BillPointY[BillIndex]] = 1;
                        if (KentikuKatati[BillKentiku[BillIndex]] == 1)
                        {
                            MapIndex[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 0;
                            MapData[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 1;
                        }
                        else if (KentikuKatati[BillKentiku[BillIndex]] == 2)
                        {
                            MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 0;
                            MapData[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 1;
                        }
                        else if (KentikuKatati[BillKentiku[BillIndex]] == 3)
                        {
                            MapIndex[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 0;
                            MapData[BillPointX[BillIndex] - 1][BillPointY[BillIndex]] = 1;
                            MapIndex[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 0;
                            MapData[BillPointX[BillIndex]][BillPointY[BillIndex] - 1] = 1;
                            MapIndex[BillPointX[BillIndex] - 1][BillPointY[BillIndex] - 1] = 0;
                            MapData[BillPointX[BillIndex] - 1][BillPointY[BillIndex] - 1] = 1;
                        }

                        // Freeing the main object and the slot lets the first-free scans in
                        // placement reuse them. BillMax, ObjecMax and KentikuNumber are left
                        // unchanged.
                        ObjecEnabled[BillObjec[BillIndex]] = 0;
                        BillEnabled[BillIndex] = 0;
                    }
                }

                // Fences are refreshed after placement, after a failed mode-0 attempt and after
                // removal, but not in mode 2 or when TKansei is nonzero. They cover the same tiles
                // as the footprint, using tx, ty and tkatati.
                if (TMode != 2)
                {
                    if (TKansei == 0)
                    {
                        SimFence(tx, ty, 0, 0);
                        if (tkatati == 1)
                        {
                            SimFence(tx - 1, ty, 0, 0);
                        }
                        else if (tkatati == 2)
                        {
                            SimFence(tx, ty - 1, 0, 0);
                        }
                        else if (tkatati == 3)
                        {
                            SimFence(tx - 1, ty, 0, 0);
                            SimFence(tx, ty - 1, 0, 0);
                            SimFence(tx - 1, ty - 1, 0, 0);
                        }
                    }
                }

                // The group lists are rebuilt from scratch on every call, whatever the mode or
                // outcome. Counts are cleared, then each slot below BillMax with BillEnabled 1 is
                // appended, in ascending order, to the list of its kind's KentikuPoint. Example:
                // enabled slots 0 and 2 in one group give that list {0, 2} with count 2.
                for (i = 0; i < KaishaPListMax.Length; i++)
                {
                    KaishaPListMax[i] = 0;
                }
                for (i = 0; i < BillMax; i++)
                {
                    if (BillEnabled[i] == 1)
                    {
                        KaishaPList[KentikuPoint[BillKentiku[i]]][(int)KaishaPListMax[KentikuPoint[BillKentiku[i]]]] = (short)i;
                        KaishaPListMax[KentikuPoint[BillKentiku[i]]]++;
                    }
                }

            // エラートラップ
            }
            catch (Exception ex)
            {
                // Any exception is printed and swallowed; the return value is whatever ret held
                // when it was thrown.
                Print("SimKentｴﾗｰ" + ex.ToString());
            }

            return ret;
        }

        // 建物の状態を使用中にする
        public void SimChange(int TBillIndex, int TKentikuIndex)
        {
            // Switches an existing building to another kind index and restarts it with BillKouzi 3
            // and BillTime 0, which MapCheck treats as impassable. The graphic is taken from the
            // new kind. SetBillKouzi, the refresh flag and a bubble on the building's main object
            // follow.
            BillKentiku[TBillIndex] = (short)TKentikuIndex;
            BillKouzi[TBillIndex] = 3;
            BillTime[TBillIndex] = 0;
            BillGraph[TBillIndex] = (short)KentikuGraph[BillKentiku[TBillIndex]];

            SetBillKouzi(TBillIndex);

            ObjecRefresh = 1;

            CallFuki(0, 11, 1, 50, BillObjec[TBillIndex]);
        }

        public int MapCheck(int x, int y, int x2, int y2, int TMode)
        {
            // Uses TDirect 0 and TGoal 0. In the full overload, TDirect 0 belongs to both
            // direction sets.
            return MapCheck(x, y, x2, y2, TMode, 0, 0);
        }
        public int MapCheck(int x, int y, int x2, int y2, int TMode, int TDirect)
        {
            // Uses TGoal 0.
            return MapCheck(x, y, x2, y2, TMode, TDirect, 0);
        }

        // マップ上の行き来チェック		TMode:    0=歩行者   1=乗り物      TDirect:   0=移動          1=追加         3=移動前にもう一度
        //                                                      上              左              右
        public int MapCheck(int x, int y, int x2, int y2, int TMode, int TDirect, int TGoal)
        {
            // Returns 1 if moving from (x, y) to (x2, y2) is allowed, else 0. ret is only ever set
            // to 1, so any matching rule allows the move. Both tiles must lie inside the map
            // arrays. A building tile (MapIndex 3) counts only while its BillKouzi is 0. Only
            // TMode 1 may enter MapIndex 2 tiles, except when starting on one.
            int ret = 0;

            // From tiles 0 and 1 the rules are identical. Tile 1 is always entered and tile 2 only
            // with TMode 1. A building is entered only if TGoal is 1 or its pass-through set
            // contains TDirect.
            if (MapIndex[x][y] == 0)
            {
                // 道を進む
                if (MapIndex[x2][y2] == 1)
                {
                    ret = 1;
                }
                if (MapIndex[x2][y2] == 2)
                {
                    if (TMode == 1)
                    {
                        ret = 1;
                    }
                }
                if (MapIndex[x2][y2] == 3)
                {
                    // MapData of a building tile holds its slot, which is used to look up
                    // BillKouzi, kind and main-object flip.
                    if (BillKouzi[MapData[x2][y2]] == 0)
                    {
                        if (TGoal == 1)
                        {
                            ret = 1;
                        }
                        else
                        {
                            // オブジェクトの上を進む・・・人が通っていいかどうか
                            if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                            {
                                // Set A is KentikuNukemiti 1 unflipped or 2 flipped, and accepts
                                // TDirect 0, 2 or 4. Set B is 2 unflipped or 1 flipped, and
                                // accepts 0, 1 or 3. Example: KentikuNukemiti 1 with ObjecHanten 1
                                // is in set B, so TDirect 3 passes and 2 does not. KentikuNukemiti
                                // 0 is in neither set.
                                if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                                {
                                    ret = 1;
                                }
                            }
                            if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                            {
                                if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                                {
                                    ret = 1;
                                }
                            }
                        }
                    }
                }
            }
            else if (MapIndex[x][y] == 1)
            {
                // 他から道への移動なのでOk
                if (MapIndex[x2][y2] == 1)
                {
                    ret = 1;
                }
                if (MapIndex[x2][y2] == 2)
                {
                    if (TMode == 1)
                    {
                        ret = 1;
                    }
                }
                if (MapIndex[x2][y2] == 3)
                {
                    if (BillKouzi[MapData[x2][y2]] == 0)
                    {
                        if (TGoal == 1)
                        {
                            ret = 1;
                        }
                        else
                        {
                            // オブジェクトの上を進む・・・人が通っていいかどうか
                            if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                            {
                                if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                                {
                                    ret = 1;
                                }
                            }
                            if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                            {
                                if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                                {
                                    ret = 1;
                                }
                            }
                        }
                    }
                }
            }
            else if (MapIndex[x][y] == 2)
            {
                // ﾊﾟｲﾌﾟ
                    // 道へ
                if (MapIndex[x2][y2] == 1)
                {
                    // From tile 2, tiles 1 and 2 are entered whatever TMode is; buildings follow
                    // the same set rule as above.
                    ret = 1;
                }
                    // ﾊﾟｲﾌﾟから
                if (MapIndex[x2][y2] == 2)
                {
                    ret = 1;
                }
                if (MapIndex[x2][y2] == 3)
                {
                    if (BillKouzi[MapData[x2][y2]] == 0)
                    {
                        if (TGoal == 1)
                        {
                            ret = 1;
                        }
                        else
                        {
                            // オブジェクトの上を進む・・・人が通っていいかどうか
                            if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                            {
                                if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                                {
                                    ret = 1;
                                }
                            }
                            if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                            {
                                if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                                {
                                    ret = 1;
                                }
                            }
                        }
                    }
                }
            }
            else if (MapIndex[x][y] == 3)
            {
                // Leaving a building requires its own BillKouzi to be 0; otherwise the result
                // stays 0.
                if (BillKouzi[MapData[x][y]] == 0)
                {
                    // A building with KentikuNukemiti 0 can be left in any direction: to tile 1,
                    // to tile 2 with TMode 1, or onto another building only through that
                    // building's set, since TGoal is not consulted in this branch.
                    if (KentikuNukemiti[BillKentiku[MapData[x][y]]] == 0)
                    {
                        // 道へ
                        if (MapIndex[x2][y2] == 1)
                        {
                            ret = 1;
                        }
                        if (MapIndex[x2][y2] == 2)
                        {
                            if (TMode == 1)
                            {
                                ret = 1;
                            }
                        }
                        if (MapIndex[x2][y2] == 3)
                        {
                            if (BillKouzi[MapData[x2][y2]] == 0)
                            {
                                // オブジェクトの上を進む・・・人が通っていいかどうか
                                if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                                {
                                    if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                                    {
                                        ret = 1;
                                    }
                                }
                                if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                                {
                                    if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                                    {
                                        ret = 1;
                                    }
                                }
                            }
                        }
                    }
                    // A set A building can only be left with TDirect 0, 2 or 4: to tile 1, to tile
                    // 2 with TMode 1, or onto another building when TGoal is 1 or that building is
                    // also in set A. Example: two neighbouring set A buildings connect with
                    // TDirect 2 but not with TDirect 1.
                    if ((KentikuNukemiti[BillKentiku[MapData[x][y]]] == 1 && ObjecHanten[BillObjec[MapData[x][y]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x][y]]] == 2 && ObjecHanten[BillObjec[MapData[x][y]]] == 1))
                    {
                        // 道へ
                        if (MapIndex[x2][y2] == 1)
                        {
                            if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                            {
                                ret = 1;
                            }
                        }
                        // ﾊﾟｲﾌﾟへ
                        if (MapIndex[x2][y2] == 2)
                        {
                            if (TMode == 1)
                            {
                                if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                                {
                                    ret = 1;
                                }
                            }
                        }
                        if (MapIndex[x2][y2] == 3)
                        {
                            if (TDirect == 0 || TDirect == 2 || TDirect == 4)
                            {
                                if (TGoal == 1)
                                {
                                    ret = 1;
                                }
                                else if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                                {
                                    ret = 1;
                                }
                            }
                        }
                    }
                    // Set B mirrors the rule above, with TDirect 0, 1 or 3 and a destination
                    // building also in set B.
                    if ((KentikuNukemiti[BillKentiku[MapData[x][y]]] == 2 && ObjecHanten[BillObjec[MapData[x][y]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x][y]]] == 1 && ObjecHanten[BillObjec[MapData[x][y]]] == 1))
                    {
                        // 道へ
                        if (MapIndex[x2][y2] == 1)
                        {
                            if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                            {
                                ret = 1;
                            }
                        }
                        // ﾊﾟｲﾌﾟへ
                        if (MapIndex[x2][y2] == 2)
                        {
                            if (TMode == 1)
                            {
                                if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                                {
                                    ret = 1;
                                }
                            }
                        }
                        if (MapIndex[x2][y2] == 3)
                        {
                            if (TDirect == 0 || TDirect == 1 || TDirect == 3)
                            {
                                if (TGoal == 1)
                                {
                                    ret = 1;
                                }
                                else if ((KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 2 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 0) || (KentikuNukemiti[BillKentiku[MapData[x2][y2]]] == 1 && ObjecHanten[BillObjec[MapData[x2][y2]]] == 1))
                                {
                                    ret = 1;
                                }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        // 住人がﾊﾟｲﾌﾟ上を通ってもいいか
        public int HumanRoadMode(int t)
        {
            // Returns 1 for human t only when HumanKigae[t] is 1 and SchoolCar[2] or SchoolCar[4]
            // is 1; otherwise returns 0. t must be a valid human index.
            int ret = 0;

            // 買い物
            if (HumanKigae[t] == 1)
            {
                // どこかへ行く
                if (SchoolCar[2] == 1)
                {
                    ret = 1;
                }
                if (SchoolCar[4] == 1)
                {
                    ret = 1;
                }
            }
            return ret;

        }


    }
}
