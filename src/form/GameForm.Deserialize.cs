/*
 * Rebuilds the whole saved game state from a stream by reading values in one fixed order into
 * static fields and arrays. It also holds small view helpers: a pulsing fill for touch highlights,
 * zoom limits and scale changes, and a hit test that maps a touch to an isometric map cell. Counts
 * read early in the stream, such as MapMaxX, KentikuMax, BillMax and HumanMax, bound later loops.
 * Many records carry extra fields only when a flag or type read just before them allows it. The
 * scale helpers share scale_, which GetGameWidth, GetGameHeight and CheckTouchCell all divide or
 * multiply by.
 */
using UnityEngine;

using java.io;
using bririlin.unity.ui;
using bririlin.unity.math;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.util;


namespace form
{
    public partial class GameForm : MyFormBase
    {
        /// <summary>
        /// Every read depends on the position left by the previous one, so the order and the read
        /// width (int, short, byte, long, string) of each field must match the writer exactly. One
        /// change shifts every later value. All target arrays must already be allocated. Where a
        /// loop is bounded by a count from the stream, a count larger than the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static void Deserialize(java.io.InputStream stream) {
            //[内容復帰]
            SaveVersion = StreamUtil.ReadInt(stream);
            // Nothing below branches on SaveVersion, so every save version is read with the same
            // layout.
            TownName = StreamUtil.ReadString(stream);
            TimeDay = StreamUtil.ReadInt(stream);
            TimeHour = StreamUtil.ReadInt(stream);
            GameClear = StreamUtil.ReadInt(stream);
            GameSpeed = StreamUtil.ReadInt(stream);
            SetDrawAlpha = StreamUtil.ReadInt(stream);
            SetDrawWall = StreamUtil.ReadInt(stream);
            PointingDevicePower = StreamUtil.ReadInt(stream);
            MapFieldIndex = StreamUtil.ReadInt(stream);
            TownStar = StreamUtil.ReadByte(stream);
            TownZisinIndex = StreamUtil.ReadByte(stream);
            TownZisinTime = StreamUtil.ReadInt(stream);
            TownKenMax = StreamUtil.ReadInt(stream);
            TownKokudakaKiso = StreamUtil.ReadInt(stream);
            TownHisyoGraph = StreamUtil.ReadInt(stream);
            TownGokigen = StreamUtil.ReadInt(stream);
            // Loops bounded by an array's own Length store no count in the stream, so the writer
            // and this reader must allocate the same length.
            for (int i = 0; i < TownRank.Length; i++) {
                TownRank[i] = StreamUtil.ReadInt(stream);
            }
            // Kokudaka and Uriage alternate per index, so TownKakoUriage must be at least as long
            // as TownKakoKokudaka.
            for (int i = 0; i < TownKakoKokudaka.Length; i++) {
                TownKakoKokudaka[i] = StreamUtil.ReadInt(stream);
                TownKakoUriage[i] = StreamUtil.ReadInt(stream);
            }
            for (int i = 0; i < SaigaiWeek.Length; i++) {
                SaigaiWeek[i] = StreamUtil.ReadInt(stream);
            }
            for (int i = 0; i < SchoolCar.Length; i++) {
                SchoolCar[i] = StreamUtil.ReadByte(stream);
            }
            for (int i = 0; i < KenkyuPoint.Length; i++) {
                KenkyuPoint[i] = StreamUtil.ReadInt(stream);
            }
            // BirdMax is stored but does not bound the loop below, which always walks every slot
            // of BirdEnabled.
            BirdMax = StreamUtil.ReadInt(stream);
            for (int i = 0; i < BirdEnabled.Length; i++) {
                BirdEnabled[i] = StreamUtil.ReadInt(stream);
                // A slot whose flag is zero or less has only its flag in the stream. Its other
                // bird fields are not touched and keep whatever they held before this call.
                if (BirdEnabled[i] > 0) {
                    BirdObjec[i] = StreamUtil.ReadInt(stream);
                    BirdGraph[i] = StreamUtil.ReadInt(stream);
                    BirdDegree[i] = StreamUtil.ReadInt(stream);
                    BirdX[i] = StreamUtil.ReadInt(stream);
                    BirdY[i] = StreamUtil.ReadInt(stream);
                    BirdPX[i] = StreamUtil.ReadInt(stream);
                    BirdPY[i] = StreamUtil.ReadInt(stream);
                    BirdMode[i] = StreamUtil.ReadInt(stream);
                    BirdTime[i] = StreamUtil.ReadInt(stream);
                    BirdSpeed[i] = StreamUtil.ReadInt(stream);
                }
            }
            for (int i = 0; i < CloudX.Length; i++) {
                CloudX[i] = StreamUtil.ReadInt(stream);
                CloudY[i] = StreamUtil.ReadInt(stream);
                CloudCX[i] = StreamUtil.ReadInt(stream);
                CloudCY[i] = StreamUtil.ReadInt(stream);
                CloudWX[i] = StreamUtil.ReadInt(stream);
                CloudWY[i] = StreamUtil.ReadInt(stream);
                CloudRain[i] = StreamUtil.ReadInt(stream);
                CloudTakasaY[i] = StreamUtil.ReadInt(stream);
            }
            for (int i = 0; i < HelpTalk.Length; i++) {
                HelpTalk[i] = StreamUtil.ReadShort(stream);
            }
            for (int i = 0; i < NewsTalk.Length; i++) {
                NewsTalk[i] = StreamUtil.ReadShort(stream);
            }
            //発生イベント
            for (int i = 0; i < EventCall.Length; i++) {
                EventCall[i] = StreamUtil.ReadInt(stream);
            }
            for (int i = 0; i < EventDayCall.Length; i++) {
                EventDayCall[i] = StreamUtil.ReadByte(stream);
            }
            for (int i = 0; i < EventMonthCall.Length; i++) {
                EventMonthCall[i] = StreamUtil.ReadByte(stream);
            }
            for (int i = 0; i < EventYearCall.Length; i++) {
                EventYearCall[i] = StreamUtil.ReadByte(stream);
            }
            //リアルタイム進行
            EventMax = StreamUtil.ReadInt(stream);
            // EventMax is read but not used as the bound. Each slot has a short mode, and only a
            // nonzero mode is followed by two ints.
            for (int i = 0; i < EventMode.Length; i++) {
                EventMode[i] = StreamUtil.ReadShort(stream);
                if (EventMode[i] != 0) {
                    EventTemp[i] = StreamUtil.ReadInt(stream);
                    EventTemp2[i] = StreamUtil.ReadInt(stream);
                }
            }
            //収支・科目
            Shikin = StreamUtil.ReadLong(stream);
            // The bounds are fixed at 7×2×3, so 42 ints are read with k varying fastest:
            // [0][0][0], [0][0][1], [0][0][2], [0][1][0] and so on.
            for (int i = 0; i < 7; i++) {
                for (int j = 0; j < 2; j++) {
                    for (int k = 0; k < 3; k++) {
                        SyusiList[i][j][k] = StreamUtil.ReadInt(stream);
                    }
                }
            }

