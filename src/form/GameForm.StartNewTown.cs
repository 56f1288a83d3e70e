/*
 * Starts a new town. The choices made on the new-game screen are kept across NewGamePara, and the
 * time, town, events, finances and object lists are reset to opening values. The chosen terrain is
 * then decoded from MapFieldData, and the building type with mode 9 is placed at that map's
 * MapFieldCastle site, where the pointer and camera are also centred. MapFieldIndex selects from
 * both tables, so they must keep the same length and order.
 */
namespace form
{
    public partial class GameForm : MyFormBase
    {
        // マップの地形 (整地データダンプと同じ形式: "横,縦,値,個数,..._" を MapIndex, MapData, MapTakasa の順に)
        static readonly string[] MapFieldData = new string[]
        {
            // 川のある平地
            "28,28,0,60,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,1,1,19,0,6,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,26,2,2,0,78_"
            + "28,28,1,60,0,2,1,16,20,1,1,9,0,2,1,14,20,5,1,7,0,2,1,14,20,5,1,7,0,2,1,13,20,7,1,6,0,2,1,14,20,5,1,7,0,2,1,14,20,5,1,7,0,2,1,16,20,1,1,9,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,26,0,2,1,1,61,19,1,6,0,2,1,26,0,2,1,2,21,1,1,14,20,1,1,8,0,2,1,1,21,3,1,12,20,3,1,7,0,2,21,5,1,10,20,5,1,6,0,2,1,1,21,3,1,12,20,3,1,7,0,2,1,2,21,1,1,14,20,1,1,60_"
            + "28,28,0,784_",
            // 池のある盆地
            "30,30,0,170,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,16,2,3,0,10,1,1,0,15,2,5,0,9,1,1,0,15,2,5,0,9,1,1,0,15,2,5,0,9,1,1,0,16,2,3,0,10,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,29,1,1,0,69_"
            + "30,30,1,65,20,1,1,27,20,5,1,16,20,1,1,8,20,5,1,15,20,3,1,6,20,7,1,11,60,1,1,1,20,5,1,6,20,5,1,12,60,1,1,2,20,3,1,7,20,5,1,12,60,1,1,3,20,1,1,10,20,1,1,14,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,29,60,1,1,16,0,3,1,10,60,1,1,15,0,5,1,9,60,1,1,15,0,5,1,9,60,1,1,4,21,1,1,10,0,5,1,9,60,1,1,2,21,5,1,9,0,3,1,10,60,1,1,2,21,5,1,22,60,1,1,1,21,6,1,22,60,1,1,2,21,5,1,22,60,1,1,2,21,5,1,22,60,1,1,4,21,1,1,64_"
            + "30,30,0,900_",
            // 海辺
            "32,32,0,675,1,26,0,101,2,28,0,4,2,28,0,4,2,28,0,4,2,28,0,4,2,28,0,66_"
            + "32,32,1,69,20,1,1,29,20,5,1,18,21,1,1,8,20,5,1,16,21,5,1,5,20,7,1,15,21,5,1,6,20,5,1,15,21,7,1,5,20,5,1,16,21,5,1,8,20,1,1,18,21,5,1,29,21,1,1,105,20,1,1,30,20,3,1,28,20,5,1,28,20,3,1,30,20,1,1,126,61,26,1,101,0,28,1,4,0,28,1,4,0,28,1,4,0,28,1,4,0,28,1,66_"
            + "32,32,0,1024_",
        };

        // お城の予定地の場所 (マップごと)
        static readonly int[][] MapFieldCastle = new int[][]
        {
            new int[] { 14, 13 },
            new int[] { 15, 14 },
            new int[] { 16, 14 },
        };

