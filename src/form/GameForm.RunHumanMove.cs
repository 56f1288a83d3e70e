/*
 * Advances each human slot by one simulation tick. A free, enabled human does one of three things:
 * it arranges a two-person meet at a KentikuMode 10 building, picks a destination from a weighted
 * building list, or upgrades its home through SimChange. A chosen building becomes a route via
 * SerchRoad. Walking steps toward HumanPX/HumanPY[HumanPNow], queues at the building through
 * BillWaitMax, and sets HumanMode to 0, 2 or 4 on arrival, choosing an animation frame and a
 * smoothed screen position along the way. Group leaders push positions into a Gyoretu trail that
 * followers replay, so a follower sees this tick's entry only if its leader has a lower slot
 * index.
 */
namespace form {
public partial class GameForm : MyFormBase {
        /// <summary>
        /// Returns nothing; every effect goes into the shared per-human, per-building and per-meet
        /// arrays. The savings clamp at the end of the loop runs for every slot from 0 to
        /// HumanMax-1, including disabled ones.
        /// </summary>
        public void RunHumanMove() {

// DebugCode and DebugSubCode are only written in this method. They mark which stage, and which
// human slot, the loop last reached.
DebugCode = 700;
for (int a = 0; a < HumanMax; a++) {

DebugCode = 710;
// Disabled slots skip everything except the final HumanChokin clamp.
if (HumanEnabled[a] > 0) {

DebugCode = 719;
DebugSubCode = a;
// HumanStop counts down once per tick. While it is above 0, the whole decision, walking and
// screen-position block below is skipped. A negative count is only reported, not reset.
if (HumanStop[a] > 0) {
    HumanStop[a]--;
} else if (HumanStop[a] < 0) {
    Print("施設から出る人のカウントがおかしい!!");
}

if (HumanMeetWait[a] > 0) {
    HumanMeetWait[a]--;
}

// HumanHeartTime stays at 0 until something else starts it. Once it is positive it climbs each
// tick and wraps to 0 after passing 50, so a count started at 1 ends after 50 ticks.
if (HumanHeartTime[a] > 0) {
    HumanHeartTime[a]++;
    if (HumanHeartTime[a] > 50) {
        HumanHeartTime[a] = 0;
    }
}

// SetChangeCar runs every tick for an enabled human, even while HumanStop or HumanChangeTime holds
// it in place.
SetChangeCar(a);
// Any mode other than 0 and 6 that has a target building falls back to mode 0 when that building
// is disabled, has BillKouzi set, or has BillKaziMode set. The later stages then never act on an
// unusable building.
if (HumanMode[a] != 0 && HumanMode[a] != 6 && HumanBill[a] >= 0) {
    if (BillEnabled[HumanBill[a]] == 0 || BillKouzi[HumanBill[a]] != 0 || BillKaziMode[HumanBill[a]] != 0) {
        HumanMode[a] = 0;
    }
}

// EventCall[10] is a one-way flag: it goes from 0 to 1 the first time a job-1 human whose home has
// KentikuMode 1 is updated, and nothing here clears it.
if (HumanHome[a] >= 0 && KentikuMode[BillKentiku[HumanHome[a]]] == 1 && HumanJobIndex[a] == 1 && EventCall[10] == 0) {
    EventCall[10] = 1;
}

DebugCode = 888;
// Scratch locals for the stages below. d and g are set at the start of the decision block and read
// again by the animation step. Several others are assigned only on the paths that read them.
int b;
int c;
int d;
int e;
int f;
int g;
int h;
int i;
int j;
int k;
int l;
int m;
int[] n;
int o;
int p;
int r;
int s;
int t;
sbyte[] u;
int v;
int w;
int x;
int y;
int z;
int ad;
int ar;
int @as;
int ax;
int ay;
int bi;
int bm;
int bx;
int by;
int ch;
int cm;
int cs;
int cx;
sbyte[] cy;
sbyte[] db;
sbyte dg;
sbyte dh;
sbyte @do;
sbyte dr;
int dw;
int dx;
int dy;
int gd;
int go;
int id;
int @if;
int @in;
int io;
int ip;
int @is;
int ix;
int iy;
int kb;
int lc;
int lf;
int lp;
int lt;
int lv;

// Decision, walking, mode ticking and screen-position smoothing all need HumanStop at 0 and no
// pending HumanChangeTime. Otherwise only the group-trail code and the clamp run this tick.
if (HumanStop[a] == 0 && HumanChangeTime[a] == 0) {
    // d becomes 1 once the human takes a walking step this tick. e is the chosen target building,
    // with -1 meaning none.
    d = 0;
    e = -1;
    f = 0;
    DebugCode = 722;
    // g is the building index under the human, read from MapData when the cell's MapIndex is 3, or
    // -2 when the cell holds no building. Positions are divided by 600 to get a cell, so X 1250
    // lies in column 2.
    g = -2;
    if (MapIndex[HumanX[a] / 600][HumanY[a] / 600] == 3) {
        g = MapData[HumanX[a] / 600][HumanY[a] / 600];
    }

    if (HumanHome[a] >= 0) {
        // Only humans outside a group, or the first member of their group, choose destinations.
        // Other members are placed from the leader's trail further down.
        if (HumanGyoretu[a] == -1 || HumanGyoretu[a] >= 0 && GyoretuHuman[HumanGyoretu[a]][0] == a) {
            // A human decides only when idle (mode 0), or when in mode 6 for more than 20 ticks.
            if (HumanMode[a] == 0 || HumanMode[a] == 6 && HumanTime[a] > 20) {
                // The only blocked case is standing on one's own home while that home has
                // BillKouzi set.
                if (g != HumanHome[a] || HumanHome[a] >= 0 && g == HumanHome[a] && BillKouzi[HumanHome[a]] == 0) {
                    DebugCode = 723;
                    // h and i are the target cell, -1 when there is none. j becomes 1 when a meet
                    // was arranged. l marks a meet attempt this tick.
                    h = -1;
                    i = -1;
                    j = 0;
                    k = 0;
                    l = 0;
                    // A meet is tried only when Rndm(60) returns 0 and the human has no meet yet.
                    if (HumanGoMeet[a] == -1 && Rndm(60) == 0) {
                        l = 1;
                    }

                    DebugCode = 724;
                    // Group leaders never start a meet.
                    if (HumanGyoretu[a] >= 0 && GyoretuHuman[HumanGyoretu[a]][0] == a && l == 1) {
                        l = 0;
                    }

                    // Meet attempts also need no HumanMeetWait cooldown, a home, and no queued
                    // HumanNextBill.
                    if (l == 1 && HumanMeetWait[a] == 0 && HumanHome[a] >= 0 && HumanNextBill[a] == -1) {
                        DebugCode = 725;
                        e = -1;
                        m = 0;
                        // n collects every enabled, BillKouzi-free building of KentikuMode 10 that
                        // is not already hosting a meet (BillMeet 0). m counts the entries.
                        n = new int[BillEnabled.Length];
                        for (b = 0; b < BillMax; b++) {
                            if (BillEnabled[b] > 0 && BillKouzi[b] == 0 && BillMeet[b] == 0 && KentikuMode[BillKentiku[b]] == 10) {
                                n[m++] = b;
                            }
                        }

                        o = 0;
                        p = 0;
                        if (m > 0) {
                            // With no candidate building, e stays -1 and the attempt falls into
                            // the 150-tick cooldown below.
                            e = n[Rndm(m)];
                        }

                        // Takes the lowest free meet slot, or -1 when every MeetEnabled entry is
                        // in use.
                        MeetIndex = -1;
                        for (b = 0; b < MeetEnabled.Length; b++) {
                            if (MeetEnabled[b] == 0) {
                                MeetIndex = b;
                                break;
                            }
                        }

                        DebugCode = 726;
                        if (MeetIndex >= 0 && e >= 0) {
                            // r is the route length from the meet building back to the initiator's
                            // home, and s is the length from the initiator's current cell to the
                            // meet building. A negative result is treated as no route.
                            r = SerchRoad(a, BillPointX[e], BillPointY[e], BillPointX[HumanHome[a]], BillPointY[HumanHome[a]], 0, 0, 0);
                            s = SerchRoad(a, HumanX[a] / 600, HumanY[a] / 600, BillPointX[e], BillPointY[e], 0, 0, 0);
                            // A failed search is retried with the last argument set to 1, but only
                            // when HumanRoadMode reports 1 for this human.
                            if (r < 0 && HumanRoadMode(a) == 1) {
                                r = SerchRoad(a, BillPointX[e], BillPointY[e], BillPointX[HumanHome[a]], BillPointY[HumanHome[a]], 0, 0, 1);
                            }

                            if (s < 0 && HumanRoadMode(a) == 1) {
                                s = SerchRoad(a, HumanX[a] / 600, HumanY[a] / 600, BillPointX[e], BillPointY[e], 0, 0, 1);
                            }

                            // A route longer than all four SubHumanWalk limits counts as
                            // unreachable. With limits 10, 20, 30 and 40, r = 45 becomes -1 but r
                            // = 35 is kept.
                            if (r >= 0 && r > SubHumanWalk(a, 0) && r > SubHumanWalk(a, 1) && r > SubHumanWalk(a, 2) && r > SubHumanWalk(a, 3)) {
                                r = -1;
                            }

                            if (s >= 0 && s > SubHumanWalk(a, 0) && s > SubHumanWalk(a, 1) && s > SubHumanWalk(a, 2) && s > SubHumanWalk(a, 3)) {
                                s = -1;
                            }

                            // t is the party size counting the initiator, so the partner loop
                            // below runs t - 1 = 1 time.
                            t = 2;
                            if (s >= 0 && r >= 0) {
                                // Clears the slot's arrival and member lists, then enters the
                                // initiator as member 0, which leaves MeetHumanMax at 1.
                                MeetHumanNow[MeetIndex] = 0;
                                for (b = 0; b < MeetHumanNowList[MeetIndex].Length; b++) {
                                    MeetHumanNowList[MeetIndex][b] = 0;
                                }

                                MeetHumanMax[MeetIndex] = 0;
                                for (b = 0; b < MeetHumanMaxList[MeetIndex].Length; b++) {
                                    MeetHumanMaxList[MeetIndex][b] = 0;
                                }

                                MeetHumanMaxList[MeetIndex][MeetHumanMax[MeetIndex]++] = (short)a;
                                // u copies HumanGoMeet so chosen partners can be marked without
                                // touching real state before the meet is confirmed. Entries for
                                // disabled slots stay 0.
                                u = new sbyte[HumanEnabled.Length];

                                for (b = 0; b < HumanMax; b++) {
                                    if (HumanEnabled[b] > 0) {
                                        u[b] = (sbyte)HumanGoMeet[b];
                                    }
                                }

                                for (c = 0; c < t - 1; c++) {
                                    MeetListMax = 0;
                                    for (b = 0; b < HumanMax; b++) {
                                        if (HumanEnabled[b] > 0 && HumanGoMeet[b] == -1) {
                                            // An eligible partner is idle with no queued next
                                            // building, or in mode 6 for more than 20 ticks, or in
                                            // mode 2 inside its own home. It must also have a home
                                            // and be ungrouped or a group leader.
                                            if (HumanMode[b] == 0 && HumanNextBill[b] == -1 || (HumanMode[b] == 6 && HumanTime[b] > 20 || (HumanMode[b] == 2 && HumanHome[b] == HumanBill[b]))) {
                                                if (HumanHome[b] >= 0) {
                                                    if (HumanGyoretu[b] == -1 || HumanGyoretu[b] >= 0 && GyoretuHuman[HumanGyoretu[b]][0] == b) {
                                                        v = 0;
                                                        // Every eligible human other than the initiator is
                                                        // added 10 times. Since each gets the same weight,
                                                        // the draw below chooses among them evenly.
                                                        if (b != a && u[b] == -1) {
                                                            v = 10;
                                                            for (w = 0; w < v; w++) {
                                                                MeetList[MeetListMax++] = (short)b;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (MeetListMax > 0) {
                                        // The chosen partner x must pass the same two route checks
                                        // as the initiator, using its own home, position and
                                        // HumanRoadMode. The searches are still made on behalf of
                                        // a.
                                        x = MeetList[Rndm(MeetListMax)];
                                        y = SerchRoad(a, BillPointX[e], BillPointY[e], BillPointX[HumanHome[x]], BillPointY[HumanHome[x]], 0, 0, 0);
                                        z = SerchRoad(a, HumanX[x] / 600, HumanY[x] / 600, BillPointX[e], BillPointY[e], 0, 0, 0);
                                        if (y < 0 && HumanRoadMode(x) == 1) {
                                            y = SerchRoad(a, BillPointX[e], BillPointY[e], BillPointX[HumanHome[x]], BillPointY[HumanHome[x]], 0, 0, 1);
                                        }

                                        if (z < 0 && HumanRoadMode(x) == 1) {
                                            z = SerchRoad(a, HumanX[x] / 600, HumanY[x] / 600, BillPointX[e], BillPointY[e], 0, 0, 1);
                                        }

                                        if (y >= 0 && y > SubHumanWalk(x, 0) && y > SubHumanWalk(x, 1) && y > SubHumanWalk(x, 2) && y > SubHumanWalk(x, 3)) {
                                            y = -1;
                                        }

                                        if (z >= 0 && z > SubHumanWalk(x, 0) && z > SubHumanWalk(x, 1) && z > SubHumanWalk(x, 2) && z > SubHumanWalk(x, 3)) {
                                            z = -1;
                                        }

                                        // On success the partner becomes the next member. On
                                        // failure the loop stops and MeetHumanMax stays below t.
                                        if (z >= 0 && y >= 0) {
                                            u[x] = (sbyte)MeetIndex;
                                            MeetHumanMaxList[MeetIndex][MeetHumanMax[MeetIndex]] = (short)x;
                                            MeetHumanMax[MeetIndex]++;
                                        } else {
                                            break;
                                        }
                                    }
                                }

                                // The meet exists only with a full party. Members get the slot in
                                // HumanGoMeet and a 1-based HumanMeetHost, so the initiator is 1
                                // and the partner is 2.
                                if (MeetHumanMax[MeetIndex] == t) {
                                    MeetEnabled[MeetIndex] = 1;
                                    MeetMode[MeetIndex] = 0;
                                    MeetTime[MeetIndex] = 0;
                                    MeetFirstTime[MeetIndex] = 0;
                                    for (b = 0; b < MeetHumanMax[MeetIndex]; b++) {
                                        HumanGoMeet[MeetHumanMaxList[MeetIndex][b]] = (short)MeetIndex;
                                        HumanMeetHost[MeetHumanMaxList[MeetIndex][b]] = (sbyte)(b + 1);
                                    }

                                    // BillMeet keeps other meets off this building. e still holds
                                    // the meet building, so h and i are overwritten from it when
                                    // the target cell is taken from e further down.
                                    MeetBill[MeetIndex] = e;
                                    BillMeet[e] = 1;
                                    MeetNextKigae[MeetIndex] = 0;
                                    h = o;
                                    i = p;
                                    j = 1;
                                } else {
                                    // A missing partner costs a 200-tick HumanMeetWait cooldown.
                                    HumanMeetWait[a] = 200;
                                    e = -1;
                                }
                            } else {
                                // No route for the initiator costs a 150-tick cooldown.
                                e = -1;
                                HumanMeetWait[a] = 150;
                            }
                        } else {
                            // No free slot or no candidate building also costs 150 ticks.
                            e = -1;
                            HumanMeetWait[a] = 150;
                        }
                    }

                    DebugCode = 727;
                    // ad selects the trip kind: 0 means no trip, 1 the general list, 2 the
                    // job-based list, and 3 straight home.
                    ad = 0;
                    if (j == 0 && HumanGoMeet[a] == -1) {
                        DebugCode = 730;
                        // ar starts at 55, loses a seventh of two ZyuminParaNow_ values, and is
                        // floored at 35. Parameters 70 and 49 give 55 - 10 - 7 = 38, while 140 and
                        // 140 give 15, which is raised to 35.
                        ar = 55;
                        ar -= ZyuminParaNow_(HumanZyumin[a], 2) / 7;
                        ar -= ZyuminParaNow_(HumanZyumin[a], 3) / 7;
                        if (ar < 35) {
                            ar = 35;
                        }

                        // A queued HumanNextBill forces a trip. Switching to the job list needs
                        // HumanChokin below 10 plus a third of parameter 1 (parameter 30 gives 20)
                        // and Rndm(3) at most 1.
                        if (Rndm(ar) == 0 || HumanNextBill[a] >= 0) {
                            ad = 1;
                            if (HumanChokin[a] < 10 + ZyuminParaNow_(HumanZyumin[a], 1) / 3 && Rndm(3) <= 1) {
                                ad = 2;
                            }
                        }

                        // Group leaders never use the job list. They fire event 10 when their
                        // savings are at most 10 or when the group's RyokoDay is 6 or more days
                        // behind TimeDay, for example 15 - 9.
                        if (HumanGyoretu[a] >= 0 && GyoretuHuman[HumanGyoretu[a]][0] == a) {
                            if (ad == 2) {
                                ad = 1;
                            }

                            if (HumanChokin[a] <= 10 || TimeDay - RyokoDay[GyoretuRyoko[HumanGyoretu[a]]] >= 6) {
                                AddEvent(10, a, 0);
                            }
                        }

                        // A human off its home, including one on no building (g = -2), is sent
                        // home even if no trip was drawn.
                        if (HumanHome[a] != g) {
                            ad = 3;
                        }

                        DebugCode = 731;
                        if (ad >= 1) {
                            DebugCode = 732;
                            // Candidate buildings must be enabled with value 1, not under
                            // BillKouzi or BillKaziMode, not the building under the human, and
                            // have KentikuNukemiti 0.
                            TListMax = 0;
                            for (b = 0; b < BillEnabled.Length; b++) {
                                if (BillEnabled[b] == 1 && BillKouzi[b] == 0 && g != b && KentikuNukemiti[BillKentiku[b]] == 0 && BillKaziMode[b] == 0) {
                                    // A queued next building is used as the only candidate and is
                                    // consumed, but only once at least one building passes the
                                    // filter above.
                                    if (HumanNextBill[a] >= 0) {
                                        TListMax = 0;
                                        TList[TListMax++] = HumanNextBill[a];
                                        HumanNextBill[a] = -1;
                                        break;
                                    }

                                    // BillMast is checked before the trip kind. Each visit lowers
                                    // it by one, and a KentikuMode 2 building with a positive
                                    // count becomes the only candidate. This can even divert a
                                    // go-home trip if it comes before the first building with no
                                    // count.
                                    if (BillMast[b] > 0) {
                                        BillMast[b]--;
                                        if (KentikuMode[BillKentiku[b]] == 2) {
                                            TListMax = 0;
                                            TList[TListMax++] = b;
                                            break;
                                        }
                                    } else if (ad == 1) {
                                        // The general list holds KentikuMode 2 buildings plus the
                                        // human's own home.
                                        if (KentikuMode[BillKentiku[b]] == 2 || HumanHome[a] == b) {
                                            TList[TListMax++] = b;
                                        }
                                    } else if (ad == 2) {
                                        // Repeated appends weight the draw. Job 0 adds mode 6
                                        // buildings twice and mode 4 once, and jobs 3 and 4 add
                                        // mode 4 three times. With one mode-4 and one mode-6
                                        // building, job 3 yields four entries, three of them the
                                        // mode-4 one.
                                        if (HumanJobIndex[a] == 0) {
                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 6) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 6) {
                                                TList[TListMax++] = b;
                                            }
                                        }

                                        if (HumanJobIndex[a] == 1) {
                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 7) {
                                                TList[TListMax++] = b;
                                            }
                                        }

                                        if (HumanJobIndex[a] == 2) {
                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 7) {
                                                TList[TListMax++] = b;
                                            }
                                        }

                                        if (HumanJobIndex[a] == 3) {
                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 6) {
                                                TList[TListMax++] = b;
                                            }
                                        }

                                        if (HumanJobIndex[a] == 4) {
                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 4) {
                                                TList[TListMax++] = b;
                                            }

                                            if (KentikuMode[BillKentiku[b]] == 7) {
                                                TList[TListMax++] = b;
                                            }
                                        }
                                    } else if (ad == 3) {
                                        // Going home takes the first building that passes the
                                        // filter. With no passing building, the list stays empty
                                        // and e stays -1.
                                        TListMax = 0;
                                        TList[TListMax++] = HumanHome[a];
                                        break;
                                    }
                                }
                            }

                            // Picks one entry, so a building listed three times is drawn more
                            // often.
                            if (TListMax > 0) {
                                e = TList[Rndm(TListMax)];
                            }

                            // Five or more failed route attempts in a row call BackToHome. The
                            // counter is reset whenever a route is accepted.
                            if (HumanRoadCancel[a] >= 5) {
                                BackToHome(a);
                            }
                        }

                        // After three trips in a row that did not end at home, the next
                        // destination is home. This applies even when no trip was drawn this tick.
                        if (HumanGoTime[a] >= 3) {
                            e = HumanHome[a];
                            Print(a + " " + ZyuminName[HumanZyumin[a]] + " 3回制限でおうちに返す");
                        }
                    }

                    DebugCode = 734;
                    // Meet members other than the initiator head for the meet building when idle
                    // or standing on any building.
                    if (HumanGoMeet[a] >= 0 && HumanMeetHost[a] >= 2) {
                        if (HumanMode[a] == 0 || g >= 0) {
                            e = MeetBill[HumanGoMeet[a]];
                        }
                    }

                    // The price HumanTanka is drawn from the building's base KentikuHanbai value
                    // up to CallHanbai(0, e). The Rndm argument is the width of that range plus
                    // one.
                    HumanTanka[a] = 0;
                    if (e >= 0 && KentikuHanbai[BillKentiku[e]][0] > 0) {
                        @as = KentikuHanbai[BillKentiku[e]][0] + Rndm(CallHanbai(0, e) - KentikuHanbai[BillKentiku[e]][0] + 1);
                        if (HumanGyoretu[a] >= 0) {
                            // A group leader pays the unit price times the group's RyokoZyuminMax.
                            HumanTanka[a] = @as * RyokoZyuminMax[GyoretuRyoko[HumanGyoretu[a]]];
                        } else {
                            // For job 2 all three raises apply in turn, each testing the already
                            // raised value. A start of 5 goes 7, 9, 13; a start of 8 goes 11, 14,
                            // 18.
                            if (HumanJobIndex[a] == 2) {
                                if (@as <= 7) {
                                    @as += 2;
                                } else {
                                    @as += 3;
                                }
                            }

                            if (HumanJobIndex[a] == 2) {
                                if (@as <= 7) {
                                    @as += 2;
                                } else {
                                    @as += 3;
                                }
                            }

                            if (HumanJobIndex[a] == 2) {
                                if (@as <= 7) {
                                    @as += 3;
                                } else {
                                    @as += 4;
                                }
                            }

                            HumanTanka[a] = @as;
                        }

                        // A human who can afford at least the base price but not the drawn price
                        // pays all its savings. For example, price 12, savings 9 and base 6 give a
                        // price of 9.
                        if (HumanTanka[a] > HumanChokin[a] && HumanChokin[a] >= KentikuHanbai[BillKentiku[e]][0]) {
                            HumanTanka[a] = HumanChokin[a];
                        }

                        // Anyone who still cannot pay loses the trip. At 2 or less savings, a
                        // Rndm(4) hit shows a balloon and counts EventCall[27] up to 800, firing
                        // event 12 at counts 15, 70, 200 and 600.
                        if (HumanTanka[a] > HumanChokin[a]) {
                            if (HumanChokin[a] <= 2 && Rndm(4) == 0) {
                                CallFuki(0, 24, 0, 36, HumanObjec[a]);
                                if (EventCall[27] < 800) {
                                    EventCall[27]++;
                                    if (EventCall[27] == 15 || EventCall[27] == 70 || EventCall[27] == 200 || EventCall[27] == 600) {
                                        AddEvent(12, 3, a);
                                    }
                                }
                            }

                            e = -1;
                        }
                    }

                    // Home upgrades are checked only for humans outside meets who are standing on
                    // their home.
                    if (HumanMeetHost[a] == 0 && HumanHome[a] >= 0 && g == HumanHome[a]) {
                        ax = 0;
                        ay = 0;
                        // ax and ay become 1 when any of the four side neighbours of the home's
                        // BillPoint cell has MapIndex 1 and MapData in 40..59 (for ax) or 140..159
                        // (for ay).
                        bi = BillPointX[HumanHome[a]];
                        bm = BillPointY[HumanHome[a]];
                        if (MapIndex[bi][bm - 1] == 1 && MapData[bi][bm - 1] >= 40 && MapData[bi][bm - 1] < 60) {
                            ax = 1;
                        }

                        if (MapIndex[bi + 1][bm] == 1 && MapData[bi + 1][bm] >= 40 && MapData[bi + 1][bm] < 60) {
                            ax = 1;
                        }

                        if (MapIndex[bi][bm + 1] == 1 && MapData[bi][bm + 1] >= 40 && MapData[bi][bm + 1] < 60) {
                            ax = 1;
                        }

                        if (MapIndex[bi - 1][bm] == 1 && MapData[bi - 1][bm] >= 40 && MapData[bi - 1][bm] < 60) {
                            ax = 1;
                        }

                        if (MapIndex[bi][bm - 1] == 1 && MapData[bi][bm - 1] >= 140 && MapData[bi][bm - 1] < 160) {
                            ay = 1;
                        }

                        if (MapIndex[bi + 1][bm] == 1 && MapData[bi + 1][bm] >= 140 && MapData[bi + 1][bm] < 160) {
                            ay = 1;
                        }

                        if (MapIndex[bi][bm + 1] == 1 && MapData[bi][bm + 1] >= 140 && MapData[bi][bm + 1] < 160) {
                            ay = 1;
                        }

                        if (MapIndex[bi - 1][bm] == 1 && MapData[bi - 1][bm] >= 140 && MapData[bi - 1][bm] < 160) {
                            ay = 1;
                        }

                        // bx totals the human's five ZyuminJobLevel entries.
                        bx = 0;
                        for (b = 0; b < 5; b++) {
                            bx += ZyuminJobLevel[HumanZyumin[a]][b];
                        }

                        // At most one step of the chain runs per tick, each needing the home's
                        // current KentikuPoint. 38 becomes 24 at 25 savings; 24 becomes 99 at 35
                        // with job level 3; 99 becomes 100 at 50 with bx 6 and level 4; 100
                        // becomes 75 at 54 with ax and bx 13; 75 becomes 77 at 70 with bx 25 and
                        // ay. Savings are not spent here, and any upgrade cancels the trip.
                        if (HumanChokin[a] >= 25 && KentikuPoint[BillKentiku[HumanHome[a]]] == 38) {
                            SimChange(HumanHome[a], KentikuPointIndex[24]);
                            e = -1;
                        } else if (HumanChokin[a] >= 35 && KentikuPoint[BillKentiku[HumanHome[a]]] == 24 && ZyuminJobLevel[HumanZyumin[a]][HumanJobIndex[a]] >= 3) {
                            SimChange(HumanHome[a], KentikuPointIndex[99]);
                            e = -1;
                            // The news item and event 4 fire only the first time this upgrade
                            // happens, since NewsTalk[62] is then set.
                            if (NewsTalk[62] == 0) {
                                NewsTalk[62] = 1;
                                AddEvent(4, 62, a);
                            }
                        } else if (HumanChokin[a] >= 50 && KentikuPoint[BillKentiku[HumanHome[a]]] == 99 && bx >= 6 && ZyuminJobLevel[HumanZyumin[a]][HumanJobIndex[a]] >= 4) {
                            SimChange(HumanHome[a], KentikuPointIndex[100]);
                            e = -1;
                        } else if (HumanChokin[a] >= 54 && KentikuPoint[BillKentiku[HumanHome[a]]] == 100 && ax >= 1 && bx >= 13) {
                            SimChange(HumanHome[a], KentikuPointIndex[75]);
                            e = -1;
                        } else if (HumanChokin[a] >= 70 && KentikuPoint[BillKentiku[HumanHome[a]]] == 75 && bx >= 25 && ay >= 1) {
                            SimChange(HumanHome[a], KentikuPointIndex[77]);
                            e = -1;
                        }

                        // ZyuminPoint values 81 to 85 force the home to a fixed KentikuPoint
                        // whenever it differs. These checks run after the chain and can replace
                        // its result in the same tick.
                        if (HumanChokin[a] >= 0 && ZyuminPoint[HumanZyumin[a]] == 81 && KentikuPoint[BillKentiku[HumanHome[a]]] != 90) {
                            SimChange(HumanHome[a], KentikuPointIndex[90]);
                            e = -1;
                        }

                        if (HumanChokin[a] >= 0 && ZyuminPoint[HumanZyumin[a]] == 82 && KentikuPoint[BillKentiku[HumanHome[a]]] != 76) {
                            SimChange(HumanHome[a], KentikuPointIndex[76]);
                            e = -1;
                        }

                        if (HumanChokin[a] >= 0 && ZyuminPoint[HumanZyumin[a]] == 83 && KentikuPoint[BillKentiku[HumanHome[a]]] != 90) {
                            SimChange(HumanHome[a], KentikuPointIndex[90]);
                            e = -1;
                        }

                        if (HumanChokin[a] >= 0 && ZyuminPoint[HumanZyumin[a]] == 84 && KentikuPoint[BillKentiku[HumanHome[a]]] != 84) {
                            SimChange(HumanHome[a], KentikuPointIndex[84]);
                            e = -1;
                        }

                        if (HumanChokin[a] >= 0 && ZyuminPoint[HumanZyumin[a]] == 85 && KentikuPoint[BillKentiku[HumanHome[a]]] != 101) {
                            SimChange(HumanHome[a], KentikuPointIndex[101]);
                            e = -1;
                        }
                    }

                    // The target cell is the chosen building's BillPoint, replacing any cell set
                    // by meet setup.
                    if (e >= 0) {
                        h = BillPointX[e];
                        i = BillPointY[e];
                    }

                    DebugCode = 735;
                    k = 0;
                    DebugCode = 73500;
                    DebugCode = 736;
                    if (h >= 0 && i >= 0) {
                        DebugCode = 737;
                        // HumanLastPX/PY at 0,0 means no stored start. The current position is
                        // stored then, so a human exactly at 0,0 counts as having none.
                        if (HumanLastPX[a] == 0 && HumanLastPY[a] == 0) {
                            HumanLastPX[a] = HumanX[a];
                            HumanLastPY[a] = HumanY[a];
                        }

                        DebugCode = 744;
                        by = SerchRoad(a, HumanLastPX[a] / 600, HumanLastPY[a] / 600, h, i, 1, 0, 0);
                        // A route longer than every walk limit is rejected with -2. Trips to home
                        // or to a KentikuMode 10 building are exempt.
                        if (by >= 0 && by > SubHumanWalk(a, 0) && by > SubHumanWalk(a, 1) && by > SubHumanWalk(a, 2) && by > SubHumanWalk(a, 3)
                            && !(e >= 0 && (HumanHome[a] == e || KentikuMode[BillKentiku[e]] == 10))) {
                            by = -2;
                        }

                        DebugCode = 745;
                        if (by >= 0) {
                            DebugCode = 740;
                            // Leaving a home with BillKaziMode set shows one of two balloons at
                            // random.
                            if (g >= 0 && HumanHome[a] == g && BillKaziMode[g] > 0) {
                                if (Rndm(2) == 0) {
                                    CallFuki(0, 5, 0, 50, HumanObjec[a]);
                                } else {
                                    CallFuki(0, 6, 0, 50, HumanObjec[a]);
                                }
                            }

                            // An accepted route resets the failure, back and walk counters and
                            // records the route length in HumanGoalLong.
                            CallHumanNarabuUp(a);
                            HumanRoadCancel[a] = 0;
                            HumanBackTime[a] = 0;
                            HumanWalkLong[a] = 0;
                            HumanGoalLong[a] = (short)by;
                            ObjecVisible[HumanObjec[a]] = 1;
                            ObjecTakasa[HumanObjec[a]] = 0;
                            HumanNarabuNon[a] = 0;
                            // A vehicle is reserved only for a path of at least 3 points, a length
                            // of at least 6, and no current vehicle.
                            if (HumanPMax[a] >= 3 && HumanGoalLong[a] >= 6 && HumanCarIndex[a] == 0) {
                                if (HumanHaveCar[a][1] == 1 || HumanHaveCar[a][2] == 1) {
                                    // Owning vehicle 1 or 2 reserves 1, or 5 when vehicle 2 is
                                    // owned. This happens for routes at or above walk limit 0, or
                                    // on a Rndm(3) hit.
                                    if (by >= SubHumanWalk(a, 0) || Rndm(3) <= 0) {
                                        HumanCarYoyaku[a] = 1;
                                        if (HumanHaveCar[a][2] == 1) {
                                            HumanCarYoyaku[a] = 5;
                                        }
                                    }
                                }

                                // Vehicle 3 overrides this with 6 for routes at or above walk
                                // limit 1, or on a Rndm(4) hit.
                                if (HumanHaveCar[a][3] == 1) {
                                    if (by >= SubHumanWalk(a, 1) || Rndm(4) <= 0) {
                                        HumanCarYoyaku[a] = 6;
                                    }
                                }
                            }

                            if (e >= 0) {
                                // A destination with KentikuPoint 50 sets vehicle 4, and a
                                // KentikuMode 4 destination sets 3, each dropping the reservation.
                                // When both hold, the second wins.
                                if (KentikuPoint[BillKentiku[e]] == 50) {
                                    HumanCarIndex[a] = 4;
                                    HumanCarYoyaku[a] = 0;
                                }

                                if (KentikuMode[BillKentiku[e]] == 4) {
                                    HumanCarIndex[a] = 3;
                                    HumanCarYoyaku[a] = 0;
                                }
                            }

                            // HumanGoTime counts trips in a row not aimed at home, which feeds the
                            // three-trip limit above.
                            if (e == HumanHome[a]) {
                                HumanGoTime[a] = 0;
                            } else {
                                HumanGoTime[a]++;
                            }

                            // Mode 1 starts the walk at the current HumanPNow. The queue state is
                            // cleared so a new queue number is taken near the end of the path.
                            HumanMode[a] = 1;
                            HumanLastPX[a] = 0;
                            HumanLastPY[a] = 0;
                            HumanActionMode[a] = 0;
                            HumanActionTime[a] = 0;
                            HumanBillMax[a] = 0;
                            HumanBillMode[a] = 0;
                            HumanBillData[a] = 0;
                            HumanBill[a] = (short)e;
                            HumanNarabuLock[a] = 0;
                            HumanNarabuIndex[a] = 0;
                        } else {
                            // A failed route counts toward the BackToHome limit and freezes the
                            // human for 50 ticks before it tries again.
                            HumanRoadCancel[a]++;
                            HumanStop[a] = 50;
                        }
                    }
                }
            }
        }
    }

    DebugCode = 2;
    if (HumanMode[a] == 1) {
        DebugCode = 20;
        ch = 1;
        // The arrival radius is HumanWidthDistan, or HumanCarDistan for vehicles 5 and 6, which
        // take longer steps below.
        cm = HumanWidthDistan;
        if (HumanCarIndex[a] == 5) {
            cm = HumanCarDistan;
        }

        if (HumanCarIndex[a] == 6) {
            cm = HumanCarDistan;
        }

        // Within the radius the human snaps onto the path point, so rounding in the step never
        // builds up.
        if (Distan(HumanX[a], HumanY[a], HumanPX[a][HumanPNow[a]], HumanPY[a][HumanPNow[a]]) <= cm) {
            HumanX[a] = (short)HumanPX[a][HumanPNow[a]];
            HumanY[a] = (short)HumanPY[a][HumanPNow[a]];
            HumanTempAnime[a] = 0;
            cs = 0;
            // At the first point, a pending reservation sets HumanChangeTime, and that halts this
            // whole block until it is cleared.
            if (HumanPNow[a] == 0 && HumanCarYoyaku[a] > 0) {
                HumanChangeTime[a] = 1;
            }

            // At the second-to-last point, vehicles other than 2, 3 and 4 are given up unless the
            // cell's MapIndex is 2.
            if (cs == 0 && HumanPNow[a] == HumanPMax[a] - 2) {
                if (HumanCarIndex[a] > 0 && MapIndex[HumanX[a] / 600][HumanY[a] / 600] != 2 && HumanCarIndex[a] != 2 && HumanCarIndex[a] != 3 && HumanCarIndex[a] != 4) {
                    HumanCarYoyaku[a] = 0;
                    HumanChangeTime[a] = 1;
                }

                // The first tick here takes the next number from the building's BillWaitMax and
                // increments it. Lock 1 then keeps HumanPNow parked on this point.
                if (HumanBill[a] >= 0 && HumanNarabuNon[a] == 0) {
                    if (HumanNarabuLock[a] == 0) {
                        HumanNarabuIndex[a] = BillWaitMax[HumanBill[a]];
                        BillWaitMax[HumanBill[a]]++;
                        HumanBillWaitCount[a] = 1;
                    }

                    HumanPNow[a] = (sbyte)(HumanPMax[a] - 2);
                    HumanNarabuLock[a] = 1;
                } else {
                    HumanNarabuIndex[a] = 0;
                    HumanPNow[a] = (sbyte)(HumanPMax[a] - 2);
                    HumanNarabuLock[a] = 2;
                }
            }

            // HumanPNow moves only when not held by the queue, and stops at HumanPMax.
            if (cs == 0) {
                if (HumanNarabuLock[a] == 0 || HumanNarabuLock[a] == 2) {
                    if (HumanPNow[a] < HumanPMax[a]) {
                        HumanPNow[a]++;
                    }
                }
            }
        } else {
            ch = 1;
        }

        //列に並ぶ
        DebugCode = 22;
        if (HumanBill[a] >= 0 && HumanNarabuLock[a] == 1) {
            cx = 1;
            if (HumanBill[a] >= 0) {
                // cx is the building's BillInMax. Numbers below it, or a building with BillInMax
                // 0, go straight to the last path point.
                cx = BillInMax[HumanBill[a]];
            }

            if (HumanNarabuIndex[a] < cx || BillInMax[HumanBill[a]] == 0) {
                HumanNarabuLock[a] = 2;
                HumanPNow[a] = (sbyte)(HumanPMax[a] - 1);
            } else {
                // A waiting human is placed at table entry HumanNarabuIndex - cx of these offset
                // tables. The last entries are used past the table length.
                cy = new sbyte[]{0, 9, 9, 0, -9, -9, 0, 9};
                db = new sbyte[]{21, 21, 27, 27, 27, 33, 33, 33};
                dg = 0;
                dh = 0;
                if (HumanNarabuIndex[a] > cy.Length) {
                    dg = cy[cy.Length - 1];
                    dh = db[db.Length - 1];
                } else {
                    dg = cy[HumanNarabuIndex[a] - cx];
                    dh = db[HumanNarabuIndex[a] - cx];
                }

                @do = 0;
                dr = 0;
                // HumanNarabuDirec 1 to 4 rotates or mirrors the offset. Any other value leaves it
                // at 0, so the waiting spot is the entrance point itself.
                if (HumanNarabuDirec[a] == 1) {
                    @do = dg;
                    dr = (sbyte)(-dh);
                }

                if (HumanNarabuDirec[a] == 2) {
                    @do = dh;
                    dr = (sbyte)(-dg);
                }

                if (HumanNarabuDirec[a] == 3) {
                    @do = dg;
                    dr = dh;
                }

                if (HumanNarabuDirec[a] == 4) {
                    @do = (sbyte)(-dh);
                    dr = (sbyte)(-dg);
                }

                dg = @do;
                dh = dr;
                // The waiting spot is the last path point plus the offset times 20.
                HumanPX[a][HumanPNow[a]] = (short)(HumanPX[a][HumanPMax[a] - 1] + dg * 20);
                HumanPY[a][HumanPNow[a]] = (short)(HumanPY[a][HumanPMax[a] - 1] + dh * 20);
                // With no enabled human at the same building holding the number just below, the
                // number drops by one. The queue closes up one place per tick.
                dw = 0;
                for (b = 0; b < HumanMax; b++) {
                    if (HumanBill[b] == HumanBill[a] && HumanNarabuIndex[a] - 1 == HumanNarabuIndex[b] && a != b && HumanEnabled[b] == 1) {
                        dw = 1;
                    }
                }

                if (dw == 0) {
                    HumanNarabuIndex[a]--;
                    Print("前に人がいなかったので削除 " + HumanNarabuIndex[a]);
                }
            }
        }

        //目的地到着
        DebugCode = 23;
        if (HumanNarabuLock[a] == 2) {
            DebugCode = 230;
            // The first tick of lock 2 stores the final point as HumanLastPX/PY, marking the human
            // as inside, and counts it in BillInNow unless it skipped the queue.
            if (HumanPMax[a] > 0 && HumanLastPX[a] == 0 && HumanLastPY[a] == 0) {
                HumanLastPX[a] = (short)HumanPX[a][HumanPMax[a] - 1];
                HumanLastPY[a] = (short)HumanPY[a][HumanPMax[a] - 1];
                if (HumanBill[a] >= 0) {
                    if (HumanNarabuNon[a] == 0) {
                        BillInNow[HumanBill[a]]++;
                    }

                    // HumanBillMax gets the smallest slot number that no other human inside this
                    // building holds, with 0 reserved. If others hold 1 and 3, this human gets 2.
                    for (b = 0; b < 32; b++) {
                        TList[b] = 0;
                    }

                    TList[0] = 1;
                    for (b = 0; b < HumanMax; b++) {
                        if (HumanEnabled[b] > 0 && HumanBill[a] == HumanBill[b] && a != b) {
                            if (HumanLastPX[b] != 0 || HumanLastPY[b] != 0) {
                                TList[HumanBillMax[b]] = 1;
                            }
                        }
                    }

                    for (b = 0; b < TList.Length; b++) {
                        if (TList[b] == 0) {
                            HumanBillMax[a] = (short)b;
                            break;
                        }
                    }

                    // HumanAction runs once on entry. The meet initiator's final point then moves
                    // 100 in Y; other members move +200 in X and -100 in Y.
                    HumanAction(a);
                    if (HumanMeetHost[a] == 1) {
                        HumanPX[a][HumanPMax[a] - 1] = HumanPX[a][HumanPMax[a] - 1] - 50 + 50;
                        HumanPY[a][HumanPMax[a] - 1] = HumanPY[a][HumanPMax[a] - 1] + 50 + 50;
                    } else if (HumanMeetHost[a] >= 2) {
                        HumanPX[a][HumanPMax[a] - 1] = HumanPX[a][HumanPMax[a] - 1] + 150 + 50;
                        HumanPY[a][HumanPMax[a] - 1] = HumanPY[a][HumanPMax[a] - 1] - 150 + 50;
                    }
                }
            }

            DebugCode = 234;
            // The path is finished once HumanPNow reaches HumanPMax. The human is snapped to the
            // last point.
            if (HumanPNow[a] >= HumanPMax[a]) {
                HumanTempAnime[a] = 0;
                if (HumanPMax[a] > 0) {
                    HumanX[a] = (short)HumanPX[a][HumanPMax[a] - 1];
                    HumanY[a] = (short)HumanPY[a][HumanPMax[a] - 1];
                }

                DebugCode = 235;
                if (HumanGoMeet[a] >= 0) {
                    // Each meet member appends itself on arrival. The last to arrive sets MeetTime
                    // to 1 and shows a balloon: a draw of 0 gives 4, 1..6 gives 46, 7..12 gives
                    // 47, and anything else gives 1.
                    if (MeetFirstTime[HumanGoMeet[a]] == 0) {
                        MeetFirstTime[HumanGoMeet[a]] = 1;
                    }

                    MeetHumanNowList[HumanGoMeet[a]][MeetHumanNow[HumanGoMeet[a]]++] = (short)a;
                    if (MeetHumanNow[HumanGoMeet[a]] == MeetHumanMax[HumanGoMeet[a]]) {
                        MeetTime[HumanGoMeet[a]] = 1;
                        dx = 0;
                        b = Rndm(20);
                        if (b <= 0) {
                            dx = 4;
                        } else if (b <= 6) {
                            dx = 46;
                        } else if (b <= 12) {
                            dx = 47;
                        } else {
                            dx = 1;
                        }

                        CallFuki(0, dx, 0, 50, HumanObjec[a]);
                    }
                }

                HumanPX[a][HumanPNow[a]] = HumanX[a];
                HumanPY[a][HumanPNow[a]] = HumanY[a];
                DebugCode = 236;
                // Meet members wait in mode 4. Someone reaching home becomes idle, hidden, and
                // stopped for 50 ticks. Any other building gives mode 2. Any vehicle is dropped on
                // arrival.
                if (HumanBill[a] >= 0) {
                    if (HumanMeetHost[a] >= 1) {
                        HumanMode[a] = 4;
                    } else if (HumanHome[a] == HumanBill[a]) {
                        HumanMode[a] = 0;
                        HumanStop[a] = 50;
                        ObjecVisible[HumanObjec[a]] = 0;
                    } else {
                        HumanMode[a] = 2;
                    }

                    HumanCarIndex[a] = 0;
                } else {
                    // A walk with no target building just stops for 25 ticks in mode 0.
                    HumanStop[a] = 25;
                    HumanMode[a] = 0;
                }

                HumanTime[a] = 0;
                HumanNarabuLock[a] = 0;
                DebugCode = 237;
            }
        }

        DebugCode = 24;
        // CheckGetOff runs every walking tick before the step is taken.
        CheckGetOff(a);
        if (ch == 1) {
            //walk
            if (HumanX[a] != HumanPX[a][HumanPNow[a]] || HumanY[a] != HumanPY[a][HumanPNow[a]]) {
                // The facing is reset to the direction of the current path point each tick, and
                // set on the first step too.
                dy = Atan2(HumanX[a], HumanY[a], HumanPX[a][HumanPNow[a]], HumanPY[a][HumanPNow[a]]);
                HumanWalkLong[a]++;
                if (HumanWalkLong[a] == 1) {
                    HumanDegree[a] = (short)dy;
                }

                gd = (HumanDegree[a] + 360) % 360;
                go = (dy + 360) % 360;
                id = 0;
                if (gd < go) {
                    gd += 360;
                    id = gd - go;
                }

                if (gd > go) {
                    go += 360;
                    id = go - gd;
                }

                @if = 0;
                @in = HumanDegree[a];
                io = 0;
                if (id < 180) {
                    @if = id / 3;
                    if (@if >= HumanRange) {
                        @if = HumanRange;
                    }

                    @in += @if;
                } else {
                    @if = (360 - id) / 3;
                    if (@if >= HumanRange) {
                        @if = HumanRange;
                    }

                    io = -@if;
                }

                @in += io;
                if (@in < -90) {
                    @in += 360;
                } else if (@in >= 270) {
                    @in -= 360;
                }

                HumanDegree[a] = (short)dy;
                // Step length is 15, 20 for a non-leader group member, 23 for vehicle 5 and 30 for
                // vehicle 6. HumanCarCount saturates at 20.
                ip = 15;
                if (HumanGyoretu[a] >= 0 && GyoretuHuman[HumanGyoretu[a]][0] != a) {
                    ip = 20;
                }

                HumanCarCount[a]++;
                if (HumanCarCount[a] > 20) {
                    HumanCarCount[a] = 20;
                }

                if (HumanCarIndex[a] == 5) {
                    ip = 23;
                }

                if (HumanCarIndex[a] == 6) {
                    ip = 30;
                }

                // The 240-entry tables cover 360 degrees at 1.5 degrees per entry, using index
                // (degree + 450) * 2 / 3 mod 240. Degree 0 gives 300 mod 240 = 60. The entry is
                // scaled by step/100.
                @is = sintbl[(HumanDegree[a] + 90 + 360) * 2 / 3 % 240] * ip / 100;
                ix = costbl[(HumanDegree[a] + 90 + 360) * 2 / 3 % 240] * ip / 100;
                // A component of ±38 or ±51 snaps the position down to a multiple of 40 or 50 and
                // rounds the component to ±40 or ±50. X 1234 becomes 1200, and repeated steps then
                // stay on that grid.
                if (@is == 38) {
                    HumanX[a] = (short)(HumanX[a] / 40 * 40);
                    HumanY[a] = (short)(HumanY[a] / 40 * 40);
                    @is = 40;
                }

                if (@is == -38) {
                    HumanX[a] = (short)(HumanX[a] / 40 * 40);
                    HumanY[a] = (short)(HumanY[a] / 40 * 40);
                    @is = -40;
                }

                if (ix == 38) {
                    HumanX[a] = (short)(HumanX[a] / 40 * 40);
                    HumanY[a] = (short)(HumanY[a] / 40 * 40);
                    ix = 40;
                }

                if (ix == -38) {
                    HumanX[a] = (short)(HumanX[a] / 40 * 40);
                    HumanY[a] = (short)(HumanY[a] / 40 * 40);
                    ix = -40;
                }

                if (@is == 51) {
                    HumanX[a] = (short)(HumanX[a] / 50 * 50);
                    HumanY[a] = (short)(HumanY[a] / 50 * 50);
                    @is = 50;
                }

                if (@is == -51) {
                    HumanX[a] = (short)(HumanX[a] / 50 * 50);
                    HumanY[a] = (short)(HumanY[a] / 50 * 50);
                    @is = -50;
                }

                if (ix == 51) {
                    HumanX[a] = (short)(HumanX[a] / 50 * 50);
                    HumanY[a] = (short)(HumanY[a] / 50 * 50);
                    ix = 50;
                }

                if (ix == -51) {
                    HumanX[a] = (short)(HumanX[a] / 50 * 50);
                    HumanY[a] = (short)(HumanY[a] / 50 * 50);
                    ix = -50;
                }

                // Stepping into a new cell that is a building with KentikuPoint 21 charges 2: the
                // building gains BillRieki and a BillRaikyaku count, and the human's savings drop.
                // This can go below 0 until the clamp at the end of the loop.
                if (HumanX[a] / 600 != (HumanX[a] + @is) / 600 || HumanY[a] / 600 != (HumanY[a] + ix) / 600) {
                    if (MapIndex[(HumanX[a] + @is) / 600][(HumanY[a] + ix) / 600] == 3) {
                        iy = MapData[(HumanX[a] + @is) / 600][(HumanY[a] + ix) / 600];
                        if (KentikuPoint[BillKentiku[iy]] == 21) {
                            b = 2;
                            CallFuki(4, 0, b, 0, BillObjec[iy]);
                            BillRieki[iy] += b;
                            BillRaikyaku[iy]++;
                            Calcu(b, KentikuFormX[BillKentiku[iy]]);
                            HumanChokin[a] -= b;
                        }
                    }
                }

                HumanX[a] += (short)@is;
                HumanY[a] += (short)ix;
                d = 1;
            }
        }

        // HumanTempAnime cycles through 0..47. The walk frame is WalkAnime[(count / 4) mod 4], and
        // the direction is (360 - degree + 135) mod 360 / 90. Degree 90 gives 45 / 90 = 0, and
        // degree 0 gives 135 / 90 = 1.
        if (d == 1) {
            HumanTempAnime[a]++;
            kb = 4;
            if (HumanTempAnime[a] >= kb * 12) {
                HumanTempAnime[a] = 0;
            }

            // Each vehicle has its own base frame. Vehicle 6 toggles two frames with a stride of 2
            // per direction instead of 3.
            if (HumanCarIndex[a] > 0) {
                if (HumanCarIndex[a] == 1) {
                    HumanAnime[a] = (short)(100 + WalkAnime[HumanTempAnime[a] / kb % 4] + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
                } else if (HumanCarIndex[a] == 2) {
                    HumanAnime[a] = (short)(120 + WalkAnime[HumanTempAnime[a] / kb % 4] + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
                } else if (HumanCarIndex[a] == 3) {
                    HumanAnime[a] = (short)(140 + WalkAnime[HumanTempAnime[a] / kb % 4] + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
                } else if (HumanCarIndex[a] == 4) {
                    HumanAnime[a] = (short)(270 + WalkAnime[HumanTempAnime[a] / kb % 4] + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
                } else if (HumanCarIndex[a] == 5) {
                    HumanAnime[a] = (short)(160 + WalkAnime[HumanTempAnime[a] / kb % 4] + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
                } else if (HumanCarIndex[a] == 6) {
                    HumanAnime[a] = (short)(290 + HumanTempAnime[a] / kb % 2 + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 2);
                }
            } else if (g >= 0 && KentikuPoint[BillKentiku[g]] == 44) {
                HumanAnime[a] = (short)(16 + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 1);
            } else {
                HumanAnime[a] = (short)(0 + WalkAnime[HumanTempAnime[a] / kb % 4] + (360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
            }
        } else {
            // When no step was taken this tick, the standing frame is the direction times 3.
            HumanAnime[a] = (short)((360 - HumanDegree[a] + 90 + 45) % 360 / 90 * 3);
        }
    }

    DebugCode = 3;
    if (HumanMode[a] == 2) {
        DebugCode = 30;
        // Mode 2 runs HumanAction and counts HumanTime every tick while the human is inside.
        HumanAction(a);
        HumanTime[a]++;
    }

    DebugCode = 5;
    if (HumanMode[a] == 4) {
        HumanTime[a]++;
        // Once the meet has started, the initiator shows frame 3 and the others frame 6. Before
        // that, HumanTime mod 130 picks 6 up to 85, 3 for 86..99, 6 for 100..114 and 3 for
        // 115..129.
        if (MeetTime[HumanGoMeet[a]] > 0) {
            if (HumanMeetHost[a] == 1) {
                HumanAnime[a] = 3;
            } else {
                HumanAnime[a] = 6;
            }
        } else if (HumanTime[a] % 130 > 85) {
            if (HumanTime[a] % 130 < 85) {
                HumanAnime[a] = 6;
            } else if (HumanTime[a] % 130 < 100) {
                HumanAnime[a] = 3;
            } else if (HumanTime[a] % 130 < 115) {
                HumanAnime[a] = 6;
            } else if (HumanTime[a] % 130 < 130) {
                HumanAnime[a] = 3;
            }
        } else {
            HumanAnime[a] = 6;
        }

        // A meet that has not started 200 ticks after this member arrived is marked with MeetTime
        // 999 and reported.
        if (MeetTime[HumanGoMeet[a]] == 0 && HumanTime[a] > 200) {
            MeetTime[HumanGoMeet[a]] = 999;
            Print("集合キャンセル");
        }
    }

    if (HumanMode[a] == 6) {
        HumanTime[a]++;
        // Mode 6 alternates frames 3 and 6 every 15 ticks.
        if (HumanTime[a] % 60 < 15) {
            HumanAnime[a] = 3;
        } else if (HumanTime[a] % 60 < 30) {
            HumanAnime[a] = 6;
        } else if (HumanTime[a] % 60 < 45) {
            HumanAnime[a] = 3;
        } else if (HumanTime[a] % 60 < 60) {
            HumanAnime[a] = 6;
        }
    }

    ObjecWX[HumanObjec[a]] = 16;
    ObjecWY[HumanObjec[a]] = 29;
    ObjecSY[HumanObjec[a]] = 30;
    // HumanAverageX/Y keep a short history of screen positions, shifted one place each tick, with
    // the newest at the end.
    for (b = 0; b < HumanAverageX[0].Length - 1; b++) {
        HumanAverageX[a][b] = HumanAverageX[a][b + 1];
        HumanAverageY[a][b] = HumanAverageY[a][b + 1];
    }

    // The isometric projection takes X/20 - Y/20 horizontally and X/40 + Y/40 vertically, each
    // truncated separately, plus object offsets and TakasaY. For X 1200 and Y 600 this gives 60 -
    // 30 + 16 + 6 = 52, and 30 + 15 - 29 + 1 plus height.
    HumanAverageX[a][HumanAverageX[0].Length - 1] = (short)(HumanX[a] * 60 / 12 / 100 - HumanY[a] * 60 / 12 / 100 + ObjecWX[HumanObjec[a]] + 6);
    HumanAverageY[a][HumanAverageX[0].Length - 1] = (short)(HumanX[a] * 30 / 12 / 100 + HumanY[a] * 30 / 12 / 100 - ObjecWY[HumanObjec[a]] + 1 + TakasaY(a));
    // A jump of more than 50 on either axis fills the whole history with the new sample. The
    // object then moves at once instead of gliding.
    if (HumanAverageX[a][HumanAverageX[0].Length - 1] - 50 <= HumanAverageX[a][HumanAverageX[0].Length - 2] && HumanAverageX[a][HumanAverageX[0].Length - 1] + 50 >= HumanAverageX[a][HumanAverageX[0].Length - 2] && HumanAverageY[a][HumanAverageX[0].Length - 1] - 50 <= HumanAverageY[a][HumanAverageX[0].Length - 2] && HumanAverageY[a][HumanAverageX[0].Length - 1] + 50 >= HumanAverageY[a][HumanAverageX[0].Length - 2]) {
    } else {
        for (b = 0; b < HumanAverageX[0].Length - 1; b++) {
            HumanAverageX[a][b] = HumanAverageX[a][HumanAverageX[0].Length - 1];
            HumanAverageY[a][b] = HumanAverageY[a][HumanAverageX[0].Length - 1];
        }
    }

    // The object is drawn at the history average, unless HumanZX/ZY holds a nonzero override
    // position.
    lc = 0;
    lf = 0;
    for (b = 0; b < HumanAverageX[0].Length; b++) {
        lc += HumanAverageX[a][b];
        lf += HumanAverageY[a][b];
    }

    lc /= HumanAverageX[0].Length;
    lf /= HumanAverageY[0].Length;
    if (HumanZX[a] == 0 && HumanZY[a] == 0) {
        ObjecX[HumanObjec[a]] = (short)lc;
        ObjecY[HumanObjec[a]] = (short)lf;
    } else {
        ObjecX[HumanObjec[a]] = HumanZX[a];
        ObjecY[HumanObjec[a]] = HumanZY[a];
    }
}

// Group leaders record their position every enabled tick, even while stopped.
if (HumanGyoretu[a] >= 0 && GyoretuHuman[HumanGyoretu[a]][0] == a) {
    // Recording pauses while the leader is in mode 2 or 4 inside a non-home building with
    // KentikuLook 1, or while its queue number is past the building's KentikuInMax capacity.
    if (!((HumanMode[a] == 2 || HumanMode[a] == 4) && (HumanHome[a] != HumanBill[a] && HumanBill[a] >= 0 && KentikuLook[BillKentiku[HumanBill[a]]] == 1) || HumanBill[a] >= 0 && HumanNarabuIndex[a] > KentikuInMax[BillKentiku[HumanBill[a]]] - 1)) {
        // Shifts the trail one entry back and writes this tick's position, visibility and frame at
        // entry 0.
        for (b = GyoretuX[0].Length - 1; b > 0; b--) {
            GyoretuX[HumanGyoretu[a]][b] = GyoretuX[HumanGyoretu[a]][b - 1];
            GyoretuY[HumanGyoretu[a]][b] = GyoretuY[HumanGyoretu[a]][b - 1];
            GyoretuVisible[HumanGyoretu[a]][b] = GyoretuVisible[HumanGyoretu[a]][b - 1];
        }

        GyoretuX[HumanGyoretu[a]][0] = HumanX[a];
        GyoretuY[HumanGyoretu[a]][0] = HumanY[a];
        GyoretuVisible[HumanGyoretu[a]][0] = ObjecVisible[HumanObjec[a]];
        for (b = GyoretuX[0].Length - 1; b > 0; b--) {
            GyoretuAnime[HumanGyoretu[a]][b] = GyoretuAnime[HumanGyoretu[a]][b - 1];
        }

        GyoretuAnime[HumanGyoretu[a]][0] = HumanAnime[a];
    }
}

if (HumanGyoretu[a] >= 0 && GyoretuHuman[HumanGyoretu[a]][0] != a) {
    lp = 0;
    // lp is the follower's index in its group list, taking the last match.
    for (b = 0; b < GyoretuHuman[HumanGyoretu[a]].Length; b++) {
        if (GyoretuHuman[HumanGyoretu[a]][b] == a) {
            lp = b;
        }
    }

    // A follower replays the trail 8 entries per place behind the leader, capped at the trail's
    // end, so the second member trails by 16 entries.
    lt = lp * 8;
    if (lt >= GyoretuX[HumanGyoretu[a]].Length) {
        lt = GyoretuX[HumanGyoretu[a]].Length - 1;
    }

    // Followers stay in mode 0 and take the trail's position and visibility. They never choose
    // destinations.
    HumanMode[a] = 0;
    lv = 0;
    if (GyoretuX[HumanGyoretu[a]][lt] != HumanX[a] || GyoretuY[HumanGyoretu[a]][lt] != HumanY[a]) {
        lv = 1;
    }

    HumanX[a] = GyoretuX[HumanGyoretu[a]][lt];
    HumanY[a] = GyoretuY[HumanGyoretu[a]][lt];
    ObjecVisible[HumanObjec[a]] = GyoretuVisible[HumanGyoretu[a]][lt];
    // A follower that moved copies the trail frame. One that did not move rounds a frame below 12
    // down to a multiple of 3, which is the standing frame for that direction.
    if (lv == 1) {
        HumanAnime[a] = GyoretuAnime[HumanGyoretu[a]][lt];
    } else if (HumanAnime[a] < 12) {
        HumanAnime[a] = (short)(HumanAnime[a] / 3 * 3);
    }

    // A still follower is hidden while the leader shows frame 90.
    if (HumanAnime[GyoretuHuman[HumanGyoretu[a]][0]] == 90 && lv == 0) {
        ObjecVisible[HumanObjec[a]] = 0;
    }
}
}

// Savings are floored at 0 for every slot each tick, which absorbs the toll charged during
// walking.
if (HumanChokin[a] < 0) {
HumanChokin[a] = 0;
}
}
}
}
}