            //[地図・カメラ] 
            CameraX = StreamUtil.ReadInt(stream);
            CameraY = StreamUtil.ReadInt(stream);
            PointX = StreamUtil.ReadInt(stream);
            PointY = StreamUtil.ReadInt(stream);
            PointerMode = StreamUtil.ReadInt(stream);
            PointerIndex = StreamUtil.ReadInt(stream);
            PointerTime = StreamUtil.ReadInt(stream);
            PointerX = StreamUtil.ReadInt(stream);
            PointerY = StreamUtil.ReadInt(stream);
            PointerZenkaiX = StreamUtil.ReadInt(stream);
            PointerZenkaiY = StreamUtil.ReadInt(stream);
            //詳細
            MapMaxX = StreamUtil.ReadInt(stream);
            MapMaxY = StreamUtil.ReadInt(stream);
            // Cells are stored column by column, each as byte index, short data and byte height.
            // For example, MapMaxX 3 and MapMaxY 2 gives six cell records in the order (0,0),
            // (0,1), (1,0), (1,1), (2,0), (2,1).
            for (int i = 0; i < MapMaxX; i++) {
                for (int j = 0; j < MapMaxY; j++) {
                    MapIndex[i][j] = StreamUtil.ReadByte(stream);
                    MapData[i][j] = StreamUtil.ReadShort(stream);
                    MapTakasa[i][j] = StreamUtil.ReadByte(stream);
                }
            }

