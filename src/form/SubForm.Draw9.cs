/*
 * Draws debug overlays and debug-only screens for SubForm on top of the normal frame, reading its
 * data from static GameForm fields and assigning none of them. When GameForm.DebugEmulator is 1 it
 * widens the clip and paints white strips above and below the play area, then fills them with
 * state for the human, building or map cell under the pointer. The DM_On flags add a path view and
 * an object and memory counter. ModeForm values 96 to 99 each pick a full-screen panel: a
 * traveller check, a single-entry check, a pose sheet paged by DebugScrollBar, and the debug menu
 * paged by DebugFormY. Every panel animates from KeyAnimeT, so drawing once per tick produces the
 * motion.
 */
using form;
using bririlin.unity.ui;

namespace form {
	public partial class SubForm : MyFormBase {

        // ------------------------------------------------------------
        // 第 9 描画
        // ------------------------------------------------------------

        private void _draw9(Graphics g) {
            // i and j serve both as loop counters and as held indexes (the selected human, a list
            // entry, a panel column). count is reset to 0 before each of its two tallies, so the
            // first total never carries into the second.
            int i, j, count = 0;
            // Fetched up front only for StringWidth, which sizes the white backing box behind the
            // free-memory figure further down.
            Font font = g.GetFont(null);

            // Everything up to the matching ClearClip runs only when DebugEmulator is exactly 1.
            // The object counter and the ModeForm 96 to 99 panels below are tested separately and
            // draw regardless of this flag.
            if (GameForm.DebugEmulator == 1) {

                // The clip grows 24 pixels above y 0 and 24 below DisplayY, for a height of
                // DisplayY + 48, so the strips at y -24 and at DisplayY can show. Without it they
                // would be clipped away; ClearClip at the end of this block undoes it.
                g.SetClip(0, -24, GameForm.DisplayX, GameForm.DisplayY + 24 + 24);

                g.SetColor(255, 255, 255);

                // White strips above and below the play area blank out the previous frame's text
                // before new lines are drawn over them.
                g.FillRect(0, -24, GameForm.DisplayX, 24);
                g.FillRect(0, 240, GameForm.DisplayX, 24);
                // マップ下管理コメント
                if (GameForm.DebugMode[2] == 0)   /// ここに囲う
			{


				// DM_On[0] is the first toggle on debug menu page 0. It lists every human from the
				// bottom of the play area upward, 14 pixels per row: human 0 at DisplayY - 14,
				// human 2 at DisplayY - 42.
				if (GameForm.DM_On [0] == 1) {
                        g.SetColor(255, 0, 0);
                        for (i = 0; i < GameForm.HumanMax; i++) {
                            g.DrawString(i + " " + GameForm.ZyuminName[GameForm.HumanZyumin[i]], 1, GameForm.DisplayY - 14 * i - 14);
                            // Mode, stop, time and the ObjecSY value of the human's object are
                            // added only when the human has at least one path point.
                            if (GameForm.HumanPMax[i] >= 1) {
                                g.DrawString(GameForm.HumanMode[i] + " " + GameForm.HumanStop[i] + " " + GameForm.HumanTime[i] + " " + GameForm.ObjecSY[GameForm.HumanObjec[i]], 80, GameForm.DisplayY - 14 * i - 14);
                            }
                        }
                    }

                    // The bottom strip is cleared again just before the detail lines for the
                    // current ModeForm are written into it.
                    g.SetColor(255, 255, 255);
                    g.FillRect(0, GameForm.DisplayY, GameForm.DisplayX, 24);

                    g.SetColor(30, 30, 30);
                    // Details appear only in ModeForm 0. The branches prefer a pointed human, then
                    // a pointed building, then fall back to the map cell and the live object
                    // count.
                    if (GameForm.ModeForm == 0) {
                        // The pointed object counts as a human only when its ObjecSyurui is 0 and
                        // it links to a human index of 0 or more. From here on, i holds that human
                        // for the rest of the branch.
                        if (GameForm.PointerObjec >= 0 && GameForm.ObjecSyurui[GameForm.PointerObjec] == 0 && GameForm.ObjecHuman[GameForm.PointerObjec] >= 0) {
                            i = GameForm.ObjecHuman[GameForm.PointerObjec];
                            // The two status rows sit at DisplayY + 14 and DisplayY + 10, four
                            // pixels apart, inside the 24-pixel bottom strip. Each value follows
                            // its short prefix.
                            g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[i]] + i + " m" + GameForm.HumanMode[i] + " t" + GameForm.HumanTime[i] + " am" + GameForm.HumanActionTime[i] + " at" + GameForm.HumanActionTime[i] + " GoT" + GameForm.HumanGoTime[i] + " RCl" + GameForm.HumanRoadCancel[i], 1, GameForm.DisplayY + 28 - 14);
                            g.DrawString("ｵｰﾗ" + GameForm.HumanFireNow[i] + " non" + GameForm.HumanNarabuNon[i] + " gt" + GameForm.HumanGoTime[i] + " b" + GameForm.HumanBill[i] + " mt" + GameForm.HumanGoMeet[i] + " hm" + GameForm.HumanHome[i] + " stop" + GameForm.HumanStop[i] + " an" + GameForm.HumanAnime[i]
                                , 1, GameForm.DisplayY + 24 - 14);

                            // A HumanGoMeet of 0 or more names a meeting. Its members, read from
                            // MeetHumanMaxList up to MeetHumanMax, are listed upward from DisplayY
                            // - 14, on the same rows the DM_On[0] list uses.
                            if (GameForm.HumanGoMeet[i] >= 0) {
                                for (j = 0; j < GameForm.MeetHumanMax[GameForm.HumanGoMeet[i]]; j++) {
                                    // Each row shows the member's name, mode, own meeting index
                                    // and HumanMeetHost value, all looked up through the member's
                                    // human index.
                                    g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]]] + " " + GameForm.HumanMode[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]] + " " + GameForm.HumanGoMeet[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]] + " " + GameForm.HumanMeetHost[GameForm.MeetHumanMaxList[GameForm.HumanGoMeet[i]][j]], 1, GameForm.DisplayY - 14 * j - 14);
                                }
                            }

                            // Path view for the selected human, which needs DM_On[0] and at least
                            // one path point. Map units become screen pixels by an isometric step:
                            // x = PX*60/14/100 - PY*60/14/100 + 30 - CameraX, and y = PX*30/14/100
                            // + PY*30/14/100 + TakasaY(i) - CameraY. Each division truncates, left
                            // to right. For PX 1400 and PY 0: 84000, then 6000, then 60, so x is
                            // 90 - CameraX and y gains 30.
                            if (GameForm.DM_On [0] == 1 && GameForm.HumanPMax[i] > 0) {
                                for (j = 0; j < GameForm.HumanPMax[i]; j++) {
                                    g.SetColor(255, 0, 0);
                                    // A 3 by 3 red dot marks path point j at its projected spot.
                                    g.FillRect(
                                        -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30,
                                        -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i), 3, 3
                                    );
                                    g.SetColor(255, 255, 255);
                                    // Point number j is drawn in white one pixel left, right, up
                                    // and down of its spot, then in black at the centre. The
                                    // result is a black number with a white outline. The black
                                    // pass has to come last or the white copies would cover it.
                                    g.DrawString(j + "",
                                        -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30 - 1,
                                        -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i) - 14
                                    );
                                    g.DrawString(j + "",
                                        -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30 + 1,
                                        -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i) - 14
                                    );
                                    g.DrawString(j + "",
                                        -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30,
                                        -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i) - 1 - 14
                                    );
                                    g.DrawString(j + "",
                                        -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30,
                                        -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i) + 1 - 14
                                    );
                                    g.SetColor(0, 0, 0);
                                    g.DrawString(j + "",
                                        -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30,
                                        -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i) - 14
                                    );
                                    // A blue segment joins point j - 1 to point j, so after the
                                    // loop the whole path shows as a polyline. Point 0 has no
                                    // predecessor and is skipped.
                                    if (j > 0) {
                                        g.SetColor(0, 0, 255);
                                        g.DrawLine(
                                            -GameForm.CameraX + GameForm.HumanPX[i][j - 1] * 60 / 14 / 100 - GameForm.HumanPY[i][j - 1] * 60 / 14 / 100 + 30,
                                            -GameForm.CameraY + GameForm.HumanPX[i][j - 1] * 30 / 14 / 100 + GameForm.HumanPY[i][j - 1] * 30 / 14 / 100 + GameForm.TakasaY(i),
                                            -GameForm.CameraX + GameForm.HumanPX[i][j] * 60 / 14 / 100 - GameForm.HumanPY[i][j] * 60 / 14 / 100 + 30,
                                            -GameForm.CameraY + GameForm.HumanPX[i][j] * 30 / 14 / 100 + GameForm.HumanPY[i][j] * 30 / 14 / 100 + GameForm.TakasaY(i), 1
                                        );
                                    }
                                    // With two or more points, a green line runs from the human's
                                    // own projected position to the second-to-last point, index
                                    // HumanPMax - 2.
                                    if (GameForm.HumanPMax[i] >= 2) {
                                        g.SetColor(0, 255, 0);
                                        g.DrawLine(
                                            -GameForm.CameraX + GameForm.HumanX[i] * 60 / 14 / 100 - GameForm.HumanY[i] * 60 / 14 / 100 + 30,
                                            -GameForm.CameraY + GameForm.HumanX[i] * 30 / 14 / 100 + GameForm.HumanY[i] * 30 / 14 / 100,
                                            -GameForm.CameraX + GameForm.HumanPX[i][GameForm.HumanPMax[i] - 2] * 60 / 14 / 100 - GameForm.HumanPY[i][GameForm.HumanPMax[i] - 2] * 60 / 14 / 100 + 30,
                                            -GameForm.CameraY + GameForm.HumanPX[i][GameForm.HumanPMax[i] - 2] * 30 / 14 / 100 + GameForm.HumanPY[i][GameForm.HumanPMax[i] - 2] * 30 / 14 / 100 + GameForm.TakasaY(i), 1
                                        );
                                    }
                                    // A red line runs from the human to the path point whose index
                                    // is HumanPNow. That index must stay inside the HumanPX and
                                    // HumanPY rows.
                                    g.SetColor(255, 0, 0);
                                    g.DrawLine(
                                        -GameForm.CameraX + GameForm.HumanX[i] * 60 / 14 / 100 - GameForm.HumanY[i] * 60 / 14 / 100 + 30,
                                        -GameForm.CameraY + GameForm.HumanX[i] * 30 / 14 / 100 + GameForm.HumanY[i] * 30 / 14 / 100,
                                        -GameForm.CameraX + GameForm.HumanPX[i][GameForm.HumanPNow[i]] * 60 / 14 / 100 - GameForm.HumanPY[i][GameForm.HumanPNow[i]] * 60 / 14 / 100 + 30,
                                        -GameForm.CameraY + GameForm.HumanPX[i][GameForm.HumanPNow[i]] * 30 / 14 / 100 + GameForm.HumanPY[i][GameForm.HumanPNow[i]] * 30 / 14 / 100 + GameForm.TakasaY(i), 1
                                    );
                                }
                                // A 72 by 48 white box at x 168, just above the bottom strip,
                                // backs three coordinate rows. They show the human's own position,
                                // the point at HumanPNow and the last point, HumanPMax - 1. The
                                // HumanPMax > 0 guard keeps that last index at 0 or more.
                                g.SetColor(255, 255, 255);
                                g.FillRect(168, GameForm.DisplayY - 48, 72, 48);
                                g.SetColor(55, 55, 55);
                                g.DrawString(GameForm.HumanX[i] + "," + GameForm.HumanY[i], 240, GameForm.DisplayY + 28 - 48 - 14, 4);
                                g.DrawString(GameForm.HumanPX[i][GameForm.HumanPNow[i]] + "," + GameForm.HumanPY[i][GameForm.HumanPNow[i]], 240, GameForm.DisplayY + 28 - 36 - 14, 4);
                                g.DrawString(GameForm.HumanPX[i][GameForm.HumanPMax[i] - 1] + "," + GameForm.HumanPY[i][GameForm.HumanPMax[i] - 1], 240, GameForm.DisplayY + 28 - 24 - 14, 4);
                            }
                        } else if (GameForm.PointerBill >= 0) {

                            // With no human selected but a building under the pointer, one row
                            // shows its KentikuName, its index, BillWaitMax, occupancy as
                            // BillInNow/BillInMax, BillPlusObjecMax and BillMast.
                            i = GameForm.PointerBill;
                            g.DrawString(GameForm.KentikuName[GameForm.BillKentiku[i]] + " " + i + " " + GameForm.BillWaitMax[i] + " " + GameForm.BillInNow[i] + "/" + GameForm.BillInMax[i] + "人 PMax" + GameForm.BillPlusObjecMax[i] + " ms" + GameForm.BillMast[i], 1, GameForm.DisplayY + 28 - 14);
                        } else {
                            // Map lookups need the cell to sit at least two cells inside every
                            // edge, so PointX runs from 2 to MapMaxX - 3. SerchFence is called
                            // four times on the same cell, once for each shown element 0 to 3.
                            if (GameForm.PointX >= 2 && GameForm.PointY >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2) {
                                g.DrawString("SerchFence " + GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[0] + " " + GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[1] + " " + GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[2] + " " + GameForm.SerchFence(GameForm.PointX, GameForm.PointY)[3], 1, GameForm.DisplayY + 28 - 14);
                            }

                            // Counts the slots whose ObjecEnabled is 1 against the whole array.
                            // With 300 slots and 120 enabled it prints objec 120/300.
                            count = 0;
                            for (i = 0; i < GameForm.ObjecEnabled.Length; i++) {
                                if (GameForm.ObjecEnabled[i] == 1) {
                                    count++;
                                }
                            }
                            g.DrawString("objec " + count + "/" + GameForm.ObjecEnabled.Length, 240, GameForm.DisplayY + 28 - 14, 4);
                        }
                }

				g.SetColor(0, 0, 0);

                // The upper row of the top strip lists ModeForm, FormX, FormY, StatusX, StatusY
                // and FormPageNow. The fill just before it clears that strip.
                g.SetColor(255, 255, 255);
                    g.FillRect(0, -24, GameForm.DisplayY, 24);
                    g.SetColor(30, 30, 30);
                    g.DrawString("ModeForm:" + GameForm.ModeForm + " FX:" + GameForm.FormX + " FY" + GameForm.FormY + " SX:" + GameForm.StatusX + " SY:" + GameForm.StatusY + " P:" + GameForm.FormPageNow, 1, -24);

                    // マップ座標に関する情報
                    if (GameForm.PointX >= 2 && GameForm.PointY >= 2 && GameForm.PointX < GameForm.MapMaxX - 2 && GameForm.PointY < GameForm.MapMaxY - 2) {
                        // The lower row of the top strip, at y -12, shows the cell's MapIndex,
                        // MapData and MapTakasa on the left, and PointerX,PointerY with
                        // PointX,PointY on the right. The same two-cell margin guards these jagged
                        // map arrays.
                        g.SetColor(30, 30, 30);
                        g.DrawString("MapIndex:" + GameForm.MapIndex[GameForm.PointX][GameForm.PointY] + " Dat:" + GameForm.MapData[GameForm.PointX][GameForm.PointY] + " Taka:" + GameForm.MapTakasa[GameForm.PointX][GameForm.PointY], 1, -12);
                        g.DrawString("" + GameForm.PointerX + "," + GameForm.PointerY + " " + GameForm.PointX + "," + GameForm.PointY, 239, -12, 4);
                    }

                    // 職業レベルと経験値
                    if (GameForm.ModeForm == 10 && GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]] < 5) {
                        // Shown only in ModeForm 10, and only while the level for the human's
                        // current job is below 5. The target is JobLevelKeiken indexed by level -
                        // 1, so level 1 reads entry 0 and level 4 reads entry 3. The check bounds
                        // the level only from above.
                        g.SetColor(30, 30, 30);
                        g.DrawString("職業経験 " + GameForm.HumanJobKeiken[GameForm.HumanIndex] + "/" + GameForm.JobLevelKeiken[GameForm.HumanJobIndex[GameForm.HumanIndex]][GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]] - 1], 1, GameForm.DisplayY + 28 - 14);
                    }
                    // In ModeForm 98 the DebugBodyX/Y and DebugFishX/Y pairs go on the y -12 row,
                    // the same row the map-cell line uses.
                    if (GameForm.ModeForm == 98) {
                        g.DrawString("x=" + GameForm.DebugBodyX + " y=" + GameForm.DebugBodyY, 0, -12);
                        g.DrawString("x=" + GameForm.DebugFishX + " y=" + GameForm.DebugFishY, 120, -12);

                    }
			}	// ここに囲う

                // Drops the widened clip so later drawing cannot reach into the strips outside the
                // play area.
                g.ClearClip();
                }

                // オブジェクト数とメモリ
                if (GameForm.DM_On[1] == 1) {
                    // Gated by DM_On[1], the second toggle on debug menu page 0, and drawn even
                    // when DebugEmulator is not 1. The top 240 by 12 band shows the enabled slot
                    // count, the remaining slots, DebugObjecDraw and DebugAlphaDraw.
                    g.SetColor(255, 255, 255);
                    g.FillRect(0, 0, 240, 12);
                    count = 0;
                    for (i = 0; i < GameForm.ObjecEnabled.Length; i++) {
                        if (GameForm.ObjecEnabled[i] == 1) {
                            count++;
                        }
                    }
                    // Remaining is the array length minus the enabled count, so 300 slots with 120
                    // enabled gives 180.
                    string text = " 現" + count + " 残" + (GameForm.ObjecEnabled.Length - count);
                    text = text + " d" + GameForm.DebugObjecDraw + " a" + GameForm.DebugAlphaDraw;
                    g.DrawString(text, 1, 0);
                    g.SetColor(255, 255, 255);
                    // FreeMemory is divided by 1024 and labelled kb, so 2,097,152 prints as
                    // 2048kb. The backing box is as wide as that text plus one pixel.
                    g.FillRect(0, 228, font.StringWidth(java.lang.JRuntime.GetRuntime().FreeMemory() / 1024L + "kb") + 1, 12);
                    g.SetColor(50, 50, 50);
                    g.DrawString("" + java.lang.JRuntime.GetRuntime().FreeMemory() / 1024L + "kb", 1, 228);
                }

                // 全身像確認
                if (GameForm.ModeForm == 96) {

                    // ModeForm 96 shows one traveller group. List maps the browsing position
                    // StatusX to a group index, and the title shows StatusX + 1 out of ListMax.
                    j = GameForm.List[GameForm.StatusX];
                    GameForm.DrawWindow(g, 220, 170, 40, "旅行者の確認 " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    // The left and right arrows bob outward. KeyAnimeT / 6 % 3 steps through 0, 1,
                    // 2 every six ticks, so at KeyAnimeT 30 the value is 2, the left arrow sits at
                    // x 22 and the right one at x 210.
                    g.DrawImage(GameForm.imgInterface0, 24 - GameForm.KeyAnimeT / 6 % 3, 48, 0, 89, 8, 8);
                    g.DrawImage(GameForm.imgInterface0, 216 + GameForm.KeyAnimeT / 6 % 3 - 8, 48, 8, 89, 8, 8);
                    g.SetColor(30, 30, 30);
                    g.DrawString(GameForm.RyokoName[j], 120, 70, 2);
                    // One figure per member, 20 pixels apart from x 36, with names in a column
                    // from x 130 at 18 pixels per row. Members go through RyokoZyuminPoint and
                    // then ZyuminPointIndex to reach their face, body and name. The pose 3 +
                    // WalkAnime[KeyAnimeT / 6 % 4] steps through a four-frame cycle.
                    for (i = 0; i < GameForm.RyokoZyuminMax[j]; i++) {
                        GameForm.DrawHuman(g, 36 + 20 * i, 114, GameForm.ZyuminFace[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[j][i]]], GameForm.ZyuminBody[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[j][i]]], 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.ZyuminName[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[j][i]]], 130, 108 + 18 * i - 14);
                    }
                    g.DrawString("決定で空いてる宿に宿泊", 120, 198, 2);
                }

                // ModeForm 97 uses the same browse frame for one entry, picked by List[StatusX].
                // It shows the figure, face and body numbers, the kind label and four parameters.
                if (GameForm.ModeForm == 97) {

                    j = GameForm.List[GameForm.StatusX];
                    GameForm.DrawWindow(g, 220, 170, 40, "住民の確認 " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);
                    GameForm.DrawBox(g, 17, 85, 219, 195);
                    g.DrawImage(GameForm.imgInterface0, 24 - GameForm.KeyAnimeT / 6 % 3, 48, 0, 89, 8, 8);
                    g.DrawImage(GameForm.imgInterface0, 216 + GameForm.KeyAnimeT / 6 % 3 - 8, 48, 8, 89, 8, 8);
                    g.SetColor(30, 30, 30);
                    g.DrawString(GameForm.ZyuminName[j], 120, 70, 2);
                    GameForm.DrawHuman(g, 46, 114, GameForm.ZyuminFace[j], GameForm.ZyuminBody[j], 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
                    g.SetColor(224, 255, 224);
                    g.FillRect(128, 94, 80, 71);
                    g.SetColor(30, 30, 30);
                    g.DrawString("顔 " + GameForm.ZyuminFace[j], 90, 96);
                    g.DrawString("体 " + GameForm.ZyuminBody[j], 90, 114);
                    // A ZyuminSyurui of 0 adds the former job from JobName. Any other value gets
                    // only the second kind label.
                    if (GameForm.ZyuminSyurui[j] == 0) {
                        g.DrawString("住民", 90, 132);
                        g.DrawString("元の職業 " + GameForm.JobName[GameForm.ZyuminJobIndex[j]], 28, 150);
                    } else {
                        g.DrawString("旅客", 90, 132);
                    }
                    // Parameters 0 to 3 each take an 18-pixel row: the name, a 20 by 20 icon cut
                    // from imgDataIcon at x 20 * i, and the value from ZyuminParaNow_ drawn by
                    // DrawYen.
                    for (i = 0; i < 4; i++) {
                        g.SetColor(60, 100, 200);
                        g.DrawString(GameForm.ParaName[i], 148, 107 + 18 * i - 14);
                        g.DrawImage(GameForm.imgDataIcon, 128, 108 + i * 18 - 10 - 4, 20 * i, 0, 20, 20);
                        g.SetColor(30, 30, 30);
                        GameForm.DrawYen(g, 202, 108 + 18 * i - 18, GameForm.ZyuminParaNow_(j, i), 0, 1);
                    }
                }
                // ModeForm 98 is a pose sheet for DebugFaceIndex and DebugBodyIndex with
                // DebugHumanFire. DebugScrollBar picks one of the pages 0 to 7 below; any other
                // value leaves only the window and the scroll bar.
                if (GameForm.ModeForm == 98) {
                    GameForm.DrawWindow(g, 236, 232, 0, "ﾃﾞﾊﾞｯｸﾞ 人の絵の確認");
                    GameForm.DrawBox(g, 8, 28, 232, 228);
                    GameForm.DrawScrollBarY(g, 232, 33, 192, 1, GameForm.DebugScrollBar, 8);
					if (GameForm.DebugScrollBar == 0) {
						// Poses 0 to 13 go in three columns, spaced 24 by 29 pixels. Pose 13 lands
						// in column 1, row 4, at x 44 and y 156.
						for (i = 0; i < 14; i++) {
							GameForm.DrawHuman(g, 20 + 24 * (i % 3), 40 + 29 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, i, GameForm.DebugHumanFire, 0);
						}
						// Poses 12 to 23 go in columns at x 68, 84 and 100, four rows each from y
						// 40.
						GameForm.DrawHuman(g, 68, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 12, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 68, 69, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 13, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 68, 98, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 14, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 68, 127, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 15, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 84, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 16, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 84, 69, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 17, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 84, 98, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 18, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 84, 127, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 19, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 100, 40, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 20, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 100, 69, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 21, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 100, 98, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 22, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 100, 127, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 23, GameForm.DebugHumanFire, 0);
						// Walking preview: each direction owns a base of 3 * DebugHumanDirec, so
						// direction 2 starts at 6, plus the WalkAnime step.
						GameForm.DrawHuman(g, 206, 70, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 3 * GameForm.DebugHumanDirec + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4], GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 20, 164, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 78 + 12, GameForm.DebugHumanFire, 0);

						// j and k now hold the settings panel origin, (180, 134). Each setting
						// takes a 14-pixel row.
						j = 180;
						int k = 134;
						g.SetColor(255, 177, 159);
						// The highlight and arrows follow DebugStatusY: row 2 puts them at y 162,
						// the aura row. These arrows bob on KeyAnimeT / 5 % 3.
						g.FillRect(j - 2, k + GameForm.DebugStatusY * 14, 40, 14);
						g.DrawImage(GameForm.imgInterface0, j - 4 - 7 - GameForm.KeyAnimeT / 5 % 3, k + GameForm.DebugStatusY * 14, 0, 89, 8, 8);
						g.DrawImage(GameForm.imgInterface0, j + 36 + 4 + GameForm.KeyAnimeT / 5 % 3, k + GameForm.DebugStatusY * 14, 8, 89, 8, 8);
						g.SetColor(0, 0, 0);
						g.DrawString("顔 " + GameForm.DebugFaceIndex, j, k + 0);
						g.DrawString("体 " + GameForm.DebugBodyIndex, j, k + 14);
						if (GameForm.DebugHumanFire == 0) {
							g.DrawString("ｵｰﾗ ﾅｼ " , j, k + 28);
                        }else {
							g.DrawString("ｵｰﾗ " + GameForm.DebugHumanFire, j, k + 28);
						}
						g.DrawString("向き " + GameForm.DebugHumanDirec, j, k + 42);
						g.DrawString("体", 16, 202);
						// BodySeibetu values 0, 1 and 2 each pick a label; any other value leaves
						// the spot after the body label blank. BodySyurui does the same for 0 and
						// 1.
						if (GameForm.BodySeibetu[GameForm.DebugBodyIndex] == 0) {
							g.DrawString("男", 28, 202);
						} else if (GameForm.BodySeibetu[GameForm.DebugBodyIndex] == 1) {
							g.DrawString("女", 28, 202);
						} else if (GameForm.BodySeibetu[GameForm.DebugBodyIndex] == 2) {
							g.DrawString("特殊", 28, 202);
						}
						if (GameForm.BodySyurui[GameForm.DebugBodyIndex] == 0) {
							g.DrawString("住民", 60, 202);
						} else if (GameForm.BodySyurui[GameForm.DebugBodyIndex] == 1) {
							g.DrawString("特殊", 60, 202);
						}
						// DebugVisNumber and DebugHumanAlpha show as off for 0 and as on for any
						// other value.
						if (GameForm.DebugVisNumber == 0) {
							g.DrawString("数字ｵﾌ", j, k + 56);
						}else {
							g.DrawString("数字ON", j, k + 56);
						}
						if (GameForm.DebugHumanAlpha == 0) {
							g.DrawString("ｱﾙﾌｧｵﾌ", j, k + 70);						
                        }else {
							g.DrawString("ｱﾙﾌｧON", j, k + 70);
						}


					}   // DebugScrollBar == 0
					if (GameForm.DebugScrollBar == 1) {
						// Two 3 by 3 grids with 36 pixels between rows: poses 100 to 108 on the
						// left and 120 to 128 on the right.
						for (i = 0; i < 9; i++) {	// 起き上がり
							GameForm.DrawHuman(g, 20 + 30 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 100 + i, GameForm.DebugHumanFire, 0);
                        }

						for (i = 0; i < 9; i++) {	// 再充電
							GameForm.DrawHuman(g, 116 + 40 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 120 + i, GameForm.DebugHumanFire, 0);
						}
						// Poses 91 to 94 are shown still, and at x 176 the same four cycle with
						// KeyAnimeT / 7 % 4. The row below does the same for 95 to 98.
						GameForm.DrawHuman(g, 20, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 91, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 56, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 92, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 96, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 93, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 136, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 94, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 176, 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 91 + GameForm.KeyAnimeT / 7 % 4, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 20, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 95, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 56, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 96, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 96, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 97, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 136, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 98, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 176, 210, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 95 + GameForm.KeyAnimeT / 7 % 4, GameForm.DebugHumanFire, 0);
					}
					if (GameForm.DebugScrollBar == 2) {
						for (i = 0; i < 9; i++) {	// 通常立ち
							GameForm.DrawHuman(g, 20 + 36 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 140 + i, GameForm.DebugHumanFire, 0);
						}
						// The loop leaves i at 9, so this cell lands below the grid at x 20 and y
						// 148 (9 % 3 = 0, 9 / 3 = 3). It cycles through poses 140, 143, 146 and
						// 149 every 10 ticks.
						if (GameForm.KeyAnimeT / 10 % 4 == 0) {	// 通常立ち
							GameForm.DrawHuman(g, 20 + 36 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex,140, GameForm.DebugHumanFire, 0);
						} else if (GameForm.KeyAnimeT / 10 % 4 == 1) {	// 通常立ち
							GameForm.DrawHuman(g, 20 + 36 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 143, GameForm.DebugHumanFire, 0);
						} else if (GameForm.KeyAnimeT / 10 % 4 == 2) {	// 通常立ち
							GameForm.DrawHuman(g, 20 + 36 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 146, GameForm.DebugHumanFire, 0);
						} else if (GameForm.KeyAnimeT / 10 % 4 == 3) {	// 通常立ち
							GameForm.DrawHuman(g, 20 + 36 * (i % 3), 40 + 36 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 149, GameForm.DebugHumanFire, 0);
						}

						// Poses 250 to 258 go in a grid from x 130, with rows 46 pixels apart.
						for (i = 0; i < 9; i++) {	// 作業中
							GameForm.DrawHuman(g, 130 + 38 * (i % 3), 40 + 46 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 250 + i, GameForm.DebugHumanFire, 0);
						}
					}
					if (GameForm.DebugScrollBar == 3) {
						for (i = 0; i < 9; i++) {	// 防災
							GameForm.DrawHuman(g, 36 + 60 * (i % 3), 44 + 46 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 160 + i, GameForm.DebugHumanFire, 0);
						}
						// For 20 ticks out of every 40, poses 0 to 8 are drawn over poses 160 to
						// 168 at the same spots. The page therefore switches between the 160 set
						// alone and that set with 0 to 8 on top.
						if (GameForm.KeyAnimeT / 20 % 2 == 0) {
							for (i = 0; i < 9; i++) {	// 防災
								GameForm.DrawHuman(g, 36 + 60 * (i % 3), 44 + 46 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, i, GameForm.DebugHumanFire, 0);
							}
						}
					}
					if (GameForm.DebugScrollBar == 4) {
						// Four rows of three stills (poses 180 to 182, 185 to 187, 190 to 192 and
						// 195 to 197), then a row of five, 200 to 204.
						for (i = 0; i < 3; i++) {
							GameForm.DrawHuman(g, 30 + 40 * (i % 3), 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 180 + i, GameForm.DebugHumanFire, 0);
						}
						for (i = 0; i < 3; i++) {
							GameForm.DrawHuman(g, 30 + 40 * (i % 3), 72, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 185 + i, GameForm.DebugHumanFire, 0);
						}
						for (i = 0; i < 3; i++) {
							GameForm.DrawHuman(g, 30 + 40 * (i % 3), 108, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 190 + i, GameForm.DebugHumanFire, 0);
						}
						for (i = 0; i < 3; i++) {
							GameForm.DrawHuman(g, 30 + 40 * (i % 3), 144, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 195 + i, GameForm.DebugHumanFire, 0);
						}
						for (i = 0; i < 5; i++) {
							GameForm.DrawHuman(g, 30 + 40 * (i % 5), 180, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 200 + i, GameForm.DebugHumanFire, 0);
						}

						// Animated versions sit beside the stills, using phase KeyAnimeT / 12 % 4.
						// Phase 0 shows pose 6 and phases 1 to 3 show base + 0, 1, 2, so the cell
						// at x 150 runs 6, 180, 181, 182.
						if (GameForm.KeyAnimeT / 12 % 4 == 0) {
							GameForm.DrawHuman(g, 150, 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
						} else {
							GameForm.DrawHuman(g, 150, 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 180 + (GameForm.KeyAnimeT / 12 % 4 - 1), GameForm.DebugHumanFire, 0);
						}
						if (GameForm.KeyAnimeT / 12 % 4 == 0) {
							GameForm.DrawHuman(g, 180, 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
						} else {
							GameForm.DrawHuman(g, 180, 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 185 + (GameForm.KeyAnimeT / 12 % 4 - 1), GameForm.DebugHumanFire, 0);
						}
						if (GameForm.KeyAnimeT / 12 % 4 == 0) {
							GameForm.DrawHuman(g, 210, 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
						} else {
							GameForm.DrawHuman(g, 210, 36, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 190 + (GameForm.KeyAnimeT / 12 % 4 - 1), GameForm.DebugHumanFire, 0);
						}

						if (GameForm.KeyAnimeT / 12 % 4 == 0) {
							GameForm.DrawHuman(g, 150, 90, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
						} else {
							GameForm.DrawHuman(g, 150, 90, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 195 + (GameForm.KeyAnimeT / 12 % 4 - 1), GameForm.DebugHumanFire, 0);
						}
						// The five-pose set uses a six-phase cycle instead: phase 0 shows pose 6,
						// and phases 1 to 5 reach 200 to 204.
						if (GameForm.KeyAnimeT / 12 % 6 == 0) {
							GameForm.DrawHuman(g, 180, 90, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 6, GameForm.DebugHumanFire, 0);
						} else {
							GameForm.DrawHuman(g, 180, 90, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 200 + (GameForm.KeyAnimeT / 12 % 6 - 1), GameForm.DebugHumanFire, 0);
						}

					}
					if (GameForm.DebugScrollBar == 5) {
						for (i = 0; i < 20; i++) {
							// Poses 210 to 229 go in a five-column grid, with a last DrawHuman
							// argument of 1 instead of the 0 used elsewhere. The right column
							// animates each row of five: row i cycles from 210 + 5i to 214 + 5i
							// every 10 ticks.
							GameForm.DrawHuman(g, 10 + 38 * (i % 5), 50 + 46 * (i / 5), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 210 + i, GameForm.DebugHumanFire, 1);

						}
						for (i = 0; i < 4; i++) {
							GameForm.DrawHuman(g, 200, 50 + 46 * i, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 210 + i * 5 + GameForm.KeyAnimeT / 10 % 5, GameForm.DebugHumanFire, 0);

						}
					}
					if (GameForm.DebugScrollBar == 6) {
						for (i = 0; i < 9; i++) {
							// Poses 270 to 278 go in a 3 by 3 grid, then 290 to 297 in two columns
							// at x 106 and 138.
							GameForm.DrawHuman(g, 20 + 28 * (i % 3), 34 + 30 * (i / 3), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 270 + i, GameForm.DebugHumanFire, 0);
						}
						for (i = 0; i < 8; i++) {
							GameForm.DrawHuman(g, 106 + 32 * (i % 2), 32 + 32 * (i / 2), GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 290 + i, GameForm.DebugHumanFire, 0);
						}
						// Two animated cells at x 174 step by 2 every 10 ticks. The upper one runs
						// 290, 292, 294, 296 and the lower one runs the reverse, from 296 down to
						// 290.
						GameForm.DrawHuman(g, 174, 34, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 290 + GameForm.KeyAnimeT / 10 % 4 * 2, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 174, 74, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 296 - GameForm.KeyAnimeT / 10 % 4 * 2, GameForm.DebugHumanFire, 0);
						// Two rows of eight DrawYorokobi samples, with i as the fourth argument.
						// The third argument runs 7, 5, 3, 1, 0, 2, 4, 6 from left to right, so
						// odd values sit left of 0 and even values to its right.
						for (i = 0; i < 2; i++) {
							GameForm.DrawYorokobi(g, 20, 162 + 30 * i, 7, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 34, 162 + 30 * i, 5, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 52, 162 + 30 * i, 3, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 70, 162 + 30 * i, 1, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 88, 162 + 30 * i, 0, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 106, 162 + 30 * i, 2, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 124, 162 + 30 * i, 4, i, GameForm.KeyAnimeT);
							GameForm.DrawYorokobi(g, 142, 162 + 30 * i, 6, i, GameForm.KeyAnimeT);
						}
					}
					if (GameForm.DebugScrollBar == 7) {
						// Poses 300 to 303 go in one column, 36 pixels apart.
						GameForm.DrawHuman(g, 20, 34, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 300, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 20, 70, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 301, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 20, 106, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 302, GameForm.DebugHumanFire, 0);
						GameForm.DrawHuman(g, 20, 142, GameForm.DebugFaceIndex, GameForm.DebugBodyIndex, 303, GameForm.DebugHumanFire, 0);
					}
				}   //98

                // ModeForm 99 is the debug menu. A dark 240 by 240 fill covers the screen, and the
                // title shows the page as DebugFormY + 1.
                if (GameForm.ModeForm == 99) {

                    // 半透明端(239,239)まで
                    g.SetColor(30, 30, 30);
					g.FillRect(0, 0, 240, 240);
					g.SetColor(255, 255, 255);
					g.DrawString("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ " + (GameForm.DebugFormY + 1), 120, 12, 2);

					// The selection bar follows DebugStatusY in 15-pixel rows from y 35, so row 3
					// sits at y 80. A page value of 99 hides it.
					if (GameForm.DebugFormY != 99) {
						g.SetColor(65, 65, 145);
						g.FillRect(10, 35 + 15 * GameForm.DebugStatusY, 220, 15);
					}

					// デバッグデフォルト
					if (GameForm.DebugFormY == 0)
					{	

						// On/off boxes for DM_On[0] to DM_On[2], one 15-pixel row each from y 50.
						// A flag of 1 puts the box at x 139 under ON; 0 moves it 36 pixels to x
						// 175 under OFF. DM_On[0] and DM_On[1] are the same flags that gate the
						// path view and the counter above.
						for (i = 0; i < 3; i++) {
							g.SetColor(145, 65, 65);
							g.FillRect(139 + 36 * (1 - GameForm.DM_On[i]), 50 + 15 * i, 24, 15);
							g.SetColor(255, 255, 255);
							g.DrawString("ON    OFF", 142, 65 + 15 * i - 14);
						}
						// DM_On[4] and DM_On[5] hold a sound choice offset by one. A value of 0
						// shows the off label, and 3 shows bgm2 or se2.
						if (GameForm.DM_On[4] == 0) {
							g.DrawString("< 消す >", 70, 98);
						} else {
							g.DrawString("< bgm" + (GameForm.DM_On [4] - 1) + " >", 70, 98);
						}
						g.SetColor(255, 255, 255);
						if (GameForm.DM_On[5] == 0) {
							g.DrawString("< 消す >", 70, 113);
						} else {
							g.DrawString("< se" + (GameForm.DM_On [5] - 1) + " >", 70, 113);
						}
						g.SetColor(255, 255, 255);
						g.DrawString("▼画像更新", 20, 38);
						g.DrawString("FPS表示", 20, 53);
						g.DrawString("メモリ測定", 20, 68);
						g.DrawString("ﾛｸﾞの出力", 20, 83);
                        g.DrawString("BGM", 20, 98);
						g.DrawString("効果音", 20, 113);
						g.DrawString("<<                      >>", 20, 128);


						// DebugZougakuX picks one of eight action labels, 0 to 7, between the
						// arrows; any other value leaves only the arrows on that row. DebugEventX
						// does the same for 0 to 3.
						if (GameForm.DebugZougakuX == 0) {
							g.DrawString("資金増額", 38, 128);
						} else if (GameForm.DebugZougakuX == 1) {
							g.DrawString("施設全部追加", 38, 128);
						} else if (GameForm.DebugZougakuX == 2) {
							g.DrawString("研究ポイント増加", 38, 128);
						} else if (GameForm.DebugZougakuX == 3) {
							g.DrawString("残り施設を研究対象に", 38, 128);
						} else if (GameForm.DebugZougakuX == 4) {
							g.DrawString("城下町の規模アップ", 38, 128);
						} else if (GameForm.DebugZougakuX == 5) {
							g.DrawString("工芸品を全部所有", 38, 128);
						}else if (GameForm.DebugZougakuX == 6) {
							g.DrawString("総石高の強制増加", 38, 128);
						}else if (GameForm.DebugZougakuX == 7) {
							g.DrawString("横丁図鑑を全開", 38, 128);
						}
						g.DrawString("<<                      >>", 20, 143);


						if (GameForm.DebugEventX == 0) {
							g.DrawString("喜びイベント表示", 38, 143);
						}else if (GameForm.DebugEventX == 1) {
							g.DrawString("悲しみイベント表示", 38, 143);
						}else if (GameForm.DebugEventX == 2) {
							g.DrawString("年貢がおさめられる", 38, 143);
						}else if (GameForm.DebugEventX == 3) {
							g.DrawString("エンディング突入", 38, 143);
						}

						g.DrawString("<<                      >>", 20, 158);
						// DebugEventStartX has a label only for 0.
						if (GameForm.DebugEventStartX == 0) {
							g.DrawString("地震発生", 38, 158);
						}

						g.DrawString("人の絵の確認", 38, 173);
						g.DrawString("住民の確認", 38, 188);
					}    // 0
					else if ( GameForm.DebugFormY == 1) {
						// Page 1 is a plain list of entries. Its last row shows the SubForm field
						// debugFukidashiId against FukiText.Length and previews that id with
						// DrawFukidashi and DrawFuki just below.
						g.SetColor(255, 255, 255);
						g.DrawString("人のパターン一覧表", 38, 38);
						g.DrawString("旅行者一覧と実行", 38, 53);
						g.DrawString("11週時間を飛ばす", 38, 68);
						g.DrawString("11年時間を飛ばす", 38, 83);
						g.DrawString("全員に乗り物を追加する", 38, 98);
						g.DrawString("マップを平らにする", 38, 128);
						g.DrawString("マップを出力する", 38, 143);
						g.DrawString("吹き出し表示 ( " + debugFukidashiId + "/" + GameForm.FukiText.Length + ")", 38, 158);
						GameForm.DrawFukidashi(g, 38, 193, debugFukidashiId, 0, 0);
						GameForm.DrawFuki(g, 38, 200, debugFukidashiId);
					}

                }   // 99モード
		}

        // ----------------------------------------------------------------
	}
}
