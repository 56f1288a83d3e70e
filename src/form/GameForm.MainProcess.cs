
/*
 * Advances the game by one frame, and nearly all of its state lives in fields of the partial
 * GameForm class. Every call updates the animation counters and timers, turns the pointer's screen
 * position into a map tile, and decides which object or building is under the pointer. When the
 * town is running (MainMode 0, no form, menu or panel, pointer mode 0 or 2, and EventMax 0) it
 * moves the clock forward one tick and runs the checks tied to times of day: travellers,
 * disasters, news, upkeep, the calendar, research, birds, clouds, meetings, fires and building
 * work, and migrants. DoEvent runs on every call, even while the town is paused, and research
 * points are capped after it. In race mode (MainMode 9) the same call moves the horses and the
 * race camera.
 */
namespace form
{
    /// <summary>
    /// フォーム：ゲーム本体
    /// </summary>
    public partial class GameForm : MyFormBase
    {
        #region フォーム処理関連

        /// <summary>
        /// メインループ
        /// </summary>
        public void MainProcess(int frameCount)
        {
            // KeyAnimeT goes up on every call, whatever mode is active, and drops back to 0 when
            // it reaches 10000. Because 10000 is a multiple of 10, the research step's KeyAnimeT %
            // 10 test keeps its ten-call rhythm across the wrap.
            KeyAnimeT++;
            KeyAnimeT %= 10000;
            // The main animation counter only moves in the plain view: no form or menu open and
            // pointer mode not 1, 2 or 3. In any of those modes the animation holds its current
            // frame.
            if (
                (ModeForm == 0 && ModeMenu == 0) &&
                (PointerMode != 1 && PointerMode != 2 && PointerMode != 3)
            )
            {
                // フォームが通常表示状態である場合
                // (拡張表示状態ではない場合)
                KeyAnimeMain++;
                KeyAnimeMain %= 10000;
            }

            // The bird counter uses the same gate as KeyAnimeMain except that pointer mode 2 is
            // allowed, so birds keep flapping while the pointer follows an object.
            if (
                (ModeForm == 0 && ModeMenu == 0) &&
                (PointerMode != 1 && PointerMode != 3)
            )
            {
                // フォームが通常表示状態である場合
                // (拡張表示状態ではない場合)
                KeyAnimeBird++;
                KeyAnimeBird %= 10000;
            }

            // フォームの時間を加算する
            FormTime++;

            // ポインターの点滅
            if (PointerTime > 0)
            {
                // PointerTime only counts down to zero here. The hover detection below runs only
                // while it is positive, so something else has to reload it for hovering to keep
                // working.
                PointerTime--;
            }

            // メッセージの表示
            if ((MessageWaitTime > 0) && (ModeForm == 0) && (ModeMenu == 0))
            {
                // A delayed message waits in MessageWait* fields and the countdown pauses whenever
                // a form or menu is open. Starting from 3, it fires on the third unpaused call,
                // passing the stored colour, icon, text and no-sound flag plus 60 to AddMessage.
                // It fires only on the exact step to zero.
                MessageWaitTime--;
                if (MessageWaitTime == 0)
                {
                    AddMessage(MessageWaitColor, MessageWaitIcon, MessageWaitText, MessageWaitNoSound, 60);
                }
            }
            // MessageTime counts down under the same pause rule as the delayed message, so forms
            // and menus also freeze the visible message.
            if ((MessageTime > 0) && (ModeForm == 0) && (ModeMenu == 0))
            {
                MessageTime--;
            }

            // ======== 
            //  吹き出し 
            // ======== 
            if ((MainMode == 0) && (ModeForm == 0) && (ModeMenu == 0))
            {
                // DebugCode is set to a marker before each section; this method only writes it, so
                // the last value shows how far the frame got.
                DebugCode = 1000100;
                // Speech-balloon timers for each enabled object: a nonzero slot counts up and is
                // cleared once it reaches 40, so a balloon started at 1 lasts 39 calls. Slots at 0
                // stay idle, and timers of disabled objects do not move. This only runs in the
                // normal view of main mode 0.
                for (int i = 0; i < ObjecMax; i++)
                {
                    if (ObjecEnabled[i] == 1)
                    {
                        for (int j = 0; j < ObjecFukidasiTime[i].Length; j++)
                        {
                            if (ObjecFukidasiTime[i][j] > 0)
                            {
                                ObjecFukidasiTime[i][j]++;
                                if (ObjecFukidasiTime[i][j] >= 40)
                                {
                                    ObjecFukidasiTime[i][j] = 0;
                                }
                            }
                        }
                    }
                }
            }

            // キー処理 
            if (frameCount == 0)
            {
                // Input is handled only when frameCount is 0, so a caller that runs several
                // MainProcess calls per displayed frame with a rising frameCount reads keys just
                // once.
                RunKey();
            }

            // カーソル補正 
            if (HosokuTime >= 1)
            {
                // While HosokuTime is between 1 and 10 the pointer glides toward a goal. In follow
                // mode 2 the goal is worked out again on each call as the centre of the followed
                // object, lifted by its height, so a moving object is tracked during the glide;
                // the "/ 1 * 1" leaves the value unchanged.
                if (PointerMode == 2)
                {
                    // ユニットの画像上部へ 
                    HosokuGX = ObjecX[PointerObjec] / 1 * 1 + ObjecWX[PointerObjec] / 2;
                    HosokuGY = ObjecY[PointerObjec] / 1 * 1 + ObjecWY[PointerObjec] / 2 - ObjecTakasa[PointerObjec];
                }
                // Linear glide from HosokuS to HosokuG: value = G + (G - S) * (t - 10) / 10. With
                // S = 0, G = 100: t = 1 gives 100 - 90 = 10, t = 5 gives 50, and t = 10 gives
                // exactly 100. After t = 10 the counter goes past 10 and is reset to 0, which ends
                // the glide.
                PointerX = HosokuGX + ((HosokuGX - HosokuSX) * (HosokuTime - 10) / 10);
                PointerY = HosokuGY + ((HosokuGY - HosokuSY) * (HosokuTime - 10) / 10);
                // The counter is moved on after the position is set, so the first glide call uses
                // t = 1 and the last uses t = 10.
                HosokuTime++;
                if (HosokuTime > 10)
                {
                    HosokuTime = 0;
                }

                // カメラ制御
                CameraControl();
            }

            // カーソルポインター位置 
            DebugCode = 10004;
            // Tile picking is skipped while a form or menu is open, so PointX/PointY keep their
            // last values there.
            if ((ModeForm == 0) && (ModeMenu == 0))
            {
                // Screen-to-tile conversion for the isometric grid, the reverse of the building
                // placement formula (x*30 - y*30, x*15 + y*15). With MapMaxX = MapMaxY = 100,
                // PointerX = 0, PointerY = 600: PointX = (1500 + 600 - 15) / 30 - 50 = 69 - 50 =
                // 19, and PointY = (1500 + 600 + 15) / 30 - 50 = 70 - 50 = 20.
                PointX = ((MapMaxX * 15) + (PointerY + (PointerX / 2)) - 15) / 30 - (MapMaxX / 2);
                PointY = ((MapMaxY * 15) + (PointerY - (PointerX / 2)) + 15) / 30 - (MapMaxY / 2);
                // The height fix only runs when the rough tile lies at least two tiles inside the
                // border, which keeps the MapTakasa lookup inside the array. Adding MapTakasa / 20
                // * 15 to PointerY mirrors the upward shift used when buildings are drawn; a
                // height of 40 adds 30 pixels, about one tile in each axis.
                if (
                    (PointX >= 2) && (PointY >= 2) &&
                    (PointX < MapMaxX - 2) && (PointY < MapMaxY - 2)
                )
                {
                    PointX = ((MapMaxX * 15) + ((PointerY + (MapTakasa[PointX][PointY] / 20 * 15)) + (PointerX / 2)) - 15) / 30 - (MapMaxX / 2);
                    PointY = ((MapMaxY * 15) + ((PointerY + (MapTakasa[PointX][PointY] / 20 * 15)) - (PointerX / 2)) + 15) / 30 - (MapMaxY / 2);
                }
                // Pointer mode 0 is free hovering. The object and building hit tests only run
                // while PointerTime is above zero, but the check on the selected human further
                // down runs on every call in this mode.
                if (PointerMode == 0)
                {
                    if (PointerTime > 0)
                    {
                        // humanHit flags a resident under the pointer; humanHited, despite its
                        // name, holds the index of a bird under the pointer, or -1.
                        int humanHit = 0;
                        int humanHited = -1;
                        int billHited = -1;
                        // billHited is the building index stored in MapData when the tile's
                        // MapIndex is 3. Below it only serves to drop a stale object selection
                        // sooner; the selected building itself is chosen again further on.
                        if (
                            (PointX >= 2) && (PointY >= 2) &&
                            (PointX < MapMaxX - 2) && (PointY < MapMaxY - 2) &&
                            (MapIndex[PointX][PointY] == 3)
                        )
                        {
                            // 建築物
                            billHited = MapData[PointX][PointY];
                        }

                        // マウスカーソルが住民の上にいるかどうか
                        DebugCode = 100056;
                        // humanObjecDepth holds a human index, not an object index. The loop keeps
                        // the last match, so when residents overlap the one with the highest index
                        // wins.
                        int humanObjecDepth = 0;
                        // The resident hit box is a fixed 16 by 29 pixel area whose top-left is
                        // the object's X and its Y minus its height, so the box rises with the
                        // sprite.
                        for (int i = 0; i < HumanMax; i++)
                        {
                            if (
                                (HumanEnabled[i] > 0) &&
                                (ObjecVisible[HumanObjec[i]] == 1) &&
                                (PointerX >= ObjecX[HumanObjec[i]]) &&
                                (PointerX <= ObjecX[HumanObjec[i]] + 16) &&
                                (PointerY >= ObjecY[HumanObjec[i]] - ObjecTakasa[HumanObjec[i]]) &&
                                (PointerY <= ObjecY[HumanObjec[i]] - ObjecTakasa[HumanObjec[i]] + 29)
                            )
                            {
                                humanObjecDepth = i;
                                humanHit = 1;
                            }
                        }

                        // マウスカーソルがペットの上にいるかどうか
                        DebugCode = 100057;
                        // Bird hit boxes use each object's own ObjecWX/ObjecWY size instead of the
                        // fixed resident box; again the last match wins.
                        for (int i = 0; i < BirdMax; i++)
                        {
                            if (
                                (BirdEnabled[i] == 1) &&
                                (ObjecVisible[BirdObjec[i]] == 1) &&
                                (PointerX >= ObjecX[BirdObjec[i]]) &&
                                (PointerX <= ObjecX[BirdObjec[i]] + ObjecWX[BirdObjec[i]]) &&
                                (PointerY >= ObjecY[BirdObjec[i]] - ObjecTakasa[BirdObjec[i]]) &&
                                (PointerY <= ObjecY[BirdObjec[i]] - ObjecTakasa[BirdObjec[i]] + ObjecWY[BirdObjec[i]])
                            )
                            {
                                humanHited = i;
                            }
                        }

                        DebugCode = 100058;
                        // Residents take priority over birds, and nothing is picked up during a
                        // glide (HosokuTime != 0). If the resident walks in a queue (HumanGyoretu
                        // >= 0), the selection moves to the queue's first member, so pointing at
                        // any follower selects the leader. Picking a resident or bird clears
                        // PointerBill.
                        if ((humanHit == 1) && (HosokuTime == 0))
                        {
                            DebugCode = 100059;
                            PointerTimeHuman = 0;

                            // データを記録
                            PointerObjec = HumanObjec[humanObjecDepth];
                            if (HumanGyoretu[humanObjecDepth] >= 0)
                            {
                                PointerObjec = HumanObjec[GyoretuHuman[HumanGyoretu[humanObjecDepth]][0]];
                            }
                            PointerBill = -1;
                        }
                        else if ((humanHited >= 0) && (HosokuTime == 0))
                        {
                            // ペットの上にいる場合
                            // データを記録
                            PointerObjec = BirdObjec[humanHited];
                            PointerBill = -1;
                        }
                        else
                        {
                            // With nothing under the pointer, PointerTimeHuman counts the calls.
                            // The object selection is dropped only if the pointer has moved since
                            // the last call and either eight calls have passed or a building is
                            // under it. A still pointer therefore keeps its selection, while a
                            // moving one keeps it for eight calls unless it crosses a building.
                            PointerTimeHuman++;
                            if (
                                (PointerZenkaiX != PointerX) ||
                                (PointerZenkaiY != PointerY)
                            )
                            {
                                if ((PointerTimeHuman >= 8) || (billHited >= 0))
                                {
                                    PointerObjec = -1;
                                }
                            }
                        }

                        // A building is only selected when no object is, using the same border
                        // margin and no-glide condition as the hit test above; otherwise
                        // PointerBill stays -1.
                        if (PointerObjec == -1)
                        {
                            PointerBill = -1;
                            if (
                                (PointX >= 2) && (PointY >= 2) &&
                                (PointX < MapMaxX - 2) && (PointY < MapMaxY - 2) &&
                                (HosokuTime == 0) &&
                                (MapIndex[PointX][PointY] == 3)
                            )
                            {
                                // 建築物
                                PointerBill = MapData[PointX][PointY];
                            }
                        }
                    }

                    DebugCode = 100060;
                    // This clean-up runs in mode 0 even when PointerTime is 0. A selected object
                    // of kind 0 must refer to an enabled human through ObjecHuman; if its index is
                    // negative or that human is disabled, the selection is dropped.
                    if (
                        (PointerObjec >= 0) &&
                        (ObjecSyurui[PointerObjec] == 0)
                    )
                    {
                        DebugCode = 100061;
                        if (ObjecHuman[PointerObjec] >= 0)
                        {
                            if (HumanEnabled[ObjecHuman[PointerObjec]] == 0)
                            {
                                DebugCode = 100062;
                                PointerObjec = -1;
                            }
                        }
                        else
                        {
                            PointerObjec = -1;
                        }
                        DebugCode = 100063;
                    }
                }
                else if (PointerMode == 2)
                {
                    // Follow mode 2: when not gliding, the pointer jumps to the centre of the
                    // followed object, lifted by its height, and the camera follows. A disabled
                    // object clears PointerObjec, and the else branch then returns to mode 0 on a
                    // later call.
                    if (PointerObjec >= 0)
                    {
                        if (HosokuTime == 0)
                        {
                            if (ObjecEnabled[PointerObjec] == 0)
                            {
                                PointerObjec = -1;
                            }
                            else
                            {
                                PointerX = ObjecX[PointerObjec] + (ObjecWX[PointerObjec] / 2);
                                PointerY = ObjecY[PointerObjec] + (ObjecWY[PointerObjec] / 2) - ObjecTakasa[PointerObjec];

                                // カメラ制御
                                CameraControl();
                            }
                        }
                    }
                    else
                    {
                        PointerMode = 0;
                    }
                }

                // The previous-pointer pair is stored after every jump and glide of this call, so
                // the next call's move test compares against where the pointer really ended up.
                PointerZenkaiX = PointerX;
                PointerZenkaiY = PointerY;
            }

            // =================== 
            //  メインモードの実行 
            // =================== 
            DebugCode = 10006;
            // The town only runs with no form, menu or panel open, the pointer in mode 0 or 2, and
            // no pending events (EventMax 0). While any event is pending, the clock, birds,
            // clouds, meetings and building work all stand still, but DoEvent below keeps running.
            if ((MainMode == 0) && (ModeForm == 0) && (ModeMenu == 0) && (PanelMode == 0))
            {
                if ((PointerMode == 0) || (PointerMode == 2))
                {
                    if (EventMax == 0)
                    {
                        // ヘルプ
                        if (HelpTalk[0] <= 5)
                        {
                            // HelpTalk[0] counts up to 6 and then stops, so event (1, 0, 0) is
                            // queued once, on the fifth running call where the counter reaches 5.
                            HelpTalk[0]++;
                            if (HelpTalk[0] == 5)
                            {
                                // 特定のメッセージを追加するイベント
                                AddEvent(1, 0, 0);
                            }
                        }

                        // 日付を進める 
                        DebugCode = 100;
                        // randomCity is only used further down to pick a cloud variant.
                        int randomCity = 0;
                        // TimeHour goes up by one on every running call, so an in-game hour is one
                        // call. The scheduled checks below compare it with percentages of
                        // TimeDayWidth; with TimeDayWidth 300, the 20%, 50%, 60%, 70% and 80%
                        // marks fall at 60, 150, 180, 210 and 240. Since TimeHour is raised before
                        // the checks and set to 0 only at rollover, a check never sees 0.
                        TimeHour++;

                        // 地震タイマーの実行
                        if (TownZisinTime > 0)
                        {
                            // Earthquake timer: when it reaches zero TownZisinIndex is cleared,
                            // and news item 1 is queued once, guarded by the NewsTalk[1] flag.
                            TownZisinTime--;
                            if (TownZisinTime == 0)
                            {
                                TownZisinIndex = 0;
                                if (NewsTalk[1] == 0)
                                {
                                    NewsTalk[1] = 1;
                                    // 特定のメッセージを追加するイベント
                                    AddEvent(4, 1, 0);
                                }
                            }
                        }

                        // ======== 
                        //  旅人 
                        // ======== 
                        DebugCode = 100060;
                        // The traveller check runs at the 20% mark. EventCall[29] works as a
                        // cooldown in days: a value of 3 skips two days and runs on the third, and
                        // values at or below 0 are held at 0, so an unset cooldown runs every day.
                        if (TimeHour == ((TimeDayWidth * 20) / 100))
                        {
                            DebugCode = 100061;
                            EventCall[29]--;
                            if (EventCall[29] <= 0)
                            {
                                EventCall[29] = 0;

                                // 宿屋の数 
                                int hotelMax = 0;
                                // BillHomeMax is rebuilt from scratch each time: the number of
                                // enabled residents whose HumanHome is that building. It is then
                                // used to find empty inns.
                                for (int i = 0; i < BillMax; i++)
                                {
                                    BillHomeMax[i] = 0;
                                }

                                // 建物の宿泊状況
                                for (int i = 0; i < HumanMax; i++)
                                {
                                    if (HumanEnabled[i] > 0 && HumanHome[i] >= 0)
                                    {
                                        BillHomeMax[HumanHome[i]]++;
                                    }
                                }

                                // 空いている宿の数
                                for (int i = 0; i < RyokoMax; i++)
                                {
                                    // Two jobs in one pass over the enabled travel companies
                                    // (state 2 or above): RyokoWait drops by one per daily check,
                                    // and hotelMax counts companies that currently have an active
                                    // queue whose first member is a live human tagged with that
                                    // company. hotelMax is therefore the number of traveller
                                    // groups in town, not a count of inns.
                                    if (RyokoEnabled[i] >= 2)
                                    {
                                        if (RyokoWait[i] > 0)
                                        {
                                            // 旅人更新待ち時間
                                            RyokoWait[i]--;
                                        }

                                        int ryoko = -1;
                                        for (int j = 0; j < HumanMax; j++)
                                        {
                                            if (
                                                (HumanEnabled[j] > 0) && 
                                                (HumanGyoretu[j] >= 0) && 
                                                (GyoretuEnabled[HumanGyoretu[j]] > 0) && 
                                                (GyoretuHuman[HumanGyoretu[j]][0] == j) && 
                                                (GyoretuRyoko[HumanGyoretu[j]] == i)
                                            )
                                            {
                                                ryoko = j;
                                            }
                                        }

                                        if (ryoko >= 0)
                                        {
                                            hotelMax++;
                                        }
                                    }
                                }

                                // The cap on traveller groups depends on the rank in TownRank[0],
                                // where smaller is better: rank 35 or better allows 3, 36 to 70
                                // allows 2, anything worse allows 1. At rank 50 the cap is 2.
                                int ryokoMax = 0;
                                if ((TownRank[0]) <= 35)
                                {
                                    ryokoMax = 3;
                                }
                                else if ((TownRank[0]) <= 70)
                                {
                                    ryokoMax = 2;
                                }
                                else
                                {
                                    ryokoMax = 1;
                                }
                                // Only when fewer groups are present than the cap, candidate inns
                                // are gathered: enabled, finished (BillKouzi 0), KentikuMode 8,
                                // and with no resident. TList/TListMax is a scratch list shared by
                                // several blocks of this method, so its contents only hold within
                                // this block and it must fit BillMax entries.
                                if (hotelMax < ryokoMax)
                                {
                                    // 宿屋を探す
                                    TListMax = 0;
                                    for (int i = 0; i < BillMax; i++)
                                    {
                                        if (
                                            (BillEnabled[i] > 0) && 
                                            (BillKouzi[i] == 0) && 
                                            (KentikuMode[BillKentiku[i]] == 8) && 
                                            (BillHomeMax[i] == 0)
                                        )
                                        {
                                            TList[TListMax++] = i;
                                        }
                                    }
                                    if (TListMax > 0)
                                    {
                                        // Even with a free inn, a group is only called when
                                        // Rndm(3) returns 0.
                                        if (Rndm(3) == 0)
                                        {
                                            Print("宿泊チェック");
                                            // Print only writes a trace line; the inn is then
                                            // drawn at random from TList.
                                            int hotel = TList[Rndm(TListMax)];
                                            // 建物を見つけたので、その建物が住民を呼び出せるかを、
                                            // 旅行会社リストをランダムに見て探す。
                                            // 安くて良い会社が選ばれやすいよう高い数の比率で登録し、配列にいれ、
                                            // ランダムにするようにしている
                                            int ryoko = -1;
                                            int cnt = 0;
                                            // Weighted draw: each company adds at most four
                                            // entries, so RyokoMax * 8 slots are enough. A company
                                            // qualifies if it is enabled (state 2 or above), has
                                            // no wait left, and every nonzero RyokoZyuminPoint
                                            // entry points to a resident whose ZyuminEnabled is 2.
                                            // If company A is below its satisfaction cap it gets 4
                                            // entries; if company B is at its cap it gets 1.
                                            // Together that makes cnt = 5, and A wins four draws
                                            // out of five.
                                            int[] ryokoAry = new int[RyokoMax * 8];
                                            for (int i = 0; i < RyokoMax; i++)
                                            {
                                                if (RyokoEnabled[i] >= 2 && RyokoWait[i] == 0)
                                                {
                                                    int check = 0;
                                                    for (int j = 0; j < RyokoZyuminMax[i]; j++)
                                                    {
                                                        if (
                                                            (RyokoZyuminPoint[i][j] > 0 && ZyuminEnabled[ZyuminPointIndex[RyokoZyuminPoint[i][j]]] != 2)
                                                            )
                                                        {
                                                            check = 1;
                                                        }
                                                    }
                                                    if (check == 0)
                                                    {
                                                        if (RyokoManzokuNow[i] < RyokoManzokuMax[i])
                                                        {
                                                            ryokoAry[cnt++] = i;
                                                            ryokoAry[cnt++] = i;
                                                            ryokoAry[cnt++] = i;
                                                            ryokoAry[cnt++] = i;
                                                        }
                                                        else
                                                        {
                                                            ryokoAry[cnt++] = i;
                                                        }
                                                    }
                                                }
                                            }

                                            // 使える旅行会社が
                                            if (cnt > 0)
                                            {
                                                // With no qualifying company cnt stays 0 and ryoko
                                                // stays -1, so CallRyokoBill is skipped for this
                                                // day.
                                                ryoko = ryokoAry[Rndm(cnt)];
                                            }
                                            if (ryoko >= 0)
                                            {
                                                CallRyokoBill(ryoko, hotel);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        DebugCode = 100070;
                        // SerchNewKentiku runs once per day at the same 20% mark, whatever the
                        // traveller cooldown says.
                        if (TimeHour == (TimeDayWidth * 20) / 100)
                        {
                            // 新しい建築可能施設募集
                            SerchNewKentiku();
                        }

                        // 災害
                        if (TimeHour == ((TimeDayWidth * 50) / 100))
                        {
                            // 季節カウンタ
                            if (TimeDay >= 128)
                            {
                                // The disaster counters only advance once a day at the 50% mark,
                                // and only from day 128 on. They therefore count days since the
                                // last reset, not calls.
                                SaigaiWeek[0]++;
                                SaigaiWeek[1]++;
                            }

                            // saigaiMode is a disaster code: 0 means none, the ones digit is the
                            // kind, and 10 is added for a major one. The typhoon and earthquake
                            // block below replaces any code picked by the common block.
                            int saigaiMode = 0;
                            // On day 128 the common counter is set straight to 100, after that
                            // day's increment, so the first check already lands in the 90 to 119
                            // band.
                            if (TimeDay == 128)
                            {
                                SaigaiWeek[0] = 100;
                            }

                            // 定番
                            if (SaigaiWeek[0] >= 120)
                            {
                                // Common disasters by days since the last one: 120 or more always
                                // draws a code from Rndm(6) + 1; 90 to 119 draws when Rndm(10) <=
                                // 8; 64 to 89 when Rndm(10) <= 5; 48 to 63 when Rndm(10) <= 2. The
                                // two lowest bands use Rndm(5) + 1 instead. Below 48, no common
                                // disaster is drawn.
                                saigaiMode = Rndm(6) + 1;
                            }
                            else if (SaigaiWeek[0] >= 90)
                            {
                                if (Rndm(10) <= 8)
                                {
                                    saigaiMode = Rndm(6) + 1;
                                }
                            }
                            else if (SaigaiWeek[0] >= 64)
                            {
                                // 64 ～ 90
                                if (Rndm(10) <= 5)
                                {
                                    saigaiMode = Rndm(5) + 1;
                                }
                            }
                            else if (SaigaiWeek[0] >= 48)
                            {
                                // 48 ～ 64
                                if (Rndm(10) <= 2)
                                {
                                    saigaiMode = Rndm(5) + 1;
                                }
                            }

                            // 台風、地震
                            if (SaigaiWeek[1] >= 200)
                            {
                                // Typhoon and earthquake codes are 5 + Rndm(5) + 1. At 200 or more
                                // days on the second counter one is always drawn; between 150 and
                                // 199 only when Rndm(10) <= 1.
                                saigaiMode = 5 + Rndm(5) + 1;
                            }
                            else if (SaigaiWeek[1] >= 150)
                            {
                                if (Rndm(10) <= 1)
                                {
                                    saigaiMode = 5 + Rndm(5) + 1;
                                }
                            }

                            // Any disaster resets the common counter. The second counter resets
                            // only when the ones digit is 6 or more, and this still works after
                            // the +10 for a major disaster: 17 % 10 = 7 resets both counters,
                            // while 13 % 10 = 3 resets only the first.
                            if (saigaiMode > 0)
                            {
                                if (Rndm(10) <= 1)
                                {
                                    // 大災害
                                    saigaiMode += 10;
                                }

                                // 気象カウンタを減らす判定
                                SaigaiWeek[0] = 0;
                                if ((saigaiMode % 10) >= 6)
                                {
                                    // 台風か地震だった場合
                                    SaigaiWeek[1] = 0;
                                }
                            }
                        }

                        // 年度の各施設イベント
                        if ((TimeHour % 85) == 0)
                        {
                            // Runs whenever TimeHour is a multiple of 85, so more than once a day
                            // when TimeDayWidth is large. The first threshold in EventKokudaka
                            // that has been reached and not yet announced gets announced and the
                            // loop stops; if the output jumps past three thresholds at once, they
                            // come out one per check. EventCall[180 + i] is the announced flag,
                            // and column 1 chooses between an event and a plain message.
                            for (int i = 0; i < EventKokudaka.Length; i++)
                            {
                                if (
                                    (TownKokudaka >= EventKokudaka[i][0]) && 
                                    (EventCall[180 + i] == 0)
                                )
                                {
                                    EventCall[180 + i] = 1;
                                    if (EventKokudaka[i][1] == 1)
                                    {
                                        AddEvent(8, 1, i);
                                    }
                                    else
                                    {
                                        AddMessage(0, 0, LT("総石高が <0> を突破しました!!", YEN("", EventKokudaka[i][0])));
                                    }
                                    // １つのみにしとく判定
                                    break;
                                }
                            }
                        }

                        // パトロールお知らせ
                        if (TimeHour == ((TimeDayWidth * 70) / 100))
                        {
                            // Patrol notices at the 70% mark, each shown once through its
                            // EventCall flag: funds at or below 300, funds at or below 0, and
                            // output of at least 3200 once EventCall[9] has reached 2 and TimeDay
                            // is at least 52.
                            if (EventCall[0] == 0 && Shikin <= 300)
                            {
                                EventCall[0] = 1;
                                AddEvent(17, 0, 0);
                            }
                            // ドロボー
                            if (EventCall[8] == 0 && Shikin <= 0)
                            {
                                EventCall[8] = 1;
                                AddEvent(17, 8, 0);
                            }

                            if (EventCall[7] == 0 && TownKokudaka >= 3200 && EventCall[9] == 2 && TimeDay >= 52)
                            {
                                EventCall[7] = 1;
                                AddEvent(17, 7, 0);
                            }
                        }

                        // gamemoApplyCity is the one-announcement-per-day flag. Every later stage
                        // checks it, so after news, a rank promotion, a tour unlock, a milestone
                        // or a job event fires, the stages after it are skipped. Their order sets
                        // their priority.
                        int gamemoApplyCity = 0;
                        if (TimeHour == ((TimeDayWidth * 60) / 100))
                        {
                            //  ニュース
                            gamemoApplyCity = 0;
                            // Both arrays are sized to NewsTalk.Length, and the code writes up to
                            // index 61, so NewsTalk needs at least 62 slots. newsTalkHuman carries
                            // an optional subject (a resident or building index) and defaults to
                            // 0.
                            int[] newsTalkExec = new int[NewsTalk.Length];
                            int[] newsTalkHuman = new int[NewsTalk.Length];
                            // newsJobCount has five slots, so HumanJobIndex values of residents
                            // counted here must lie between 0 and 4.
                            int[] newsJobCount = new int[5];

                            int humanMax = 0;
                            int koujyouMax = 0;
                            // senmonJobMax is the number of specialist slots with a positive
                            // SenmonPointList entry. It feeds the migrant flags, rank promotions
                            // and tour unlocks below.
                            int senmonJobMax = 0;
                            for (int i = 0; i < SenmonMax; i++)
                            {
                                if (SenmonPointList[i] > 0)
                                {
                                    senmonJobMax++;
                                }
                            }
                            int[] kentikuMax = new int[KentikuEnabled.Length];
                            // Only residents whose home building has KentikuMode 1 are counted.
                            // For each threshold on ZyuminParaNow_ parameters 0 to 3, and for job
                            // 3 or 4, the matching news is marked and the last matching resident
                            // becomes its subject.
                            for (int i = 0; i < HumanMax; i++)
                            {
                                if (HumanEnabled[i] > 0 && HumanHome[i] >= 0)
                                {
                                    if (KentikuMode[BillKentiku[HumanHome[i]]] == 1)
                                    {
                                        newsJobCount[HumanJobIndex[i]]++;
                                        humanMax++;
                                        if (ZyuminParaNow_(HumanZyumin[i], 0) >= 45)
                                        {
                                            newsTalkExec[24] = 1;
                                            newsTalkHuman[24] = i;
                                        }
                                        if (ZyuminParaNow_(HumanZyumin[i], 1) >= 55)
                                        {
                                            newsTalkExec[25] = 1;
                                            newsTalkHuman[25] = i;
                                        }
                                        if (ZyuminParaNow_(HumanZyumin[i], 2) >= 80)
                                        {
                                            newsTalkExec[26] = 1;
                                            newsTalkHuman[26] = i;
                                        }
                                        if (ZyuminParaNow_(HumanZyumin[i], 3) >= 63)
                                        {
                                            newsTalkExec[27] = 1;
                                            newsTalkHuman[27] = i;
                                        }
                                        if (HumanJobIndex[i] == 3)
                                        {
                                            newsTalkExec[28] = 1;
                                            newsTalkHuman[28] = i;
                                        }
                                        if (HumanJobIndex[i] == 4)
                                        {
                                            newsTalkExec[49] = 1;
                                            newsTalkHuman[49] = i;
                                        }
                                    }
                                }
                            }
                            // kentikuMax counts buildings that are not under construction by their
                            // KentikuPoint id, so every KentikuPoint value must be smaller than
                            // KentikuEnabled.Length. Many news, tour and milestone checks below
                            // read it.
                            for (int i = 0; i < BillMax; i++)
                            {
                                if (BillKouzi[i] == 0)
                                {
                                    kentikuMax[KentikuPoint[BillKentiku[i]]]++;
                                }
                            }
                            // koujyouMax counts KougeiEnabled entries at state 3 or above.
                            for (int i = 0; i < KougeiMax; i++)
                            {
                                if (KougeiEnabled[i] >= 3)
                                {
                                    koujyouMax++;
                                }
                            }

                            // ゲーム起動中 3月4日 でゲーム内時間が昼
                            if (NewsTalk[0] == 0 && ((TimeDay / 4) % 12 + 1 == 4 && TimeDay % 4  + 1 == 3))
                            {
                                // Calendar used throughout: year = TimeDay / 48 + 1, month =
                                // (TimeDay / 4) % 12 + 1, and a sub-month slot = TimeDay % 4 + 1,
                                // so four TimeDay steps make a month. TimeDay 57 gives year 2,
                                // month 3, slot 2. This check matches month 4 slot 3, that is
                                // TimeDay % 48 == 14, and the first news item is held back until
                                // then.
                                newsTalkExec[0] = 1;
                            }
                            // 温泉回復
                            if (NewsTalk[2] == 0 && (KentikuEnabled[KentikuPointIndex[63]] >= 3))
                            {
                                // KentikuPointIndex maps a point id to its Kentiku index. States 2
                                // and 3 of KentikuEnabled are the thresholds these news checks
                                // test.
                                newsTalkExec[2] = 1;
                            }
                            // 公園
                            if (NewsTalk[3] == 0 && kentikuMax[71] > 0)
                            {
                                newsTalkExec[3] = 1;
                            }
                            // 家
                            if (NewsTalk[4] == 0 && kentikuMax[40] > 0)
                            {
                                newsTalkExec[4] = 1;
                            }
                            // 下水・配水
                            if (NewsTalk[5] == 0)
                            {
                                if (kentikuMax[50] > 0 || kentikuMax[98] > 0)
                                {
                                    newsTalkExec[5] = 1;
                                }
                            }
                            // 家
                            if (NewsTalk[6] == 0 && TimeDay >= 71)
                            {
                                // Date-only news uses absolute day counts; 71 is year 2, month 6,
                                // slot 4 by the calendar above.
                                newsTalkExec[6] = 1;
                            }
                            // 温泉
                            if (NewsTalk[7] == 0 && TimeDay >= 214)
                            {
                                newsTalkExec[7] = 1;
                            }
                            // 公園増築
                            if (NewsTalk[8] == 0 && TimeDay >= 358)
                            {
                                newsTalkExec[8] = 1;
                            }
                            // 公文増築
                            if (NewsTalk[9] == 0 && TimeDay >= 558)
                            {
                                newsTalkExec[9] = 1;
                            }
                            // 消防・行政増築
                            if (NewsTalk[10] == 0 && TimeDay >= 942)
                            {
                                newsTalkExec[10] = 1;
                            }
                            // 勝ったメッセージ
                            if (NewsTalk[11] == 0 && TimeDay >= 2382)
                            {
                                newsTalkExec[11] = 1;
                            }
                            // 大賞
                            if (NewsTalk[12] == 0 && TimeDay >= 4734)
                            {
                                newsTalkExec[12] = 1;
                            }
                            // 工場
                            if (NewsTalk[13] == 0 && koujyouMax > 0)
                            {
                                newsTalkExec[13] = 1;
                            }
                            // 工場
                            if (NewsTalk[14] == 0 && (KentikuEnabled[KentikuPointIndex[70]] >= 2))
                            {
                                newsTalkExec[14] = 1;
                            }
                            // 賞金づくり
                            if (NewsTalk[16] == 0)
                            {
                                // The first enabled, finished building of KentikuMode 6 whose
                                // CallBillKokudaka is at least 80 becomes the subject of news 16,
                                // and the search stops there.
                                for (int i = 0; i < BillMax; i++)
                                {
                                    if (BillEnabled[i] > 0 && BillKouzi[i] == 0)
                                    {
                                        if (KentikuMode[BillKentiku[i]] == 6)
                                        {
                                            // 施設
                                            if (CallBillKokudaka(i) >= 80)
                                            {
                                                newsTalkExec[16] = 1;
                                                newsTalkHuman[16] = i;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            // ビル
                            if (NewsTalk[17] == 0 && kentikuMax[26] > 0)
                            {
                                newsTalkExec[17] = 1;
                            }
                            // 森計画スタートニュース
                            if (NewsTalk[18] == 0 && (KentikuEnabled[KentikuPointIndex[125]] == 3))
                            {
                                newsTalkExec[18] = 1;
                            }
                            // 屋外アトリエ
                            if (NewsTalk[19] == 0 && (KentikuEnabled[KentikuPointIndex[41]] >= 2))
                            {
                                newsTalkExec[19] = 1;
                            }
                            // ガス
                            if (NewsTalk[21] == 0 && TimeDay >= 49 && (KentikuEnabled[KentikuPointIndex[50]] >= 2) && kentikuMax[50] == 0)
                            {
                                // News 21 needs day 49 or later, Kentiku point 50 enabled at state
                                // 2 or above, and still no finished building of that point.
                                newsTalkExec[21] = 1;
                            }
                            // 星３以下
                            if (NewsTalk[22] == 0 && TownStar <= 3 && TimeDay >= 246)
                            {
                                newsTalkExec[22] = 1;
                            }
                            // 総石高
                            if (NewsTalk[29] == 0 && TownKokudaka >= 100000)
                            {
                                newsTalkExec[29] = 1;
                            }
                            // ランキング
                            if (NewsTalk[30] == 0 && TownRank[0] <= 80)
                            {
                                // Rank news items 30 to 34, 60 and 61 each fire once when
                                // TownRank[0] first drops to or below their threshold. Several can
                                // become due on the same day, but the dispatch loop sends only the
                                // lowest-index one per day.
                                newsTalkExec[30] = 1;
                            }
                            // ランキング
                            if (NewsTalk[31] == 0 && TownRank[0] <= 50)
                            {
                                newsTalkExec[31] = 1;
                            }
                            // ランキング
                            if (NewsTalk[32] == 0 && TownRank[0] <= 30)
                            {
                                newsTalkExec[32] = 1;
                            }
                            // ランキング
                            if (NewsTalk[33] == 0 && TownRank[0] <= 10)
                            {
                                newsTalkExec[33] = 1;
                            }
                            // ランキング1位
                            if (NewsTalk[34] == 0 && TownRank[0] <= 1)
                            {
                                newsTalkExec[34] = 1;
                            }
                            // ランキング60
                            if (NewsTalk[60] == 0 && TownRank[0] <= 60)
                            {
                                newsTalkExec[60] = 1;
                            }
                            // ランキング20
                            if (NewsTalk[61] == 0 && TownRank[0] <= 20)
                            {
                                newsTalkExec[61] = 1;
                            }
                            // 幼稚園
                            if (NewsTalk[40] == 0 && (KentikuEnabled[KentikuPointIndex[120]] == 3))
                            {
                                newsTalkExec[40] = 1;
                            }
                            // 美術館出来た
                            if (NewsTalk[41] == 0 && (KentikuEnabled[KentikuPointIndex[35]] >= 2))
                            {
                                newsTalkExec[41] = 1;
                            }
                            // 企業センター
                            if (NewsTalk[43] == 0 && newsJobCount[1] >= 5)
                            {
                                // Items 43 to 46 fire once at least five counted residents share
                                // job 1, 2, 3 or 4.
                                newsTalkExec[43] = 1;
                            }
                            // 企業センター
                            if (NewsTalk[44] == 0 && newsJobCount[2] >= 5)
                            {
                                newsTalkExec[44] = 1;
                            }
                            // 企業センター
                            if (NewsTalk[45] == 0 && newsJobCount[3] >= 5)
                            {
                                newsTalkExec[45] = 1;
                            }
                            // 企業センター
                            if (NewsTalk[46] == 0 && newsJobCount[4] >= 5)
                            {
                                newsTalkExec[46] = 1;
                            }

                            // IzyuList flags are only ever set to 1 here, never cleared. The
                            // number of set flags is the cap on residents used by the migrant
                            // check. Date-bound flags need that exact calendar slot at the 60%
                            // mark: year 1 month 8 slot 2 is TimeDay 29, year 1 month 11 slot 4 is
                            // TimeDay 43, year 2 month 9 slot 2 is TimeDay 81, and year 2 month 2
                            // slot 1 is TimeDay 52.
                            if (TimeDay / 48 + 1 == 1 && (TimeDay / 4) % 12 + 1 == 8 && TimeDay % 4 + 1 == 2)
                            {
                                IzyuList[4] = 1;
                            }
                            if (TimeDay / 48 + 1 == 1 && (TimeDay / 4) % 12 + 1 == 11 && TimeDay % 4 + 1 == 4)
                            {
                                IzyuList[5] = 1;
                            }
                            if (TimeDay / 48 + 1 == 2 && (TimeDay / 4) % 12 + 1 == 9 && TimeDay % 4 + 1 == 2)
                            {
                                IzyuList[6] = 1;
                            }
                            if (TimeDay / 48 + 1 == 2 && (TimeDay / 4) % 12 + 1 == 2 && TimeDay % 4 + 1 == 1)
                            {
                                IzyuList[29] = 1;
                            }
                            // Age-based flags switch on at fixed day counts; with 48 steps per
                            // year, 109 is year 3 and 9508 is year 199.
                            if (TimeDay >= 109)
                            {
                                IzyuList[7] = 1;
                            }
                            if (TimeDay >= 148)
                            {
                                IzyuList[8] = 1;
                            }
                            if (TimeDay >= 196)
                            {
                                IzyuList[9] = 1;
                            }
                            if (TimeDay >= 244)
                            {
                                IzyuList[10] = 1;
                            }
                            if (TimeDay >= 292)
                            {
                                IzyuList[11] = 1;
                            }
                            if (TimeDay >= 340)
                            {
                                IzyuList[12] = 1;
                            }
                            if (TimeDay >= 388)
                            {
                                IzyuList[13] = 1;
                            }
                            if (TimeDay >= 436)
                            {
                                IzyuList[14] = 1;
                            }
                            if (TimeDay >= 532)
                            {
                                IzyuList[15] = 1;
                            }
                            if (TimeDay >= 628)
                            {
                                IzyuList[16] = 1;
                            }
                            if (TimeDay >= 772)
                            {
                                IzyuList[17] = 1;
                            }
                            if (TimeDay >= 1060)
                            {
                                IzyuList[18] = 1;
                            }
                            if (TimeDay >= 1876)
                            {
                                IzyuList[19] = 1;
                            }
                            if (TimeDay >= 3076)
                            {
                                IzyuList[20] = 1;
                            }
                            if (TimeDay >= 4708)
                            {
                                IzyuList[21] = 1;
                            }
                            if (TimeDay >= 9508)
                            {
                                IzyuList[39] = 1;
                            }
                            // Star, specialist and rank flags add more migrant slots; each star,
                            // specialist or rank level reached raises the cap by one more flag.
                            if (TownStar >= 2)
                            {
                                IzyuList[22] = 1;
                            }
                            if (TownStar >= 3)
                            {
                                IzyuList[23] = 1;
                            }
                            if (TownStar >= 4)
                            {
                                IzyuList[24] = 1;
                            }
                            if (TownStar >= 5)
                            {
                                IzyuList[25] = 1;
                            }
                            if (senmonJobMax >= 3)
                            {
                                IzyuList[26] = 1;
                            }
                            if (senmonJobMax >= 12)
                            {
                                IzyuList[27] = 1;
                            }
                            if (senmonJobMax >= SenmonMax)
                            {
                                IzyuList[28] = 1;
                            }
                            if (TownRank[0] <= 70)
                            {
                                IzyuList[30] = 1;
                            }
                            if (TownRank[0] <= 50)
                            {
                                IzyuList[31] = 1;
                            }
                            if (TownRank[0] <= 30)
                            {
                                IzyuList[32] = 1;
                            }
                            if (TownRank[0] <= 10)
                            {
                                IzyuList[33] = 1;
                            }
                            if (TownRank[0] <= 1)
                            {
                                IzyuList[34] = 1;
                            }

                            // News goes out lowest index first, at most one per day. Until news 0
                            // has been sent (NewsTalk[0] == 1), only index 0 can pass, so every
                            // other news item waits for the first. NewsTalk[i] is set to 1 before
                            // AddEvent, which makes each item one-shot.
                            for (int i = 0; i < NewsTalk.Length; i++)
                            {
                                if ((gamemoApplyCity == 0) && (newsTalkExec[i] == 1))
                                {
                                    if ((i == 0) || (NewsTalk[0] == 1))
                                    {
                                        // 最初のニュースが流れるまでは、他のニュースを流さない
                                        if (NewsTalk[i] == 0)
                                        {
                                            NewsTalk[i] = 1;
                                            // 特定のメッセージを追加するイベント
                                            AddEvent(4, i, newsTalkHuman[i]);
                                            gamemoApplyCity = 1;
                                            break;
                                        }
                                    }
                                }
                            }

                            // 自由
                            if (gamemoApplyCity == 0)
                            {
                                // ゴールドランク
                                if (TownStar == 1 && TimeDay / 48 + 1 >= 1 && humanMax >= 5)
                                {
                                    // Rank promotion requests, each for a single TownStar value,
                                    // so at most one matches. Year thresholds: star 2 needs year 3
                                    // (TimeDay 96), star 3 needs year 5 (TimeDay 192), star 4
                                    // needs year 9 (TimeDay 384). The star 1 year test is always
                                    // true. While the conditions hold, the request repeats on
                                    // every day that no news fired before it.
                                    AddEvent(8, 0, 0);
                                    gamemoApplyCity = 1;
                                }

                                // プラチナランク
                                if (TownStar == 2 && TimeDay / 48 + 1 >= 3 && humanMax >= 12 && TownRank[0] <= 80)
                                {
                                    AddEvent(8, 0, 0);
                                    gamemoApplyCity = 1;
                                }

                                // パールランク
                                if (TownStar == 3 && TimeDay / 48 + 1 >= 5 && humanMax >= 16 && TownRank[0] <= 60 && senmonJobMax >= 3)
                                {
                                    AddEvent(8, 0, 0);
                                    gamemoApplyCity = 1;
                                }

                                // ダイヤモンドランク
                                if (TownStar == 4 && TimeDay / 48 + 1 >= 9 && humanMax >= 20 && TownRank[0] <= 30 && senmonJobMax >= 12)
                                {
                                    AddEvent(8, 0, 0);
                                    gamemoApplyCity = 1;
                                }
                            }

                            if (gamemoApplyCity == 0)
                            {
                                // Tour unlocks: each listed company whose RyokoEnabled is still 1
                                // becomes a candidate when its building, specialist or year
                                // conditions are met. usePoint is its point id, looked up through
                                // RyokoPointIndex. This reuses the shared TList, which holds at
                                // most ten entries here.
                                int usePoint = 0;
                                TListMax = 0;

                                // 旅行会社
                                // 温泉温室
                                usePoint = 3;
                                if (RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && kentikuMax[62] > 0)
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // 生きた化石
                                usePoint = 4;
                                if (RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && kentikuMax[65] > 0)
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // トラピッチェ
                                usePoint = 5;
                                // Year checks again use TimeDay / 48 + 1; "year 8 or later" means
                                // TimeDay of 336 or more.
                                if (RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && kentikuMax[27] > 0 && TimeDay / 48 + 1 >= 8)
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // 銭湯
                                usePoint = 6;
                                if (RyokoEnabled[RyokoPointIndex[usePoint]] == 1)
                                {
                                    if (kentikuMax[28] > 0 || kentikuMax[97] > 0)
                                    {
                                        if (TimeDay / 48 + 1 >= 10)
                                        {
                                            TList[TListMax++] = RyokoPointIndex[usePoint];
                                        }
                                    }
                                }

                                // ビジネスレイディー
                                usePoint = 7;
                                if 
                                (
                                    RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && 
                                    kentikuMax[26] >= 2 && 
                                    TimeDay / 48 + 1 >= 12
                                )
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // プラネタリウム
                                usePoint = 8;
                                if 
                                (
                                    RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && 
                                    SenmonPointList[15] > 0 && SenmonPointList[41] > 0
                                )
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // 女子校
                                usePoint = 9;
                                if 
                                (
                                    RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && 
                                    SenmonPointList[23] > 0 && SenmonPointList[30] > 0 && 
                                    TimeDay / 48 + 1 >= 20
                                )
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // ヨットから
                                usePoint = 10;
                                // This unlock needs at least 50 finished buildings of point 132 as
                                // well as year 24.
                                if 
                                (
                                    RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && 
                                    kentikuMax[132] >= 50 && 
                                    TimeDay / 48 + 1 >= 24
                                )
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // ヨットから
                                usePoint = 11;
                                if 
                                (
                                    RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && 
                                    kentikuMax[102] >= 3 && 
                                    TimeDay / 48 + 1 >= 28
                                )
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                // ビジネスレイディ副
                                usePoint = 12;
                                if 
                                (
                                    RyokoEnabled[RyokoPointIndex[usePoint]] == 1 && 
                                    TimeDay / 48 + 1 >= 50 && senmonJobMax >= SenmonMax - 2
                                )
                                {
                                    TList[TListMax++] = RyokoPointIndex[usePoint];
                                }

                                if (TListMax > 0)
                                {
                                    // One random candidate is moved from state 1 to state 2, the
                                    // state the traveller draw above requires, so it can send
                                    // groups from then on. A tour unlock does not set
                                    // gamemoApplyCity, so the milestone and job stages can still
                                    // fire on the same day.
                                    int tourMode = TList[Rndm(TListMax)];
                                    if (RyokoEnabled[tourMode] == 1)
                                    {
                                        RyokoEnabled[tourMode] = 2;
                                        AddMessage(0, 0, "旅客名簿に旅人が追加されました");
                                    }
                                }
                            }

                            // Milestones for point 35 buildings, tried only when Rndm(3) returns
                            // 0. The highest unreached milestone fires first: with 25 such
                            // buildings and none announced, the first passing day announces 20,
                            // later days 10, then 5, because the else-if chain skips flags that
                            // are already set.
                            if ((gamemoApplyCity == 0) && (Rndm(3) == 0))
                            {
                                if (kentikuMax[35] >= 20 && EventCall[21] == 0)
                                {
                                    EventCall[21] = 1;
                                    AddEvent(8, 3, 21);
                                    gamemoApplyCity = 1;
                                }
                                else if (kentikuMax[35] >= 10 && EventCall[20] == 0)
                                {
                                    EventCall[20] = 1;
                                    AddEvent(8, 3, 20);
                                    gamemoApplyCity = 1;
                                }
                                else if (kentikuMax[35] >= 5 && EventCall[19] == 0)
                                {
                                    EventCall[19] = 1;
                                    AddEvent(8, 3, 19);
                                    gamemoApplyCity = 1;
                                }
                            }
                            // Same pattern for point 49 buildings at 4, 12 and 30, tried when
                            // Rndm(2) returns 0.
                            if ((gamemoApplyCity == 0) && (Rndm(2) == 0))
                            {
                                if (kentikuMax[49] >= 30 && EventCall[24] == 0)
                                {
                                    EventCall[24] = 1;
                                    AddEvent(8, 3, 24);
                                    gamemoApplyCity = 1;
                                }
                                else if (kentikuMax[49] >= 12 && EventCall[23] == 0)
                                {
                                    EventCall[23] = 1;
                                    AddEvent(8, 3, 23);
                                    gamemoApplyCity = 1;
                                }
                                else if (kentikuMax[49] >= 4 && EventCall[22] == 0)
                                {
                                    EventCall[22] = 1;
                                    AddEvent(8, 3, 22);
                                    gamemoApplyCity = 1;
                                }
                            }

                            // Event 17/28 fires once, on the first day from TimeDay 262 on when no
                            // earlier stage has fired.
                            if ((gamemoApplyCity == 0) && (TimeDay >= 262 && EventCall[28] == 0))
                            {
                                EventCall[28] = 1;
                                gamemoApplyCity = 1;
                                AddEvent(17, 28, 0);
                            }

                            // Job events move EventCall[9] along 0 → 1 → 2: the step to 1 when a
                            // counted resident has job 2, the step to 2 when one has job 1. The
                            // second test reads EventCall[9] after the first may have set it, so
                            // both steps can happen on one day. The migrant job choice and the
                            // patrol notice also read this field.
                            if (gamemoApplyCity == 0)
                            {
                                if (EventCall[9] == 0)
                                {
                                    for (int i = 0; i < HumanMax; i++)
                                    {
                                        if (HumanEnabled[i] > 0 && HumanHome[i] >= 0)
                                        {
                                            if (KentikuMode[BillKentiku[HumanHome[i]]] == 1)
                                            {
                                                if (HumanJobIndex[i] == 2)
                                                {
                                                    EventCall[9] = 1;
                                                    AddEvent(12, 0, i);
                                                    gamemoApplyCity = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                                
                                if (EventCall[9] == 1)
                                {
                                    for (int i = 0; i < HumanMax; i++)
                                    {
                                        if (HumanEnabled[i] > 0 && HumanHome[i] >= 0)
                                        {
                                            if (KentikuMode[BillKentiku[HumanHome[i]]] == 1)
                                            {
                                                if (HumanJobIndex[i] == 1)
                                                {
                                                    EventCall[9] = 2;
                                                    AddEvent(12, 1, i);
                                                    gamemoApplyCity = 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // 維持費を引く処理 
                        if (TimeHour == 1 && TimeDay % 4 + 1 == 1 && TimeDay >= 16)
                        {
                            // Upkeep is charged at TimeHour 1, the first running call of a day, on
                            // slot 1 of every month from TimeDay 16 (year 1, month 5) on. Each
                            // enabled building's KentikuIzihi is taken from its BillRieki, added
                            // to the total, and passed to Calcu as a negative amount.
                            int rieki = 0;
                            for (int i = 0; i < BillMax; i++)
                            {
                                if (BillEnabled[i] > 0)
                                {
                                    BillRieki[i] -= KentikuIzihi[BillKentiku[i]];
                                    rieki += KentikuIzihi[BillKentiku[i]];
                                    Calcu(-KentikuIzihi[BillKentiku[i]], KentikuFormX[BillKentiku[i]]);
                                }
                            }
                            // The upkeep message is shown only the first time upkeep is charged,
                            // and only when the total is nonzero; HelpTalk[4] is set either way.
                            if (HelpTalk[4] == 0)
                            {
                                HelpTalk[4] = 1;
                                if (rieki != 0)
                                {
                                    AddMessage(0, 0, LT("維持費が引かれました　<0>", YEN(rieki)));
                                }
                            }
                        }

                        // ランキング発表 
                        if (TimeHour == ((TimeDayWidth * 80) / 100) && (TimeDay / 4) % 12 + 1 == 11 && TimeDay % 4  + 1 == 3)
                        {
                            // 特定のメッセージを追加するイベント
                            AddEvent(14, 0, 0);
                        }

                        // 体験版用 
                        if (bririlin.common.cfg.Config.TRIAL_VERSION && TimeDay >= TaikenEnd && TimeHour >= ((TimeDayWidth * 81) / 100))
                        {
                            // 課金メッセージを出して終了 
                            KeyDown[5] = 0;
                            // In the trial build, once TaikenEnd has been reached and the hour
                            // passes 81%, key slot 5 is cleared and event 99 is queued. The test
                            // repeats on every running call while those conditions hold.
                            AddEvent(99, 0, 0);
                        }

                        // 時間を一時間を進める 
                        if (TimeHour >= TimeDayWidth)
                        {
                            // Day rollover happens after this call's checks, so they all saw
                            // TimeHour == TimeDayWidth. TimeHour goes back to 0 and the next
                            // running call starts the day at 1. JSystem.Gc is called once per day.
                            java.lang.JSystem.Gc();
                            TimeHour = 0;
                            TimeDay++;

                            // Slot 2 of every SyusiList pair is cleared daily and slot 1 on each
                            // month change; slot 0 is left alone here.
                            for (int i = 0; i < SyusiList.Length; i++)
                            {
                                SyusiList[i][0][2] = 0;
                                SyusiList[i][1][2] = 0;
                            }

                            // A new month begins when the new TimeDay % 4 is 0. It sets the
                            // autoSave_ flag, calls SeadonChange and clears the monthly totals
                            // before CheckTown, which runs every day.
                            if (TimeDay % 4 + 1 == 1)
                            {
                                // 季節カウンタ 
                                autoSave_ = true;
                                SeadonChange();

                                for (int i = 0; i < SyusiList.Length; i++)
                                {
                                    SyusiList[i][0][1] = 0;
                                    SyusiList[i][1][1] = 0;
                                }
                            }

                            // ポイントの変動 
                            CheckTown();
                        }

                        // 公務員就職判定 
                        if (TimeHour == 1)
                        {
                            // The election result event fires at TimeHour 1 on month 4 slot 1
                            // (TimeDay % 48 == 12) of every year after the first.
                            if (TimeDay / 48 + 1 > 1 && (TimeDay / 4) % 12 + 1 == 4 && TimeDay % 4 + 1 == 1)
                            {
                                // 議員選挙の結果
                                AddEvent(7, 0, 0);
                            }
                        }

                        if (TimeHour == 2)
                        {
                            // At TimeHour 2 on month 4 slot 1: in year GameEndYear the end-warning
                            // event is queued, and in any later year the final event is queued
                            // only while GameClear is 0.
                            if (TimeDay / 48 + 1 == GameEndYear && (TimeDay / 4) % 12 + 1 == 4 && TimeDay % 4 + 1 == 1)
                            {
                                // 終了前日
                                AddEvent(11, 0, 0);
                            }
                            if ((TimeDay / 48 + 1 >= GameEndYear + 1) && (TimeDay / 4) % 12 + 1 == 4 && TimeDay % 4 + 1 == 1 && GameClear == 0)
                            {
                                AddEvent(11, 1, 0);
                            }
                        }

                        // 研究 
                        DebugCode = 101;
                        // Research advances on calls where KeyAnimeT is a multiple of ten.
                        // KeyAnimeT also rises while the town is paused, so the actual spacing
                        // between steps can vary.
                        if ((KeyAnimeT % 10) == 0)
                        {
                            for (int i = 0; i < KentikuMax; i++)
                            {
                                if (KentikuEnabled[i] > 0)
                                {
                                    // 研究中の建築物がある場合
                                    if (KentikuTimeKenkyu[i] > 0)
                                    {
                                        // 時間を足す 
                                        KentikuTimeKenkyu[i]++;
                                        // A research timer counts from 1 upward and resets when it
                                        // goes past KentikuMaxKenkyu, queuing event 5 for that
                                        // Kentiku. With a limit of 30, a timer started at 1 fires
                                        // after 30 research steps.
                                        if (KentikuTimeKenkyu[i] > KentikuMaxKenkyu)
                                        {
                                            KentikuTimeKenkyu[i] = 0;
                                            // そこにいる人の研究を実行する
                                            AddEvent(5, 0, i);
                                        }
                                    }
                                    // A Kentiku moves to state 3 once KentikuBillMax[i] is greater
                                    // than the KaishaPListMax entry for its point id; states
                                    // already at 3 or higher are left alone.
                                    if ((KentikuBillMax[i] > KaishaPListMax[KentikuPoint[i]]) && KentikuEnabled[i] < 3)
                                    {
                                        // n件目の施設を開放する施設が完成していたらnKen以上開放する
                                        KentikuEnabled[i] = 3;
                                    }
                                }
                            }
                        }

                        // 公園と病院院が完成したら、居住可にしちゃう 
                        for (int i = 0; i < KougeiMax; i++)
                        {
                            // A KougeiEnabled entry at state 3 gets level 1 when its level is
                            // still 0, which applies the comment's rule that finished parks and
                            // hospitals become livable.
                            if (KougeiEnabled[i] == 3 && KougeiLevel[i] == 0)
                            {
                                KougeiLevel[i] = 1;
                            }
                        }

                        //  鳥の管理 
                        for (int i = 0; i < BirdMax; i++)
                        {
                            // A disabled bird claims the first free object slot found by a linear
                            // scan of ObjecEnabled. If there is no free slot the bird stays
                            // disabled and tries again next call.
                            if (BirdEnabled[i] == 0)
                            {
                                ObjecIndex = -1;
                                for (int j = 0; j < ObjecEnabled.Length; j++)
                                {
                                    if (ObjecEnabled[j] == 0)
                                    {
                                        ObjecIndex = j;
                                        break;
                                    }
                                }

                                if (ObjecIndex >= 0)
                                {
                                    BirdEnabled[i] = 1;
                                    int birdAreaX = 0;
                                    int birdAreaY = 0;
                                    // Bird coordinates are fixed-point with 600 units per tile,
                                    // and +300 puts the bird at the tile centre; area (0, 0) gives
                                    // 300, 300.
                                    BirdX[i] = ((birdAreaX * 60) * 10) + 300;
                                    BirdY[i] = ((birdAreaY * 60) * 10) + 300;
                                    BirdObjec[i] = ObjecIndex;
                                    BirdGraph[i] = i % 3;

                                    ObjecEnabled[ObjecIndex] = 1;
                                    // For kind 7 objects ObjecHuman holds the bird index rather
                                    // than a human index.
                                    ObjecHuman[ObjecIndex] = (short)i; // 住民ではなく小鳥
                                    ObjecVisible[ObjecIndex] = 1;
                                    ObjecSyurui[ObjecIndex] = 7;
                                    ObjecTakasa[ObjecIndex] = 0;

                                    // ObjecMax is raised when the new slot lies past it, so loops
                                    // bounded by ObjecMax (such as the balloon timers) include the
                                    // bird. ObjecRefresh asks for the object list to be rebuilt.
                                    if (ObjecMax <= ObjecIndex)
                                    {
                                        ObjecMax = ObjecIndex + 1;
                                    }
                                    ObjecRefresh = 1;
                                }
                            }
                            else
                            {
                                if (BirdMode[i] == 0)
                                {
                                    // A bird with no target picks a random tile at least four
                                    // tiles in from the low edges. With MapMaxX 100 that is 4 +
                                    // Rndm(94), converted to the same 600-units-per-tile centre.
                                    // The speed is set to 20.
                                    BirdMode[i] = 1;
                                    int birdPointX = 4 + Rndm(MapMaxX - 6);
                                    int birdPointY = 4 + Rndm(MapMaxY - 6);
                                    BirdPX[i] = ((birdPointX * 60) * 10) + 300;
                                    BirdPY[i] = ((birdPointY * 60) * 10) + 300;
                                    BirdSpeed[i] = 20;
                                }
                                // Height is set to 64 on every call, which keeps the bird's hit
                                // box and sort offset lifted above the ground.
                                ObjecTakasa[BirdObjec[i]] = 64;

                                // 移動
                                if (Distan(BirdX[i], BirdY[i], BirdPX[i], BirdPY[i]) <= 50)
                                {
                                    // Within 50 units of the target the bird snaps onto it and
                                    // returns to mode 0, so the next call picks a new target.
                                    BirdX[i] = BirdPX[i];
                                    BirdY[i] = BirdPY[i];
                                    BirdMode[i] = 0;
                                }
                                else if (BirdSpeed[i] > 0)
                                {
                                    int tmp2 = 1;
                                    if (tmp2 == 1)
                                    {
                                        // Atan2's result is treated as degrees. Both the current
                                        // heading and the target direction are normalised to
                                        // 0–359, and kakudo is the gap between them measured past
                                        // 360; it stays 0 when they are equal.
                                        int distanAtan2 = Atan2(BirdX[i], BirdY[i], BirdPX[i], BirdPY[i]);

                                        int zenkaiKakudo = (BirdDegree[i] + 360) % 360;
                                        int atan2tani = (distanAtan2 + 360) % 360;
                                        int kakudo = 0; // どっちに何度までなら回転する？
                                        if (zenkaiKakudo < atan2tani)
                                        {
                                            zenkaiKakudo += 360;
                                            kakudo = zenkaiKakudo - atan2tani;
                                        }
                                        if (zenkaiKakudo > atan2tani)
                                        {
                                            atan2tani += 360;
                                            kakudo = atan2tani - zenkaiKakudo;
                                        }
                                        int kiten = 0;
                                        int shuten = BirdDegree[i]; // カレント値に足したり引いたり
                                        int masterShuten = 0; // ベース値
                                        // The heading changes by a third of the gap, at most 15
                                        // degrees per call: a gap of 30 turns 10 degrees, a gap of
                                        // 90 turns 15. Below a 180 gap the step is added,
                                        // otherwise a third of (360 - gap), capped the same way,
                                        // is subtracted.
                                        int turn = 15; // 一回の最大回転角
                                        if (kakudo < 180)
                                        {
                                            // 左回転
                                            kiten = kakudo / 3;
                                            if (kiten >= turn)
                                            {
                                                kiten = turn;
                                            }
                                            shuten += kiten;
                                        }
                                        else
                                        {
                                            // 右回転
                                            kiten = (360 - kakudo) / 3;
                                            if (kiten >= turn)
                                            {
                                                kiten = turn;
                                            }
                                            masterShuten = -kiten;
                                        }
                                        shuten += masterShuten;
                                        // The first wrap keeps the heading between -90 and 269;
                                        // the second line folds it into 0–359 before it is used
                                        // for the table lookup.
                                        if (shuten < -90)
                                        {
                                            shuten += 360;
                                        }
                                        else if (shuten >= 270)
                                        {
                                            shuten -= 360;
                                        }
                                        BirdDegree[i] = shuten;
                                        BirdDegree[i] = (BirdDegree[i] + 360) % 360;
                                        // sintbl and costbl are read with index ((deg + 450) * 2 /
                                        // 3) % 240, i.e. 240 entries for 360 degrees, 1.5 degrees
                                        // each. Heading 0 reads entry 300 % 240 = 60. Values are
                                        // scaled by BirdSpeed / 100.
                                        int distanSpeedX = (sintbl[((BirdDegree[i] + 90 + 360) * 2 / 3) % 240] * BirdSpeed[i]) / 100;
                                        int distanSpeedY = (costbl[((BirdDegree[i] + 90 + 360) * 2 / 3) % 240] * BirdSpeed[i]) / 100;

                                        BirdX[i] += distanSpeedX;
                                        BirdY[i] += distanSpeedY;

                                        // Picks one of four sprite rows, 19 pixels apart, from the
                                        // heading: ((495 - deg) % 360) / 90 * 19. Heading 0 gives
                                        // 135 / 90 = 1, row 19; heading 90 gives 45 / 90 = 0, row
                                        // 0.
                                        ObjecCY[BirdObjec[i]] = (short)((((360 - BirdDegree[i] + 90 + 45) % 360) / 90) * 19);
                                    }
                                }

                                // ずれをなならす
                                for (int j = 0; j < BirdAverageX[0].Length - 1; j++)
                                {
                                    // Position smoothing: each bird's history is shifted one place
                                    // left and the newest screen position is written at the end.
                                    // The window length comes from BirdAverageX[0] and is used for
                                    // every bird.
                                    BirdAverageX[i][j] = BirdAverageX[i][j + 1];
                                    BirdAverageY[i][j] = BirdAverageY[i][j + 1];
                                }
                                // World to screen: x = (X - Y) * 60 / 1200 + width and y = (X + Y)
                                // * 30 / 1200 - height. At X = Y = 300 with width 18 and height 19
                                // this gives (18, 15 - 19) = (18, -4).
                                BirdAverageX[i][BirdAverageX[0].Length - 1] = (short)(((BirdX[i] * 60 - BirdY[i] * 60) / 12 / 100) + ObjecWX[BirdObjec[i]]);
                                BirdAverageY[i][BirdAverageX[0].Length - 1] = (short)((BirdX[i] * 30 + BirdY[i] * 30) / 12 / 100 - ObjecWY[BirdObjec[i]]);

                                // If the newest sample is more than 50 pixels from the one before
                                // it on either axis (for example right after spawning or
                                // snapping), the whole history is filled with the new sample, so
                                // the average does not glide across the jump. The empty branch
                                // means "close enough, keep the history".
                                if (
                                    (BirdAverageX[i][BirdAverageX[0].Length - 1] - 50 <= BirdAverageX[i][BirdAverageX[0].Length - 2]) &&
                                    (BirdAverageX[i][BirdAverageX[0].Length - 1] + 50 >= BirdAverageX[i][BirdAverageX[0].Length - 2]) &&
                                    (BirdAverageY[i][BirdAverageX[0].Length - 1] - 50 <= BirdAverageY[i][BirdAverageX[0].Length - 2]) &&
                                    (BirdAverageY[i][BirdAverageX[0].Length - 1] + 50 >= BirdAverageY[i][BirdAverageX[0].Length - 2])
                                )
                                {
                                }
                                else
                                {
                                    for (int j = 0; j < BirdAverageX[0].Length - 1; j++)
                                    {
                                        BirdAverageX[i][j] = BirdAverageX[i][BirdAverageX[0].Length - 1];
                                        BirdAverageY[i][j] = BirdAverageY[i][BirdAverageX[0].Length - 1];
                                    }
                                }

                                int birdObjectX = 0;
                                int birdObjectY = 0;
                                // Plain mean of the window; integer division drops fractions. Two
                                // samples 10 and 13 give 11.
                                for (int j = 0; j < BirdAverageX[0].Length; j++)
                                {
                                    birdObjectX += BirdAverageX[i][j];
                                    birdObjectY += BirdAverageY[i][j];
                                }
                                birdObjectX /= BirdAverageX[0].Length;
                                birdObjectY /= BirdAverageY[0].Length;

                                ObjecX[BirdObjec[i]] = (short)birdObjectX;
                                ObjecY[BirdObjec[i]] = (short)birdObjectY;

                                ObjecWX[BirdObjec[i]] = 18;
                                ObjecWY[BirdObjec[i]] = 19;
                                // Sort offset is sprite height plus flight height: 19 + 64 = 83.
                                ObjecSY[BirdObjec[i]] = (short)(ObjecWY[BirdObjec[i]] + ObjecTakasa[BirdObjec[i]]);
                            }
                        }

                        // 雲の管理 
                        for (int i = 0; i < CloudX.Length; i++)
                        {
                            // Clouds are stored in tenths of a pixel and drift 1.2 pixels left and
                            // 0.6 down per call. Once a cloud's right edge is more than 300 pixels
                            // left of the camera, it respawns 240 to about 1040 pixels to the
                            // right of the camera at a random height.
                            CloudX[i] -= 12;
                            CloudY[i] += 6;
                            if (-CameraX + (CloudX[i] / 10) + CloudWX[i] < -300)
                            {
                                CloudX[i] = (CameraX + 240 + Rndm(800)) * 10;
                                CloudY[i] = (CameraY - 400 + Rndm(700)) * 10;
                                // randomCity chooses one of three cloud sprites, each with its own
                                // sheet offset, size and base height; only the third sets
                                // CloudRain to 1.
                                randomCity = Rndm(3);
                                if (randomCity == 0)
                                {
                                    CloudCX[i] = 0;
                                    CloudCY[i] = 0;
                                    CloudWX[i] = 79;
                                    CloudWY[i] = 37;
                                    CloudRain[i] = 0;
                                    CloudTakasaY[i] = 80 + Rndm(20);
                                }
                                else if (randomCity == 1)
                                {
                                    CloudCX[i] = 79;
                                    CloudCY[i] = 0;
                                    CloudWX[i] = 58;
                                    CloudWY[i] = 28;
                                    CloudRain[i] = 0;
                                    CloudTakasaY[i] = 70 + Rndm(20);
                                }
                                else if (randomCity == 2)
                                {
                                    CloudCX[i] = 137;
                                    CloudCY[i] = 0;
                                    CloudWX[i] = 49;
                                    CloudWY[i] = 29;
                                    CloudRain[i] = 1;
                                    CloudTakasaY[i] = 55 + Rndm(10);
                                }
                            }
                        }
                        DebugCode = 109;

                        // 住人の移動
                        RunHumanMove();

                        // 行列のピッタリ集合場所
                        sbyte[] meetHumanMax = new sbyte[MeetEnabled.Length];
                        // Counts how many enabled humans are heading to each meeting point. The
                        // counts are sbyte, so the per-meeting count must stay within its range. A
                        // meeting is called off when its building is gone or fewer people are
                        // heading there than its registered MeetHumanMax.
                        for (int i = 0; i < HumanMax; i++)
                        {
                            if ((HumanEnabled[i] > 0) && (HumanGoMeet[i] >= 0))
                            {
                                meetHumanMax[HumanGoMeet[i]]++;
                            }
                        }

                        DebugCode = 71;
                        for (int i = 0; i < MeetEnabled.Length; i++)
                        {
                            if (MeetEnabled[i] > 0)
                            {
                                DebugCode = 72;
                                // meetGo = 1 means the meeting breaks up this call; the
                                // cancellation test above and the time checks below can both set
                                // it.
                                int meetGo = 0;
                                if (
                                    BillEnabled[MeetBill[i]] == 0 || 
                                    MeetHumanMax[i] > meetHumanMax[i])
                                {
                                    meetGo = 1;
                                    Print("集合きゃんせる？");
                                }
                                // MeetFirstTime only counts up once started; nothing else reads it
                                // here.
                                if (MeetFirstTime[i] > 0)
                                {
                                    MeetFirstTime[i]++;
                                }
                                if (MeetTime[i] > 0)
                                {
                                    MeetTime[i]++;

                                    DebugCode = 720;
                                    // tangen = 55 calls is one "minute" of a meeting, and MeetTime
                                    // / 55 is the number of minutes passed. The block below runs
                                    // only on calls where MeetTime is an exact multiple of 55.
                                    int tangen = 55;
                                    if (MeetTime[i] >= tangen && MeetTime[i] % tangen == 0)
                                    {
                                        DebugCode = 721;
                                        DebugCode = 72100;
                                        TListMax = 0;
                                        // TList here holds the members who have arrived (HumanMode
                                        // 4); research points are only given out when exactly two
                                        // have arrived.
                                        for (int j = 0; j < MeetHumanMax[i]; j++)
                                        {
                                            if (
                                                (HumanEnabled[MeetHumanMaxList[i][j]] > 0) &&
                                                (HumanMode[MeetHumanMaxList[i][j]] == 4)
                                            )
                                            {
                                                TList[TListMax++] = MeetHumanMaxList[i][j];
                                            }
                                        }

                                        DebugCode = 72101;
                                        // ポイント合計
                                        int ptMax = 0;
                                        // ptMax sums, for each member who has arrived, parameter 1
                                        // / 20 plus parameter 2 / 10. Two members with 40 and 60
                                        // each give (2 + 6) * 2 = 16.
                                        for (int j = 0; j < MeetHumanMax[i]; j++)
                                        {
                                            if 
                                            (
                                                (HumanEnabled[MeetHumanMaxList[i][j]] > 0) &&
                                                (HumanMode[MeetHumanMaxList[i][j]] == 4)
                                            )
                                            {
                                                ptMax += ZyuminParaNow_(HumanZyumin[MeetHumanMaxList[i][j]], 1) / 20;
                                                ptMax += ZyuminParaNow_(HumanZyumin[MeetHumanMaxList[i][j]], 2) / 10;
                                            }
                                        }

                                        DebugCode = 72102;
                                        // At minute 4 a group ends if ptMax <= 12, or if it is <=
                                        // 20 and Rndm(10) < 5. At minute 5 the limits are 17 and
                                        // 23 with Rndm(10) < 6. From minute 6 every group ends.
                                        // With ptMax 16, the group might end at minute 4 and
                                        // surely ends at minute 5.
                                        if (MeetTime[i] / tangen == 1)
                                        {
                                            // 1分経過
                                        }
                                        else if (MeetTime[i] / tangen == 2)
                                        {
                                            // 2分経過
                                        }
                                        else if (MeetTime[i] / tangen == 3)
                                        {
                                            // 3分経過
                                        }
                                        else if (MeetTime[i] / tangen == 4)
                                        {
                                            // 4分経過
                                            if (ptMax <= 12 || (ptMax <= 20 && Rndm(10) < 5))
                                            {
                                                meetGo = 1;
                                            }
                                        }
                                        else if (MeetTime[i] / tangen == 5)
                                        {
                                            // 5分経過
                                            if (ptMax <= 17 || (ptMax <= 23 && Rndm(10) < 6))
                                            {
                                                meetGo = 1;
                                            }
                                        }
                                        else if (MeetTime[i] / tangen >= 6)
                                        {
                                            // 6分経過
                                            meetGo = 1;
                                        }

                                        if (meetGo == 0)
                                        {
                                            DebugCode = 72108;
                                            DebugCode = 725;
                                            if (TListMax == 2)
                                            {
                                                // One of the two members is drawn as the contributor
                                                // and one of the four research categories is drawn
                                                // from pointList. The base gain is Rndm(1 + minutes
                                                // + job level / 2), raised to at least 1.
                                                int rndm = Rndm(TListMax);
                                                int humanMost = TList[rndm];

                                                int rndmPointIndex = 0;
                                                int[] pointList = new int[4];
                                                pointList[rndmPointIndex++] = 0;
                                                pointList[rndmPointIndex++] = 1;
                                                pointList[rndmPointIndex++] = 2;
                                                pointList[rndmPointIndex++] = 3;
                                                int point = pointList[Rndm(rndmPointIndex)];
                                                int getPoint = Rndm(1 + (MeetTime[i] / tangen * 1) + (ZyuminJobLevel[HumanZyumin[humanMost]][HumanJobIndex[humanMost]] / 2));
                                                if (getPoint < 1)
                                                {
                                                    getPoint = 1;
                                                }
                                                // A member with HumanFireNow gets a boost: when
                                                // Rndm(10) < 3, ×1.7 with a floor of 4, and anything
                                                // above 12 becomes 10 + Rndm(3); otherwise ×1.3 with
                                                // a floor of 2, and anything above 9 becomes 8 +
                                                // Rndm(3). A base of 5 becomes 8 or 6.
                                                if (HumanFireNow[humanMost] > 0)
                                                {
                                                    rndm = Rndm(10);
                                                    if (rndm < 3)
                                                    {
                                                        getPoint = (getPoint * 170) / 100;
                                                        if (getPoint < 4)
                                                        {
                                                            getPoint = 4;
                                                        }
                                                        if (getPoint > 12)
                                                        {
                                                            getPoint = 10 + Rndm(3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        getPoint = (getPoint * 130) / 100;
                                                        if (getPoint < 2)
                                                        {
                                                            getPoint = 2;
                                                        }
                                                        if (getPoint > 9)
                                                        {
                                                            getPoint = 8 + Rndm(3);
                                                        }
                                                    }
                                                }
                                                // Gains shrink as a category grows: from 500,
                                                // divided by 4 or 3; from 330, halved; from 160,
                                                // halved half the time. At 20 or below the gain can
                                                // double and is lifted to at least 2. A gain of 6
                                                // into a category at 350 adds 3.
                                                if (KenkyuPoint[point] >= 500)
                                                {
                                                    if (Rndm(2) == 0)
                                                    {
                                                        getPoint /= 4;
                                                    }
                                                    else
                                                    {
                                                        getPoint /= 3;
                                                    }
                                                }
                                                else if (KenkyuPoint[point] >= 330)
                                                {
                                                    getPoint /= 2;
                                                }
                                                else if (KenkyuPoint[point] >= 160)
                                                {
                                                    if (Rndm(2) == 0)
                                                    {
                                                        getPoint /= 2;
                                                    }
                                                }
                                                else if (KenkyuPoint[point] <= 20)
                                                {
                                                    if (Rndm(3) == 0)
                                                    {
                                                        getPoint *= 2;
                                                    }
                                                    if (getPoint <= 2)
                                                    {
                                                        getPoint = 2;
                                                    }
                                                }

                                                if (getPoint < 1)
                                                {
                                                    getPoint = 1;
                                                }
                                                // KenkyuPoint can go past 999 here; the cap at the
                                                // end of the call brings it back after DoEvent.
                                                // CallFuki shows a balloon with the gain over the
                                                // contributor.
                                                KenkyuPoint[point] += getPoint;
                                                CallFuki(2, point, getPoint, 36, HumanObjec[humanMost]);
                                            }
                                            else
                                            {
                                                // Print writes a diagnostic when the arrived count
                                                // is not two (but above zero), and no points are
                                                // given.
                                                if (TListMax > 0)
                                                {
                                                    Print("内部ｴﾗｰ 集合判定の人数がおかしいです");
                                                }
                                            }
                                        }
                                    }
                                }

                                DebugCode = 72113;
                                if (meetGo == 1)
                                {
                                    DebugCode = 72114;
                                    // 集合地点へは行かない人達 
                                    MeetIndex = i;
                                    // Breaking up: BillMeet of the building is cleared and every
                                    // enabled member goes back to mode 0, heading home, with a 300
                                    // wait and no meeting target. Members who had arrived get
                                    // staggered stop times, 9 + 9j, so two arrivals stop for 9 and
                                    // 18 calls.
                                    BillMeet[MeetBill[MeetIndex]] = 0;
                                    for (int j = 0; j < MeetHumanMax[MeetIndex]; j++)
                                    {
                                        if (HumanEnabled[MeetHumanMaxList[MeetIndex][j]] > 0)
                                        {
                                            if (HumanMode[MeetHumanMaxList[MeetIndex][j]] == 4)
                                            {
                                                HumanMeetHost[MeetHumanMaxList[MeetIndex][j]] = 0;
                                                HumanMode[MeetHumanMaxList[MeetIndex][j]] = 0;
                                                HumanStop[MeetHumanMaxList[MeetIndex][j]] = (short)(9 + (j * 9));
                                            }
                                            else
                                            {
                                                HumanMode[MeetHumanMaxList[MeetIndex][j]] = 0;
                                                HumanMeetHost[MeetHumanMaxList[MeetIndex][j]] = 0;
                                            }
                                            HumanNextBill[MeetHumanMaxList[MeetIndex][j]] = HumanHome[MeetHumanMaxList[MeetIndex][j]];
                                            HumanMeetWait[MeetHumanMaxList[MeetIndex][j]] = 300;
                                            HumanTime[MeetHumanMaxList[MeetIndex][j]] = 0;
                                            HumanGoMeet[MeetHumanMaxList[MeetIndex][j]] = -1;
                                        }
                                    }
                                    MeetTime[i] = 0;
                                    // Clearing MeetEnabled frees the slot, and MeetTime and
                                    // MeetNextKigae are reset for its next use.
                                    MeetEnabled[i] = 0;
                                    MeetNextKigae[i] = 0;
                                }
                            }
                        }
                        DebugCode = 72116;

                        // 建築物レベル5より大きくならない対策
                        for (int i = 0; i < KentikuMax; i++)
                        {
                            // Caps KentikuLevel at 5 on every running call, so higher values set
                            // elsewhere last at most until the next call.
                            if (KentikuLevel[i] >= 5)
                            {
                                KentikuLevel[i] = 5;
                            }
                        }

                        // 人間が消えてたらそのポイントも消す
                        for (int i = 0; i < GyoretuEnabled.Length; i++)
                        {
                            // A queue whose first member has been disabled is switched off, with a
                            // trace line; other members are not touched here.
                            if (
                                (GyoretuEnabled[i] > 0) && 
                                (HumanEnabled[GyoretuHuman[i][0]] == 0)
                            )
                            {
                                Print("行列の不自然消滅");
                                GyoretuEnabled[i] = 0;
                            }
                        }

                        // 建築物の時間更新・ゴミ判定
                        for (int i = 0; i < BillMax; i++)
                        {
                            // Only buildings with BillEnabled == 1 get fire, idle-balloon and
                            // construction updates.
                            if (BillEnabled[i] == 1)
                            {
                                // 火事の延焼
                                if (BillKaziMode[i] > 0)
                                {
                                    // Burning time counts calls. At exactly 90 a burning building
                                    // tries to spread once, and after 180 the fire ends.
                                    BillKaziTime[i]++;

                                    // 炎になっている
                                    if (BillKaziMode[i] == 1)
                                    {
                                        // 30分たったら判定
                                        if (BillKaziTime[i] == 90)
                                        {
                                            // Fire spreads over the 5 by 5 tiles around the
                                            // building's anchor tile, so the anchor has to sit at
                                            // least two tiles inside the map. Buildings that are
                                            // not KentikuMode 5, not this building, not under
                                            // construction and not already burning can catch fire.
                                            for (int j = -2; j <= 2; j++)
                                            {
                                                for (int k = -2; k <= 2; k++)
                                                {
                                                    // 周囲５＊５の建物から探す
                                                    if (MapIndex[BillPointX[i] + j][BillPointY[i] + k] == 3)
                                                    {
                                                        int bill = MapData[BillPointX[i] + j][BillPointY[i] + k];
                                                        // 火事に出来ないのはゴミ
                                                        if (
                                                            (KentikuMode[BillKentiku[bill]] != 5) && 
                                                            (bill != i) && 
                                                            (BillKouzi[bill] == 0) && 
                                                            (BillKaziMode[bill] == 0)
                                                        )
                                                        {
                                                            int rate = 100;
                                                            // rate is 100 when either offset is ±1, and 30 when
                                                            // both offsets are 0 or ±2, as on (2, 0) or (2, 2).
                                                            // Ignition needs power * rate / 100 above 30: power
                                                            // 80 reaches a rate-100 tile (80) but not a rate-30
                                                            // tile (24).
                                                            if (j == -1 || k == -1 || j == 1 || k == 1)
                                                            {
                                                                // 上下左右にぼかして延焼できる
                                                                rate = 100;
                                                            }
                                                            else
                                                            {
                                                                rate = 30;
                                                            }
                                                            int hit = 0;
                                                            if (
                                                                ((BillKaziPower[i] * rate) / 100 > 0) && 
                                                                ((BillKaziPower[i] * rate) / 100 > 30)
                                                            )
                                                            {
                                                                hit = 1;
                                                            }
                                                            if (hit == 1)
                                                            {
                                                                // A newly lit neighbour starts its own timer at 0
                                                                // with 30 less power than its source, never below 0,
                                                                // so power 80 passes on 50 and a chain dies out
                                                                // after a few jumps.
                                                                BillKaziMode[bill] = 1;
                                                                BillKaziTime[bill] = 0;
                                                                BillKaziPower[bill] = (short)(BillKaziPower[i] - 30);
                                                                if (BillKaziPower[bill] < 0)
                                                                {
                                                                    BillKaziPower[bill] = 0;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        // 炎が3時間見たされたら、切り替え
                                        if (BillKaziTime[i] > 180)
                                        {
                                            // When the fire ends the building enters stage 5 of
                                            // construction with a zeroed timer, its extra objects
                                            // are hidden, and SetBillKouzi rebuilds its look, so
                                            // it rebuilds through the construction countdown
                                            // below.
                                            BillKaziMode[i] = 0;
                                            BillKaziTime[i] = 0;
                                            BillKouzi[i] = 5;
                                            BillTime[i] = 0;
                                            for (int j = 0; j < BillPlusObjecMax[i]; j++)
                                            {
                                                ObjecVisible[BillPlusObjec[i][j]] = 0;
                                            }

                                            // ビルかたち再生成
                                            SetBillKouzi(i);
                                        }
                                    }
                                }

                                // 建設中ではなく完成していて、
                                // 職場でも、公園でも、空き地でもなく、 湖でもない
                                if (
                                    (BillKouzi[i] == 0) &&
                                    (KentikuMode[BillKentiku[i]] != 3) && 
                                    (KentikuMode[BillKentiku[i]] != 5) && 
                                    (KentikuMode[BillKentiku[i]] != 6) && 
                                    (KentikuPoint[BillKentiku[i]] != 54) && 
                                    (KentikuPoint[BillKentiku[i]] != 36)
                                )
                                {
                                    // For finished buildings outside the excluded modes and point
                                    // ids, toberu is set when none of the tiles bordering the
                                    // footprint has MapIndex 1. KentikuKatati picks the footprint:
                                    // 0 is the single tile, 1 adds (x-1, y), 2 adds (x, y-1), and
                                    // 3 is the 2 by 2 block reaching to (x-1, y-1).
                                    int toberu = 0;

                                    if (
                                        KentikuKatati[BillKentiku[i]] == 0 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] - 1] != 1 && 
                                        MapIndex[BillPointX[i] + 1][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] + 1] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i]] != 1
                                    )
                                    {
                                        toberu = 1;
                                    }
                                    
                                    if (
                                        KentikuKatati[BillKentiku[i]] == 1 && 
                                        MapIndex[BillPointX[i] - 2][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i] - 1] != 1 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] - 1] != 1 && 
                                        MapIndex[BillPointX[i] + 1][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] + 1] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i] + 1] != 1
                                    )
                                    {
                                        toberu = 1;
                                    }
                                    
                                    if (
                                        KentikuKatati[BillKentiku[i]] == 2 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] - 2] != 1 && 
                                        MapIndex[BillPointX[i] + 1][BillPointY[i] - 1] != 1 && 
                                        MapIndex[BillPointX[i] + 1][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] + 1] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i] - 1] != 1
                                    )
                                    {
                                        toberu = 1;
                                    }

                                    if (
                                        KentikuKatati[BillKentiku[i]] == 3 && 
                                        MapIndex[BillPointX[i] - 2][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i] - 2][BillPointY[i] - 1] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i] - 2] != 1 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] - 2] != 1 && 
                                        MapIndex[BillPointX[i] + 1][BillPointY[i] - 1] != 1 && 
                                        MapIndex[BillPointX[i] + 1][BillPointY[i]] != 1 && 
                                        MapIndex[BillPointX[i]][BillPointY[i] + 1] != 1 && 
                                        MapIndex[BillPointX[i] - 1][BillPointY[i] + 1] != 1
                                    )
                                    {
                                        toberu = 1;
                                    }

                                    if (toberu == 1)
                                    {
                                        // Qualifying buildings count up BillTime and show balloon
                                        // type 3 after 360 calls, then restart from Rndm(30) so
                                        // buildings drift out of step. Completion sets BillTime to
                                        // 999, so a qualifying building shows this balloon on the
                                        // call after it is finished.
                                        BillTime[i]++;
                                        if (BillTime[i] > 360)
                                        {
                                            CallFuki(0, 3, 0, 80, BillObjec[i]);
                                            BillTime[i] = Rndm(30);
                                        }
                                    }
                                }

                                // ビル更新
                                if (BillKouzi[i] > 0)
                                {
                                    // BillKouzi counts the construction stages left. Each stage
                                    // lasts until BillTime goes past KentikuKouziTime: with 5
                                    // stages and a time of 100, building takes 5 × 101 calls.
                                    // BillKaziTime counts along and is cleared at each stage.
                                    BillTime[i]++;
                                    BillKaziTime[i]++;
                                    if (BillTime[i] > KentikuKouziTime[BillKentiku[i]])
                                    {
                                        BillTime[i] = 0;
                                        BillKouzi[i]--;
                                        BillKaziTime[i] = 0;

                                        int pointX = BillPointX[i];
                                        int pointY = BillPointY[i];

                                        if (BillKouzi[i] == 0)
                                        {
                                            // On completion SenmonMode is raised, which asks for
                                            // the specialist search at the end of this running
                                            // call, and ObjecRefresh asks for the object list to
                                            // be rebuilt.
                                            SenmonMode = 1;
                                            ObjecRefresh = 1;
                                            BillTime[i] = 999;

                                            ObjecSyurui[BillObjec[i]] = 1;
                                            // Places the finished sprite from its anchor tile.
                                            // With tile (10, 4), sprite 60 by 59, no extra offsets
                                            // and flat ground: x = 300 - 120 + 30 - 30 = 180 and y
                                            // = 150 + 60 - 30 = 180. Terrain height lifts it by
                                            // MapTakasa / 20 * 15.
                                            ObjecX[BillObjec[i]] = (short)(pointX * 30 - pointY * 30 + 30 - KentikuHX[BillKentiku[i]] / 2 + KentikuZX[BillKentiku[i]]);
                                            ObjecY[BillObjec[i]] = (short)(pointX * 15 + pointY * 15 - (KentikuHY[BillKentiku[i]] - 29) - MapTakasa[pointX][pointY] / 20 * 15 + KentikuZY[BillKentiku[i]]);
                                            ObjecCX[BillObjec[i]] = 0;
                                            ObjecCY[BillObjec[i]] = 0;
                                            ObjecSY[BillObjec[i]] = (short)KentikuSY[BillKentiku[i]];
                                            ObjecWX[BillObjec[i]] = (short)KentikuHX[BillKentiku[i]];
                                            ObjecWY[BillObjec[i]] = (short)KentikuHY[BillKentiku[i]];
                                            // KentikuMode 4 buildings queue event 8/2 with the
                                            // building index when finished.
                                            if (KentikuMode[BillKentiku[i]] == 4)
                                            {
                                                AddEvent(8, 2, i);
                                            }

                                            if ((KentikuPoint[BillKentiku[i]] == 35) || 
                                                (KentikuPoint[BillKentiku[i]] == 81) || 
                                                (KentikuPoint[BillKentiku[i]] == 33) || 
                                                (KentikuPoint[BillKentiku[i]] == 34) || 
                                                (KentikuPoint[BillKentiku[i]] == 55) || 
                                                (KentikuPoint[BillKentiku[i]] == 79) || 
                                                (KentikuPoint[BillKentiku[i]] == 103) || 
                                                (KentikuPoint[BillKentiku[i]] == 26) || 
                                                (KentikuPoint[BillKentiku[i]] == 31) || 
                                                (KentikuPoint[BillKentiku[i]] == 27) || 
                                                (KentikuPoint[BillKentiku[i]] == 36) || 
                                                (KentikuPoint[BillKentiku[i]] == 45) || 
                                                (KentikuPoint[BillKentiku[i]] == 28) || 
                                                (KentikuPoint[BillKentiku[i]] == 92) || 
                                                (KentikuPoint[BillKentiku[i]] == 32) || 
                                                (KentikuPoint[BillKentiku[i]] == 67) || 
                                                (KentikuPoint[BillKentiku[i]] == 46))
                                            {
                                                CallFuki(0, 2, 1, 50, BillObjec[i]);
                                            }
                                            else if (KentikuMode[BillKentiku[i]] == 2 || 
                                                     KentikuMode[BillKentiku[i]] == 7 || 
                                                     KentikuMode[BillKentiku[i]] == 8)
                                            {
                                                // The completion balloon is type 27 for KentikuMode
                                                // 2, 7 and 8 unless the point id is in the list
                                                // above; every other building uses type 2.
                                                CallFuki(0, 27, 1, 50, BillObjec[i]);
                                            }
                                            else
                                            {
                                                CallFuki(0, 2, 1, 50, BillObjec[i]);
                                            }

                                            // Extra sprites use the slots already listed in
                                            // BillPlusObjec for this building, starting again from
                                            // zero, so the array must be large enough for the
                                            // split half plus every matching decoration.
                                            BillPlusObjecMax[i] = 0;
                                            if (KentikuKatati[BillKentiku[i]] == 1)
                                            {
                                                // Two-tile shapes draw as two objects: the main one
                                                // is cut to 60 pixels wide and the second shows the
                                                // rest from sheet x 60, placed 60 pixels to the
                                                // right. Its sort offset is KentikuSY + 2 for shape
                                                // 1 and KentikuSY - 2 for shape 2.
                                                ObjecWX[BillObjec[i]] = 60;
                                                ObjecSyurui[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                ObjecVisible[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                ObjecTakasa[BillPlusObjec[i][BillPlusObjecMax[i]]] = 0;
                                                ObjecX[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(ObjecX[BillObjec[i]] + 60);
                                                ObjecY[BillPlusObjec[i][BillPlusObjecMax[i]]] = ObjecY[BillObjec[i]];
                                                ObjecCX[BillPlusObjec[i][BillPlusObjecMax[i]]] = 60;
                                                ObjecCY[BillPlusObjec[i][BillPlusObjecMax[i]]] = 0;
                                                ObjecWX[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(KentikuHX[BillKentiku[i]] - 60);
                                                ObjecWY[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)KentikuHY[BillKentiku[i]];
                                                ObjecSY[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(KentikuSY[BillKentiku[i]] + 2);
                                                BillPlusObjecMax[i]++;
                                            }
                                            else if (KentikuKatati[BillKentiku[i]] == 2)
                                            {
                                                ObjecWX[BillObjec[i]] = 60;
                                                ObjecSyurui[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                ObjecVisible[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                ObjecTakasa[BillPlusObjec[i][BillPlusObjecMax[i]]] = 0;
                                                ObjecX[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(ObjecX[BillObjec[i]] + 60);
                                                ObjecY[BillPlusObjec[i][BillPlusObjecMax[i]]] = ObjecY[BillObjec[i]];
                                                ObjecCX[BillPlusObjec[i][BillPlusObjecMax[i]]] = 60;
                                                ObjecCY[BillPlusObjec[i][BillPlusObjecMax[i]]] = 0;
                                                ObjecWX[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(KentikuHX[BillKentiku[i]] - 60);
                                                ObjecWY[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)KentikuHY[BillKentiku[i]];
                                                ObjecSY[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(KentikuSY[BillKentiku[i]] - 2);
                                                BillPlusObjecMax[i]++;
                                            }

                                            for (int j = 0; j < KenPlusMax; j++)
                                            {
                                                // Every KenPlus decoration whose point id matches
                                                // this building adds one more extra object, placed
                                                // relative to the main sprite, tied back through
                                                // ObjecBill and enabled here. The split halves above
                                                // are not set enabled at this point.
                                                if (KenPlusPoint[j] == KentikuPoint[BillKentiku[i]])
                                                {
                                                    ObjecBill[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)i;
                                                    ObjecEnabled[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                    ObjecVisible[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                    ObjecTakasa[BillPlusObjec[i][BillPlusObjecMax[i]]] = 0;
                                                    ObjecSyurui[BillPlusObjec[i][BillPlusObjecMax[i]]] = 1;
                                                    ObjecX[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(ObjecX[BillObjec[i]] + KenPlusX[j]);
                                                    ObjecY[BillPlusObjec[i][BillPlusObjecMax[i]]] = (short)(ObjecY[BillObjec[i]] + KenPlusY[j]);
                                                    ObjecCX[BillPlusObjec[i][BillPlusObjecMax[i]]] = KenPlusCX[j];
                                                    ObjecCY[BillPlusObjec[i][BillPlusObjecMax[i]]] = KenPlusCY[j];
                                                    ObjecWX[BillPlusObjec[i][BillPlusObjecMax[i]]] = KenPlusWX[j];
                                                    ObjecWY[BillPlusObjec[i][BillPlusObjecMax[i]]] = KenPlusWY[j];
                                                    ObjecSY[BillPlusObjec[i][BillPlusObjecMax[i]]] = KenPlusSY[j];
                                                    BillPlusObjecMax[i]++;
                                                }
                                            }
                                        }
                                        else if (BillKouzi[i] >= 1)
                                        {
                                            // ビルかたち再生成
                                            SetBillKouzi(i);
                                            // At each stage still in progress SetBillKouzi redraws
                                            // the building, and the step down to stage 3 shows
                                            // balloon type 7.
                                            if (BillKouzi[i] == 3)
                                            {
                                                if ((KentikuPoint[BillKentiku[i]] == 35) || 
                                                    (KentikuPoint[BillKentiku[i]] == 81) || 
                                                    (KentikuPoint[BillKentiku[i]] == 33) || 
                                                    (KentikuPoint[BillKentiku[i]] == 34) || 
                                                    (KentikuPoint[BillKentiku[i]] == 55) || 
                                                    (KentikuPoint[BillKentiku[i]] == 79) || 
                                                    (KentikuPoint[BillKentiku[i]] == 103) || 
                                                    (KentikuPoint[BillKentiku[i]] == 26) || 
                                                    (KentikuPoint[BillKentiku[i]] == 31) || 
                                                    (KentikuPoint[BillKentiku[i]] == 27) || 
                                                    (KentikuPoint[BillKentiku[i]] == 36) || 
                                                    (KentikuPoint[BillKentiku[i]] == 45) || 
                                                    (KentikuPoint[BillKentiku[i]] == 28) || 
                                                    (KentikuPoint[BillKentiku[i]] == 92) || 
                                                    (KentikuPoint[BillKentiku[i]] == 32) || 
                                                    (KentikuPoint[BillKentiku[i]] == 67) || 
                                                    (KentikuPoint[BillKentiku[i]] == 46))
                                                {
                                                    CallFuki(0, 7, 1, 50, BillObjec[i]);
                                                }
                                                else
                                                {
                                                    CallFuki(0, 7, 1, 50, BillObjec[i]);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        //  移住者         
                        IzyuTime++;
                        // IzyuTime rises on every running call and is compared with a new random
                        // limit each time, TimeDayWidth * 4 plus Rndm(TimeDayWidth). After a
                        // trigger it restarts at minus Rndm(TimeDayWidth), so with TimeDayWidth
                        // 300 the next try comes after roughly 1200 to 1800 calls.
                        if (IzyuTime >= TimeDayWidth * 4 + Rndm(TimeDayWidth))
                        {
                            IzyuTime = -Rndm(TimeDayWidth);
                            // 転入のお知らせの数
                            int izyuMax = 0;

                            // izyuMax is the number of IzyuList flags that are set; residents in
                            // KentikuMode 1 homes are counted against it, and migrants are only
                            // sought while that count is lower.
                            for (int i = 0; i < IzyuList.Length; i++)
                            {
                                if (IzyuList[i] > 0)
                                {
                                    izyuMax++;
                                }
                            }

                            int humanMax = 0;
                            for (int i = 0; i < HumanMax; i++)
                            {
                                if (HumanEnabled[i] > 0 && HumanHome[i] >= 0)
                                {
                                    if (KentikuMode[BillKentiku[HumanHome[i]]] == 1)
                                    {
                                        humanMax++;
                                    }
                                }
                            }

                            if (humanMax < izyuMax)
                            {
                                // 候補があって
                                EventCall[12]++;

                                // EventCall[12] counts tries that had room. When no KaishaPList
                                // entry exists for point 47 and the count reaches 2, event 12/2 is
                                // queued and the counter drops to -2, so four more tries pass
                                // before it can fire again.
                                if ((KaishaPListMax[47] == 0) && EventCall[12] >= 2)
                                {
                                    // 素数館の条件が整ったら即座に来る
                                    EventCall[12] = -2;
                                    AddEvent(12, 2, 0);
                                }

                                for (int i = 0; i < BillMax; i++)
                                {
                                    if (BillEnabled[i] == 1)
                                    {
                                        // Point 47 buildings call in migrants. Resident 0 is
                                        // chosen first until its ZyuminEnabled reaches 3; after
                                        // that the special residents with ids 80 to 85 are
                                        // checked, each only once its NewsTalk slot (50 to 55) is
                                        // 2. Later ones overwrite earlier ones, so the highest
                                        // qualifying id wins.
                                        if (KentikuPoint[BillKentiku[i]] == 47)
                                        {
                                            // 転入候補者を呼ぶ建物を見つけたので
                                            // 誰に転入を求めるか？
                                            IzyuJobIndex = -1;
                                            IzyuZyuminIndex = -1;
                                            if (ZyuminEnabled[0] != 3)
                                            {
                                                IzyuZyuminIndex = 0;
                                            }

                                            if (IzyuZyuminIndex == -1)
                                            {
                                                // 特別住民
                                                if 
                                                (
                                                    (ZyuminEnabled[ZyuminPointIndex[80]] != 3) && ((NewsTalk[50] == 2)))
                                                {
                                                    // 特別住民ダイヤモンド紹介
                                                    IzyuZyuminIndex = ZyuminPointIndex[80];
                                                }
                                                if 
                                                (
                                                    (ZyuminEnabled[ZyuminPointIndex[81]] != 3) && ((NewsTalk[51] == 2)))
                                                {
                                                    // 特別住民ウラベ紹介
                                                    IzyuZyuminIndex = ZyuminPointIndex[81];
                                                }
                                                if 
                                                (
                                                    (ZyuminEnabled[ZyuminPointIndex[82]] != 3) && ((NewsTalk[52] == 2)))
                                                {
                                                    // 特別住民ユミ紹介
                                                    IzyuZyuminIndex = ZyuminPointIndex[82];
                                                }
                                                if 
                                                (
                                                    (ZyuminEnabled[ZyuminPointIndex[83]] != 3) && ((NewsTalk[53] == 2)))
                                                {
                                                    // 特別住民マサコ紹介
                                                    IzyuZyuminIndex = ZyuminPointIndex[83];
                                                }
                                                if 
                                                (
                                                    (ZyuminEnabled[ZyuminPointIndex[84]] != 3) && ((NewsTalk[54] == 2)))
                                                {
                                                    // 特別住民スバル紹介
                                                    IzyuZyuminIndex = ZyuminPointIndex[84];
                                                }
                                                if 
                                                (
                                                    (ZyuminEnabled[ZyuminPointIndex[85]] != 3) && ((NewsTalk[55] == 2)))
                                                {
                                                    // 特別住民パメラ紹介
                                                    IzyuZyuminIndex = ZyuminPointIndex[85];
                                                }
                                            }

                                            if (IzyuZyuminIndex >= 0)
                                            {
                                                Print("特別住民転入 " + ZyuminName[IzyuZyuminIndex]);
                                            }
                                            else if (TimeDay >= 45)
                                            {
                                                // Without a special resident, the job depends on
                                                // progress: before day 45, job 0; after that, job 2
                                                // while EventCall[9] is 0, job 1 at 1 if a point-50
                                                // KaishaPList entry exists, and otherwise the search
                                                // over all buildings stops for this trigger. At
                                                // EventCall[9] == 2 the job stays -1.
                                                if (EventCall[9] == 0)
                                                {
                                                    IzyuJobIndex = 2;
                                                }
                                                else if (EventCall[9] == 1)
                                                {
                                                    if (KaishaPListMax[50] > 0)
                                                    {
                                                        IzyuJobIndex = 1;
                                                    }
                                                    else
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                IzyuJobIndex = 0;
                                            }

                                            // 建物発生場所指定
                                            if 
                                            (
                                                (SimKentiku(38, BillPointX[i], BillPointY[i], 2, 0, ObjecHanten[BillObjec[i]]) >= 0)
                                            )
                                            {
                                                // 候補者を呼ぶ建物を壊す
                                                BillEnabled[i] = 0;
                                                // SimKentiku with mode 2 is tried first on the
                                                // caller's tile; if it returns 0 or more, the point
                                                // 47 building and its object are disabled and
                                                // SimKentiku runs again with mode 0 at the same tile
                                                // and flip. Only one migrant arrives per trigger,
                                                // because of the break.
                                                ObjecEnabled[BillObjec[i]] = 0;
                                                SimKentiku(38, BillPointX[i], BillPointY[i], 0, 0, ObjecHanten[BillObjec[i]]);

                                                // IzyuJobIndex is cleared once placement is done, so
                                                // the value set for this building does not carry
                                                // into a later SimKentiku call.
                                                IzyuJobIndex = -1;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // 専門職の再検索
                        if (SenmonMode == 1 && PointerMode == 0)
                        {
                            // The specialist search requested by a finished building runs only
                            // while the pointer is in free mode 0; in follow mode it waits for a
                            // later running call.
                            SenmonMode = 0;
                            DebugCode = 801;
                            SerchSenmon2(0);
                        }

                        // TownStart is set on every running call, so it shows that at least one
                        // town tick has been processed.
                        TownStart = 1;
                    }
                }
            }

            // イベント
            DoEvent();

            // Research points are capped at 999 after DoEvent, so gains from meetings or events
            // can exceed it within the call but not across calls.
            for (int i = 0 ; i < 4 ; i++)
            {
                if (KenkyuPoint[i] > 999)
                {
                    KenkyuPoint[i] = 999;
                }
            }

            // ================ 
            //  競馬のメインモード 
            // ================ 
            if (MainMode == 9)
            {
                // Race positions are in tenths of a pixel. RaceTime is raised before the start
                // test, and the start code sets it back to 0, so the overtaking step below also
                // runs on the first call.
                RaceTime++;
                if (RaceMode == 0)
                {
                    RaceMode = 1;
                    RaceTime = 0;
                    RaceCameraMode = 0;
                    RaceStart = 10000;
                    RaceGoal = 40000;
                    UmaMax = 0;
                    // 配置 
                    for (int i = 0; i < 6; i++)
                    {
                        // Six horses start 80 units behind RaceStart, with lanes 120 units apart
                        // from y = 880 and a starting speed of 45 + Rndm(6).
                        UmaX[UmaMax] = RaceStart - 80;
                        UmaY[UmaMax] = (88 + (12 * i)) * 10;
                        UmaRunMode[UmaMax] = 0;
                        UmaRunSpeed[UmaMax] = 45 + Rndm(6);
                        UmaMax++;
                    }
                    for (int i = 0; i < UmaMax; i++)
                    {
                        UmaTempAnime[i] = 0;
                        UmaGoalIndex[i] = 0;
                    }
                }

                // 抜き去る判定 
                if (RaceTime % 125 == 0)
                {
                    // Every 125 calls, horses 600 or more units behind the leader get 53 + Rndm(3)
                    // while the rest re-roll 45 + Rndm(6), so stragglers catch up. posMax starts
                    // at 0, which assumes positions are positive. UmaRunMode is re-rolled at the
                    // same time.
                    int posMax = 0;
                    for (int i = 0; i < UmaMax; i++)
                    {
                        if (posMax < UmaX[i])
                        {
                            posMax = UmaX[i];
                        }
                    }

                    for (int i = 0; i < UmaMax; i++)
                    {
                        if (UmaX[i] <= posMax - 600)
                        {
                            UmaRunSpeed[i] = 53 + Rndm(3);
                        }
                        else
                        {
                            UmaRunSpeed[i] = 45 + Rndm(6);
                        }
                        UmaRunMode[i] = Rndm(3);
                    }
                }

                // スタート待ちが終わったら走り出す
                if ((RaceMode == 1 && RaceTime >= 50))
                {
                    // After 50 calls in mode 1 the race starts: mode 10, timer reset, and each
                    // horse's animation phase drawn from Rndm(12). Moving only starts on the
                    // following calls, because the mode-10 check comes next.
                    RaceMode = 10;
                    RaceTime = 0;
                    for (int i = 0; i < UmaMax; i++)
                    {
                        UmaTempAnime[i] = Rndm(12);
                        UmaGoalIndex[i] = 0;
                    }
                }

                if (RaceMode >= 10)
                {
                    for (int i = 0; i < UmaMax; i++)
                    {
                        // Horses move by their speed and stop at RaceGoal + 1500; the gallop frame
                        // runs 0 to 9, and a starting phase of 10 or 11 drops to 0 on its first
                        // step.
                        UmaX[i] += UmaRunSpeed[i];
                        if (UmaX[i] > RaceGoal + (15 * 100))
                        {
                            UmaX[i] = RaceGoal + (15 * 100);
                        }
                        UmaTempAnime[i]++;
                        if (UmaTempAnime[i] > 9)
                        {
                            UmaTempAnime[i] = 0;
                        }
                    }
                }

                // ゴール判定 
                int runMax = 0;
                // runMax is the leader's position. RaceEnd is set once the leader passes RaceGoal
                // + 500, and only while RaceEnd is still 0.
                for (int i = 0; i < UmaMax; i++)
                {
                    if (runMax < UmaX[i])
                    {
                        runMax = UmaX[i];
                    }
                }

                if (runMax > RaceGoal + (5 * 100) && RaceEnd == 0)
                {
                    RaceEnd = 1;
                }

                // The race camera trails the leader by 1350 units and is clamped between RaceStart
                // - 720 and RaceGoal - 1120, i.e. 9280 to 38880 with the values set at the start.
                // A leader at 20000 puts the camera at 18650.
                RaceCameraX = runMax - (135 * 10);

                if (RaceCameraX < RaceStart - 720)
                {
                    RaceCameraX = RaceStart - 720;
                }
                if (RaceCameraX > RaceGoal - 1120)
                {
                    RaceCameraX = RaceGoal - 1120;
                }
            }
        }

        #endregion
    }
}