            //[建物] 
            KentikuMax = StreamUtil.ReadInt(stream);
            // Building records have no enabled gate, so all KentikuMax records are complete in the
            // stream.
            for (int i = 0; i < KentikuMax; i++) {
                KentikuEnabled[i] = StreamUtil.ReadByte(stream);
                KentikuBillMax[i] = StreamUtil.ReadByte(stream);
                KentikuNumber[i] = StreamUtil.ReadShort(stream);
                KentikuTimeKenkyu[i] = StreamUtil.ReadShort(stream);
                KentikuRieki[i] = StreamUtil.ReadInt(stream);
                KentikuSyukaku[i] = StreamUtil.ReadInt(stream);
                KentikuUse[i] = StreamUtil.ReadInt(stream);
            }

            //【ビル情報】 
            BillMax = StreamUtil.ReadInt(stream);
            BillIndex = StreamUtil.ReadInt(stream);
            // A disabled bill slot holds only its flag byte, and its other fields keep their
            // earlier values.
            for (int i = 0; i < BillMax; i++) {
                BillEnabled[i] = StreamUtil.ReadByte(stream);
                if (BillEnabled[i] > 0) {
                    BillName[i] = StreamUtil.ReadString(stream);
                    BillPointX[i] = StreamUtil.ReadByte(stream);
                    BillPointY[i] = StreamUtil.ReadByte(stream);
                    BillTime[i] = StreamUtil.ReadInt(stream);
                    BillNumber[i] = StreamUtil.ReadShort(stream);
                    BillKaziMode[i] = StreamUtil.ReadShort(stream);
                    BillKaziTime[i] = StreamUtil.ReadShort(stream);
                    BillKaziPower[i] = StreamUtil.ReadShort(stream);
                    BillKentiku[i] = StreamUtil.ReadShort(stream);
                    BillObjec[i] = StreamUtil.ReadShort(stream);
                    BillRieki[i] = StreamUtil.ReadInt(stream);
                    BillInNow[i] = StreamUtil.ReadByte(stream);
                    BillInMax[i] = StreamUtil.ReadByte(stream);
                    BillKouzi[i] = StreamUtil.ReadByte(stream);
                    BillWaitMax[i] = StreamUtil.ReadShort(stream);
                    BillRaikyaku[i] = StreamUtil.ReadShort(stream);
                    BillMast[i] = StreamUtil.ReadByte(stream);
                    BillPlusObjecMax[i] = StreamUtil.ReadByte(stream);
                    // The byte read just above sets how many extra object shorts follow for this
                    // bill.
                    for (int j = 0; j < BillPlusObjecMax[i]; j++) {
                        BillPlusObjec[i][j] = StreamUtil.ReadShort(stream);
                    }
                    BillGraph[i] = StreamUtil.ReadShort(stream);
                    BillSeichoNow[i] = StreamUtil.ReadShort(stream);
                    BillSeichoMax[i] = StreamUtil.ReadShort(stream);
                    BillMeet[i] = StreamUtil.ReadShort(stream);
                    // Whether the upgrade fields are present depends on KentikuMode, which this
                    // method never reads. The building tables must therefore be loaded before
                    // Deserialize, and the writer must apply the same test, with mode 5 meaning no
                    // upgrade fields.
                    if (KentikuMode[BillKentiku[i]] != 5) {
                        BillUpKokudaka[i] = StreamUtil.ReadShort(stream);
                        BillUpHanbai[i] = StreamUtil.ReadByte(stream);
                        // Every bill uses the width of row 0 as its parameter count.
                        for (int j = 0; j < BillUpPara[0].Length; j++) {
                            BillUpPara[i][j] = StreamUtil.ReadByte(stream);
                        }
                    }
                    // The plant fields are present only when the building's first KentikuSeichoMax
                    // entry is positive. This is another table-driven gate that the writer must
                    // mirror.
                    if (KentikuSeichoMax[BillKentiku[i]][0] > 0) {
                        for (int j = 0; j < BillPlantKakoIndex[0].Length; j++) {
                            BillPlantKakoIndex[i][j] = StreamUtil.ReadByte(stream);
                            BillPlantKakoNedan[i][j] = StreamUtil.ReadInt(stream);
                        }
                        BillPlantStep[i] = StreamUtil.ReadByte(stream);
                        BillPlantIndex[i] = StreamUtil.ReadByte(stream);
                        BillPlantTime[i] = StreamUtil.ReadShort(stream);
                        BillPlantNedan[i] = StreamUtil.ReadInt(stream);
                        BillPlantMost[i] = StreamUtil.ReadInt(stream);
                    }
                }
            }

