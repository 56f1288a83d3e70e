/*
 * Draws one frame of several SubForm screens, picked by GameForm.ModeForm. Screens 20 and 24 play
 * timed attempt sequences driven by GameForm.FormX and GameForm.FormTime, 21 pages through entries
 * and their required buildings, and 22 lists items in six scrolling rows. Screen 23 shows a
 * seven-row income and expense table, and 0x19 and 0x65 show paged dialogue with an optional
 * yes/no choice. Nearly all input is read from static GameForm fields, and the drawing also writes
 * some of them back (ChosenPerSuccess, FormX, FormUnload, EventFukiIndex/EventFukiTime, EventBomb,
 * EventAnimeMode, EventTextTime), so those timers and steps move on by one with every call. Touch
 * areas are registered through GameView.AddTouch during the same pass, so what can be tapped
 * matches what was drawn that frame.
 */
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using surface;

namespace form
{
    public partial class SubForm : MyFormBase
    {
        private void _draw5(Graphics g)
        {
            // Scratch integers shared by every screen: p is a loop counter in some blocks and a
            // computed value in others, and r holds the clamped rate in screen 20.
            int p;
            int r;
            // Captures the current font before anything changes it; every StringWidth call below
            // measures with this font, and screen 20 puts it back after drawing its label in a
            // smaller font.
            var bririlinFont = g.GetFont(null);
            // The ModeForm tests are separate ifs rather than else-ifs, but the values differ and
            // no block changes ModeForm, so at most one screen is drawn per call.
            if (GameForm.ModeForm == 20)
            {
                // The title fills its placeholder with the ZyuminName of the resident found
                // through HumanZyumin[HumanIndex]; the same HumanIndex picks the face and body
                // drawn below.
                GameForm.DrawWindow(g, 214, 176, 11, LT("<0>さん", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
                GameForm.DrawBox(g, 20, 66, 220, 212);
                g.DrawImage(GameForm.imgEvent[0], 30, 72, 0, 0, 180, 80);
                g.DrawImage(GameForm.imgEvent[0], 110, 132, 205, 77, 25, 15);

                // X and Y place the standing figure; the rate label in step 1 and the speech
                // bubble in step 3 are positioned relative to them, so moving the figure only
                // needs these two values changed.
                var X = 142;
                var Y = 109;
                GameForm.DrawHuman(g, X, Y, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 6);

                // KougeiGraph selects a 16x16 cell in imgDataIcon2, laid out 14 cells per row:
                // graph 31 gives column 31 % 14 = 3 and row 31 / 14 = 2, so the source corner is
                // (48, 32). Screens 22 and 24 use the same mapping.
                g.DrawImage(GameForm.imgDataIcon2, 115, 122, (16 * (GameForm.KougeiGraph[GameForm.KougeiIndex] % 14)), (16 * (GameForm.KougeiGraph[GameForm.KougeiIndex] / 14)), 16, 16);

                // FormX is the step of this sequence: 0 asks for confirmation, 1 chooses the
                // points to spend and shows the rate, 2 plays the timed result, 3 shows the
                // closing message.
                if (GameForm.FormX == 0)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("<0>のLvｱｯﾌﾟ", LT(GameForm.KougeiName[GameForm.KougeiIndex])), 120, 160, 2);

                    g.SetColor(60, 100, 200);
                    // The cost label and its amount share baseline y 176; the amount is formatted
                    // by YEN and drawn with anchor 4 at x 180, the right end of the row.
                    g.DrawString("費用", 60, 176);
                    g.SetColor(30, 30, 30);
                    g.DrawString(YEN((GameForm.ChosenHiyou)), 180, 176, 4);

                    g.SetColor(255, 177, 159);
                    // StatusX is the focused button, 0 or 1. Buttons sit 72 px apart, so the
                    // highlight starts at x 52 or 124 and the cursor sprite at x 113 or 185,
                    // nudged 1 px right on alternate 6-tick spans of KeyAnimeT.
                    g.FillRect((54 + (72 * GameForm.StatusX)) - 2, 191, 64, 14);
                    g.DrawImage(GameForm.imgMain, ((113 + (72 * GameForm.StatusX)) + ((GameForm.KeyAnimeT / 6) % 2)), 194, 66, 0, 16, 10);

                    // Each button gets its own touch code, 0xf0000 and 0xf0001, differing only in
                    // the low bit as StatusX does.
                    GameView.AddTouch(g, 3, 52, 191, 64, 14, 0xf0000);
                    GameView.AddTouch(g, 3, 124, 191, 64, 14, 0xf0001);

                    g.SetColor(30, 30, 30);
                    // Button labels are centred with anchor 2 on x 84 and 162, the middles of the
                    // two 64 px highlight boxes.
                    g.DrawString("挑戦する", 84, 192, 2);
                    g.DrawString("やめる", 162, 192, 2);
                }
                else if (GameForm.FormX == 1)
                {
                    // p takes half of resident parameter 0 plus half of parameter 3, each halved
                    // on its own with integer division: 61 and 40 give 30 + 20 = 50. It scales the
                    // rate computed below.
                    p = GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex], 0) * 50 / 100 + GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.HumanIndex], 3) * 50 / 100;

                    // Under 10 points the rate is stored as 0; the label still shows 20 because
                    // only the displayed copy r is raised to the floor.
                    if (GameForm.ChosenKenkyuPoint < 10)
                    {
                        GameForm.ChosenPerSuccess = 0;
                    }
                    else
                    {
                        // kokudakaRate drops in steps of 20 as KougeiKokudaka_ reaches 500, 1000,
                        // 1500 and 2000: below 500 keeps 100, 1200 gives 60, 2000 or more gives
                        // 20.
                        int kokudakaRate = 100;
                        if (GameForm.KougeiKokudaka_[GameForm.KougeiIndex] >= 2000)
                        {
                            kokudakaRate = 20;
                        }
                        else if (GameForm.KougeiKokudaka_[GameForm.KougeiIndex] >= 1500)
                        {
                            kokudakaRate = 40;
                        }
                        else if (GameForm.KougeiKokudaka_[GameForm.KougeiIndex] >= 1000)
                        {
                            kokudakaRate = 60;
                        }
                        else if (GameForm.KougeiKokudaka_[GameForm.KougeiIndex] >= 500)
                        {
                            kokudakaRate = 80;
                        }

                        // Rate = 20 + ((points - 10) * p / 15) * kokudakaRate / 100 - level * 6,
                        // all in integer math. With 25 points, p 50, kokudaka 1200 (rate 60) and
                        // level 2: 15 * 50 / 15 = 50, 50 * 60 / 100 = 30, so 20 + 30 - 12 = 38.
                        // The result is stored in GameForm.ChosenPerSuccess on every frame of this
                        // step, so it follows the current point choice.
                        GameForm.ChosenPerSuccess = (20 + (((GameForm.ChosenKenkyuPoint - 10) * p / 15) * kokudakaRate / 100)) - (GameForm.KougeiLevel[GameForm.KougeiIndex] * 6);
                    }

                    // The label text is entry 0x3a of FukiText; layouts other than Japanese widen
                    // the box from 70 to 80 px.
                    var labelText = LT(GameForm.FukiText[0x3a]);
                    int labelWidth = 70;
                    if (!Jp())
                    {
                        labelWidth += 10;
                    }

                    // With X 142 and Y 109 the label box starts at (82, 81); labelWidth then
                    // places the percent sign 12 px and the number 15 px in from the box's right
                    // edge.
                    int labelX = (X + 8) - 68;
                    int labelY = ((Y - 22) + 20) - 26;
                    // The two filled boxes are drawn in render mode 1 with 0x80 arguments, and
                    // mode 0 with 0xff is set again before the text, so the mode does not carry
                    // into later drawing.
                    g.SetRenderMode(1, 0x80, 0x80);
                    g.SetColor(100, 0xb8, 0);
                    g.FillRect(labelX - 2, labelY - 2, labelWidth + 4, 19);
                    g.SetColor(0xff, 0xff, 0xff);
                    g.FillRect(labelX, labelY, labelWidth, 15);
                    g.SetRenderMode(0, 0xff, 0);
                    g.SetColor(0, 0, 0);
                    // A new size-10 font is built on every frame just for the label text.
                    var smallFont = new bririlin.unity.ui.Font();
                    smallFont.SetSize(10, true);
                    g.SetFont(smallFont);
                    g.DrawString(labelText, labelX + 3, labelY + 2);
                    g.DrawString("％", (labelX + labelWidth) - 12, labelY + 2);
                    g.SetFont(bririlinFont); // reset to previous font
                    // The displayed rate is clamped to 20..80 while ChosenPerSuccess keeps the
                    // unclamped value: 5 shows 20, 38 shows 38, 95 shows 80.
                    r = GameForm.ChosenPerSuccess;
                    if (r < 20)
                    {
                        r = 20;
                    }
                    else if (r > 80)
                    {
                        r = 80;
                    }