        // 新しい町を始める
        public static void StartNewTown()
        {
            int i;
            int j;

            // ニューゲーム画面で決めたもの
            string townName = TownName;
            int mapField = MapFieldIndex;
            string ryosyuName = ZyuminName[0];
            sbyte ryosyuFace = ZyuminFace[0];
            sbyte ryosyuSeibetu = ZyuminSeibetu[0];

            // 建物・住民・職業などを登録時の状態に戻す
            NewGamePara();

            // These values are restored after NewGamePara so its reset does not lose the town
            // name, map, lord's name, face and gender chosen on the new-game screen.
            TownName = townName;
            MapFieldIndex = mapField;
            ZyuminName[0] = ryosyuName;
            ZyuminFace[0] = ryosyuFace;
            ZyuminSeibetu[0] = ryosyuSeibetu;

            //---------- 時間 (1年目 4月 1週)
            TimeDay = 12;
            TimeHour = 0;
            GameClear = 0;
            GameSpeed = 0;
            SetDrawAlpha = 1;
            SetDrawWall = 1;
            PointingDevicePower = 0;

            //---------- 町
            TownStar = 1;
            TownZisinIndex = 0;
            TownZisinTime = 0;
            TownKenMax = 0;
            TownKokudakaKiso = 0;
            TownHisyoGraph = 0;
            TownGokigen = 0;
            for (i = 0; i < TownRank.Length; i++)
            {
                TownRank[i] = 101;
            }
            for (i = 0; i < TownKakoKokudaka.Length; i++)
            {
                TownKakoKokudaka[i] = 0;
                TownKakoUriage[i] = 0;
            }
            for (i = 0; i < SaigaiWeek.Length; i++)
            {
                SaigaiWeek[i] = 0;
            }
            for (i = 0; i < SchoolCar.Length; i++)
            {
                SchoolCar[i] = 0;
            }
            for (i = 0; i < KenkyuPoint.Length; i++)
            {
                KenkyuPoint[i] = 0;
            }

            //---------- 鳥 (空いていれば次の更新で飛んでくる)
            BirdMax = 3;
            for (i = 0; i < BirdEnabled.Length; i++)
            {
                BirdEnabled[i] = 0;
                BirdMode[i] = 0;
            }

            //---------- 雲 (画面の外に置いておくと次の更新で流れてくる)
            for (i = 0; i < CloudX.Length; i++)
            {
                CloudX[i] = -100000;
                CloudY[i] = 0;
                CloudCX[i] = 0;
                CloudCY[i] = 0;
                CloudWX[i] = 0;
                CloudWY[i] = 0;
                CloudRain[i] = 0;
                CloudTakasaY[i] = 0;
            }

            //---------- ヘルプ・ニュース・イベント
            for (i = 0; i < HelpTalk.Length; i++)
            {
                HelpTalk[i] = 0;
            }
            for (i = 0; i < NewsTalk.Length; i++)
            {
                NewsTalk[i] = 0;
            }
            for (i = 0; i < EventCall.Length; i++)
            {
                EventCall[i] = 0;
            }
            for (i = 0; i < EventDayCall.Length; i++)
            {
                EventDayCall[i] = 0;
            }
            for (i = 0; i < EventMonthCall.Length; i++)
            {
                EventMonthCall[i] = 0;
            }
            for (i = 0; i < EventYearCall.Length; i++)
            {
                EventYearCall[i] = 0;
            }
            EventMax = 0;
            for (i = 0; i < EventMode.Length; i++)
            {
                EventMode[i] = 0;
                EventTemp[i] = 0;
                EventTemp2[i] = 0;
            }

            //---------- 資金・収支
            Shikin = 2000;
            for (i = 0; i < SyusiList.Length; i++)
            {
                // Only the first two sub-arrays of each SyusiList row are cleared, three values in
                // each.
                for (j = 0; j < 2; j++)
                {
                    SyusiList[i][j][0] = 0;
                    SyusiList[i][j][1] = 0;
                    SyusiList[i][j][2] = 0;
                }
            }

            //---------- 建物の種類
            for (i = 0; i < KentikuMax; i++)
            {
                // These loops run to KentikuMax rather than to each array's length, so only the
                // first KentikuMax entries are cleared.
                KentikuNumber[i] = 0;
                KentikuTimeKenkyu[i] = 0;
                KentikuRieki[i] = 0;
                KentikuSyukaku[i] = 0;
                KentikuUse[i] = 0;
            }
            for (i = 0; i < KaishaPListNew.Length; i++)
            {
                KaishaPListNew[i] = 0;
            }

            //---------- 建物・人間・オブジェクト・集まり・行列
            BillMax = 0;
            BillIndex = 0;
            for (i = 0; i < BillEnabled.Length; i++)
            {
                BillEnabled[i] = 0;
            }
            HumanMax = 0;
            HumanIndex = 0;
            for (i = 0; i < HumanEnabled.Length; i++)
            {
                HumanEnabled[i] = 0;
            }
            ObjecMax = 0;
            for (i = 0; i < ObjecEnabled.Length; i++)
            {
                ObjecEnabled[i] = 0;
            }
            for (i = 0; i < MeetEnabled.Length; i++)
            {
                MeetEnabled[i] = 0;
            }
            for (i = 0; i < GyoretuEnabled.Length; i++)
            {
                GyoretuEnabled[i] = 0;
            }

            //---------- 旅行
            for (i = 0; i < RyokoMax; i++)
            {
                RyokoVisit[i] = 0;
                RyokoWait[i] = 0;
                RyokoDay[i] = 0;
                RyokoManzokuNow[i] = 0;
            }

            //---------- 移住 (最初の転入候補)
            IzyuTime = 0;
            IzyuJobIndex = -1;
            IzyuZyuminIndex = -1;
            for (i = 0; i < IzyuList.Length; i++)
            {
                IzyuList[i] = 0;
            }
            for (i = 0; i < 4; i++)
            {
                // The whole list is cleared first, so afterwards only entries 0 to 3 are 1; this
                // requires IzyuList to hold at least four entries.
                IzyuList[i] = 1;
            }

            //---------- 名産・工芸・道具・専門
            for (i = 0; i < MeisanMax; i++)
            {
                MeisanHave[i] = 0;
            }
            for (i = 0; i < KougeiMax; i++)
            {
                KougeiLevel[i] = 0;
                KougeiHave[i] = 0;
            }
            for (i = 0; i < ItemMax; i++)
            {
                ItemHave[i] = 0;
            }
            for (i = 0; i < SenmonPointList.Length; i++)
            {
                SenmonPointList[i] = 0;
            }

            //---------- マップ
            string[] layer = MapFieldData[MapFieldIndex].Split('_');
            // Splitting on '_' gives the three layers plus an empty tail after the final '_',
            // which the l < 3 loop never reads.
            for (int l = 0; l < 3; l++)
            {
                // Each layer holds the width, the height, then value-and-run-length pairs whose
                // runs must add up to width times height. For example, "28,28,0,784" fills all 784
                // cells with 0.
                string[] v = layer[l].Split(',');
                // Every layer rewrites MapMaxX and MapMaxY, so the last layer's size is the one
                // kept. The map arrays are not resized here and must already be large enough.
                MapMaxX = int.Parse(v[0]);
                MapMaxY = int.Parse(v[1]);
                // p starts after the width and height. ku counts the cells left in the current
                // run, and a new value-and-count pair is read whenever it reaches 0.
                int p = 2;
                int sz = 0;
                int ku = 0;
                // Cells are filled row by row, x fastest, into arrays indexed [x][y], and a run
                // may carry across rows. With width 28, the run "0,60" covers row 0, row 1 and the
                // first 4 cells of row 2.
                for (i = 0; i < MapMaxY; i++)
                {
                    for (j = 0; j < MapMaxX; j++)
                    {
                        if (ku == 0)
                        {
                            sz = int.Parse(v[p]);
                            ku = int.Parse(v[p + 1]);
                            p += 2;
                        }
                        ku--;
                        // Layer 0 goes to MapIndex as sbyte, layer 1 to MapData as short, and
                        // layer 2 to MapTakasa as sbyte.
                        if (l == 0)
                        {
                            MapIndex[j][i] = (sbyte)sz;
                        }
                        else if (l == 1)
                        {
                            MapData[j][i] = (short)sz;
                        }
                        else
                        {
                            MapTakasa[j][i] = (sbyte)sz;
                        }
                    }
                }
            }

            //---------- 最初の建物 (お城の予定地)
            TownStart = 0;
            int castleX = MapFieldCastle[MapFieldIndex][0];
            int castleY = MapFieldCastle[MapFieldIndex][1];
            // The first building type whose KentikuMode is 9 is built at the castle site; the
            // break skips any later type with the same mode.
            for (i = 0; i < KentikuMax; i++)
            {
                if (KentikuMode[i] == 9)
                {
                    SimKentiku(KentikuPoint[i], castleX, castleY, 0, 1, 0);
                    break;
                }
            }

            //---------- カメラとカーソル (お城の予定地を中心に)
            PointerMode = 0;
            PointerIndex = 0;
            PointerTime = 0;
            PointerObjec = -1;
            PointerBill = -1;
            HosokuTime = 0;
            // Tile coordinates are turned into pointer coordinates: each step in X adds 30 across
            // and 15 down, and each step in Y subtracts 30 across and adds 15 down. For castle
            // (14,13), X = 420 - 390 + 30 = 60 and Y = 210 + 195 + 15 = 420.
            PointerX = castleX * 30 - castleY * 30 + 30;
            PointerY = castleX * 15 + castleY * 15 + 15;
            PointerZenkaiX = PointerX;
            PointerZenkaiY = PointerY;
            CameraControl();
            PointX = castleX;
            PointY = castleY;

            //---------- 画面 (ロード時と同じ準備)
            MessageTime = 0;
            MessageWaitTime = 0;
            MapDrawFlag = 0;
            SeadonChange();
            CheckTown();
            ObjecRefresh = 1;
            SoundPlay(0, -1);
            SerchSenmon2(1);
            ModeForm = 0;
            ModeMenu = 0;
            MainMode = 0;
        }
    }
}