            //会社
            for (int i = 0; i < KentikuEnabled.Length; i++) {
                KaishaPListNew[i] = StreamUtil.ReadByte(stream);
            }

            //旅行
            RyokoMax = StreamUtil.ReadInt(stream);
            for (int i = 0; i < RyokoMax; i++) {
                RyokoEnabled[i] = StreamUtil.ReadByte(stream);
                RyokoVisit[i] = StreamUtil.ReadInt(stream);
                RyokoWait[i] = StreamUtil.ReadInt(stream);
                RyokoDay[i] = StreamUtil.ReadInt(stream);
                RyokoManzokuNow[i] = StreamUtil.ReadShort(stream);
            }

            //【住民情報】 
            ZyuminMax = StreamUtil.ReadInt(stream);
            // These three bytes for resident 0 come before any resident record. When ZyuminMax is
            // above zero, the record for index 0 carries two more bytes that replace ZyuminFace[0]
            // and ZyuminSeibetu[0].
            ZyuminFace[0] = StreamUtil.ReadByte(stream);
            ZyuminBody[0] = StreamUtil.ReadByte(stream);
            ZyuminSeibetu[0] = StreamUtil.ReadByte(stream);
            for (int i = 0; i < ZyuminMax; i++) {
                ZyuminName[i] = StreamUtil.ReadString(stream);
                ZyuminEnabled[i] = StreamUtil.ReadByte(stream);
                ZyuminHuman[i] = StreamUtil.ReadByte(stream);
                ZyuminSyurui[i] = StreamUtil.ReadByte(stream);
                // Only resident 0 has face and sex bytes inside its record. Every other resident
                // goes straight from type to parameters.
                if (i == 0) {
                    ZyuminFace[i] = StreamUtil.ReadByte(stream);
                    ZyuminSeibetu[i] = StreamUtil.ReadByte(stream);
                }
                // Each resident's parameter count comes from the length of its own row, with the
                // now and base values alternating.
                for (int j = 0; j < ZyuminParaNow[i].Length; j++) {
                    ZyuminParaNow[i][j] = StreamUtil.ReadShort(stream);
                    ZyuminParaMoto[i][j] = StreamUtil.ReadShort(stream);
                }
                for (int j = 0; j < ZyuminJobLevel[i].Length; j++) {
                    ZyuminJobLevel[i][j] = StreamUtil.ReadByte(stream);
                }
            }

            //イベントイベント
            for (int i = 0; i < MeetEnabled.Length; i++) {
                // The number of meet slots is the array length. The human pair count inside each
                // slot comes from MeetHumanMax, which is read just above the pair loop.
                MeetEnabled[i] = StreamUtil.ReadByte(stream);
                if (MeetEnabled[i] > 0) {
                    MeetMode[i] = StreamUtil.ReadInt(stream);
                    MeetTime[i] = StreamUtil.ReadInt(stream);
                    MeetFirstTime[i] = StreamUtil.ReadInt(stream);
                    MeetHumanNow[i] = StreamUtil.ReadInt(stream);
                    MeetHumanMax[i] = StreamUtil.ReadInt(stream);
                    for (int j = 0; j < MeetHumanMax[i]; j++) {
                        MeetHumanNowList[i][j] = StreamUtil.ReadShort(stream);
                        MeetHumanMaxList[i][j] = StreamUtil.ReadShort(stream);
                    }
                    MeetBill[i] = StreamUtil.ReadInt(stream);
                    MeetNextKigae[i] = StreamUtil.ReadInt(stream);
                }
            }

            //行列
            for (int i = 0; i < GyoretuEnabled.Length; i++) {
                // GyoretuMax bounds the human list, but the visible, position and anime loop uses
                // the width of row 0 for every queue.
                GyoretuEnabled[i] = StreamUtil.ReadByte(stream);
                if (GyoretuEnabled[i] > 0) {
                    GyoretuMax[i] = StreamUtil.ReadByte(stream);
                    GyoretuRyoko[i] = StreamUtil.ReadShort(stream);
                    for (int j = 0; j < GyoretuMax[i]; j++) {
                        GyoretuHuman[i][j] = StreamUtil.ReadShort(stream);
                    }
                    for (int j = 0; j < GyoretuVisible[0].Length; j++) {
                        GyoretuVisible[i][j] = StreamUtil.ReadByte(stream);
                        GyoretuX[i][j] = StreamUtil.ReadShort(stream);
                        GyoretuY[i][j] = StreamUtil.ReadShort(stream);
                        GyoretuAnime[i][j] = StreamUtil.ReadShort(stream);
                    }
                }
            }