                    // After clamping, r lies in 20..80, so the last DrawYen argument is 1 exactly
                    // at 80, 2 exactly at 20, and 0 in between. With the Japanese width the number
                    // is drawn at x 137, y 83.
                    if (r >= 80)
                    {
                        GameForm.DrawYen(g, (labelX + labelWidth) - 15, ((Y - 22) + 4) - 8, r, 0, 1, 1);
                    }
                    else if (r <= 20)
                    {
                        GameForm.DrawYen(g, (labelX + labelWidth) - 15, ((Y - 22) + 4) - 8, r, 0, 1, 2);
                    }
                    else
                    {
                        GameForm.DrawYen(g, (labelX + labelWidth) - 15, ((Y - 22) + 4) - 8, r, 0, 1, 0);
                    }

                    g.SetColor(60, 100, 200);
                    // Column headings are centred on x 72, 120 and 168: the chosen resource's
                    // KenkyuName, then the spent and owned headings. The DrawYen calls below put
                    // ChosenKenkyuPoint under the middle one and the owned KenkyuPoint under the
                    // right one.
                    g.DrawString(GameForm.KenkyuName[GameForm.ChosenKenkyuIndex], 72, 155, 2);
                    g.DrawString("消費", 120, 155, 2);
                    g.DrawString("所有", 168, 155, 2);

                    g.SetColor(255, 177, 159);
                    g.FillRect(104, 169, 32, 14f);
                    // The resource icon is column ChosenKenkyuIndex of row 1 (y 16) in
                    // imgDataIcon.
                    g.DrawImage(GameForm.imgDataIcon, 64, 168, 16 * GameForm.ChosenKenkyuIndex, 16, 16, 16);

