/*
 * Draws one frame of the sub-screen overlay, choosing each part from GameForm.ModeMenu and
 * GameForm.ModeForm: a five-entry side menu, a bottom status bar with a research banner, a paged
 * two-column building grid, a paged research list with messages, and a menu drawn through
 * DrawMenu. Each part switches the Graphics origin to (0,0) to draw in screen coordinates and then
 * restores the saved origin. Alongside drawing, it registers touch areas through GameView.AddTouch
 * and updates shared state in GameForm: the MenuTime counters that grow panels over three frames,
 * List and ListMax rebuilt from the building tables, and FormPageMax. The side-menu part runs
 * first because it computes TSubMenuX and TSubMenuY, which the ModeForm 6 menu uses for its
 * position. The select_ and scrollValue_ fields are resynced from the cursor and page on every
 * frame.
 */
using bririlin.unity.surface;
using bririlin.unity.ui;
using surface;

/// <summary>
/// サブ画面のデザインと制御の処理
/// </summary>
namespace form
{
    public partial class SubForm : MyFormBase
    {
        /// <summary>
        /// サブ画面の描画
        /// </summary>
        /// <param name="g">Graphics</param>
        private void _draw2(Graphics g)
        {
            int i;
            int rest;
            // num3 and panelY serve as the x and y anchors of whichever panel is being drawn. Each
            // block below assigns them again before use, and the research list later reuses num3
            // as a plain loop counter.
            int num3;
            int panelY;
            Font typeFont = g.GetFont(null);
            // Drawing starts with no clip rectangle, so a clip left over from earlier drawing
            // cannot cut off the overlay.
            g.ClearClip();
            int originX = g.GetOriginX();
            int originY = g.GetOriginY();
            g.SetOrigin(0, 0);
            // These stay 0 unless the side menu is open. The ModeForm 6 menu at the end reads
            // them, so it lands at the top-left corner when ModeMenu is not 1.
            TSubMenuX = 0;
            TSubMenuY = 0;
            if (GameForm.ModeMenu == 1)
            {
                string[] menuLabels = new string[] { "建築", "行政", "経済", "情報", "ｼｽﾃﾑ" };
                // MenuTime[0] counts draw calls up to a cap of 3. Widths below are multiplied by
                // MenuTime[0]/3, so the menu grows to one third, two thirds and then full width
                // over three frames.
                GameForm.MenuTime[0]++;
                if (GameForm.MenuTime[0] > 3)
                {
                    GameForm.MenuTime[0] = 3;
                }
                num3 = 6;
                panelY = 0x1c;
                // menuScale is 130, so each entry is (64*130)/100 = 83 pixels wide on screen. At
                // MenuTime[0] = 1 that gives 83/3 = 27 pixels, then 55, then 83.
                int menuScale = 180 - 0x32;
                // Draws a background strip 37 pixels wide from y = 25 down to the bottom of the
                // game area, stretched from a 37x235 source region.
                g.DrawScaledImage(
                    GameForm.imgInterface2,
                    0f,
                    25f,
                    37f,
                    (float)(view_.GetGameHeight() - 25),
                    0,
                    0,
                    0x25,
                    0xeb);
                canvas_.SetLinearFilterEnable(false);
                GameView.AddTouch(4, 0x16, TouchOption.Create(2));
                for (i = 0; i < menuLabels.Length; i++)
                {
                    // Entries are stacked every 26 pixels starting at y = 28. Each gets a touch
                    // area 83 wide and 27 high whose value ORs the entry index into the low bits
                    // of 0xc0000.
                    GameView.AddTouch(g, 8, (num3 + 1), (panelY + (0x1a * i)), ((0x40 * menuScale) / 100), 0x1b, (0xc0000 | i));
                    // The first entry uses a 24-pixel-high source slice starting at y = 65, the
                    // last a 22-pixel slice at y = 67, and the middle ones 21-pixel slices, so the
                    // top and bottom caps differ from the body. Adding 25 to the source y picks
                    // the alternate look for the entry at MenuSubY.
                    if (i == 0)
                    {
                        g.DrawScaledImage(
                            GameForm.imgInterface0,
                            (num3 + 1),
                            (panelY + 1) + (0x1a * i),
                            (((0x40 * menuScale) / 100) * GameForm.MenuTime[0]) / 3,
                            27f,
                            0xb0,
                            0x41 + ((i == GameForm.MenuSubY) ? 0x19 : 0),
                            (0x40 * GameForm.MenuTime[0]) / 3,
                            0x18);
                    }
                    else if (i == (menuLabels.Length - 1))
                    {
                        g.DrawScaledImage(
                            GameForm.imgInterface0,
                            (num3 + 1),
                            (panelY + 1) + (0x1a * i),
                            (((0x40 * menuScale) / 100) * GameForm.MenuTime[0]) / 3,
                            27f,
                            0xb0,
                            0x43 + ((i == GameForm.MenuSubY) ? 0x19 : 0),
                            (0x40 * GameForm.MenuTime[0]) / 3,
                            0x16);
                    }
                    else
                    {
                        g.DrawScaledImage(
                            GameForm.imgInterface0,
                            (num3 + 1),
                            (panelY + 1) + (0x1a * i),
                            (((0x40 * menuScale) / 100) * GameForm.MenuTime[0]) / 3,
                            26f,
                            0xb0,
                            0x43 + ((i == GameForm.MenuSubY) ? 0x19 : 0),
                            (0x40 * GameForm.MenuTime[0]) / 3,
                            0x15);
                    }
                    // Every entry after the first gets a one-pixel divider on its top edge, at
                    // panelY + 26*i.
                    if (i > 0)
                    {
                        g.DrawScaledImage(
                            GameForm.imgInterface0,
                            (num3 + 1),
                            panelY + (0x1a * i),
                            (((0x40 * menuScale) / 100) * GameForm.MenuTime[0]) / 3,
                            1f,
                            0x25,
                            0x59,
                            (0x40 * GameForm.MenuTime[0]) / 3,
                            1);
                    }
                }
                // These store the right edge of the menu (6 + 83 - 1 = 88) and the top of the
                // selected entry minus one (for example, MenuSubY 2 gives 28 + 52 - 1 = 79). The
                // ModeForm 6 menu opens from this point.
                TSubMenuX = (num3 + ((0x40 * menuScale) / 100)) - 1;
                TSubMenuY = (panelY + (0x1a * GameForm.MenuSubY)) - 1;
                canvas_.SetLinearFilterEnable((apdat_.save_.ints[3] == 1));
                for (i = 0; i < menuLabels.Length; i++)
                {
                    // Each icon is a 16x16 cell taken from imgMain at source x = 16*i, so the
                    // icons must sit in label order in that image.
                    g.DrawScaledImage(
                        GameForm.imgMain,
                        (num3 + 4) + 3,
                        ((panelY + 5) + (0x1a * i)) + 1,
                        16f,
                        16f,
                        16 * i,
                        0x36,
                        16,
                        16);
                    // The selected label is drawn in a light color and the others in dark brown.
                    // The color is set on each pass because the drawing calls share one current
                    // color.
                    if (GameForm.MenuSubY == i)
                    {
                        g.SetColor(0xf2, 0xf1, 0xef);
                    }
                    else
                    {
                        g.SetColor(60, 40, 10);
                    }
                    // The offsets reduce to x = 45 and y = 37 + 26*i, which places each label to
                    // the right of its icon and on the same 26-pixel rows as the tiles.
                    g.DrawString(LF("11,+14,,2"), menuLabels[i], (float)(((((num3 + 5) + 0x17) - 0x12) + 6) + 13 + 10), (float)((((panelY - 0x19) + 0x2a) + 1) + (0x1a * i) - 12 + 3));
                    // A marker is drawn beside any entry whose MenuNew flag equals 1. Any other
                    // value draws nothing.
                    if (GameForm.MenuNew[i] == 1)
                    {
                        g.DrawImage(GameForm.imgMain, (float)((num3 + 0x17) - 0x12) - 3, (float)(((panelY - 0x19) + 0x2a) + (0x1a * i)) - 11, 0x49, 0x9d, 0x13, 10);
                    }
                }
            }
            g.SetOrigin(originX, originY);
            // The status bar is shown for ModeForm 0 only while the side menu is open, and always
            // for ModeForm 8, 0x11 and 0x13.
            if (((GameForm.ModeForm == 0) && (GameForm.ModeMenu == 1)) || ((GameForm.ModeForm == 8) || (GameForm.ModeForm == 0x11)) || (GameForm.ModeForm == 0x13))
            {
                originX = g.GetOriginX();
                originY = g.GetOriginY();
                g.SetOrigin(0, 0);
                int researching = -1;
                // The loop runs to the end without breaking, so researching ends as the highest
                // building index whose KentikuTimeKenkyu is above 0, or stays -1.
                for (i = 0; i < GameForm.KentikuMax; i++)
                {
                    if (GameForm.KentikuTimeKenkyu[i] > 0)
                    {
                        researching = i;
                    }
                }
                if (researching > 0)
                {
                    // The banner is anchored from the right edge. For example, a game width of 320
                    // with no side area gives bannerX = 160, and the 151-pixel-wide strip starts
                    // at x = 169.
                    int bannerX = ((view_.GetGameWidth() - 240) - view_.GetSideSoftWidth()) + 80;
                    int bannerY = 60;
                    g.DrawScaledImage(GameForm.imgInterface0, (bannerX + 9), bannerY, 151f, 20f, 0, 0x1a, 240, 20);
                    g.DrawImage(GameForm.imgDataIcon, (float)((bannerX + 9) + 6), (float)(bannerY + 3), 0x27, 0x49, 15, 15);
                    g.SetColor(30, 30, 30);
                    g.DrawString(LT("<0>研究", LT(GameForm.KentikuName[researching])), (float)((bannerX + 9) + 0x1c), (float)(((bannerY + 16) - 12) + 1));
                    // Progress is integer percent: time * 100 / KentikuMaxKenkyu. For example, 30
                    // of 120 shows 25%, and the division rounds down.
                    g.DrawString((GameForm.KentikuTimeKenkyu[researching] * 100) / GameForm.KentikuMaxKenkyu + "%", (float)((bannerX + 0xa2) - 10), (float)(((bannerY + 16) - 12) + 1), 4);
                }
                // The bar height is 21*MenuTime[0]/3, giving 7, 14 and then 21 pixels, so it
                // slides up with the side menu. The width is the game width run through ClampMin
                // against 240 plus both side widths, minus both side widths.
                g.DrawScaledImage(
                    GameForm.imgInterface0,
                    (float)view_.GetSideSoftWidth(),
                    (float)(view_.GetGameHeight() - 0x15),
                    (float)(main.AppData.ClampMin(view_.GetGameWidth(), 240 + (view_.GetSideSoftWidth() * 2)) - (view_.GetSideSoftWidth() * 2)),
                    (float)((0x15 * GameForm.MenuTime[0]) / 3),
                    0,
                    0x19,
                    0xf0,
                    (0x15 * GameForm.MenuTime[0]) / 3);
                g.SetColor(0x3c, 100, 200);
                g.DrawString("総石高", (float)(view_.GetSideSoftWidth() + 10), (float)(((view_.GetGameHeight() - 4) + 1) - 12));
                // When Jp() is false the number shifts 20 pixels to the right.
                GameForm.DrawYen(g, ((view_.GetSideSoftWidth() + 10) + 0x30) + (!Jp() ? 20 : 0), (view_.GetGameHeight() - 4) - 10, GameForm.TownKokudaka, 0, 0, 3);
                g.SetColor(0x3c, 100, 200);
                g.DrawString("全国ﾗﾝｷﾝｸﾞ", (float)((view_.GetGameWidth() - view_.GetSideSoftWidth()) - 100), (float)(((view_.GetGameHeight() - 4) + 1) - 12));
                // Only ranks of 100 or better are shown as a number. Anything larger shows the
                // placeholder text instead.
                if (GameForm.TownRank[0] <= 100)
                {
                    g.DrawString(LT("<0>位", (long)GameForm.TownRank[0]), (float)((view_.GetGameWidth() - view_.GetSideSoftWidth()) - 10), (float)(((view_.GetGameHeight() - 4) + 1) - 12), 4);
                }
                else
                {
                    g.DrawString(LT("--位"), (float)((view_.GetGameWidth() - view_.GetSideSoftWidth()) - 10), (float)(((view_.GetGameHeight() - 4) + 1) - 12), 4);
                }
                if (GameForm.ModeForm == 0)
                {
                    // The research-point panel is placed relative to the bottom-right corner: x =
                    // width - 240 - side + 78 and y = height - 240 + 173.
                    num3 = ((view_.GetGameWidth() - 240) - view_.GetSideSoftWidth()) + 0x4e;
                    panelY = (view_.GetGameHeight() - 240) + 0xad;
                    g.DrawImage(GameForm.imgInterface0, (float)num3, (float)panelY, 0, 110, 0x9f, 0x2b);
                    // The four point types form a 2x2 grid: i%2 picks the column (78 pixels apart)
                    // and i/2 picks the row (21 pixels apart). The icon for type i is the
                    // 16-pixel-wide cell at source x = 16*i.
                    for (i = 0; i < 4; i++)
                    {
                        g.DrawImage(GameForm.imgDataIcon, (float)((num3 + 6) + ((i % 2) * 0x4e)), (float)((panelY + 4) + ((i / 2) * 0x15)), 16 * i, 0x11, 16, 15);
                        g.SetColor(0x33, 0x1a, 0x59);
                        g.DrawString(LF("11,-1,+1"), GameForm.KenkyuName[i], (float)((num3 + 0x19) + ((i % 2) * 0x4e)), (float)(((panelY + 0x11) + ((i / 2) * 0x15)) - 12));
                        GameForm.DrawYen(g, (num3 + 0x4a) + ((i % 2) * 0x4e), ((panelY + 0x11) + ((i / 2) * 0x15)) - 10, GameForm.KenkyuPoint[i], 0, 1, 1);
                    }
                }
                g.SetOrigin(originX, originY);
            }
            if (GameForm.ModeMenu == 1)
            {
                originX = g.GetOriginX();
                originY = g.GetOriginY();
                g.SetOrigin(0, 0);
                // The side-menu cursor uses num3 = 8 rather than the 6 used for the tiles, so the
                // arrow is positioned from its own base.
                num3 = 8;
                panelY = 0x1c;
                if (GameForm.ModeForm == 0)
                {
                    // The arrow sits at x = 80 or 81, switching every 6 ticks of KeyAnimeT, on the
                    // row y = 36 + 26*MenuSubY of the selected entry.
                    g.DrawImage(
                        GameForm.imgMain,
                        ((num3 + 3) + 40) + (GameForm.KeyAnimeT / 6) % 2 + 29,
                        (panelY + 8) + (0x1a * GameForm.MenuSubY),
                        0x42,
                        0,
                        16,
                        10);
                }
                g.SetOrigin(originX, originY);
            }
            g.SetColor(0, 0xff, 0);
            if (GameForm.ModeForm == 1)
            {
                num3 = 50;
                panelY = 0x1d;
                int cellWidth = 0x40;
                int cellHeight = 0x30;
                // The grid cells grow with their own counter, MenuTime[1], while the outer frame
                // below scales with MenuTime[0]. Each counter is capped at 3 separately.
                GameForm.MenuTime[1]++;
                if (GameForm.MenuTime[1] > 3)
                {
                    GameForm.MenuTime[1] = 3;
                }
                // List is rebuilt on every frame. It holds the indices of buildings whose
                // KentikuEnabled is at least 3 and whose KentikuFormX matches the selected tab
                // FormX, in index order.
                GameForm.ListMax = 0;
                for (i = 0; i < GameForm.KentikuMax; i++)
                {
                    if ((GameForm.KentikuEnabled[i] >= 3) && (GameForm.KentikuFormX[i] == GameForm.FormX))
                    {
                        GameForm.List[GameForm.ListMax++] = i;
                    }
                }
                GameForm.FormPageMax = 0;
                // Six cells are visible and each page step scrolls one row of two. For example,
                // ListMax 9 gives (9-6)/2 + 9%2 = 2, ListMax 8 gives 1, and 6 or fewer gives 0.
                if (GameForm.ListMax > 6)
                {
                    GameForm.FormPageMax = ((GameForm.ListMax - 6) / 2) + (GameForm.ListMax % 2);
                }
                // The six cells form two columns and three rows. i%2 is the column (69-pixel
                // pitch) and i/2 is the row (52-pixel pitch). The item shown in cell i is
                // List[FormPageNow*2 + i].
                for (i = 0; i < 6; i++)
                {
                    int alpha = 180;
                    // The cell under the cursor, StatusY*2 + StatusX, gets a light-blue fill and
                    // the other cells a near-white fill.
                    if (i == ((GameForm.StatusY * 2) + GameForm.StatusX))
                    {
                        g.SetColor(Graphics.GetColorOfRGB(0x80, 0xe8, 0xff));
                    }
                    else
                    {
                        g.SetColor(Graphics.GetColorOfRGB(0xf7, 0xf7, 0xf7));
                    }
                    // The fill is blended at 180 against 75, and the mode is set back right after
                    // the fill, so the outlines drawn next are not blended.
                    g.SetRenderMode(1, alpha, 0xff - alpha);
                    g.FillRect(
                        (num3 + 3) + ((cellWidth + 5) * (i % 2)),
                        (((panelY - 24) + 0x2e) + 1) + ((cellHeight + 4) * (i / 2)),
                        ((cellWidth + 4) * GameForm.MenuTime[1]) / 3,
                        ((cellHeight + 3) * GameForm.MenuTime[1]) / 3);
                    g.SetRenderMode(0, 0xff, 0);
                    g.SetColor(0xac, 0xb1, 0x19);
                    g.DrawRect(
                        (num3 + 2) + ((cellWidth + 5) * (i % 2)),
                        ((panelY - 24) + 0x2e) + ((cellHeight + 4) * (i / 2)),
                        ((cellWidth + 5) * GameForm.MenuTime[1]) / 3,
                        ((cellHeight + 4) * GameForm.MenuTime[1]) / 3);
                    g.SetColor(0x3d, 0x4e, 0x2a);
                    // The inner outline of the bottom row is one pixel taller than in the two rows
                    // above it.
                    if ((i / 2) < 2)
                    {
                        g.DrawRect(
                            (num3 + 3) + ((cellWidth + 5) * (i % 2)),
                            ((panelY - 24) + 0x2f) + ((cellHeight + 4) * (i / 2)),
                            ((cellWidth + 3) * GameForm.MenuTime[1]) / 3,
                            ((cellHeight + 2) * GameForm.MenuTime[1]) / 3);
                    }
                    else
                    {
                        g.DrawRect(
                            (num3 + 3) + ((cellWidth + 5) * (i % 2)),
                            ((panelY - 24) + 0x2f) + ((cellHeight + 4) * (i / 2)),
                            ((cellWidth + 3) * GameForm.MenuTime[1]) / 3,
                            ((cellHeight + 3) * GameForm.MenuTime[1]) / 3);
                    }
                    g.SetColor(0x6a, 0x87, 0x49);
                    g.DrawRect(
                        (num3 + 4) + ((cellWidth + 5) * (i % 2)),
                        ((panelY - 24) + 0x30) + ((cellHeight + 4) * (i / 2)),
                        ((cellWidth + 1) * GameForm.MenuTime[1]) / 3,
                        ((cellHeight + 1) * GameForm.MenuTime[1]) / 3);
                    // Only cells that hold an item get the larger touch area, clipping and
                    // preview. Empty cells still get a plain touch area in the else branch.
                    if (GameForm.ListMax > ((GameForm.FormPageNow * 2) + i))
                    {
                        GameView.AddTouch(
                            g,
                            11,
                            (num3 + 5) + ((cellWidth + 5) * (i % 2)) - 1,
                            (((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) - 1,
                            cellWidth + 2,
                            cellHeight + 2,
                            0x20000 | ((scrollValue_ * 2) + i),
                            TouchOption.Create(16).Margin(0, 0, 0, 0));
                        g.SetClip(
                            (num3 + 5) + ((cellWidth + 5) * (i % 2)),
                            ((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2)),
                            (cellWidth * GameForm.MenuTime[1]) / 3,
                            (cellHeight * GameForm.MenuTime[1]) / 3);
                        // When KentikuGraph is zero or above, or is one of -5, -6, -8, -9 or -15,
                        // the preview is drawn by DrawBillSample. The other negative values have
                        // their own branches below, and any remaining value falls back to the
                        // building name as text.
                        if ((((((GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] >= 0) ||
                            (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -5)) ||
                            ((GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -6) ||
                            (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -8))) ||
                            (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -9)) ||
                            (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -15)))
                        {
                            // For entries whose KentikuPoint is 0x2f, the sample drawn is the
                            // building stored in KentikuPointIndex[0x18], and an extra 43x21 image
                            // from imgMain is laid on top.
                            if (GameForm.KentikuPoint[GameForm.List[(GameForm.FormPageNow * 2) + i]] == 0x2f)
                            {
                                GameForm.DrawBillSample(
                                    g,
                                    (((num3 + 5) + ((cellWidth + 5) * (i % 2))) + 2) - GameForm.KentikuZX[(int)GameForm.KentikuPointIndex[0x18]],
                                    ((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 12 + 8) - GameForm.KentikuZY[(int)GameForm.KentikuPointIndex[0x18]],
                                    (int)GameForm.KentikuPointIndex[0x18]);
                                g.DrawImage(
                                    GameForm.imgMain,
                                    (((num3 + 5) + ((cellWidth + 5) * (i % 2))) + 8),
                                    ((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 12) + 15) + 3),
                                    0,
                                    0x46,
                                    0x2b,
                                    0x15);
                            }
                            else
                            {
                                // The sample is moved left and up by the building's KentikuZX and
                                // KentikuZY, so its anchor point lands at a fixed spot in the
                                // cell.
                                GameForm.DrawBillSample(
                                    g,
                                    (((num3 + 5) + ((cellWidth + 5) * (i % 2))) + 2) - GameForm.KentikuZX[GameForm.List[(GameForm.FormPageNow * 2) + i]],
                                    ((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 12 + 8) - GameForm.KentikuZY[GameForm.List[(GameForm.FormPageNow * 2) + i]],
                                    GameForm.List[(GameForm.FormPageNow * 2) + i]);
                            }
                        }
                        else if (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -2)
                        {
                            g.DrawImage(
                                GameForm.imgRoad[0],
                                (float)((num3 + 7) + ((cellWidth + 5) * (i % 2))),
                                (float)((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 0x30) - 2) - 30),
                                60,
                                0x3a,
                                60,
                                0x1d);
                        }
                        else if (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -3)
                        {
                            g.DrawImage(
                                GameForm.imgRoad[1],
                                (float)((num3 + 7) + ((cellWidth + 5) * (i % 2))),
                                (float)((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 0x30) - 2) - 30),
                                60,
                                0,
                                60,
                                0x1d);
                        }
                        else if (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -12)
                        {
                            // Types -12, -13 and -14 draw from different sheets but work the same
                            // way. The source position comes from KentikuShort, the size from
                            // KentikuHX and KentikuHY, and subtracting KentikuHY keeps the
                            // sprite's bottom edge on the cell's baseline.
                            g.DrawImage(
                                GameForm.imgSeason,
                                (float)((num3 + 7) + ((cellWidth + 5) * (i % 2))),
                                (float)((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 0x30) - 2) - GameForm.KentikuHY[GameForm.List[(GameForm.FormPageNow * 2) + i]]),
                                (int)GameForm.KentikuShort[GameForm.List[(GameForm.FormPageNow * 2) + i]][0],
                                (int)GameForm.KentikuShort[GameForm.List[(GameForm.FormPageNow * 2) + i]][1],
                                GameForm.KentikuHX[GameForm.List[(GameForm.FormPageNow * 2) + i]],
                                GameForm.KentikuHY[GameForm.List[(GameForm.FormPageNow * 2) + i]]);
                        }
                        else if (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -13)
                        {
                            g.DrawImage(
                                GameForm.imgBill[13],
                                (float)((num3 + 7) + ((cellWidth + 5) * (i % 2))),
                                (float)((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 0x30) - 2) - GameForm.KentikuHY[GameForm.List[(GameForm.FormPageNow * 2) + i]]),
                                (int)GameForm.KentikuShort[GameForm.List[(GameForm.FormPageNow * 2) + i]][0],
                                (int)GameForm.KentikuShort[GameForm.List[(GameForm.FormPageNow * 2) + i]][1],
                                GameForm.KentikuHX[GameForm.List[(GameForm.FormPageNow * 2) + i]],
                                GameForm.KentikuHY[GameForm.List[(GameForm.FormPageNow * 2) + i]]);
                        }
                        else if (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -14)
                        {
                            g.DrawImage(
                                GameForm.imgSeasonB,
                                (float)((num3 + 7) + ((cellWidth + 5) * (i % 2))),
                                (float)((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 0x30) - 2) - GameForm.KentikuHY[GameForm.List[(GameForm.FormPageNow * 2) + i]]),
                                (int)GameForm.KentikuShort[GameForm.List[(GameForm.FormPageNow * 2) + i]][0],
                                (int)GameForm.KentikuShort[GameForm.List[(GameForm.FormPageNow * 2) + i]][1],
                                GameForm.KentikuHX[GameForm.List[(GameForm.FormPageNow * 2) + i]],
                                GameForm.KentikuHY[GameForm.List[(GameForm.FormPageNow * 2) + i]]);
                        }
                        else if (GameForm.KentikuGraph[GameForm.List[(GameForm.FormPageNow * 2) + i]] == -18)
                        {
                            g.DrawImage(
                                GameForm.imgBill[30],
                                (float)((num3 + 7) + ((cellWidth + 5) * (i % 2))),
                                (float)(((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 0x30) - 2) - 30) - 8),
                                180,
                                0,
                                60,
                                0x25);
                        }
                        else
                        {
                            g.SetColor(0x15, 0x1a, 0x3b);
                            g.DrawString(GameForm.KentikuName[GameForm.List[(GameForm.FormPageNow * 2) + i]], (float)(((num3 + 6) + ((cellWidth + 5) * (i % 2))) + 6), (float)(((((panelY - 24) + 0x30) + ((cellHeight + 4) * (i / 2))) + 30) - 12));
                        }
                        if (GameForm.KentikuBillMax[GameForm.List[(GameForm.FormPageNow * 2) + i]] >= 0)
                        {
                            // rest is KentikuBillMax minus the KaishaPListMax entry chosen by this
                            // building's KentikuPoint. For example, a maximum of 5 with 2 already
                            // used shows 3. A negative KentikuBillMax skips this number.
                            rest = GameForm.KentikuBillMax[GameForm.List[(GameForm.FormPageNow * 2) + i]] - GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[(GameForm.FormPageNow * 2) + i]]];
                            g.DrawImage(
                                GameForm.imgNum,
                                (float)(((((num3 + 7) + ((cellWidth + 5) * (i % 2))) + 59) - 4) - 20),
                                (float)(((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 5) + 30) + 4) - 2),
                                0x6c,
                                0,
                                9,
                                10);
                            GameForm.DrawYen(
                                g,
                                ((num3 + 7) + ((cellWidth + 5) * (i % 2))) + 59,
                                ((((((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2))) + 5) + 30) + 4) - 2,
                                rest,
                                0,
                                1,
                                0);
                        }
                        // The marker appears only when KentikuMode is at least 2 and the
                        // KaishaPListMax entry is 0. Its frame switches between source x 0 and 23
                        // every 15 ticks of KeyAnimeT.
                        if ((GameForm.KentikuMode[GameForm.List[(GameForm.FormPageNow * 2) + i]] >= 2) && (GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[(GameForm.FormPageNow * 2) + i]]] == 0))
                        {
                            g.DrawImage(
                                GameForm.imgMain,
                                ((num3 + 6) + ((cellWidth + 5) * (i % 2))) + 2,
                                (panelY + ((cellHeight + 4) * (i / 2))) + 0x1a,
                                0 + (0x17 * ((GameForm.KeyAnimeT / 15) % 2)),
                                10,
                                0x17,
                                12);
                        }
                        g.ClearClip();
                    }
                    else
                    {
                        GameView.AddTouch(
                            g,
                            11,
                            (num3 + 5) + ((cellWidth + 5) * (i % 2)),
                            ((panelY - 24) + 0x31) + ((cellHeight + 4) * (i / 2)),
                            cellWidth,
                            cellHeight,
                            0x20000 | ((scrollValue_ * 2) + i),
                            TouchOption.Create().Margin(0, 0, 0, 0));
                    }
                }
                g.SetColor(0x3e, 0x53, 0x2a);
                // The outer frame is drawn as three nested rectangles plus a one-pixel left edge.
                // All of them scale with MenuTime[0], not with the MenuTime[1] counter used by the
                // cells.
                g.DrawRect(
                    num3 - 1,
                    panelY + 0x16,
                    (((cellWidth * 2) + 0x13) + 1) * GameForm.MenuTime[0] / 3,
                    (((((cellHeight + 4) * 3) + 24) - 22) + 1) * GameForm.MenuTime[0] / 3);
                g.SetColor(0xac, 0xb1, 0x19);
                g.DrawRect(
                    num3 + 1,
                    (panelY + 1) + 1,
                    (((cellWidth * 2) + 0x12) - 2) * GameForm.MenuTime[0] / 3,
                    (((((cellHeight + 4) * 3) + 0x18) - 2) * GameForm.MenuTime[0]) / 3 - 1);
                g.SetColor(0xaf, 0x8b, 30);
                g.DrawRect(
                    num3,
                    panelY + 1,
                    ((cellWidth * 2) + 0x12) * GameForm.MenuTime[0] / 3,
                    ((((cellHeight + 4) * 3) + 0x18) * GameForm.MenuTime[0]) / 3 - 1);
                g.SetColor(0x85, 0x67, 0x16);
                g.FillRect(num3, panelY + 1, 1f, (((((cellHeight + 4) * 3) + 0x18) + 1) - 2) * GameForm.MenuTime[0] / 3);
                g.DrawImage(GameForm.imgInterface0, (float)(num3 - 1), (float)panelY, 0, 0x41, 0x95, 0x17);
                g.DrawImage(GameForm.imgInterface0, (float)((num3 - 1) + 4), (float)(panelY + 2), 0x34, 0x43, 0x2c, 0x13);
                g.DrawImage(GameForm.imgInterface0, (float)((num3 - 1) + 0x62), (float)panelY, 50, 0x41, 0x33, 0x17);
                // The highlighted tab graphic is drawn 48 pixels further right for each step of
                // FormX (0 to 2), over the plain tab strip drawn just before it.
                g.DrawImage(GameForm.imgInterface0, (float)(((num3 + 4) + (0x30 * GameForm.FormX)) - 1), (float)(panelY + 2), 4, 0x43, 0x2c, 0x13);
                for (i = 0; i < 3; i++)
                {
                    // Three tab touch areas, 49 pixels wide, are placed side by side. The value
                    // ORs the tab index into 0x50000.
                    GameView.AddTouch(g, 3, (num3 + 1) + (0x31 * i), panelY + 1, 0x31, 20, 0x50000 | i, TouchOption.Create().Margin(2, 2, 30, 0));
                }
                // Each tab label resets to dark brown and switches to the light color only when it
                // matches FormX, so exactly one label is highlighted.
                g.SetColor(0x3d, 40, 10);
                if (GameForm.FormX == 0)
                {
                    g.SetColor(0xf2, 0xf1, 0xef);
                }
                g.DrawString(LF("11,,+1"), "環境", (float)(num3 + 13), (float)(((panelY - 24) + 41) - 12));
                g.SetColor(0x3d, 40, 10);
                if (GameForm.FormX == 1)
                {
                    g.SetColor(0xf2, 0xf1, 0xef);
                }
                g.DrawString(LF("11,,+1"), "生活", (float)((num3 + 13) + 0x30), (float)(((panelY - 24) + 41) - 12));
                g.SetColor(0x3d, 40, 10);
                if (GameForm.FormX == 2)
                {
                    g.SetColor(0xf2, 0xf1, 0xef);
                }
                g.DrawString(LF("11,,+1"), "施設", (float)((num3 + 13) + 0x60), (float)(((panelY - 24) + 41) - 12));
                // The left and right page arrows move outward by (loopCounter_ % 20) / 5, which
                // cycles through 0 to 3 pixels.
                GameView.AddTouch(g, 0x12, (num3 - 1) - ((loopCounter_ % 0x14) / 5), panelY + 10, apdat_.resCom_.seb[0], 3, 16, TouchOption.Create().Margin(0x14, 5, 0x14, 5));
                GameView.AddTouch(g, 0x12, ((num3 - 1) + 0x93) + ((loopCounter_ % 0x14) / 5), panelY + 10, apdat_.resCom_.seb[0], 1, 0x12, TouchOption.Create().Margin(5, 20, 0x14, 5));
                originX = g.GetOriginX();
                originY = g.GetOriginY();
                g.SetOrigin(0, 0);
                g.DrawScaledImage(
                    GameForm.imgInterface0,
                    (float)view_.GetSideSoftWidth(),
                    (float)(view_.GetGameHeight() - 0x15),
                    (float)(main.AppData.ClampMin(view_.GetGameWidth(), 240 + (view_.GetSideSoftWidth() * 2)) - (view_.GetSideSoftWidth() * 2)),
                    (float)((0x15 * GameForm.MenuTime[1]) / 3),
                    0,
                    0x19,
                    0xf0,
                    (0x15 * GameForm.MenuTime[1]) / 3);
                g.SetColor(0x33, 0x1a, 0x59);
                // The cursor can rest on an empty cell, so the name bar is filled only when the
                // item index FormPageNow*2 + StatusY*2 + StatusX is below ListMax.
                if (GameForm.ListMax > (((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX))
                {
                    // A KentikuAisyo value of 5 or less adds a 15x15 icon at source x = 131 +
                    // 15*value and moves the name right to make room. Larger values show the name
                    // alone.
                    if (GameForm.KentikuAisyo[GameForm.List[((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX]] <= 5)
                    {
                        g.DrawString(
                            GameForm.KentikuName[GameForm.List[((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX]],
                            (float)((view_.GetSideSoftWidth() + 6) + 0x15),
                            (float)(((view_.GetGameHeight() - 0x11) + 13) - 12));
                        g.DrawImage(
                            GameForm.imgMain,
                            (float)(view_.GetSideSoftWidth() + 8),
                            (float)(((view_.GetGameHeight() - 4) - 14) + 1),
                            0x83 + (15 * GameForm.KentikuAisyo[GameForm.List[((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX]]),
                            0x46,
                            15,
                            15);
                    }
                    else
                    {
                        g.DrawString(
                            GameForm.KentikuName[GameForm.List[((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX]],
                            (float)((view_.GetSideSoftWidth() + 8) + 4),
                            (float)(((view_.GetGameHeight() - 0x11) + 13) - 12));
                    }
                    // The cost is right-aligned at the far end of the bar and shown only when
                    // KentikuHiyou_ returns a value above 0.
                    if (GameForm.KentikuHiyou_(GameForm.List[((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX]) > 0)
                    {
                        g.DrawString(
                            YEN("両", (long)GameForm.KentikuHiyou_(GameForm.List[((GameForm.FormPageNow * 2) + (GameForm.StatusY * 2)) + GameForm.StatusX])),
                            (float)((view_.GetGameWidth() - view_.GetSideSoftWidth()) - 8 - 4),
                            (float)(((view_.GetGameHeight() - 0x11) + 13) - 12),
                            4);
                    }
                }
                g.SetOrigin(originX, originY);
                g.SetColor(0xac, 0xb1, 0x19);
                // The scrollbar track sits just right of the second column. It is built from
                // layered fills 5, 4 and 1 pixels wide, and the inner groove is 155 pixels high
                // (cellHeight*3 + 11).
                g.FillRect(num3 + (cellWidth * 2) + 13, (panelY - 24) + 0x2e + 1, 5f, (cellHeight * 3) + 13);
                g.SetColor(0x79, 0x4e, 0);
                g.FillRect(num3 + (cellWidth * 2) + 13, (panelY - 24) + 0x2e + 1, 4f, (cellHeight * 3) + 13);
                g.SetColor(2, 4, 0);
                g.FillRect((num3 + (cellWidth * 2)) + 13 + 3, (panelY - 24) + 0x2e + 1, 1f, (cellHeight * 3) + 13);
                g.SetColor(0x24, 0x12, 0);
                g.FillRect(num3 + (cellWidth * 2) + 13, (panelY - 24) + 0x2e + 2, 3f, 1f);
                g.FillRect((num3 + (cellWidth * 2)) + 13 + 1, (panelY - 24) + 0x2e + 2, 1f, (cellHeight * 3) + 11);
                g.FillRect(num3 + (cellWidth * 2) + 13, ((panelY - 24) + 0x2e) + 1 + ((cellHeight * 3) + 11), 3f, 1f);
                g.SetColor(150, 0x47, 0);
                // The thumb takes 155/(FormPageMax+1) pixels of the groove, and its offset is
                // FormPageNow times that share. For example, with FormPageMax 2 the thumb is 51
                // pixels high, and page 1 starts 51 pixels down.
                g.FillRect(num3 + (cellWidth * 2) + 13, ((panelY - 24) + 0x2e + 2) + ((GameForm.FormPageNow * ((cellHeight * 3) + 11)) / (GameForm.FormPageMax + 1)), 3f, ((cellHeight * 3) + 11) / (GameForm.FormPageMax + 1));
                g.SetColor(0xd3, 0x56, 0);
                g.FillRect((num3 + (cellWidth * 2)) + 13 + 1, (((panelY - 24) + 0x2e + 2) + ((GameForm.FormPageNow * ((cellHeight * 3) + 11)) / (GameForm.FormPageMax + 1))) + 1, 1f, ((cellHeight * 3) + 11) / (GameForm.FormPageMax + 1) - 2);
                // When the cursor or page no longer matches select_ and scrollValue_, both are
                // rebuilt. For example, page 1, StatusY 2 and StatusX 1 give select_ = 4 + 2 + 1 =
                // 7, and (7-2)/2 = 2 and (7-2)%2 = 1 then match again.
                if ((GameForm.StatusY != ((select_ - (scrollValue_ * 2)) / 2)) || (GameForm.StatusX != ((select_ - (scrollValue_ * 2)) % 2)) || (GameForm.FormPageNow != scrollValue_))
                {
                    scrollValue_ = GameForm.FormPageNow;
                    select_ = ((GameForm.StatusY * 2) + (scrollValue_ * 2)) + GameForm.StatusX;
                }
                // The scrollbar touch area covers the track. Its option array holds FormPageMax +
                // 3, the value 3 and the same 0x20000 tag that the cell touches use.
                GameView.AddTouch(
                    g,
                    14,
                    num3 + (cellWidth * 2) + 13,
                    (panelY - 24) + 0x2e + 1,
                    5,
                    (cellHeight * 3) + 13,
                    0x40000,
                    TouchOption.Create(new int[] { GameForm.FormPageMax + 3, 3, 0x20000 }).Flag(2));
                // FormY 0 puts the cursor arrow on the tab row, 45 pixels per tab. Otherwise the
                // arrow goes beside the selected cell, 65 pixels per column and 52 per row. In
                // both cases it jitters 0 to 2 pixels with KeyAnimeT/5 % 3.
                if (GameForm.FormY == 0)
                {
                    g.DrawImage(
                        GameForm.imgMain,
                        ((num3 + 2) + 40) + (0x2d * GameForm.FormX) + ((GameForm.KeyAnimeT / 5) % 3),
                        ((panelY + 20) - 24) + 12,
                        0x42,
                        0,
                        16,
                        10);
                }
                else
                {
                    g.DrawImage(
                        GameForm.imgMain,
                        (((num3 - 64) + 122) + (0x41 * GameForm.StatusX)) + ((GameForm.KeyAnimeT / 5) % 3),
                        ((panelY + 80) - 24) + ((cellHeight + 4) * GameForm.StatusY),
                        0x42,
                        0,
                        16,
                        10);
                }
            }
            if (GameForm.ModeForm == 3)
            {
                // The window title appends the page number FormX + 1 out of 2, so this list has
                // two pages chosen by FormX.
                GameForm.DrawWindow(g, 220, 170, 11, LT("めやす箱") + " " + (GameForm.FormX + 1) + "/2");
                GameForm.DrawBox(g, 0x11, 0x55, 0xdb, 0xc3);
                GameView.AddTouch(g, 1, 0x18 - ((GameForm.KeyAnimeT / 4) % 3), 0x35, apdat_.resCom_.seb[0], 3, 16);
                GameView.AddTouch(g, 1, 0xd6 + ((GameForm.KeyAnimeT / 4) % 3), 0x35, apdat_.resCom_.seb[0], 1, 0x12);
                // FormY is the index of the first visible row and StatusY is the cursor row within
                // the view. They are mirrored into scrollValue_ and select_ = StatusY + FormY
                // whenever they drift.
                if ((GameForm.StatusY != (select_ - scrollValue_)) || (GameForm.FormY != scrollValue_))
                {
                    scrollValue_ = GameForm.FormY;
                    select_ = GameForm.StatusY + scrollValue_;
                }
                // The scrollbar touch option passes ListMax and 6, the number of rows shown at
                // once.
                GameView.AddTouch(
                    g,
                    12,
                    220,
                    0x56,
                    3,
                    0x6b,
                    0x40000,
                    TouchOption.Create(new int[] { GameForm.ListMax, 6, 0x20000 }).Flag(4));
                g.SetColor(90, 50, 30);
                // Page 0 shows the building list with costs. Page 1 shows the four point-type
                // icons, placed 28 pixels apart from x = 110, as column headers.
                if (GameForm.FormX == 0)
                {
                    g.DrawString(LF("11,-2,+1"), "研究できる建物", 28f, 70f);
                    g.DrawString(LF("11,-2,+1"), "費用", 212f, 70f, 4);
                }
                else
                {
                    g.DrawString(LF("11,-2,+1"), "必要ﾎﾟｲﾝﾄ", 28f, 70f);
                    for (i = 0; i < 4; i++)
                    {
                        g.DrawImage(GameForm.imgDataIcon, (110 + (i * 0x1c)), 0x45, 16 * i, 0x11, 16, 15);
                    }
                }
                // A message is shown while KenkyuNoTime is above 0, and the counter drops by one
                // on each draw, so the message lasts that many frames.
                if (GameForm.KenkyuNoTime > 0)
                {
                    GameForm.KenkyuNoTime--;
                    g.SetColor(0xff, 30, 30);
                    g.SetClip(0f, 196f, 240f, 15f);
                    // The offset slides the message up into the clipped strip at y 196 to 211:
                    // KenkyuNoTime 40 gives 15, 39 gives 10, 38 gives 5, and 37 or less gives 0,
                    // so the text settles after three frames.
                    num3 = 15 - ((40 - GameForm.KenkyuNoTime) * 5);
                    if (num3 < 0)
                    {
                        num3 = 0;
                    }
                    // The message is chosen by priority. A building already under research wins,
                    // then KenkyuNoIndex 0 to 3 names the lacking point type, 4 means lacking
                    // funds and 5 means already researching. Other index values draw no text.
                    if (GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + GameForm.StatusY]] > 0)
                    {
                        g.SetColor(30, 30, 0xff);
                        g.DrawString("現在研究を進めています", 120f, 210 + num3 - 12, 2);
                    }
                    else if (GameForm.KenkyuNoIndex < 4)
                    {
                        g.DrawString(LT("<0>ポイントが足りません", GameForm.KenkyuName[GameForm.KenkyuNoIndex]), 112f, 210 + num3 - 12, 2);
                    }
                    else if (GameForm.KenkyuNoIndex == 4)
                    {
                        g.DrawString("研究資金が足りません", 112f, 210 + num3 - 12, 2);
                    }
                    else if (GameForm.KenkyuNoIndex == 5)
                    {
                        g.DrawString("既に研究中です", 112f, 210 + num3 - 12, 2);
                    }
                    g.ClearClip();
                    g.DrawImage(GameForm.imgDataIcon, 192f, 186f, 0, 0x3b, 15, 0x1b);
                }
                else if (GameForm.FormX == 0)
                {
                    // The status line is drawn only when the cursor row holds an entry, because
                    // the index FormY + StatusY can go past ListMax.
                    if (GameForm.FormY + GameForm.StatusY < GameForm.ListMax)
                    {
                        int lacking = -1;
                        // The funds check runs first and the point loop can overwrite it, so a
                        // lacking point type wins over lacking funds. For example, funds short and
                        // type 2 short leaves lacking = 2 and shows the point message.
                        if (GameForm.Shikin < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + GameForm.StatusY], 4))
                        {
                            lacking = 4;
                        }
                        for (i = 0; i < 4; i++)
                        {
                            if (GameForm.KenkyuPoint[i] < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + GameForm.StatusY], i))
                            {
                                lacking = i;
                            }
                        }
                        if (GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + GameForm.StatusY]] > 0)
                        {
                            g.SetColor(30, 30, 0xff);
                            g.DrawString("現在研究を進めています", 120f, 198f, 2);
                        }
                        else if ((lacking >= 0) && (lacking <= 3))
                        {
                            g.SetColor(0xff, 30, 30);
                            g.DrawString("研究ポイントが不足", 120f, 198f, 2);
                        }
                        else if (lacking == 4)
                        {
                            g.SetColor(0xff, 30, 30);
                            g.DrawString("研究資金が足りません", 120f, 198f, 2);
                        }
                        else
                        {
                            g.SetColor(30, 30, 30);
                            g.DrawString("決定で研究します", 120f, 198f, 2);
                        }
                    }
                }
                else
                {
                    // Page 1 lists the owned amount of each point type at x = 126 + 28*i, which
                    // lines up under the header icons drawn at x = 110 + 28*i.
                    g.DrawString(LF("11,-2,+1"), "所有ﾎﾟｲﾝﾄ", 28f, 198f);
                    for (i = 0; i < 4; i++)
                    {
                        GameForm.DrawYen(g, (128 + (i * 0x1c)) - 2, 0xc7, GameForm.KenkyuPoint[i], 0, 1);
                    }
                }
                g.SetColor(0xff, 0xb1, 0x9f);
                // The highlight band for the cursor row starts at y = 93 + 16*StatusY, and rows
                // are spaced 16 pixels apart.
                g.FillRect(24f, ((106 + (16 * GameForm.StatusY)) - 13), 189f, 14f);
                g.DrawImage(GameForm.imgMain, 0xd5 - ((GameForm.KeyAnimeT / 5) % 3), ((106 + (16 * GameForm.StatusY)) - 13) + 2, 0x42, 0, 16, 10);
                for (i = 0; i < 6; i++)
                {
                    // Rows past the end of List are skipped entirely, so a short list leaves blank
                    // rows with no touch areas.
                    if ((GameForm.FormY + i) < GameForm.ListMax)
                    {
                        // Each visible row gets a 189x16 touch area whose value ORs scrollValue_ +
                        // i, the list index of that row, into 0x20000.
                        GameView.AddTouch(
                            g,
                            11,
                            0x18,
                            ((106 + (16 * i)) - 13) - 1,
                            0xbd,
                            16,
                            0x20000 | (scrollValue_ + i),
                            TouchOption.Create().Margin(20, 20, 0, 0));
                        int lacking = -1;
                        // num3 is reused as a loop counter here; its layout value is no longer
                        // needed in this mode. Unlike the status line, the funds check comes after
                        // the point loop, so lacking funds overrides a point shortage. Only
                        // lacking < 0 matters for the color, so the order does not change the
                        // result.
                        for (num3 = 0; num3 < 4; num3++)
                        {
                            if (GameForm.KenkyuPoint[num3] < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], num3))
                            {
                                lacking = num3;
                            }
                        }
                        if (GameForm.Shikin < GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], 4))
                        {
                            lacking = 4;
                        }
                        // Row colors: blue while the building is being researched, dark when every
                        // point cost and the fund cost can be paid, and red otherwise.
                        if (GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i]] > 0)
                        {
                            g.SetColor(30, 30, 0xff);
                        }
                        else if (lacking < 0)
                        {
                            g.SetColor(30, 30, 30);
                        }
                        else
                        {
                            g.SetColor(0xff, 30, 30);
                        }
                        g.DrawString(LF("11,-2,+1"), GameForm.KentikuName[GameForm.List[GameForm.FormY + i]], 28f, (float)((106 + (16 * i)) - 12));
                        // Page 0 shows the level and, on the right, either the research progress
                        // in integer percent or the fund cost from KenkyuCost with index 4. Page 1
                        // shows the point costs instead.
                        if (GameForm.FormX == 0)
                        {
                            if (GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i]] > 0)
                            {
                                g.SetColor(30, 30, 0xff);
                            }
                            else
                            {
                                g.SetColor(30, 30, 30);
                            }
                            g.DrawString(LF("11,,+1"), LT("Lv.<0>", (long)GameForm.KentikuLevel[GameForm.List[GameForm.FormY + i]]), 120f, (float)((106 + (16 * i)) - 12));
                            if (GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i]] > 0)
                            {
                                g.SetColor(30, 30, 0xff);
                                g.DrawString(
                                    LF("11,,+1"),
                                    LT("研究中 <0>%", (long)((GameForm.KentikuTimeKenkyu[GameForm.List[GameForm.FormY + i]] * 100) / GameForm.KentikuMaxKenkyu)),
                                    210f,
                                    (float)((106 + (16 * i)) - 12),
                                    4);
                            }
                            else
                            {
                                g.SetColor(30, 30, 30);
                                g.DrawString(
                                    LF("11,,+1"),
                                    YEN("両", (long)GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], 4)),
                                    210f,
                                    (float)((106 + (16 * i)) - 12),
                                    4);
                            }
                        }
                        else
                        {
                            for (num3 = 0; num3 < 4; num3++)
                            {
                                // Only point types with a cost above 0 are drawn. The extra style
                                // argument 2 marks the types whose owned KenkyuPoint falls short
                                // of the cost.
                                if (GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], num3) > 0)
                                {
                                    if (GameForm.KenkyuPoint[num3] >= GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], num3))
                                    {
                                        GameForm.DrawYen(
                                            g,
                                            (128 + (num3 * 0x1c)) - 2,
                                            (106 + (16 * i)) - 11,
                                            GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], num3),
                                            0,
                                            1);
                                    }
                                    else
                                    {
                                        GameForm.DrawYen(
                                            g,
                                            (128 + (num3 * 0x1c)) - 2,
                                            (106 + (16 * i)) - 11,
                                            GameForm.KenkyuCost(0, GameForm.List[GameForm.FormY + i], num3),
                                            0,
                                            1,
                                            2);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (GameForm.ModeForm == 6)
            {
                string[] menues =
                {
                    "セーブ", "設定変更", "遊び方", "ハイスコア", "ｹﾞｰﾑ終了"
                };
                // The menu is 3 + 26 pixels per entry, which is 133 for five entries. It is pushed
                // up when it would run past the bottom: with a height of 240 and TSubMenuY 131, it
                // moves to 240 - 133 = 107.
                if ((TSubMenuY + (3 + (menues.Length * 26))) > view_.GetGameHeight())
                {
                    TSubMenuY = view_.GetGameHeight() - (3 + (menues.Length * 26));
                }
                DrawMenu(g, menues, TSubMenuX, TSubMenuY, GameForm.StatusY);
            }
        }
    }
}