            //【人間情報】 
            HumanMax = StreamUtil.ReadInt(stream);
            HumanIndex = StreamUtil.ReadInt(stream);
            // A human slot with a flag of zero or less stores only that flag. Enabled slots store
            // the long record below, including fixed-width rows whose lengths come from the
            // per-human arrays.
            for (int i = 0; i < HumanMax; i++) {
                HumanEnabled[i] = StreamUtil.ReadByte(stream);
                if (HumanEnabled[i] > 0) {
                    HumanDegree[i] = StreamUtil.ReadShort(stream);
                    HumanWalkLong[i] = StreamUtil.ReadShort(stream);
                    HumanGoalLong[i] = StreamUtil.ReadShort(stream);
                    HumanTime[i] = StreamUtil.ReadInt(stream);
                    HumanFish[i] = StreamUtil.ReadByte(stream);
                    HumanActionMode[i] = StreamUtil.ReadByte(stream);
                    HumanActionTime[i] = StreamUtil.ReadShort(stream);
                    HumanStop[i] = StreamUtil.ReadShort(stream);
                    HumanAnime[i] = StreamUtil.ReadShort(stream);
                    HumanTempAnime[i] = StreamUtil.ReadByte(stream);
                    HumanGyoretu[i] = StreamUtil.ReadByte(stream);
                    HumanGoTime[i] = StreamUtil.ReadByte(stream);
                    HumanX[i] = StreamUtil.ReadShort(stream);
                    HumanY[i] = StreamUtil.ReadShort(stream);
                    HumanHome[i] = StreamUtil.ReadShort(stream);
                    HumanBill[i] = StreamUtil.ReadShort(stream);
                    HumanBillMode[i] = StreamUtil.ReadByte(stream);
                    HumanBillData[i] = StreamUtil.ReadByte(stream);
                    HumanNextFuki[i] = StreamUtil.ReadShort(stream);
                    HumanNextBill[i] = StreamUtil.ReadShort(stream);
                    HumanMode[i] = StreamUtil.ReadByte(stream);
                    HumanCarIndex[i] = StreamUtil.ReadByte(stream);
                    HumanCarYoyaku[i] = StreamUtil.ReadByte(stream);
                    HumanCarCount[i] = StreamUtil.ReadByte(stream);
                    HumanChangeTime[i] = StreamUtil.ReadByte(stream);
                    HumanChangeCar[i] = StreamUtil.ReadByte(stream);
                    for (int j = 0; j < HumanHaveCar[i].Length; j++) {
                        HumanHaveCar[i][j] = StreamUtil.ReadByte(stream);
                    }
                    HumanBackTime[i] = StreamUtil.ReadShort(stream);
                    HumanFireNow[i] = StreamUtil.ReadByte(stream);
                    HumanBillWaitCount[i] = StreamUtil.ReadByte(stream);
                    HumanBillMax[i] = StreamUtil.ReadShort(stream);
                    HumanZyumin[i] = StreamUtil.ReadShort(stream);
                    HumanFace[i] = StreamUtil.ReadByte(stream);
                    HumanKigae[i] = StreamUtil.ReadByte(stream);
                    HumanObjec[i] = StreamUtil.ReadShort(stream);
                    HumanTanka[i] = StreamUtil.ReadInt(stream);
                    HumanChokin[i] = StreamUtil.ReadInt(stream);
                    HumanJobIndex[i] = StreamUtil.ReadByte(stream);
                    HumanJobKeiken[i] = StreamUtil.ReadShort(stream);
                    for (int j = 0; j < HumanByte[i].Length; j++) {
                        HumanByte[i][j] = StreamUtil.ReadByte(stream);
                    }
                    for (int j = 0; j < HumanData[i].Length; j++) {
                        HumanData[i][j] = StreamUtil.ReadShort(stream);
                    }
                    for (int j = 0; j < HumanDayAction[i].Length; j++) {
                        HumanDayAction[i][j] = StreamUtil.ReadByte(stream);
                    }
                    HumanStatus[i] = StreamUtil.ReadByte(stream);
                    HumanHeartIndex[i] = StreamUtil.ReadByte(stream);
                    HumanHeartTime[i] = StreamUtil.ReadByte(stream);
                    HumanMeetHost[i] = StreamUtil.ReadByte(stream);
                    HumanGoMeet[i] = StreamUtil.ReadShort(stream);
                    HumanMeetWait[i] = StreamUtil.ReadShort(stream);
                    HumanSyurui[i] = StreamUtil.ReadByte(stream);
                    HumanPNow[i] = StreamUtil.ReadByte(stream);
                    HumanNarabuLock[i] = StreamUtil.ReadByte(stream);
                    HumanNarabuIndex[i] = StreamUtil.ReadShort(stream);
                    HumanNarabuDirec[i] = StreamUtil.ReadByte(stream);
                    HumanNarabuNon[i] = StreamUtil.ReadByte(stream);
                    HumanLastPX[i] = StreamUtil.ReadShort(stream);
                    HumanLastPY[i] = StreamUtil.ReadShort(stream);
                    HumanPMax[i] = StreamUtil.ReadByte(stream);
                    // HumanPMax, read just above, sets how many path point int pairs follow.
                    for (int j = 0; j < HumanPMax[i]; j++) {
                        HumanPX[i][j] = StreamUtil.ReadInt(stream);
                        HumanPY[i][j] = StreamUtil.ReadInt(stream);
                    }
                    HumanZX[i] = StreamUtil.ReadShort(stream);
                    HumanZY[i] = StreamUtil.ReadShort(stream);
                    HumanRoadCancel[i] = StreamUtil.ReadInt(stream);
                }
            }
            // This runs after every human is read because it needs the enabled flags and types of
            // both humans in each pair. One byte is stored for each ordered pair j≠k where both
            // humans are enabled with type 0. For example, with HumanMax 3 and only humans 0 and 2
            // qualifying, two bytes are read, into [0][2] and then [2][0], and all other entries
            // are left unchanged.
            for (int j = 0; j < HumanMax; j++) {
                if (HumanEnabled[j] > 0 && HumanSyurui[j] == 0) {
                    for (int k = 0; k < HumanMax; k++) {
                        if (j != k && HumanEnabled[k] > 0 && HumanSyurui[k] == 0) {
                            HumanFriend[j][k] = StreamUtil.ReadByte(stream);
                        }
                    }
                }
            }
            //【車情報】 
            ObjecMax = StreamUtil.ReadInt(stream);
            // A disabled object slot holds only its flag byte.
            for (int i = 0; i < ObjecMax; i++) {
                ObjecEnabled[i] = StreamUtil.ReadByte(stream);
                if (ObjecEnabled[i] > 0) {
                    ObjecHanten[i] = StreamUtil.ReadByte(stream);
                    ObjecHuman[i] = StreamUtil.ReadShort(stream);
                    ObjecSyurui[i] = StreamUtil.ReadByte(stream);
                    ObjecKentiku[i] = StreamUtil.ReadShort(stream);
                    ObjecBill[i] = StreamUtil.ReadShort(stream);
                    ObjecX[i] = StreamUtil.ReadShort(stream);
                    ObjecY[i] = StreamUtil.ReadShort(stream);
                    ObjecCX[i] = StreamUtil.ReadShort(stream);
                    ObjecCY[i] = StreamUtil.ReadShort(stream);
                    ObjecTX[i] = StreamUtil.ReadShort(stream);
                    ObjecTY[i] = StreamUtil.ReadShort(stream);
                    ObjecWX[i] = StreamUtil.ReadShort(stream);
                    ObjecWY[i] = StreamUtil.ReadShort(stream);
                    ObjecSY[i] = StreamUtil.ReadShort(stream);
                    ObjecVisible[i] = StreamUtil.ReadByte(stream);
                    // Only object types 0 to 2 carry a height byte and speech bubble slots.
                    if (ObjecSyurui[i] <= 2) {
                        ObjecTakasa[i] = StreamUtil.ReadByte(stream);
                        for (int j = 0; j < ObjecFukidasiTime[i].Length; j++) {
                            ObjecFukidasiTime[i][j] = StreamUtil.ReadShort(stream);
                            // A bubble slot with a time of zero or less stores only that time. Its
                            // index and plus values are not read and keep their earlier values.
                            if (ObjecFukidasiTime[i][j] > 0) {
                                ObjecFukidasiIndex[i][j] = StreamUtil.ReadShort(stream);
                                ObjecFukidasiPlus[i][j] = StreamUtil.ReadInt(stream);
                            }
                        }
                    }
                }
            }