                    GameForm.DrawYen(g, 122, 172, GameForm.ChosenKenkyuPoint, 0, -1, 3);
                    GameForm.DrawYen(g, 170, 172, GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex], 0, -1, 3);

                    // Two arrow touch areas flank the spent-point count and slide outward by 0 to
                    // 2 px, one step per 6 ticks in a cycle of 3. Both share code 0x20001 and are
                    // told apart by their extended values 0x10010 and 0x10012; their Margin
                    // options set the tap area around each arrow.
                    GameView.AddTouch(g, 28, 94 - ((GameForm.KeyAnimeT / 6) % 3), 172, 0, 8, 0x20001, TouchOption.Create().ExtendValues(0x10010).Margin(75, 0x19, 15, 15));
                    GameView.AddTouch(g, 27, 140 + ((GameForm.KeyAnimeT / 6) % 3), 172, 0, 8, 0x20001, TouchOption.Create().ExtendValues(0x10012).Margin(0x19, 0x4b, 15, 15));

                    g.SetColor(255, 177, 159);
                    // DrawFillTouch draws the confirm strip with KeyAnimeT for its animation, and
                    // the cursor sprite sits at its right end, x 167 or 168.
                    GameForm.DrawFillTouch(g, 70, 195, 100, 14, GameForm.KeyAnimeT);
                    g.DrawImage(GameForm.imgMain, 167 + ((GameForm.KeyAnimeT / 6) % 2), 197, 66, 0, 16, 10);

                    g.SetColor(30, 30, 30);
                    g.DrawString("決定で開始します", 120, 196, 2);

                    // The confirm strip uses code 0x20000, the same base as the arrows' 0x20001.
                    GameView.AddTouch(g, 2, 70, 194, 100, 14, 0x20000, TouchOption.Create(16).Flag(2));
                }
                else if (GameForm.FormX == 2)
                {
                    // Step 2 is timed by FormTime: through 60 a progress bar fills, 61..80 draws
                    // no text, 81..0x73 (115) shows the result, 116..130 draws no text again, and
                    // above 130 the step moves itself on to 3.
                    int progress;
                    if (GameForm.FormTime <= 60)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString("挑戦中", 120, 170, 2);
                        // Progress stops at 50, so the bar is full from tick 50 to 60; the overlay
                        // width is 0x34 * progress / 50, which is 26 of 52 px at tick 25.
                        progress = GameForm.FormTime;
                        if (progress >= 50)
                        {
                            progress = 50;
                        }

                        // The empty bar is drawn first from source row 0x36, and the filled part
                        // from row 0x3e is cropped to the computed width on top of it.
                        g.DrawImage(GameForm.imgMain, 94, 186, 178, 0x36, 0x34, 8);
                        g.DrawImage(GameForm.imgMain, 94, 186, 178, 0x3e, 0x34 * progress / 50, 8);
                    }
                    else if ((GameForm.FormTime > 80) && (GameForm.FormTime <= 0x73))
                    {
                        // ChosenSuccess 0 shows the failure text in red and 1 the success text in
                        // blue; this code does not set it.
                        if (GameForm.ChosenSuccess == 0)
                        {
                            g.SetColor(0xff, 30, 30);
                            g.DrawString("失敗…", 120, 176, 2);
                        }
                        else if (GameForm.ChosenSuccess == 1)
                        {
                            // 0x51 is 81, the first tick of the result window, so the sound plays
                            // once per attempt and only on success.
                            if (GameForm.FormTime == 0x51)
                            {
                                GameForm.SoundPlay(1, 0);
                            }

                            g.SetColor(30, 30, 0xff);
                            g.DrawString("大成功!!", 120, 176, 2);
                        }
                    }
                    else if (GameForm.FormTime > 130)
                    {
                        // The switch to step 3 happens inside drawing; nothing else is drawn on
                        // that frame, and step 3 starts with the next call.
                        GameForm.FormX = 3;
                    }

                    GameView.AddTouch(2);
                }
                else if (GameForm.FormX == 3)
                {
                    // FormUnload 1 turns on the blinking end marker drawn after the step blocks.
                    GameForm.FormUnload = 1;
                    g.SetColor(30, 30, 30);
                    if (GameForm.ChosenSuccess == 0)
                    {
                        // The failure message is picked in tiers of ChosenSippai: at most 1, at
                        // most 30, at most 60, at most 0x5f (95), and anything larger.
                        if (GameForm.ChosenSippai <= 1)
                        {
                            g.DrawString("「あと二歩でした…」", 120, 176, 2);
                        }
                        else if (GameForm.ChosenSippai <= 30)
                        {
                            g.DrawString("「あと一歩でした…!!」", 120, 176, 2);
                        }
                        else if (GameForm.ChosenSippai <= 60)
                        {
                            g.DrawString("「また挑戦したいです…」", 120, 176, 2);
                        }
                        else if (GameForm.ChosenSippai <= 0x5f)
                        {
                            g.DrawString("「次は頑張ります…!!」", 120, 176, 2);
                        }
                        else
                        {
                            g.DrawString("「もうちょいでした…」", 120, 176, 2);
                        }
                    }
                    else
                    {
                        // On success the speech bubble with index 12 is drawn beside the figure,
                        // using the X and Y from the top of this screen.
                        GameForm.DrawFukidashi(g, X + 8, (Y - 22) + 20, 12, 0, 0);
                        // KougeiLevel 1 selects the message that includes the item's
                        // KougeiKokudaka value; any other level selects the level-up message.
                        if (GameForm.KougeiLevel[GameForm.KougeiIndex] == 1)
                        {
                            g.DrawString("工芸品が完成しました!!", 120, 168, 2);
                            g.SetColor(30, 30, 0xff);
                            // The name and KougeiKokudaka are joined by a tab into the single
                            // argument that LT uses for the two placeholders <0> and <1>.
                            g.DrawString(LT("<0>　石高 <1>", LT(GameForm.KougeiName[GameForm.KougeiIndex]) + "\t" + GameForm.KougeiKokudaka(GameForm.KougeiIndex)), 120, 184, 2);
                        }
                        else
                        {
                            g.DrawString(LT("<0>がLvｱｯﾌﾟ!!", LT(GameForm.KougeiName[GameForm.KougeiIndex])), 120, 168, 2);
                            g.SetColor(30, 30, 0xff);
                            g.DrawString("残りﾊﾟﾜｰが　3回増えました", 120, 184, 2);
                        }
                    }

                    GameView.AddTouch(2);
                }
                // The end marker blinks: it is drawn while KeyAnimeT / 8 is even, so it shows for
                // 8 ticks and hides for 8.
                if ((GameForm.FormUnload == 1) && ((GameForm.KeyAnimeT / 8) % 2 == 0))
                {
                    g.DrawImage(GameForm.imgMain, 208, 213, 60, 0, 6, 3);
                }
            }
            if (GameForm.ModeForm == 21)
            {
                // StatusX is the zero-based entry on view, shown as StatusX + 1 of ListMax; List
                // maps it to the entry index used throughout this screen.
                GameForm.DrawWindow(g, 220, 170, 11, LT("横丁図鑑") + " " + (GameForm.StatusX + 1) + "/" + GameForm.ListMax);

                // Left and right page arrows are registered with sound seb[0] and slide outward 0
                // to 2 px, one step per 4 ticks.
                GameView.AddTouch(g, 1, 24 - ((GameForm.KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 214 + ((GameForm.KeyAnimeT / 4) % 3), 53, apdat_.resCom_.seb[0], 1, 18);

                GameForm.DrawBox(g, 17, 85, 219, 195);
                // A narrow touch strip runs along the box's right edge (x 220, width 3, height
                // 0x6b) with option values {1, 1, 0}; screen 22 registers the same strip with list
                // values.
                GameView.AddTouch(g, 12, 220, 86, 3, 0x6b, 0x100000, TouchOption.Create(new int[] { 1, 1, 0 }).Flag(2));

                // builtFlags marks which of the entry's four required buildings count as met. Each
                // slot resolves through SenmonKentikuP and then KentikuPointIndex, and a slot
                // whose index is 0 stays 0.
                var builtFlags = new int[4];
                for (p = 0; p < 4; p++)
                {
                    if (GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]] > 0)
                    {
                        // A slot counts as met when its KentikuPoint is 6. Failing that, a
                        // KentikuMode of 0, 2, 3, 4, 5, 7, 8 or 10 counts only if KentikuEnabled
                        // is at least 2, and such a slot never reaches the KentikuPoint 12 test.
                        // Any other mode counts when KentikuPoint is 12.
                        if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 6)
                        {
                            builtFlags[p] = 1;
                        }
                        else if (((((GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 0) || (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 2)) || ((GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 3) || (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 4))) || (((GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 5) || (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 7)) || ((GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 8) || (GameForm.KentikuMode[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 10)))))
                        {
                            if (GameForm.KentikuEnabled[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] >= 2)
                            {
                                builtFlags[p] = 1;
                            }
                        }
                        else if (GameForm.KentikuPoint[GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]]] == 12)
                        {
                            builtFlags[p] = 1;
                        }
                    }
                }

                var canBuild = 0;
                // The entry can be built when slots 0 and 1 are met plus either slot 2 or slot 3,
                // so slots 2 and 3 are alternatives, matching the alternating third column drawn
                // below.
                if (((builtFlags[0] == 1) && (builtFlags[1] == 1)) && ((builtFlags[2] == 1) || (builtFlags[3] == 1)))
                {
                    canBuild = 1;
                }

                g.SetColor(0x33, 0x1a, 0x59);
                if (Jp())
                {
                    // The entry is shown as buildable when SenmonPointList already has a positive
                    // count for it or when canBuild holds.
                    if ((GameForm.SenmonPointList[GameForm.SenmonPoint[GameForm.List[GameForm.StatusX]]] > 0) || (canBuild > 0))
                    {
                        // The Japanese layout draws name and status as one centred string, then
                        // draws the status again in its own colour, centred at 120 + n / 2 where n
                        // is the name width. The full string starts at 120 - (n + s) / 2, so the
                        // status part starts at 120 + n / 2 - s / 2, which is where the second
                        // draw centres it, and the recoloured text lands over the first.
                        g.DrawString(GameForm.SenmonName[GameForm.List[GameForm.StatusX]] + " 建設可能", 120, 70, 2);
                        g.SetColor(0, 0x24, 170);
                        g.DrawString(" 建設可能", 120 + (bririlinFont.StringWidth(GameForm.SenmonName[GameForm.List[GameForm.StatusX]]) / 2), 70, 2);
                    }
                    else
                    {
                        g.DrawString(GameForm.SenmonName[GameForm.List[GameForm.StatusX]] + " 現在建設不可", 120, 70, 2);
                        g.SetColor(0xcd, 0x1a, 0x27);
                        g.DrawString(" 現在建設不可", 120 + (bririlinFont.StringWidth(GameForm.SenmonName[GameForm.List[GameForm.StatusX]]) / 2), 70, 2);
                    }
                }
                else
                {
                    if ((GameForm.SenmonPointList[GameForm.SenmonPoint[GameForm.List[GameForm.StatusX]]] > 0) || (canBuild > 0))
                    {
                        // Other languages draw the name at x 42 and the status at x 218 with
                        // anchor 4, each with its own LF spec, instead of one centred string.
                        g.DrawString(LF("11,-2,+1"), GameForm.SenmonName[GameForm.List[GameForm.StatusX]], 42, 70);
                        g.SetColor(0, 0x24, 170);
                        g.DrawString(LF("10,,+2"), "建設可能", 218, 70, 4);
                    }
                    else
                    {
                        g.DrawString(LF("11,-2,+1"), GameForm.SenmonName[GameForm.List[GameForm.StatusX]], 42, 70);
                        g.SetColor(0xcd, 0x1a, 0x27);
                        g.DrawString(LF("10,,+2"), "現在建設不可", 218, 70, 4);
                    }
                }

                g.SetColor(0x33, 0x1a, 0x59);
                // Three columns sit 64 px apart from x 24, each clipped to 63x65 while its image
                // is drawn so a large sprite cannot spill into its neighbour.
                for (p = 0; p < 3; p++)
                {
                    g.ClearClip();
                    var showOr = 0;
                    // When slot 3 exists, the third column cycles with FormTime: 0..14 shows slot
                    // 2, 15..19 the word または, 20..34 slot 3, 35..39 the word again, and from 40
                    // onward slot 3 stays.
                    if ((p == 2) && (GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]] != 0))
                    {
                        if ((GameForm.FormTime >= 15) && (GameForm.FormTime < 20))
                        {
                            // The word is measured with the captured font and centred by hand on x
                            // 46 + 60 * 2 = 166.
                            g.DrawString("または", 46 + (60 * p) - (bririlinFont.StringWidth("または") / 2), 113);
                            showOr = 1;
                        }

                        if ((GameForm.FormTime >= 0x23) && (GameForm.FormTime < 40))
                        {
                            g.DrawString("または", 46 + (60 * p) - (bririlinFont.StringWidth("または") / 2), 113);
                            showOr = 1;
                        }
                    }

                    if (showOr == 0)
                    {
                        // The clip is set only for the image and cleared before the caption, so a
                        // caption may be wider than its column.
                        g.SetClip(24 + (p * 64), 111f, 63f, 65f);
                        int index = GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][p]];
                        if ((p == 2) && (GameForm.FormTime >= 20) && (GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]] != 0))
                        {
                            // From FormTime 20 the third column swaps to slot 3's index, so both
                            // its image and its caption follow slot 3.
                            index = GameForm.KentikuPointIndex[GameForm.SenmonKentikuP[GameForm.List[GameForm.StatusX]][3]];
                        }

                        // A negative index skips both the image and the caption for that column.
                        if (index >= 0)
                        {
                            // KentikuGraph chooses how to draw: values of 0 or more and the codes
                            // -5, -6, -8, -9 and -15 go through DrawBillSample, other negative
                            // codes pick fixed sprites from the road, season or building sheets,
                            // and KentikuPoint 6 cycles through samples.
                            if ((((GameForm.KentikuGraph[index] >= 0) || (GameForm.KentikuGraph[index] == -5)) || ((GameForm.KentikuGraph[index] == -6) || (GameForm.KentikuGraph[index] == -8))) || ((GameForm.KentikuGraph[index] == -9) || (GameForm.KentikuGraph[index] == -15)))
                            {
                                int offsetX = 0;
                                // KentikuKatati 1 shifts the sample 15 px right and 2 shifts it 15
                                // px left; any other value keeps it at the column's origin.
                                if (GameForm.KentikuKatati[index] == 1)
                                {
                                    offsetX = 15;
                                }
                                else if (GameForm.KentikuKatati[index] == 2)
                                {
                                    offsetX = -15;
                                }

                                GameForm.DrawBillSample(g, 24 + (0x40 * p) + offsetX, 140, index);
                            }
                            else if (GameForm.KentikuGraph[index] == -3)
                            {
                                g.DrawImage(GameForm.imgRoad[1], 24 + (0x40 * p), 140f, 60, 0, 60, 0x1d);
                            }
                            else if (GameForm.KentikuGraph[index] == -4)
                            {
                                // Graph -4 uses a 0x2d (45) px tall sprite drawn from y 124, so
                                // its bottom reaches y 169 like the sprites below.
                                g.DrawImage(GameForm.imgRoad[2], 24 + (0x40 * p), 124f, 0, 0, 60, 0x2d);
                            }
                            else if (GameForm.KentikuGraph[index] == -9)
                            {
                                g.DrawImage(GameForm.imgSeason, 24 + (0x40 * p), 140f, 60, 121, 60, 0x1d);
                            }
                            else if (GameForm.KentikuPoint[index] == 6)
                            {
                                // For KentikuPoint 6 the image cycles every 120 ticks of FormTime
                                // in four 30-tick quarters: the entry's own sprite, then samples
                                // for KentikuPointIndex entries 0x52, 0x87 and 0x17. At FormTime
                                // 75, 75 % 120 is 75, the third quarter, so entry 0x87 is drawn.
                                if (((GameForm.FormTime % 120) >= 0) && ((GameForm.FormTime % 120) < 30))
                                {
                                    // Sprites taken from KentikuShort are bottom-aligned on y 169:
                                    // the top is 169 minus the sprite height KentikuHY,
                                    // KentikuShort gives the source corner and KentikuHX the
                                    // width.
                                    g.DrawImage(GameForm.imgSeason, (float)(24 + (0x40 * p)), (float)(169 - GameForm.KentikuHY[index]), GameForm.KentikuShort[index][0], GameForm.KentikuShort[index][1], GameForm.KentikuHX[index], GameForm.KentikuHY[index]);
                                }

                                if (((GameForm.FormTime % 120) >= 30) && ((GameForm.FormTime % 120) < 60))
                                {
                                    GameForm.DrawBillSample(g, 24 + (0x40 * p), 140, GameForm.KentikuPointIndex[0x52]);
                                }

                                if (((GameForm.FormTime % 120) >= 60) && ((GameForm.FormTime % 120) < 90))
                                {
                                    GameForm.DrawBillSample(g, 24 + (0x40 * p), 140, GameForm.KentikuPointIndex[0x87]);
                                }

                                if (((GameForm.FormTime % 120) >= 90) && ((GameForm.FormTime % 120) < 120))
                                {
                                    GameForm.DrawBillSample(g, 24 + (0x40 * p), 140, GameForm.KentikuPointIndex[0x17]);
                                }
                            }
                            else if (GameForm.KentikuGraph[index] == -12)
                            {
                                g.DrawImage(GameForm.imgSeason, (float)(24 + (0x40 * p)), (float)(169 - GameForm.KentikuHY[index]), GameForm.KentikuShort[index][0], GameForm.KentikuShort[index][1], GameForm.KentikuHX[index], GameForm.KentikuHY[index]);
                            }
                            else if (GameForm.KentikuGraph[index] == -13)
                            {
                                g.DrawImage(GameForm.imgBill[13], (float)(24 + (0x40 * p)), (float)(169 - GameForm.KentikuHY[index]), GameForm.KentikuShort[index][0], GameForm.KentikuShort[index][1], GameForm.KentikuHX[index], GameForm.KentikuHY[index]);
                            }
                            else if (GameForm.KentikuGraph[index] == -14)
                            {
                                g.DrawImage(GameForm.imgSeasonB, (float)(24 + (0x40 * p)), (float)(169 - GameForm.KentikuHY[index]), GameForm.KentikuShort[index][0], GameForm.KentikuShort[index][1], GameForm.KentikuHX[index], GameForm.KentikuHY[index]);
                            }

                            g.ClearClip();
                            g.SetColor(60, 100, 200);
                            // Captions follow the same order as the images: graph -4 and
                            // KentikuPoint 6 get fixed words centred by hand on 54 + 64 * p, and
                            // every other building shows its KentikuName centred with anchor 2 at
                            // the same x.
                            if (GameForm.KentikuGraph[index] == -4)
                            {
                                g.DrawString(LF("9,,+3"), "斜面", 54 + (0x40 * p) - (bririlinFont.StringWidth("斜面") / 2), 94);
                            }
                            else if (GameForm.KentikuPoint[index] == 6)
                            {
                                g.DrawString(LF("9,,+3"), "自然環境", 54 + (0x40 * p) - (bririlinFont.StringWidth("自然環境") / 2), 94);
                            }
                            else
                            {
                                g.DrawString(LF("9,,+3"), GameForm.KentikuName[index], 54 + (0x40 * p), 94, 2);
                            }
                        }
                    }
                }

                g.SetColor(0x1e, 0x1e, 0xff);
                // SenmonUpPara holds two bonuses for the entry, [0] on the left and [1] on the
                // right; each line is drawn only when its value is above 0.
                if (GameForm.SenmonUpPara[GameForm.List[GameForm.StatusX]][0] > 0)
                {
                    // For language codes zh, zh-CN and ko the left bonus starts at x 12 without an
                    // anchor and the right one is anchored at 0xe2 (226); other languages use x 26
                    // with anchor 1 and x 210.
                    if (((bririlin.unity.util.Language.GetLanguageCode() == "zh") || (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")) || (bririlin.unity.util.Language.GetLanguageCode() == "ko"))
                    {
                        g.DrawString(LF(",+14"), LT("石高 <0>%ｱｯﾌﾟ", GameForm.SenmonUpPara[GameForm.List[GameForm.StatusX]][0]), 12, 174);
                    }
                    else
                    {
                        g.DrawString(LF(",+14"), LT("石高 <0>%ｱｯﾌﾟ", GameForm.SenmonUpPara[GameForm.List[GameForm.StatusX]][0]), 26, 174, 1);
                    }
                }

                if (GameForm.SenmonUpPara[GameForm.List[GameForm.StatusX]][1] > 0)
                {
                    if (((bririlin.unity.util.Language.GetLanguageCode() == "zh") || (bririlin.unity.util.Language.GetLanguageCode() == "zh-CN")) || (bririlin.unity.util.Language.GetLanguageCode() == "ko"))
                    {
                        g.DrawString(LF(",-14"), LT("商品価格 <0>%ｱｯﾌﾟ", GameForm.SenmonUpPara[GameForm.List[GameForm.StatusX]][1]), 0xe2, 174, 4);
                    }
                    else
                    {
                        g.DrawString(LF(",-14"), LT("商品価格 <0>%ｱｯﾌﾟ", GameForm.SenmonUpPara[GameForm.List[GameForm.StatusX]][1]), 210, 174, 4);
                    }
                }

                // The footer repeats the SenmonPointList count test from the heading on its own,
                // without canBuild, so an entry can read as buildable above while this line
                // reports none present.
                if (GameForm.SenmonPointList[GameForm.SenmonPoint[GameForm.List[GameForm.StatusX]]] > 0)
                {
                    g.SetColor(60, 100, 200);
                    g.DrawString("藩内に存在します", 120, 198, 2);
                }
                else
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString("藩内に存在してません", 120, 198, 2);
                }
            }
            if (GameForm.ModeForm == 22)
            {
                // FormPageNow selects the page: 0 has two sub-columns toggled by StatusX and shown
                // as StatusX + 1 of 2, and 1 shows a remaining count for each item.
                if (GameForm.FormPageNow == 0)
                {
                    GameForm.DrawWindow(g, 220, 170, 11, LT("工芸品の制作") + " " + (GameForm.StatusX + 1) + "/2");
                }
                else if (GameForm.FormPageNow == 1)
                {
                    GameForm.DrawWindow(g, 220, 170, 11, "工芸品を使う");
                }
                GameForm.DrawBox(g, 17, 85, 219, 195);

                // select_ and scrollValue_ hold the list position used in the touch codes:
                // scrollValue_ mirrors FormY, the first visible row, and select_ is StatusY +
                // scrollValue_, the absolute item. They are refreshed when FormY or the on-screen
                // row StatusY has changed and must be current before the row touches below encode
                // scrollValue_ + p. Example: FormY 4 and StatusY 2 give select_ 6.
                if ((GameForm.StatusY != (select_ - scrollValue_)) || (GameForm.FormY != scrollValue_))
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                // The side strip receives KougeiListMax, the six visible rows and base code
                // 0x20000, the same base the row touch codes use.
                GameView.AddTouch(g, 12, 220, 86, 3, 0x6b, 0x40000, TouchOption.Create(new int[] { GameForm.KougeiListMax, 6, 0x20000 }).Flag(4));

                g.SetColor(60, 100, 200);
                // Column headings sit on y 70; the heading on the right changes with the page and
                // with StatusX below.
                g.DrawString("品物", 48, 70);
                g.DrawImage(GameForm.imgMain, 131, 71, 77, 10, 16, 10);

                if (GameForm.FormPageNow == 0)
                {
                    // Page arrows are shown only on page 0, where StatusX switches between the
                    // material and value columns.
                    GameView.AddTouch(g, 1, 24 - (GameForm.KeyAnimeT / 4) % 3, 53, apdat_.resCom_.seb[0], 3, 16);
                    GameView.AddTouch(g, 1, 214 + (GameForm.KeyAnimeT / 4) % 3, 53, apdat_.resCom_.seb[0], 1, 18);

                    g.SetColor(60, 100, 200);
                    if (GameForm.StatusX == 0)
                    {
                        g.DrawString("材料", 204, 70, 4);
                    }
                    else if (GameForm.StatusX == 1)
                    {
                        g.DrawString("石高価値", 210, 70, 4);
                    }
                    // The footer appears only when the highlighted row holds an item; FormY +
                    // StatusY is its absolute position. Level 5 gets one message, levels 1..4
                    // another, and level 0 a third.
                    if ((GameForm.FormY + GameForm.StatusY) < GameForm.KougeiListMax)
                    {
                        if (GameForm.KougeiLevel[GameForm.KougeiList[GameForm.FormY + GameForm.StatusY]] == 5)
                        {
                            g.SetColor(60, 100, 200);
                            g.DrawString("最高ﾚﾍﾞﾙまで磨かれています", 120, 198, 2);
                        }
                        else if (GameForm.KougeiLevel[GameForm.KougeiList[GameForm.FormY + GameForm.StatusY]] > 0)
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString("磨きをかけてﾚﾍﾞﾙｱｯﾌﾟします", 120, 198, 2);
                        }
                        else
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString("職人が制作に初挑戦します", 120, 198, 2);
                        }
                    }
                }
                else if (GameForm.FormPageNow == 1)
                {
                    g.SetColor(60, 100, 200);
                    // Page 1 has no page arrows, so StatusX is not changed from this page.
                    g.DrawString("残りﾊﾟﾜｰ", 210, 70, 4);
                    if ((GameForm.FormY + GameForm.StatusY) < GameForm.KougeiListMax)
                    {
                        g.SetColor(30, 30, 30);
                        // CallKougeiHiyou with a second argument of 1 gives the fee shown for the
                        // highlighted item, formatted by YEN.
                        g.DrawString(LT("使用料が <0>かかります", YEN(GameForm.CallKougeiHiyou(GameForm.KougeiList[GameForm.FormY + GameForm.StatusY], 1))), 120, 198, 2);
                    }
                }
                g.SetColor(0xff, 0xb1, 159);
                // Rows are 16 px tall from y 93 (106 - 13), so the highlight for StatusY 2 is at y
                // 125; the cursor sprite moves left by 0 to 2 px, one step per 5 ticks.
                g.FillRect(24, (106 + ((16 * GameForm.StatusY) - 13)), 0xbd, 14);
                g.DrawImage(GameForm.imgMain, 213 - ((GameForm.KeyAnimeT / 5) % 3), ((106 + ((16 * GameForm.StatusY) - 13)) + 2), 66, 0, 16, 10);

                // Six rows are drawn from FormY, and rows past KougeiListMax get neither drawing
                // nor a touch area. Each row's touch code is 0x20000 OR the absolute position
                // scrollValue_ + p, so row 3 with scrollValue_ 4 gives 0x20007.
                for (p = 0; p < 6; p++)
                {
                    if ((GameForm.FormY + p) < GameForm.KougeiListMax)
                    {
                        GameView.AddTouch(g, 11, 24, (106 + ((16 * p) - 13)), 0xbd, 14, 0x20000 | (scrollValue_ + p), TouchOption.Create(16).Margin(20, 20, 0, 0));
                        g.DrawImage(GameForm.imgDataIcon2, 28, (106 + ((16 * p) - 14)), (16 * (GameForm.KougeiGraph[GameForm.KougeiList[GameForm.FormY + p]] % 14)), (16 * (GameForm.KougeiGraph[GameForm.KougeiList[GameForm.FormY + p]] / 14)), 16, 16);

                        g.SetColor(30, 30, 30);
                        g.DrawString(GameForm.KougeiName[GameForm.KougeiList[GameForm.FormY + p]], 48, (106 + ((16 * p) - 12)));

                        if (GameForm.FormPageNow == 0)
                        {
                            if (GameForm.StatusX == 0)
                            {
                                // On StatusX 0 the material column shows the resource named by
                                // KougeiZairyoKen with its icon from row 1 of imgDataIcon.
                                g.DrawImage(GameForm.imgDataIcon, 159, (106 + ((16 * p) - 15)), 16 * GameForm.KougeiZairyoKen[GameForm.KougeiList[GameForm.FormY + p]], 16, 16, 16);

                                g.SetColor(30, 30, 30);
                                g.DrawString(GameForm.KenkyuName[GameForm.KougeiZairyoKen[GameForm.KougeiList[GameForm.FormY + p]]], 204, (106 + ((16 * p) - 12)), 4);
                            }
                            else if (GameForm.StatusX == 1)
                            {
                                // On StatusX 1 the column shows KougeiKokudaka through DrawYen, or
                                // the placeholder ？？ while KougeiEnabled is 2.
                                if (GameForm.KougeiEnabled[GameForm.KougeiList[GameForm.FormY + p]] == 2)
                                {
                                    g.SetColor(30, 30, 30);
                                    g.DrawString("？？", 210, (106 + ((16 * p) - 12)), 4);
                                }
                                else
                                {
                                    GameForm.DrawYen(g, 208, 106 + ((16 * p) - 10), GameForm.KougeiKokudaka(GameForm.KougeiList[GameForm.FormY + p]), 0, 1, 3);
                                }
                            }
                            // KougeiEnabled 2 shows a sprite that flips between source x 0 and
                            // 0x17 every 15 ticks. Otherwise the level badge comes from x 0x83 +
                            // 10 * level and moves down one 12 px row at level 5: level 3 reads
                            // (161, 20) and level 5 reads (181, 32).
                            if (GameForm.KougeiEnabled[GameForm.KougeiList[GameForm.FormY + p]] == 2)
                            {
                                g.DrawImage(GameForm.imgMain, 0x80, (float)(106 + ((16 * p) - 12)), 0 + (0x17 * ((GameForm.KeyAnimeT / 15) % 2)), 10, 0x17, 12);
                            }
                            else
                            {
                                g.DrawImage(GameForm.imgMain, 0x87, (float)(106 + ((16 * p) - 12)), 0x83 + (10 * GameForm.KougeiLevel[GameForm.KougeiList[GameForm.FormY + p]]), 20 + (12 * (GameForm.KougeiLevel[GameForm.KougeiList[GameForm.FormY + p]] / 5)), 10, 12);
                            }
                        }
                        else if (GameForm.FormPageNow == 1)
                        {
                            // Page 1 shows KougeiHave as a count, then the same state badge as
                            // page 0.
                            g.DrawString(LT("<0>回", GameForm.KougeiHave[GameForm.KougeiList[GameForm.FormY + p]]), 210, (106 + ((16 * p) - 12)), 4);

                            if (GameForm.KougeiEnabled[GameForm.KougeiList[GameForm.FormY + p]] == 2)
                            {
                                g.DrawImage(GameForm.imgMain, 0x80, (float)(106 + ((16 * p) - 12)), 0 + (0x17 * ((GameForm.KeyAnimeT / 15) % 2)), 10, 0x17, 12);
                            }
                            else
                            {
                                g.DrawImage(GameForm.imgMain, 0x87, (float)(106 + ((16 * p) - 12)), 0x83 + (10 * GameForm.KougeiLevel[GameForm.KougeiList[GameForm.FormY + p]]), 20 + (12 * (GameForm.KougeiLevel[GameForm.KougeiList[GameForm.FormY + p]] / 5)), 10, 12);
                            }
                        }
                    }
                }
            }
            if (GameForm.ModeForm == 23)
            {
                // StatusX picks one of three periods and is also the third index into SyusiList,
                // so the title and every figure switch together.
                if (GameForm.StatusX == 0)
                {
                    GameForm.DrawWindow(g, 0xda, 180, 11, " " + LT("収支情報(本年度)") + " " + (GameForm.StatusX + 1) + "/3");
                }
                else if (GameForm.StatusX == 1)
                {
                    GameForm.DrawWindow(g, 0xda, 180, 11, " " + LT("収支情報(月間)") + " " + (GameForm.StatusX + 1) + "/3");
                }
                else if (GameForm.StatusX == 2)
                {
                    GameForm.DrawWindow(g, 0xda, 180, 11, " " + LT("収支情報(週間)") + " " + (GameForm.StatusX + 1) + "/3");
                }

                // Period arrows use the same sliding arrows and sound seb[0] as screens 21 and 22,
                // 5 px higher here.
                GameView.AddTouch(g, 1, 24 - ((GameForm.KeyAnimeT / 4) % 3), 48, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 214 + ((GameForm.KeyAnimeT / 4) % 3), 48, apdat_.resCom_.seb[0], 1, 18);

                GameForm.DrawBox(g, 18, 79, 0xde, 0xc9);
                g.SetColor(90, 50, 30);

                g.DrawString(LF("11,,+1"), "収入", 112, 64);
                g.DrawString(LF("11,-10,+1"), "支出", 175, 64f);

                g.DrawString("合計", 52, 203);

                // There are seven category rows 15 px apart. Row p draws a divider line at y 101 +
                // 15p, and its income (SyusiList[p][0]) and expense (SyusiList[p][1]) are drawn
                // with anchor 4 at x 148 and 211 on y 89 + 15p, the same line as the category
                // labels drawn after the loop.
                for (p = 0; p < 7; p++)
                {
                    g.SetColor(0xf8, 0xea, 0xda);
                    g.FillRect((float)26, (float)(90 + (15 * p) + 11), (float)185, (float)1);
                    g.SetColor(30, 30, 230);
                    g.DrawString(YEN(GameForm.SyusiList[p][0][GameForm.StatusX]), 148, 101 + (15 * p) - 12, 4);
                    g.SetColor(230, 30, 30);
                    g.DrawString(YEN(GameForm.SyusiList[p][1][GameForm.StatusX]), 211, 101 + (15 * p) - 12, 4);
                }
                g.SetColor(90, 50, 30);
                // Label order fixes which SyusiList row belongs to which category; reordering the
                // labels without the data would mislabel the figures.
                g.DrawString(LF("11,,+1"), "環境 ", 28, 89);
                g.DrawString(LF("11,,+1"), "生活 ", 28, 104);
                g.DrawString(LF("11,,+1"), "施設 ", 28, 119);
                g.DrawString(LF("11,,+1"), "建築 ", 28, 134);
                g.DrawString(LF("11,,+1"), "工芸 ", 28, 149);
                g.DrawString(LF("11,,+1"), "年貢 ", 28, 164);
                g.DrawString(LF("11,,+1"), "その他 ", 28, 179);

                var total = 0;
                // Both totals add every row of SyusiList, not only the seven drawn, summed as int.
                for (p = 0; p < GameForm.SyusiList.Length; p++)
                {
                    total += GameForm.SyusiList[p][0][GameForm.StatusX];
                }
                g.SetColor(30, 30, 230);
                g.DrawString(YEN(total), 148, 203, 4);

                total = 0;
                for (p = 0; p < GameForm.SyusiList.Length; p++)
                {
                    total += GameForm.SyusiList[p][1][GameForm.StatusX];
                }
                g.SetColor(230, 30, 30);
                g.DrawString(YEN(total), 211, 203, 4);
            }
            if (GameForm.ModeForm == 24)
            {
                // Screen 24 reuses the backdrop of screen 20 but animates the figure and the item
                // from FormTime.
                GameForm.DrawWindow(g, 214, 176, 11, "工芸品の制作");

                GameForm.DrawBox(g, 20, 66, 220, 212);
                g.DrawImage(GameForm.imgEvent[0], 30, 72, 0, 0, 180, 80);
                g.DrawImage(GameForm.imgEvent[0], 110, 132, 205, 77, 25, 15);

                // Every position and state here is a local reset to its default each frame, so
                // each frame is computed fresh from FormTime; only the GameForm fields written
                // below carry over between frames.
                var pose = 0;
                var humanX = 142;
                var humanY = 109;

                var effect = 0;
                var X = 60;
                var Y = 120;
                var itemState = 1;
                var itemX = 122;
                var itemY = 131;
                var showIcon = 0;
                var iconX = 122;
                var iconY = 131;
                // FormX 0 is the confirmation with a single centred button, touch code 0x20000.
                if (GameForm.FormX == 0)
                {
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("<0>の制作に挑戦", LT(GameForm.KougeiName[GameForm.KougeiIndex])), 120, 160, 2);

                    g.SetColor(60, 100, 200);
                    g.DrawString("挑戦費用", 48, 176);
                    g.SetColor(30, 30, 30);
                    g.DrawString(YEN(GameForm.ChosenHiyou), 192, 176, 4);

                    g.SetColor(255, 177, 159);
                    g.FillRect(0x58, 0xbf, 0x40, 14);
                    g.DrawImage(GameForm.imgMain, (149 + ((GameForm.KeyAnimeT / 6) % 2)), 194, 66, 0, 16, 10);

                    GameView.AddTouch(g, 3, 0x58, 0xbf, 0x40, 14, 0x20000);

                    g.SetColor(30, 30, 30);
                    g.DrawString("挑戦する", 120, 192, 2);
                }
                else if (GameForm.FormX == 1)
                {
                    // The FormTime timeline picks the figure's pose, its x, and an effect sprite
                    // with its centre: 0..10 pose 1, then pose 2 and 3 swings at x 0x87 (135) with
                    // effects 1 and 2, pose 5 to 7 swings at x 0x5e (94) with effects 3 and 2,
                    // more pose 2 and 3 until 0x41 (65), pose 1 until 70, then pose 0.
                    var time = GameForm.FormTime;
                    if (time <= 10)
                    {
                        pose = 1;
                        humanX = 142;
                    }
                    else if (time <= 15)
                    {
                        pose = 2;
                        humanX = 0x87;
                    }
                    else if (time <= 20)
                    {
                        pose = 3;
                        humanX = 0x87;
                        effect = 1;
                        X = 0x7c;
                        Y = 0x86;
                        // Bubbles start on one exact tick, 16 here and 0x38 (56) later, so each is
                        // set once; EventFukiTime then counts down in the drawing at the end of
                        // this screen.
                        if (time == 16)
                        {
                            GameForm.EventFukiIndex = 0x24;
                            GameForm.EventFukiTime = 15;
                        }
                    }
                    else if (time <= 0x19)
                    {
                        pose = 2;
                        humanX = 0x87;
                    }
                    else if (time <= 30)
                    {
                        pose = 3;
                        humanX = 0x87;
                        effect = 2;
                        X = 0x7c;
                        Y = 0x86;
                    }
                    else if (time <= 0x23)
                    {
                        pose = 5;
                        humanX = 0x5e;
                    }
                    else if (time <= 40)
                    {
                        pose = 6;
                        humanX = 0x5e;
                    }
                    else if (time <= 0x2d)
                    {
                        pose = 7;
                        humanX = 0x5e;
                        effect = 3;
                        X = 120;
                        Y = 0x86;
                    }
                    else if (time <= 50)
                    {
                        pose = 6;
                        humanX = 0x5e;
                    }
                    else if (time <= 0x37)
                    {
                        pose = 7;
                        humanX = 0x5e;
                        effect = 2;
                        X = 120;
                        Y = 0x86;
                    }
                    else if (time <= 0x3c)
                    {
                        pose = 2;
                        humanX = 0x87;
                        if (time == 0x38)
                        {
                            GameForm.EventFukiIndex = 0x25;
                            GameForm.EventFukiTime = 0x19;
                        }
                    }
                    else if (time <= 0x41)
                    {
                        pose = 3;
                        humanX = 0x87;
                        effect = 2;
                        X = 0x7c;
                        Y = 0x86;
                    }
                    else if (time <= 70)
                    {
                        pose = 1;
                        humanX = 0x87;
                    }
                    else
                    {
                        pose = 0;
                        humanX = 0x87;
                    }
                    // The item is in state 1 until tick 0x19 (25), then state 2. Between ticks 91
                    // and 110 it jitters: itemX is 121 when (time / 2) % 4 is 0 and 123 when it is
                    // 2, for example at ticks 96 and 100. Because itemX is reset every frame, the
                    // offset never builds up.
                    if (time >= 0x19)
                    {
                        if (time <= 90)
                        {
                            itemState = 2;
                        }
                        else if (time <= 110)
                        {
                            itemState = 2;
                            if (((time / 2) % 4) == 0)
                            {
                                itemX--;
                            }
                            else if (((time / 2) % 4) == 2)
                            {
                                itemX++;
                            }
                        }
                        else if (time <= 130)
                        {
                            itemState = 2;
                        }
                    }
                    // After tick 130 the result plays: the item is in state 3 through tick 140,
                    // then hidden.
                    if (time > 130)
                    {
                        if (GameForm.ChosenSuccess == 1)
                        {
                            if (time <= 140)
                            {
                                itemState = 3;
                            }
                            else
                            {
                                itemState = 0;
                            }

                            // From tick 0x87 (135) the icon follows jumpHeights indexed by time -
                            // 135 and held at the last entry past the end: tick 142 uses 30,
                            // giving iconY 0x83 - 30 = 101, and from tick 152 it stays at 131 - 2
                            // = 129.
                            if (time >= 0x87)
                            {
                                int[] jumpHeights = new int[] { 10, 14, 0x12, 0x16, 0x19, 0x1c, 0x1d, 30, 30, 0x1d, 0x1c, 0x19, 0x16, 0x12, 14, 10, 6, 2 };
                                p = time - 0x87;
                                if (p >= (jumpHeights.Length - 1))
                                {
                                    p = jumpHeights.Length - 1;
                                }

                                iconY = 0x83 - jumpHeights[p];
                                showIcon = 1;
                            }
                        }
                        else
                        {
                            if (time <= 140)
                            {
                                itemState = 3;
                            }
                            else
                            {
                                itemState = 0;
                            }

                            if (time >= 0x87)
                            {
                                // On failure a longer table of 21 heights is used the same way;
                                // iconY keeps following it after the icon is hidden, and the burst
                                // frames below are placed from it.
                                var riseHeights = new int[] { 10, 12, 14, 16, 0x12, 0x14, 0x16, 0x18, 0x1a, 0x1c, 0x1d, 30, 30, 0x1d, 0x1c, 0x1a, 0x18, 0x16, 0x14, 0x12, 16 };
                                p = time - 0x87;
                                if (p >= (riseHeights.Length - 1))
                                {
                                    p = riseHeights.Length - 1;
                                }

                                iconY = 0x83 - riseHeights[p];
                                showIcon = 1;
                            }
                            // EventBomb starts on exactly tick 0x93 (147); from 0x94 the item and
                            // icon are hidden, leaving only the burst.
                            if (time == 0x93)
                            {
                                GameForm.EventBomb = 1;
                            }
                            if (time >= 0x94)
                            {
                                itemState = 0;
                                showIcon = 0;
                            }
                        }
                    }

                    // While FormTime is 80 or less a progress bar is drawn, capped at 70: width
                    // 0x34 * p / 70, which is 26 of 52 px at tick 35.
                    p = GameForm.FormTime;
                    if (p >= 70)
                    {
                        p = 70;
                    }

                    if (GameForm.FormTime <= 80)
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString("制作中", 120, 170, 2);

                        g.DrawImage(GameForm.imgMain, 94, 186, 178, 0x36, 0x34, 8);
                        g.DrawImage(GameForm.imgMain, 94, 186, 178, 0x3e, 0x34 * p / 70, 8);
                    }
                    else if ((GameForm.FormTime > 80) && (GameForm.FormTime <= 0x6e))
                    {
                        g.SetColor(30, 30, 30);
                        g.DrawString("制作完了…", 120, 176, 2);
                    }
                    else
                    {
                        // On success the message and FormUnload appear from tick 0x99 (153), and
                        // from 0xc3 (195) the bubble is set again on every frame, so EventFukiTime
                        // is back at 50 before each decrement and the bubble stays up. On failure
                        // the message comes at 0xaf (175) and the bubble is set only on tick 195,
                        // so it runs down.
                        if (GameForm.ChosenSuccess == 1)
                        {
                            if (GameForm.FormTime >= 0x99)
                            {
                                g.SetColor(30, 30, 0xff);
                                g.DrawString(LT("<0>を手に入れました", LT(GameForm.KougeiName[GameForm.KougeiIndex])), 120, 176, 2);
                                GameForm.FormUnload = 1;
                            }
                            if (GameForm.FormTime >= 0xc3)
                            {
                                GameForm.EventFukiIndex = 12;
                                GameForm.EventFukiTime = 50;
                            }
                        }
                        else
                        {
                            if (GameForm.FormTime >= 0xaf)
                            {
                                GameForm.FormUnload = 1;
                                g.SetColor(0xff, 30, 30);
                                g.DrawString("惜しくも失敗しました…", 120, 176, 2);
                            }
                            if (GameForm.FormTime == 0xc3)
                            {
                                GameForm.EventFukiIndex = 0x27;
                                GameForm.EventFukiTime = 50;
                            }
                        }
                    }

                    GameView.AddTouch(2);
                }
                // The four side figures call DrawYorokobi with a fifth argument of 2 while the
                // sequence runs, 0 after success and 1 after failure, chosen from FormUnload and
                // ChosenSuccess.
                var baseX = 30;
                var baseY = 0x48;

                if (GameForm.FormUnload == 0)
                {
                    GameForm.DrawYorokobi(g, baseX + 3, baseY + 0x2e, 7, 2, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (baseX + 3) + 20, (baseY + 0x2e) - 1, 5, 2, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (baseX + 180) - 20, baseY + 0x2e, 0, 2, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, ((baseX + 180) - 20) - 20, (baseY + 0x2e) - 1, 2, 2, GameForm.KeyAnimeT);
                }
                else if (GameForm.ChosenSuccess == 1)
                {
                    GameForm.DrawYorokobi(g, baseX + 3, baseY + 0x2e, 7, 0, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (baseX + 3) + 20, (baseY + 0x2e) - 1, 5, 0, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (baseX + 180) - 20, baseY + 0x2e, 0, 0, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, ((baseX + 180) - 20) - 20, (baseY + 0x2e) - 1, 2, 0, GameForm.KeyAnimeT);
                }
                else
                {
                    GameForm.DrawYorokobi(g, baseX + 3, baseY + 0x2e, 7, 1, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (baseX + 3) + 20, (baseY + 0x2e) - 1, 5, 1, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, (baseX + 180) - 20, baseY + 0x2e, 0, 1, GameForm.KeyAnimeT);
                    GameForm.DrawYorokobi(g, ((baseX + 180) - 20) - 20, (baseY + 0x2e) - 1, 2, 1, GameForm.KeyAnimeT);
                }

                if ((GameForm.FormUnload == 1) && ((GameForm.KeyAnimeT / 8) % 2 == 0))
                {
                    g.DrawImage(GameForm.imgMain, 208, 213, 60, 0, 6, 3);
                }

                // Item, icon and effect are drawn before the figure, so the figure covers them
                // where they overlap.
                if (itemState == 1)
                {
                    // Each item state uses its own source rectangle in imgEvent[0] and its own
                    // offset from (itemX, itemY).
                    g.DrawImage(GameForm.imgEvent[0], (float)(itemX - 12 + 2), (float)(itemY - 10 - 2), 0xcd, 0x5d, 20, 20);
                }
                else if (itemState == 2)
                {
                    g.DrawImage(GameForm.imgEvent[0], itemX - 8, itemY - 8f, 0xbd, 0x79, 0x11, 16);
                }
                else if (itemState == 3)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)(itemX - 12), (float)(itemY - 10 - 2), 0xd1, 0x75, 0x19, 20);
                }
                if (showIcon == 1)
                {
                    g.DrawImage(GameForm.imgDataIcon2, (float)(iconX - 12 + 5), (float)(iconY - 10 - 2 + 4), 16 * (GameForm.KougeiGraph[GameForm.KougeiIndex] % 14), 16 * (GameForm.KougeiGraph[GameForm.KougeiIndex] / 14), 16, 16);
                }
                if (effect == 1)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)(X - 20), (float)(Y - 20), 0x44, 120, 0x29, 0x29);
                }
                else if (effect == 2)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)(X - 13), (float)(Y - 13), 110, 120, 0x1b, 0x1b);
                }
                else if (effect == 3)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)(X - 14), (float)(Y - 15), 0x8a, 120, 0x1c, 0x1f);
                }
                // EventAnimeMode 1 replaces the pose with 8, a single sprite drawn without
                // DrawHuman. The burst's second frame sets it below, after this test, so the
                // change shows from the next frame.
                if (GameForm.EventAnimeMode == 1)
                {
                    pose = 8;
                }
                if (pose == 0)
                {
                    // Poses 0 and 4 draw the figure with fixed body 20 instead of HumanBody; poses
                    // 1 to 3 use variant 0x16 and 5 to 7 variant 0x15, each paired with an extra
                    // imgEvent[0] sprite drawn before or after the figure.
                    GameForm.DrawHuman(g, humanX, humanY, GameForm.HumanFace[GameForm.HumanIndex], 20, 6);
                }
                else if (pose == 1)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)(humanX - 8), (float)(humanY + 1), 0, 0x56, 0x18, 0x1c);
                    GameForm.DrawHuman(g, humanX, humanY, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 0x16);
                }
                else if (pose == 2)
                {
                    GameForm.DrawHuman(g, humanX + 1, humanY, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 0x16);
                    g.DrawImage(GameForm.imgEvent[0], (float)(humanX + 1), (float)(humanY - 5), 0x18, 80, 15, 0x22);
                }
                else if (pose == 3)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)(humanX - 14), (float)((humanY + 13) + 2), 0x27, 100, 0x1d, 14);
                    GameForm.DrawHuman(g, humanX - 2, (humanY + 2), GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 0x16);
                }
                else if (pose == 4)
                {
                    GameForm.DrawHuman(g, humanX, humanY, GameForm.HumanFace[GameForm.HumanIndex], 20, 3);
                }
                else if (pose == 5)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)humanX, (float)(humanY + 1), 0, 120, 0x18, 0x1c);
                    GameForm.DrawHuman(g, humanX, humanY, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 0x15);
                }
                else if (pose == 6)
                {
                    GameForm.DrawHuman(g, humanX - 1, humanY, GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 0x15);
                    g.DrawImage(GameForm.imgEvent[0], (float)((humanX + 1) - 1), (float)(humanY - 5), 0x18, 0x72, 15, 0x22);
                }
                else if (pose == 7)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)((humanX - 1) + 2), (float)((humanY + 13) + 2), 0x27, 0x86, 0x1d, 14);
                    GameForm.DrawHuman(g, humanX + 2, (humanY + 2), GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex), 0x15);
                }
                else if (pose == 8)
                {
                    g.DrawImage(GameForm.imgEvent[0], (float)((humanX - 1) + 2), (float)(humanY - 3), 170, 0x7a, 0x12, 0x20);
                }
                // EventFukiTime is decremented here, once per call, so a value of 15 keeps the
                // bubble for 15 frames; the bubble is anchored to humanX, so it follows the
                // figure's current x.
                if (GameForm.EventFukiTime > 0)
                {
                    GameForm.EventFukiTime--;
                    GameForm.DrawFukidashi(g, humanX + 8, (humanY - 22) + 20, GameForm.EventFukiIndex, 0, 0);
                }
                // EventBomb counts frames once started, and the frame drawn is (EventBomb / 3) %
                // 6. It starts at 1 and is raised to 2 at once: values 3..5 draw frame 1, 6..8
                // frame 2 (which also sets EventAnimeMode), 9..11 frame 3, 12..14 frame 4, and
                // 15..17 nothing. At 19 it passes 0x12 and is reset to 0.
                if (GameForm.EventBomb > 0)
                {
                    GameForm.EventBomb++;
                    var bombFrame = 0;
                    bombFrame = (GameForm.EventBomb / 3) % 6;
                    if (bombFrame == 1)
                    {
                        g.DrawImage(GameForm.imgEvent[0], 111, (float)((iconY + 6) - 10), 0x44, 0x51, 0x17, 0x15);
                    }
                    if (bombFrame == 2)
                    {
                        g.DrawImage(GameForm.imgEvent[0], 99, (float)((iconY + 6) - 19), 0x5b, 0x51, 0x2f, 0x26);
                        GameForm.EventAnimeMode = 1;
                    }
                    if (bombFrame == 3)
                    {
                        g.DrawImage(GameForm.imgEvent[0], 0x69, (float)((iconY + 6) - 19), 0x8a, 0x51, 0x23, 0x25);
                    }
                    if (bombFrame == 4)
                    {
                        g.DrawImage(GameForm.imgEvent[0], 0x6b, (float)((iconY + 6) - 19), 0xae, 0x51, 30, 0x25);
                    }
                    if (GameForm.EventBomb > 0x12)
                    {
                        GameForm.EventBomb = 0;
                    }
                }
            }
            if (GameForm.ModeForm == 0x19)
            {
                // An empty EventCaption is replaced with the fixed title; otherwise the caption is
                // used as given.
                var caption = GameForm.EventCaption;
                if (caption.Equals(string.Empty))
                {
                    caption += "イベント";
                }
                GameForm.DrawWindow(g, 214, 176, 11, caption);
                GameForm.DrawBox(g, 20, 66, 220, 212);
                GameForm.DrawEvent(g, 30, 72, GameForm.EventGraphic);
                // When the dialogue has at most two pages ((KaiwaMax - 1) / 3 is at most 1) and a
                // yes/no choice is set (EventYesNo at least 0), 0x31 (49) is added each frame.
                // With the increment below, EventTextTime grows by 50 and the clip opens fully at
                // once.
                if (((GameForm.KaiwaMax - 1) / 3) <= 1)
                {
                    if (GameForm.EventYesNo >= 0)
                    {
                        GameForm.EventTextTime += 0x31;
                    }
                }
                GameForm.EventTextTime++;
                // The clip height grows 2 px per frame from y 158, and any value of 55 or more
                // becomes 60, so after 54 it jumps to the full 60 px and the lines appear from the
                // top down.
                p = GameForm.EventTextTime * 2;
                if (p >= 0x37)
                {
                    p = 60;
                }
                g.SetClip(20, 158, 200, p);
                var offsetY = 0;
                // Lines are centred vertically. On the last page with a choice no offset is used;
                // otherwise a page with one line gets offsetY 16 and one with two lines gets 8.
                // Pages hold three lines at KaiwaLine[KaiwaPage * 3 + i], and the last page is
                // (KaiwaMax - 1) / 3, for example 2 for KaiwaMax 7.
                if ((GameForm.KaiwaPage >= ((GameForm.KaiwaMax - 1) / 3)) && (GameForm.EventYesNo >= 0))
                {
                }
                else if ((GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + 1] == string.Empty) && (GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + 2] == string.Empty))
                {
                    offsetY = 16;
                }
                else if (GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + 2] == string.Empty)
                {
                    offsetY = 8;
                }
                // EventStringCenter 0 centres the block as a whole on x 120 using the widest of
                // its three lines, so the lines stay left-aligned with each other; any other value
                // centres each line alone with anchor 2.
                if (GameForm.EventStringCenter == 0)
                {
                    var maxWidth = 0;
                    for (var i = 0; i < 3; i++)
                    {
                        if (maxWidth < bririlinFont.StringWidth(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i]))
                        {
                            maxWidth = bririlinFont.StringWidth(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i]);
                        }
                    }
                    for (var i = 0; i < 3; i++)
                    {
                        g.SetColor(220, 240, 0xff);
                        // Each line is drawn twice, first in the light colour one pixel lower and
                        // then in the dark colour, which gives a shadow; line i sits at y 160 +
                        // 16i + offsetY.
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120 - (maxWidth / 2), 108 + ((16 * (4 + i)) + offsetY + 1) - 12);
                        g.SetColor(30, 70, 170);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120 - (maxWidth / 2), (108 + ((16 * (4 + i)) + offsetY)) - 12);
                    }
                }
                else
                {
                    for (var i = 0; i < 3; i++)
                    {
                        g.SetColor(220, 240, 0xff);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120, 108 + ((16 * (4 + i)) + offsetY + 1) - 12, 2);
                        g.SetColor(30, 70, 170);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120, 108 + ((16 * (4 + i)) + offsetY) - 12, 2);
                    }
                }
                // On the last page with a choice, EventYesNo 0 or 1 puts the highlight at x 70 or
                // 130, and touch codes 0xe0000 and 0xe0001 match them.
                if ((GameForm.KaiwaPage >= ((GameForm.KaiwaMax - 1) / 3)) && (GameForm.EventYesNo >= 0))
                {
                    g.SetColor(255, 177, 159);
                    g.FillRect(70 + (60 * GameForm.EventYesNo), 191, 40, 14);
                    GameView.AddTouch(g, 3, 70, 191, 40, 14, 0xe0000);
                    GameView.AddTouch(g, 3, 130, 191, 40, 14, 0xe0001);
                    g.DrawImage(GameForm.imgMain, ((108 + (60 * GameForm.EventYesNo)) - 1) + ((GameForm.KeyAnimeT / 6) % 2), 194, 66, 0, 16, 10);
                    g.SetColor(30, 30, 30);
                    g.DrawString("はい", 90, 192, 2);
                    g.DrawString("いいえ", 150, 192, 2);
                }
                else
                {
                    // Without a choice, a blinking continue marker appears once EventTextTime
                    // reaches 0x11 (17).
                    if ((GameForm.EventTextTime >= 0x11) && (((GameForm.KeyAnimeT / 8) % 2) == 0))
                    {
                        g.DrawImage(GameForm.imgMain, 208, 213, 60, 0, 6, 3);
                    }
                    GameView.AddTouch(2);
                }
                // Clearing the clip keeps the text reveal clip from cutting off whatever is drawn
                // after this screen.
                g.ClearClip();
            }
            // Same dialogue layout as the 0x19 screen; the only difference is that DrawEvent also
            // receives GameForm.RyokoBG.
            if (GameForm.ModeForm == 0x65)
            {
                var caption = GameForm.EventCaption;
                if (caption.Equals(string.Empty))
                {
                    caption += "イベント";
                }
                GameForm.DrawWindow(g, 214, 176, 11, caption);
                GameForm.DrawBox(g, 20, 66, 220, 212);
                GameForm.DrawEvent(g, 30, 72, GameForm.EventGraphic, GameForm.RyokoBG);
                if (((GameForm.KaiwaMax - 1) / 3) <= 1)
                {
                    if (GameForm.EventYesNo >= 0)
                    {
                        GameForm.EventTextTime += 0x31;
                    }
                }
                GameForm.EventTextTime++;
                // The same reveal applies here: the clip grows 2 px per frame and is set to 60
                // once the value reaches 55.
                p = GameForm.EventTextTime * 2;
                if (p >= 0x37)
                {
                    p = 60;
                }
                g.SetClip(20, 158, 200, p);
                var offsetY = 0;
                if ((GameForm.KaiwaPage >= ((GameForm.KaiwaMax - 1) / 3)) && (GameForm.EventYesNo >= 0))
                {
                }
                else if ((GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + 1] == string.Empty) && (GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + 2] == string.Empty))
                {
                    offsetY = 16;
                }
                else if (GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + 2] == string.Empty)
                {
                    offsetY = 8;
                }
                if (GameForm.EventStringCenter == 0)
                {
                    var maxWidth = 0;
                    for (var i = 0; i < 3; i++)
                    {
                        if (maxWidth < bririlinFont.StringWidth(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i]))
                        {
                            maxWidth = bririlinFont.StringWidth(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i]);
                        }
                    }
                    for (var i = 0; i < 3; i++)
                    {
                        g.SetColor(220, 240, 0xff);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120 - (maxWidth / 2), 108 + ((16 * (4 + i)) + offsetY + 1) - 12);
                        g.SetColor(30, 70, 170);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120 - (maxWidth / 2), (108 + ((16 * (4 + i)) + offsetY)) - 12);
                    }
                }
                else
                {
                    for (var i = 0; i < 3; i++)
                    {
                        g.SetColor(220, 240, 0xff);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120, 108 + ((16 * (4 + i)) + offsetY + 1) - 12, 2);
                        g.SetColor(30, 70, 170);
                        g.DrawString(GameForm.KaiwaLine[(GameForm.KaiwaPage * 3) + i], 120, 108 + ((16 * (4 + i)) + offsetY) - 12, 2);
                    }
                }
                // The yes/no highlight and touch codes 0xe0000 and 0xe0001 match the 0x19 screen,
                // so input handling for the two dialogues can be shared.
                if ((GameForm.KaiwaPage >= ((GameForm.KaiwaMax - 1) / 3)) && (GameForm.EventYesNo >= 0))
                {
                    g.SetColor(255, 177, 159);
                    g.FillRect(70 + (60 * GameForm.EventYesNo), 191, 40, 14);
                    GameView.AddTouch(g, 3, 70, 191, 40, 14, 0xe0000);
                    GameView.AddTouch(g, 3, 130, 191, 40, 14, 0xe0001);
                    g.DrawImage(GameForm.imgMain, ((108 + (60 * GameForm.EventYesNo)) - 1) + ((GameForm.KeyAnimeT / 6) % 2), 194, 66, 0, 16, 10);
                    g.SetColor(30, 30, 30);
                    g.DrawString("はい", 90, 192, 2);
                    g.DrawString("いいえ", 150, 192, 2);
                }
                else
                {
                    if ((GameForm.EventTextTime >= 0x11) && (((GameForm.KeyAnimeT / 8) % 2) == 0))
                    {
                        g.DrawImage(GameForm.imgMain, 208, 213, 60, 0, 6, 3);
                    }
                    GameView.AddTouch(2);
                }
                g.ClearClip();
            }
        }
    }
}
