namespace form {
public partial class GameForm : MyFormBase {
        // 施設での行動 (到着した時と、施設にいる間 (HumanMode 2) 毎回呼ばれる)
        public void HumanAction(int a) {
            // Returns before anything else when the human has no facility (negative index) or the
            // facility is disabled. The b < 0 test comes first so BillEnabled is never read with a
            // negative index.
            int b = HumanBill[a];
            int k;
            int t;
            int lv;
            int g;
            if (b < 0 || BillEnabled[b] == 0) {
                return;
            }

            k = BillKentiku[b];
            // Any mode other than 2 counts as arriving. Arriving only clears the per-visit state,
            // so payment and wages always happen on a later tick spent in mode 2.
            if (HumanMode[a] != 2) {
                //到着 済ませたアクションと時間をリセット
                HumanActionMode[a] = 0;
                HumanActionTime[a] = 0;
                return;
            }

            //中が見える施設では立っている 見えない施設では隠れる
            if (KentikuLook[k] == 1) {
                ObjecVisible[HumanObjec[a]] = 1;
                // Inside a see-through facility the frame switches between 3 and 6 every 30 ticks
                // of the stay. A hidden human uses frame 90.
                HumanAnime[a] = (short)(HumanActionTime[a] % 60 < 30 ? 3 : 6);
            } else {
                ObjecVisible[HumanObjec[a]] = 0;
                HumanAnime[a] = 90;
            }

            HumanActionTime[a]++;
            // HumanActionMode works as a once-per-visit latch. It is set before paying or earning,
            // so that step runs once however long the stay lasts.
            if (HumanActionMode[a] == 0) {
                HumanActionMode[a] = 1;
                if (KentikuMode[k] == 2) {
                    //お店 代金を払う
                    t = HumanTanka[a];
                    // The price is capped by savings: price 50 with 30 saved charges 30 and leaves
                    // 0. With nothing saved nothing is paid, but the visit below still counts
                    // towards the building level.
                    if (t > HumanChokin[a]) {
                        t = HumanChokin[a];
                    }

                    if (t > 0) {
                        CallFuki(4, 0, t, 0, BillObjec[b]);
                        BillRieki[b] += t;
                        BillRaikyaku[b]++;
                        Calcu(t, KentikuFormX[k]);
                        HumanChokin[a] -= t;

                        //旅人は払った分だけ一行の満足度が上がり、最大になると旅の目的を達成 (お礼をして旅立つ)
                        g = HumanGyoretu[a];
                        if (g >= 0 && RyokoManzokuNow[GyoretuRyoko[g]] < RyokoManzokuMax[GyoretuRyoko[g]]) {
                            // Satisfaction is clamped to the maximum. Because parties already at
                            // the maximum skip this block, the leader's event fires only on the
                            // visit that reaches it.
                            RyokoManzokuNow[GyoretuRyoko[g]] = (short)(RyokoManzokuNow[GyoretuRyoko[g]] + t);
                            if (RyokoManzokuNow[GyoretuRyoko[g]] >= RyokoManzokuMax[GyoretuRyoko[g]]) {
                                RyokoManzokuNow[GyoretuRyoko[g]] = RyokoManzokuMax[GyoretuRyoko[g]];
                                AddEvent(10, GyoretuHuman[g][0], 1);
                            }
                        }
                    }

                    // The unit price is cleared whether or not anything was paid.
                    HumanTanka[a] = 0;

                    //来客数で建物がLvアップ
                    KentikuRaikyaku[k]++;
                    lv = KentikuLevel[k];
                    // Level L (1..4) rises when visitors reach threshold L-1. A threshold of 0 or
                    // less blocks that step, and level 5 never rises here.
                    if (lv >= 1 && lv < 5 && KentikuLvUpRaikyaku[k][lv - 1] > 0 && KentikuRaikyaku[k] >= KentikuLvUpRaikyaku[k][lv - 1]) {
                        KentikuLevel[k]++;
                        AddEvent(6, k, 0);
                    }
                } else if (KentikuMode[k] == 4 || KentikuMode[k] == 6 || KentikuMode[k] == 7) {
                    //仕事 給金と職業経験
                    lv = ZyuminJobLevel[HumanZyumin[a]][HumanJobIndex[a]];
                    // The wage is 5 plus 3 per job level, so level 2 earns 11.
                    HumanChokin[a] += 5 + lv * 3;
                    HumanJobKeiken[a]++;
                    if (lv < 5 && HumanJobKeiken[a] >= JobLevelKeiken[HumanJobIndex[a]][lv - 1]) {
                        ZyuminJobLevel[HumanZyumin[a]][HumanJobIndex[a]]++;
                        HumanJobKeiken[a] = 0;
                        AddMessage(0, 0, LT("<0>の職業Lvが上がりました", LT(ZyuminName[HumanZyumin[a]])));
                    }

                    //職人は問屋 (KentikuMode 7) で一仕事終えると工芸品を考案することがある (ニュース 15)
                    if (HumanJobIndex[a] == 1 && KentikuMode[k] == 7) {
                        SerchNewKougei(a);
                    }
                }
            }

            //用事が済んだら施設から出る
            t = KentikuActionMax[k];
            // A stay length of zero or less falls back to 100 ticks.
            if (t <= 0) {
                t = 100;
            }

            if (HumanActionTime[a] >= t) {
                // This must run while HumanMode is still 2, because CallHumanNarabuUp only lowers
                // BillInNow for mode 2. The switch to mode 6 comes afterwards.
                CallHumanNarabuUp(a);
                HumanActionTime[a] = 0;
                ObjecVisible[HumanObjec[a]] = 1;
                HumanMode[a] = 6;
                HumanTime[a] = 0;
            }
        }

        // 施設の列を詰める (施設から出る・列を抜ける時)
        public static void CallHumanNarabuUp(int t) {
            // Releases human t's place at its facility. Nothing happens when t has no facility.
            int b = HumanBill[t];
            if (b < 0) {
                return;
            }

            //ビルに入居人数
            if (HumanMode[t] == 2 && HumanNarabuNon[t] == 0 && BillInNow[b] > 0) {
                BillInNow[b]--;
            }

            // Only a human counted in the queue (wait count 1) shrinks it. Everyone at the same
            // facility with a higher queue index moves up by one.
            if (HumanBillWaitCount[t] == 1) {
                HumanBillWaitCount[t] = 0;
                if (BillWaitMax[b] > 0) {
                    BillWaitMax[b]--;
                }

                //後ろに並んでいる人を前へ
                for (int i = 0; i < HumanMax; i++) {
                    if (i != t && HumanEnabled[i] > 0 && HumanBill[i] == b && HumanNarabuIndex[i] > HumanNarabuIndex[t]) {
                        HumanNarabuIndex[i]--;
                    }
                }
            }

            // The index is cleared last because the loop above compares against the leaving
            // human's old index.
            HumanNarabuIndex[t] = 0;
        }
}
}