            IzyuTime = StreamUtil.ReadInt(stream);
            for (int i = 0; i < IzyuList.Length; i++) {
                IzyuList[i] = StreamUtil.ReadByte(stream);
            }
            //職業
            JobMax = StreamUtil.ReadInt(stream);
            // Job, han, meisan, kougei and item lists each store their own count first, and that
            // count bounds the loop over their records.
            for (int i = 0; i < JobMax; i++) {
                JobEnabled[i] = StreamUtil.ReadByte(stream);
            }
            //邦
            HanMax = StreamUtil.ReadInt(stream);
            for (int i = 0; i < HanMax; i++) {
                HanEnabled[i] = StreamUtil.ReadByte(stream);
                HanKokudaka[i] = StreamUtil.ReadInt(stream);
            }
            MeisanMax = StreamUtil.ReadInt(stream);
            for (int i = 0; i < MeisanMax; i++) {
                MeisanEnabled[i] = StreamUtil.ReadByte(stream);
                MeisanHave[i] = StreamUtil.ReadInt(stream);
            }
            KougeiMax = StreamUtil.ReadInt(stream);
            for (int i = 0; i < KougeiMax; i++) {
                KougeiEnabled[i] = StreamUtil.ReadByte(stream);
                KougeiLevel[i] = StreamUtil.ReadByte(stream);
                KougeiHave[i] = StreamUtil.ReadInt(stream);
            }
            ItemMax = StreamUtil.ReadInt(stream);
            for (int i = 0; i < ItemMax; i++) {
                ItemEnabled[i] = StreamUtil.ReadByte(stream);
                ItemHave[i] = StreamUtil.ReadByte(stream);
            }
            // The loop is bounded by the length of SenmonPointList, so no count is stored.
            for (int i = 0; i < SenmonPointList.Length; i++) {
                SenmonPointList[i] = StreamUtil.ReadShort(stream);
            }
            // This is logged only after the final read returns without an exception.
            Log.Info("ゲームのセーブデータの読み込み完了");
        }
        /// <summary>
        /// The alpha value cycles every 60 ticks. It ramps up over ticks 0–19, holds at 128 for
        /// ticks 20–29, ramps down over ticks 30–49 and stays at 0 for ticks 50–59. For example,
        /// ttimer 70 gives remainder 10 and a value of 128*10/20 = 64, and remainder 40 gives
        /// 128*10/20 = 64 on the way down. In C#, a negative ttimer gives a negative remainder,
        /// which lands in the first branch.
        /// </summary>
        public static void DrawFillTouch(bririlin.unity.ui.Graphics g, int x, int y, int wx, int wy, int ttimer) {
            int watchColor = 128;
            if (ttimer % 60 < 20) {
                watchColor = 128 * (ttimer % 60) / 20;
            } else if (ttimer % 60 < 30) {
                watchColor = 128;
            } else if (ttimer % 60 < 50) {
                watchColor = 128 * (20 - (ttimer % 60 - 30)) / 20;
            } else {
                watchColor = 0;
            }
            // The fill is drawn in mode 1 with the computed value, and the second call puts g back
            // into mode 0 afterwards.
            g.SetRenderMode(1, watchColor);
            g.FillRect(x, y, wx, wy);
            g.SetRenderMode(0, 255, 0);
        }
        /// <summary>
        /// The same getScaleRange_tmp array is returned every time, so a caller must read both
        /// entries before the next call overwrites them.
        /// </summary>
        private int[] GetScaleRange() {
            getScaleRange_tmp[0] = GetScaleMin();
            getScaleRange_tmp[1] = GetScaleMax();
            return getScaleRange_tmp;
        }
        private int GetScaleMin() {
            // The lowest zoom depends on the view width: 75 when the view is wider than 240,
            // otherwise 60. The highest is a fixed 200.
            if (view_.GetGameWidth() > 240) {
                return 75;
            } else {
                return 60;
            }
        }
        private int GetScaleMax() {
            return 200;
        }
        /// <summary>
        /// The requested scale goes through main.AppData.Clamp with the current [min, max] pair. An
        /// unchanged result returns early, which skips the camera work. Otherwise scale_ is set
        /// first, because SetCursorCamera, the width and height getters, and CameraControl all read
        /// it. The two getter calls refresh GameWidth and GameHeight before CameraControl runs.
        /// </summary>
        private void SetScale(int scale) {
            int[] limit = GetScaleRange();
            scale = main.AppData.Clamp(scale, limit[0], limit[1]);
            if (scale == scale_) {
                return;
            }
            int cx = GetGameWidth();
            int cy = GetGameHeight();
            scale_ = scale;
            SetCursorCamera();
            GetGameWidth();
            GetGameHeight();
            CameraControl();
        }
        public int GetGameWidth() {
            // scale_ is a percentage, so this gives the visible map width in world units with
            // integer division. A 480-wide view at scale 200 gives 240, and at scale 75 it gives
            // 640. A scale_ of zero throws DivideByZeroException.
            GameWidth = view_.GetGameWidth() * 100 / scale_;
            return GameWidth;
        }
        public int GetGameHeight() {
            GameHeight = view_.GetGameHeight() * 100 / scale_;
            return GameHeight;
        }
        /// <summary>
        /// Cells within two of any map edge never match. The touch point and the cell's four
        /// corners are both converted to scaled screen space, and the quad is passed to
        /// BririlinMath.IsContainPoint, whose result is returned. TDownPo is a shared field that
        /// each call overwrites.
        /// </summary>
        private bool CheckTouchCell(int xi, int yi, int tx, int ty) {
            if (xi >= 2 && yi >= 2 && xi < MapMaxX - 2 && yi < MapMaxY - 2) {
                int spx = (-CameraX + tx) * scale_ / 100;
                int spy = (-CameraY + ty) * scale_ / 100;
                // This is the isometric projection: x moves 30 per step of xi−yi, y moves 15 per
                // step of xi+yi, and every 20 units of height lifts the cell by 15. For example,
                // xi 4, yi 2, height 40 and the camera at 0 give px 60 and py 90−30+15 = 75.
                int px = (-CameraX + (xi * 30 - yi * 30));
                int py = (-CameraY + (xi * 15 + yi * 15 - 15 * (MapTakasa[xi][yi] / 20) + 15));
                int taxi = 0;
                // The conditions short-circuit in order, so PointerIndex is known to be
                // non-negative before it indexes KentikuPointIndex, and that entry is checked
                // before it indexes KentikuKatati. When the pointed building's KentikuKatati value
                // is 3, taxi widens the quad.
                if (PointerIndex >= 0 && KentikuPointIndex[PointerIndex] >= 0 && KentikuKatati[KentikuPointIndex[PointerIndex]] == 3) {
                    taxi = 3;
                }
                // The corners are left, top, right and bottom, with fixed pixel padding added
                // after scaling. With px 60, py 75, scale 200 and taxi 0, the corners are
                // (104,147), (180,109), (256,147) and (180,185). A touch at tx 100 and ty 70 maps
                // to (200,140), which is then tested against that quad.
                TDownPo[0][0] = (px) * scale_ / 100 - 16 - taxi * 2;
                TDownPo[1][0] = (py) * scale_ / 100 - 3 - taxi;
                TDownPo[0][1] = (px + 30) * scale_ / 100;
                TDownPo[1][1] = (py - 15) * scale_ / 100 - 5 - 6 - taxi * 2;
                TDownPo[0][2] = (px + 60) * scale_ / 100 + 10 + 6 + taxi * 2;
                TDownPo[1][2] = (py) * scale_ / 100 - 3 - taxi;
                TDownPo[0][3] = (px + 30) * scale_ / 100;
                TDownPo[1][3] = (py + 15) * scale_ / 100 + 5;
                // Screen y goes into the vector's third component, with the second component left
                // at 0.
                Vector3D[] touchArang = new Vector3D[4];
                for (int i = 0; i < touchArang.Length; i++) {
                    touchArang[i] = new Vector3D();
                    touchArang[i].Set(TDownPo[0][i], 0, TDownPo[1][i]);
                }
                return BririlinMath.IsContainPoint(touchArang, spx, spy);
            }
            return false;
        }
    }
}
