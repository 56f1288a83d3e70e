/*
 * Draws whichever sub-screen GameForm.ModeForm selects: 12 is the lists, 13 is the map
 * introduction, 14 is the conversation window, 15 is a message box, 16 is the mini map, and 17 and
 * 19 are the menus. Each mode has its own independent if block, so only the block whose number
 * matches draws anything. The blocks mostly read GameForm state and register tap and drag regions
 * through surface.GameView.AddTouch. The method also writes some state: scrollValue_ and select_
 * in the lists, GameForm.KaiwaTime in the conversation, and the lazily created miniMap offscreen.
 * One MapPaintState object holds the loop counters and the layout values, and the mini-map painter
 * shares it.
 */
using System;

namespace form
{
	/** <summary>サブ画面フォームクラス</summary> */
	public partial class SubForm : MyFormBase
	{
		/** <summary>画面の描画を行います。(一覧、13:マップ紹介、14:会話、15:メッセージ、ミニマップ、17:サブメニュー、19:メニュー)</summary> */
		private void _draw4(bririlin.unity.ui.Graphics g)
		{
			// Scratch object for the whole method. Its t and t2 fields are the loop counters in
			// every mode, and sw, gameWidth and s hold the layout values. The same instance is
			// later handed to MiniMapPainter, so both see these values.
			var _fpobj = new MapPaintState();
			_fpobj.owner = this;

			bririlin.unity.ui.Font f1;
			// The val variables are scratch values that several modes reuse. Mode 13 resets val2
			// to 0 before each of its many uses, so an earlier total never leaks into a later
			// count.
			int val1;
			int val2;
			int val3;
			int val4;
			int val5;
			string[] collectStr;
			string[] style;
			string title;
			// Takes the graphics object's current font. Only mode 16 uses it, to measure the title
			// width when placing the icons beside it.
			f1 = g.GetFont(null);

			//一覧
			if (GameForm.ModeForm == 12)
			{
				// val1 set to 1 marks the pages that have two sub-views, switched by FormX, so the
				// left and right arrow touch areas get registered. The title then shows the
				// sub-view as "(FormX+1)/2"; for example, FormX 1 shows "2/2".
				val1 = 0;
				val2 = 0;
				if (GameForm.FormPageNow == 0)
				{
					val1 = 1;
					GameForm.DrawWindow(g, 220, 170, 11, MyFormBase.LT("住民一覧") + " " + (GameForm.FormX + 1) + "/2");
				}
				else
				{
					if (GameForm.FormPageNow == 1)
					{
						val1 = 1;
						GameForm.DrawWindow(g, 220, 170, 11, MyFormBase.LT("建物の種類") + " " + (GameForm.FormX + 1) + "/2");
					}
					else
					{
						if (GameForm.FormPageNow == 2)
						{
							// Page 2 lists the instances of one building kind. The title puts the
							// name at KentikuIndex into the "<0>" placeholder of the localized
							// pattern.
							GameForm.DrawWindow(g, 220, 170, 11, MyFormBase.LT("<0>一覧", MyFormBase.LT(GameForm.KentikuName[GameForm.KentikuIndex])));
						}
						else
						{
							if (GameForm.FormPageNow == 3)
							{
								GameForm.DrawWindow(g, 220, 170, 11, "住民の石高トップ10");
							}
							else
							{
								if (GameForm.FormPageNow == 4)
								{
									GameForm.DrawWindow(g, 220, 170, 11, "お店の石高トップ10");
								}
							}
						}
					}
				}

				if (val1 == 1)
				{
					// Left and right arrow touch areas. Their x moves by KeyAnimeT/4%3, which
					// cycles through 0, 1 and 2, so the arrows bob outward. For example, KeyAnimeT
					// 20 gives 5%3 = 2, which puts the left arrow at x 22 and the right arrow at x
					// 216.
					surface.GameView.AddTouch(g, 1, 24 - GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 3, 16);
					surface.GameView.AddTouch(g, 1, 214 + GameForm.KeyAnimeT / 4 % 3, 53, apdat_.resCom_.seb[0], 1, 18);
				}
				// Frames the list area that the column headers, the six rows and the bottom hint
				// line are drawn around.
				GameForm.DrawBox(g, 17, 85, 219, 195);
				if (GameForm.FormPageNow == 0)
				{
					// Resyncs the local scroll and selection state whenever GameForm's cursor or
					// scroll has changed since the last frame. select_ is the absolute row,
					// StatusY plus FormY; for example, FormY 3 and StatusY 2 give scrollValue_ 3
					// and select_ 5. Because the test compares against select_ - scrollValue_,
					// nothing is rewritten while the state is unchanged. Every list page repeats
					// this block.
					if (GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_) {
						scrollValue_ = GameForm.FormY;
						select_ = GameForm.StatusY + scrollValue_;
					}
					if (GameForm.ListMax > 6) {
						// Registers the scrollbar touch strip at x 220. The option array carries
						// the total row count and the 6 visible rows. Lists longer than 6 rows
						// also set Flag(4) on the option.
						surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}).Flag(4));
					} else {
						surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}));
					}

					if (GameForm.FormX == 0)
					{
						g.SetColor(60, 100, 200);
						g.DrawString("合計", 28f, 70f);
						g.SetColor(30, 30, 30);
						// The resident total shown here is just ListMax, since every list entry is
						// one person.
						g.DrawString(MyFormBase.LT("<0>人", GameForm.ListMax), 82f, 70f, 4);
						g.SetColor(60, 100, 200);
						g.DrawString(LF("11,+8,+1"), "財布", (float)(139 - ((!MyFormBase.Jp()) ? 6 : 0)), 70f);
						g.DrawString("石高", 212f, 70f, 4);
						g.DrawImage(GameForm.imgDataIcon, 122f, 70f, 39, 59, 14, 13);
						g.SetColor(60, 100, 200);
						// The "move to house" hint appears only when the cursor's absolute row is
						// a real entry. On an empty list (ListMax 0) the row index 0 is not below
						// 0, so no hint is drawn.
						if ((GameForm.FormY + GameForm.StatusY) < GameForm.ListMax)
						{
							g.DrawString("決定で住宅に移動", 120f, 198f, 2);
						}
					}
					else
					{
						if (GameForm.FormX == 1)
						{
							g.SetColor(60, 100, 200);
							g.DrawString("職業", 48f, 70f);
							_fpobj.t2 = 0;
							while (_fpobj.t2 < 4) {
								// Draws four parameter headers from right to left, 28 px apart. t2
								// = 0 draws ParaName[3] at x 212, and t2 = 3 draws ParaName[0] at
								// x 128. This matches the per-row values drawn later.
								g.DrawString(GameForm.ParaName[3 - _fpobj.t2], 212f - 28 * _fpobj.t2, 70f, 4);
								_fpobj.t2++;
							}
							g.DrawImage(GameForm.imgMain, 79f, 71f, 77, 10, 16, 10);
							if ((GameForm.FormY + GameForm.StatusY) < GameForm.ListMax)
							{
								// When the count stored at KaishaPListMax[26] is zero, the hint
								// says a castle is needed before changing jobs. Any nonzero count
								// shows the "confirm to change job" prompt in dark text instead.
								if (GameForm.KaishaPListMax[26] == 0)
								{
									g.SetColor(60, 100, 200);
									g.DrawString("お城があると転職できます", 120f, 198f, 2);
								}
								else
								{
									g.SetColor(30, 30, 30);
									g.DrawString("決定で転職します", 120f, 198f, 2);
								}
							}
						}
					}
				}
				else
				{
					if (GameForm.FormPageNow == 1)
					{
						if (GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_) {
							scrollValue_ = GameForm.FormY;
							select_ = GameForm.StatusY + scrollValue_;
						}
						if (GameForm.ListMax > 6) {
							surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}).Flag(4));
						} else {
							surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}));
						}
						g.SetColor(60, 100, 200);
						g.DrawString("建物", 28f, 70f);
						g.DrawString("合計", 28f, 198f);
						g.SetColor(30, 30, 30);

						// The bottom line shows the number of listed building kinds, which is
						// ListMax.
						g.DrawString(LF(",+6"), MyFormBase.LT("<0>種類", GameForm.ListMax), 58f, 198f);
						if (GameForm.FormX == 0)
						{
							g.SetColor(60, 100, 200);
							g.DrawString("配置", 146f, 70f, 4);
							g.DrawString("利益/年", 212f, 70f, 4);
							// val3 is the yearly profit total over every placed building of every
							// listed kind. Each list entry maps through KentikuPoint to a slot
							// whose KaishaPListMax count of instances sits in KaishaPList, and
							// each instance adds its BillRieki. For example, one kind whose
							// instances earn 10 and -30, plus another whose instance earns 5,
							// gives -15.
							val3 = 0;
							_fpobj.t = 0;
							while (_fpobj.t < GameForm.ListMax) {
								_fpobj.t2 = 0;
								while (_fpobj.t2 < GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[_fpobj.t]]]) {
									val3 += GameForm.BillRieki[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.List[_fpobj.t]]][_fpobj.t2]];
									_fpobj.t2 = (_fpobj.t2 + 1);
								}
								_fpobj.t = (_fpobj.t + 1);
							}
							// A negative total is drawn in red (255, 30, 30), while zero or more
							// uses the normal dark text colour.
							if (val3 < 0)
							{
								g.SetColor(255, 30, 30);
							}
							else
							{
								g.SetColor(30, 30, 30);
							}
							g.DrawString(MyFormBase.YEN("両", val3), 208f, 198f, 4);
						}
						else
						{
							g.SetColor(60, 100, 200);
							g.DrawString("維持費/月", 212f, 70f, 4);
							// val4 is the monthly upkeep total. Each kind contributes its unit
							// upkeep KentikuIzihi times its placed count KaishaPListMax; for
							// example, upkeep 20 with 3 placed adds 60.
							val4 = 0;
							_fpobj.t = 0;
							while (_fpobj.t < GameForm.ListMax) {
								val4 += GameForm.KentikuIzihi[GameForm.List[_fpobj.t]] * GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[_fpobj.t]]];
								_fpobj.t = (_fpobj.t + 1);
							}
							g.SetColor(30, 30, 30);
							g.DrawString(MyFormBase.YEN("両", val4), 208f, 198f, 4);
						}
					}
					else
					{
						if (GameForm.FormPageNow == 2)
						{
							if (GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_) {
								scrollValue_ = GameForm.FormY;
								select_ = GameForm.StatusY + scrollValue_;
							}
							if (GameForm.ListMax > 6) {
								surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}).Flag(4));
							} else {
								surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}));
							}
							g.SetColor(60, 100, 200);
							g.DrawString("名前", 28f, 70f);
							g.DrawString("利益/年", 212f, 70f, 4);
							g.DrawString("石高", 146f, 70f, 4);
							if ((GameForm.FormY + GameForm.StatusY) < GameForm.ListMax)
							{
								g.DrawString("決定で建物に移動します", 120f, 198f, 2);
							}
						}
						else
						{
							if (GameForm.FormPageNow == 3)
							{
								if (GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_) {
									scrollValue_ = GameForm.FormY;
									select_ = GameForm.StatusY + scrollValue_;
								}
								if (GameForm.ListMax > 6) {
									surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}).Flag(4));
								} else {
									surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}));
								}
								g.SetColor(60, 100, 200);
								g.DrawString("名前", 52f, 70f);
								g.DrawString("石高", 212f, 70f, 4);
								if ((GameForm.FormY + GameForm.StatusY) < GameForm.ListMax)
								{
									g.DrawString("決定で住宅に移動します", 120f, 198f, 2);
								}
							}
							else
							{
								if (GameForm.FormPageNow == 4)
								{
									// Only page 4 draws a header icon at the left. Page 3 leaves
									// that spot empty and starts its name column at x 52 instead.
									g.DrawImage(GameForm.imgDataIcon, 28f, 69f, 39, 73, 15, 15);
									if (GameForm.StatusY != (select_ - scrollValue_) || GameForm.FormY != scrollValue_) {
										scrollValue_ = GameForm.FormY;
										select_ = GameForm.StatusY + scrollValue_;
									}
									if (GameForm.ListMax > 6) {
										surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}).Flag(4));
									} else {
										surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 262144, bririlin.unity.surface.TouchOption.Create(new int[] {GameForm.ListMax, 6, 131072}));
									}
									g.SetColor(60, 100, 200);
									g.DrawString("名前", 52f, 70f);
									g.DrawString("石高", 212f, 70f, 4);
									if ((GameForm.FormY + GameForm.StatusY) < GameForm.ListMax)
									{
										g.DrawString("決定でお店に移動します", 120f, 198f, 2);
									}
								}
							}
						}
					}
				}

				g.SetColor(255, 177, 159);
				// Cursor highlight for the selected visible row, at y = 106 + 16*StatusY - 13. For
				// example, StatusY 2 gives y 125 with height 14. The arrow on its right bobs by
				// KeyAnimeT/5%3.
				g.FillRect(24f, 106 + 16 * GameForm.StatusY - 13, 189f, 14f);
				g.DrawImage(GameForm.imgMain, 213 - GameForm.KeyAnimeT / 5 % 3, (float)(106 + 16 * GameForm.StatusY - 13 + 2), 66, 0, 16, 10);
				_fpobj.t = 0;
				// Draws up to 6 visible rows, where row t shows list entry FormY + t. The ListMax
				// guard skips rows past the end, so short lists leave blank rows and never read
				// List beyond its count.
				while (_fpobj.t < 6) {
					if ((GameForm.FormY + _fpobj.t) < GameForm.ListMax)
					{
						// Registers a touch area for each row. Since + binds tighter than | in C#,
						// the id is 131072 | (scrollValue_ + t), which carries the absolute entry
						// index. Margin widens the hit area by 20 on two sides.
						surface.GameView.AddTouch(g, 11, 24, 106 + 16 * _fpobj.t - 13, 189, 14, 131072 | scrollValue_ + _fpobj.t, bririlin.unity.surface.TouchOption.Create().Margin(20, 20, 0, 0));
						if (GameForm.FormPageNow == 0)
						{
							// The clip box top is 94 - 13 + 12 - 4 + 16t = 89 + 16t, the same y
							// that DrawHuman gets. This limits the figure to a 16 by 18 area at
							// the start of the row. ClearClip must follow so the later text is not
							// clipped.
							g.SetClip(27f, (float)(94 + 16 * _fpobj.t - 13 + 12 - 4), 16f, 18f);
							GameForm.DrawHuman(g, 27, 89 + 16 * _fpobj.t, (int)GameForm.HumanFace[GameForm.List[GameForm.FormY + _fpobj.t]], GameForm.HumanBody(GameForm.List[GameForm.FormY + _fpobj.t]), 3, (int)GameForm.HumanFireNow[GameForm.List[GameForm.FormY + _fpobj.t]]);
							g.ClearClip();
							if (GameForm.FormX == 0)
							{
								g.SetColor(30, 30, 30);
								g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]]], 48f, (float)(106 + 16 * _fpobj.t - 12));
								GameForm.DrawYen(g, 164, 106 + 16 * _fpobj.t - 10, GameForm.HumanChokin[GameForm.List[GameForm.FormY + _fpobj.t]], 1, 1);
								// A house value is shown only for a resident whose HumanHome is 0
								// or more. Residents with a negative home show "--" instead.
								if (GameForm.HumanHome[GameForm.List[GameForm.FormY + _fpobj.t]] >= 0)
								{
									GameForm.DrawYen(g, 212, 106 + 16 * _fpobj.t - 10, GameForm.CallHumanKokudaka(GameForm.List[GameForm.FormY + _fpobj.t]), 0, 1, 3);
								}
								else
								{
									g.DrawString("--", 164f, (float)(106 + 16 * _fpobj.t - 12), 4);
								}
							}
							else
							{
								if (GameForm.FormX == 1)
								{
									g.SetColor(30, 30, 30);
									g.DrawString(GameForm.JobName[GameForm.HumanJobIndex[GameForm.List[GameForm.FormY + _fpobj.t]]], 48f, (float)(106 + 16 * _fpobj.t - 12));
									// Picks the job-level icon from imgMain. Its source x is 131 +
									// 10*level and its source y is 20 + (level/5)*12, with integer
									// division. For example, level 7 gives x 201 and y 32.
									g.DrawImage(GameForm.imgMain, 83f, (float)(106 + 16 * _fpobj.t - 11), 131 + 10 * GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]]][GameForm.HumanJobIndex[GameForm.List[GameForm.FormY + _fpobj.t]]], 20 + GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]]][GameForm.HumanJobIndex[GameForm.List[GameForm.FormY + _fpobj.t]]] / 5 * 12, 10, 12);
									_fpobj.t2 = 0;
									while (_fpobj.t2 < 4) {
										// Draws parameters 3 down to 0, right to left, under their
										// headers. Values of 80 or more get the extra trailing
										// DrawYen argument 1, so they are styled apart from lower
										// values, which use the five-argument call.
										if (GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]], 3 - _fpobj.t2) >= 80)
										{
											GameForm.DrawYen(g, 212 - _fpobj.t2 * 28 - 2, 106 + 16 * _fpobj.t - 11, GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]], 3 - _fpobj.t2), 0, 1, 1);
										}
										else
										{
											GameForm.DrawYen(g, 212 - _fpobj.t2 * 28 - 2, 106 + 16 * _fpobj.t - 11, GameForm.ZyuminParaNow_(GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]], 3 - _fpobj.t2), 0, 1);
										}
										_fpobj.t2 = (_fpobj.t2 + 1);
									}
								}
							}
						}
						else
						{
							if (GameForm.FormPageNow == 1)
							{
								g.SetColor(30, 30, 30);
								g.DrawString(GameForm.KentikuName[GameForm.List[GameForm.FormY + _fpobj.t]], 28f, (float)(106 + 16 * _fpobj.t - 12));
								if (GameForm.FormX == 0)
								{
									// Recomputes the same per-kind profit sum as the page total,
									// but for this row's kind only. It then colours the result red
									// when negative.
									val2 = 0;
									_fpobj.t2 = 0;
									while (_fpobj.t2 < GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormY + _fpobj.t]]]) {
										val2 += GameForm.BillRieki[GameForm.KaishaPList[GameForm.KentikuPoint[GameForm.List[GameForm.FormY + _fpobj.t]]][_fpobj.t2]];
										_fpobj.t2 = (_fpobj.t2 + 1);
									}
									if (val2 < 0)
									{
										g.SetColor(255, 30, 30);
									}
									else
									{
										g.SetColor(30, 30, 30);
									}
									g.DrawString(MyFormBase.YEN("両", val2), 208f, (float)(106 + 16 * _fpobj.t - 12), 4);
									g.SetColor(30, 30, 30);
									g.DrawString(MyFormBase.LT("<0>個", GameForm.KentikuPointMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormY + _fpobj.t]]]), 146f, (float)(106 + 16 * _fpobj.t - 12), 4);
								}
								else
								{
									// The level column is filled only for kinds whose KentikuMode
									// is 2. Every kind shows its upkeep times its placed count.
									if (GameForm.KentikuMode[GameForm.List[GameForm.FormY + _fpobj.t]] == 2)
									{
										g.DrawString(MyFormBase.LT("Lv.<0>", GameForm.KentikuLevel[GameForm.List[GameForm.FormY + _fpobj.t]]), 146f, (float)(106 + 16 * _fpobj.t - 12), 4);
									}
									val5 = GameForm.KentikuIzihi[GameForm.List[GameForm.FormY + _fpobj.t]] * GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.List[GameForm.FormY + _fpobj.t]]];
									g.DrawString(MyFormBase.YEN("両", val5), 208f, (float)(106 + 16 * _fpobj.t - 12), 4);
								}
							}
							else
							{
								if (GameForm.FormPageNow == 2)
								{
									g.SetColor(30, 30, 30);
									g.DrawString(GameForm.BillName[GameForm.List[GameForm.FormY + _fpobj.t]], 28f, (float)(106 + 16 * _fpobj.t - 12));
									GameForm.DrawYen(g, 146, 106 + 16 * _fpobj.t - 10, GameForm.CallBillKokudaka(GameForm.List[GameForm.FormY + _fpobj.t]), 0, 1, 3);
									g.DrawString(MyFormBase.YEN(GameForm.BillRieki[GameForm.List[GameForm.FormY + _fpobj.t]]), 208f, (float)(106 + 16 * _fpobj.t - 12), 4);
								}
								else
								{
									if (GameForm.FormPageNow == 3)
									{
										g.SetClip(51f, (float)(94 + 16 * _fpobj.t - 13 + 12 - 4), 16f, 18f);
										GameForm.DrawHuman(g, 51, 89 + 16 * _fpobj.t, (int)GameForm.HumanFace[GameForm.List[GameForm.FormY + _fpobj.t]], GameForm.HumanBody(GameForm.List[GameForm.FormY + _fpobj.t]), 3, (int)GameForm.HumanFireNow[GameForm.List[GameForm.FormY + _fpobj.t]]);
										g.ClearClip();
										g.SetColor(30, 30, 30);
										// The rank is the absolute position plus one, so a list
										// scrolled to FormY 4 shows "5位" on its first visible row.
										g.DrawString(MyFormBase.LT("<0>位", (GameForm.FormY + _fpobj.t + 1)), 28f, (float)(106 + 16 * _fpobj.t - 12));
										g.DrawString(GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.List[GameForm.FormY + _fpobj.t]]], 72f, (float)(106 + 16 * _fpobj.t - 12));
										GameForm.DrawYen(g, 208, 106 + 16 * _fpobj.t - 10, GameForm.CallHumanKokudaka(GameForm.List[GameForm.FormY + _fpobj.t]), 0, 1, 3);
									}
									else
									{
										if (GameForm.FormPageNow == 4)
										{
											g.SetColor(30, 30, 30);
											g.DrawString(MyFormBase.LT("<0>位", (GameForm.FormY + _fpobj.t + 1)), 28f, (float)(106 + 16 * _fpobj.t - 12));
											// Clips to x 52 through 172 so that a long kind name
											// plus shop name is cut before it reaches the value
											// column drawn at x 208.
											g.SetClip(52f, 0f, 120f, 240f);
											g.DrawString(MyFormBase.LT(GameForm.KentikuName[GameForm.BillKentiku[GameForm.List[GameForm.FormY + _fpobj.t]]]) + " " + GameForm.BillName[GameForm.List[GameForm.FormY + _fpobj.t]], 52f, (float)(106 + 16 * _fpobj.t - 12));
											g.ClearClip();
											GameForm.DrawYen(g, 208, 106 + 16 * _fpobj.t - 10, GameForm.CallBillKokudaka(GameForm.List[GameForm.FormY + _fpobj.t]), 0, 1, 3);
										}
									}
								}
							}
						}
					}
					_fpobj.t = (_fpobj.t + 1);
				}
			}

			//13:マップ紹介
			if (GameForm.ModeForm == 13)
			{
				// StatusX below 2 draws the town-name window and StatusX 2 draws the detail
				// window. Only StatusX 0 and 2 draw any content below.
				if (GameForm.StatusX < 2)
				{
					GameForm.DrawWindow(g, 220, 170, 11, MyFormBase.LT("城下町") + " " + MyFormBase.LT(GameForm.MapFieldName[GameForm.MapFieldIndex]));
				}
				else
				{
					if (GameForm.StatusX == 2)
					{
						GameForm.DrawWindow(g, 220, 170, 11, "石高の詳細");
					}
				}
				GameForm.DrawBox(g, 17, 85, 219, 195);

				if (GameForm.StatusX == 0)
				{
					// Registers a scroll strip covering a single page, with option array {1, 1, 0}
					// and Flag(2).
					surface.GameView.AddTouch(g, 12, 220, 86, 3, 107, 1048576, bririlin.unity.surface.TouchOption.Create(new int[] {1, 1, 0}).Flag(2));
					g.DrawImage(GameForm.imgDataIcon, 23f, 69f, 54, 59, 13, 14);
					g.SetColor(60, 100, 200);
					g.DrawString(LF("10,-4,+2"), GameForm.TownName, 44f, 70f);
					g.DrawImage(GameForm.imgMain, 134f, 72f, 77, 10, 13, 10);
					// The star icon uses the same source formula as the job level: TownStar 3
					// gives x 161 and y 20. StarName is read at TownStar - 1, so TownStar is
					// expected to be 1 or more here.
					g.DrawImage(GameForm.imgMain, 152f, 71f, 131 + 10 * GameForm.TownStar, 20 + 12 * (GameForm.TownStar / 5), 10, 12);
					g.SetColor(30, 30, 30);
					g.DrawString(GameForm.StarName[GameForm.TownStar - 1], 191f, 70f, 2);
					// With FormY 0, the right-hand panel has three selectable rows at y 95, 113
					// and 131, each 18 px apart. StatusY picks which row is highlighted, where its
					// arrow sits, and which hint text appears at the bottom.
					if (GameForm.FormY == 0)
					{
						g.SetColor(224, 255, 224);
						g.FillRect(97f, 95f, 114f, 53f);
						g.SetColor(224, 255, 224);
						g.FillRect(97f, 151f, 114f, 36f);
						g.SetColor(255, 177, 159);
						GameForm.DrawFillTouch(g, 97, 95, 114, 17, GameForm.KeyAnimeT);
						GameForm.DrawFillTouch(g, 97, 113, 114, 17, GameForm.KeyAnimeT);
						GameForm.DrawFillTouch(g, 97, 131, 114, 17, GameForm.KeyAnimeT);
						g.SetColor(255, 177, 159);
						g.FillRect(97f, 95 + 18 * GameForm.StatusY, 114f, 17f);
						g.DrawImage(GameForm.imgMain, (float)(208 - GameForm.KeyAnimeT / 5 % 3), (float)(95 + 18 * GameForm.StatusY - 13 + 5 + 12), 66, 0, 16, 10);
						// The three rows get touch ids 131072 + row, which are 131072, 131073 and
						// 131074.
						surface.GameView.AddTouch(g, 3, 97, 95, 114, 17, 131072);
						surface.GameView.AddTouch(g, 3, 97, 113, 114, 17, 131073);
						surface.GameView.AddTouch(g, 3, 97, 131, 114, 17, 131074);
						g.SetColor(60, 100, 200);
						g.DrawString(LF("10,-3,+2"), "総石高", 102f, 97f);
						g.DrawImage(GameForm.imgDataIcon, 99f, 153f, 39, 73, 15, 15);
						g.DrawImage(GameForm.imgDataIcon, 99f, 172f, 54, 73, 15, 15);
						g.SetColor(60, 100, 200);
						g.DrawString(LF("10,-3,+2"), "住民TOP", 102f, 115f);
						g.DrawString(LF("10,-3,+2"), "お店TOP", 102f, 133f);
						g.DrawString("お店", 119f, 154f);
						g.DrawString("横丁", 193f, 154f, 4);
						g.DrawString("工芸品", 119f, 173f);
						g.SetColor(60, 100, 200);
						if (GameForm.StatusY == 0)
						{
							g.DrawString("領内の合計石高の詳細を見ます", 120f, 198f, 2);
						}
						else
						{
							if (GameForm.StatusY == 1)
							{
								g.DrawString("住民の石高TOP10が見れます", 120f, 198f, 2);
							}
							else
							{
								if (GameForm.StatusY == 2)
								{
									g.DrawString("お店の石高TOP10が見れます", 120f, 198f, 2);
								}
							}
						}
						// val2 becomes the highest resident value among residents that are
						// enabled, have a home, and whose home building kind has KentikuMode 1. It
						// starts at 0, so it shows 0 when nobody qualifies. It is drawn beside
						// "住民TOP".
						val2 = 0;
						_fpobj.t = 0;
						while (_fpobj.t < GameForm.HumanMax) {
							if (((GameForm.HumanEnabled[_fpobj.t] > 0 && GameForm.HumanHome[_fpobj.t] >= 0) && GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[_fpobj.t]]] == 1) && val2 < GameForm.CallHumanKokudaka(_fpobj.t))
							{
								val2 = GameForm.CallHumanKokudaka(_fpobj.t);
							}
							_fpobj.t = (_fpobj.t + 1);
						}
						GameForm.DrawYen(g, 204 + ((!MyFormBase.Jp()) ? 2 : 0), 117, val2, 0, 1, 3);
						// The highest BillKokudaka among enabled buildings whose kind mode is
						// positive and is not 1, 4 or 5. It is drawn beside "お店TOP".
						val2 = 0;
						_fpobj.t = 0;
						while (_fpobj.t < GameForm.BillMax) {
							if ((((GameForm.BillEnabled[_fpobj.t] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[_fpobj.t]] > 0) && GameForm.KentikuMode[GameForm.BillKentiku[_fpobj.t]] != 1) && GameForm.KentikuMode[GameForm.BillKentiku[_fpobj.t]] != 4 && GameForm.KentikuMode[GameForm.BillKentiku[_fpobj.t]] != 5 && val2 < GameForm.BillKokudaka[_fpobj.t]))
							{
								val2 = GameForm.BillKokudaka[_fpobj.t];
							}
							_fpobj.t = (_fpobj.t + 1);
						}
						GameForm.DrawYen(g, 204 + ((!MyFormBase.Jp()) ? 2 : 0), 135, val2, 0, 1, 3);

						g.SetColor(30, 30, 30);
						// Counts the building kinds with KentikuEnabled of 3 or more and mode 2 or
						// 8. The count is shown under the "お店" label.
						val2 = 0;
						_fpobj.t = 0;
						while (_fpobj.t < GameForm.KentikuMax) {
							if (GameForm.KentikuEnabled[_fpobj.t] >= 3 && (GameForm.KentikuMode[_fpobj.t] == 2 || GameForm.KentikuMode[_fpobj.t] == 8))
							{
								val2++;
							}
							_fpobj.t = (_fpobj.t + 1);
						}
						g.DrawString(val2 + "", 159f, 154f, 4);
						// Counts the SenmonPointList entries above zero. The count is shown at x
						// 208, under "横丁".
						val2 = 0;
						_fpobj.t = 0;
						while (_fpobj.t < GameForm.SenmonMax) {
							if (GameForm.SenmonPointList[_fpobj.t] > 0) {
								val2++;
							}
							_fpobj.t = (_fpobj.t + 1);
						}
						g.DrawString(val2 + "", 208f, 154f, 4);
						// Counts the KougeiEnabled entries of 3 or more. The count is shown on the
						// "工芸品" line.
						val2 = 0;
						_fpobj.t = 0;
						while (_fpobj.t < GameForm.KougeiMax) {
							if (GameForm.KougeiEnabled[_fpobj.t] >= 3) {
								val2++;
							}
							_fpobj.t = (_fpobj.t + 1);
						}
						g.DrawString(MyFormBase.LT("<0>", val2), 208f, 173f, 4);
						g.SetColor(30, 30, 30);
						_fpobj.t = 0;
						// For each job index from 0 to 4, counts the residents holding that job,
						// using the same home filter as the top-resident search. Rows 0 to 3
						// always show their label and count, but row 4 appears only when its count
						// is nonzero; its background strip is filled either way. Row y is 90 +
						// 19*(1+t) - 12, so t 0 gives 97.
						while (_fpobj.t < 5) {
							val2 = 0;
							_fpobj.t2 = 0;
							while (_fpobj.t2 < GameForm.HumanMax) {
								if (((GameForm.HumanEnabled[_fpobj.t2] > 0 && GameForm.HumanJobIndex[_fpobj.t2] == _fpobj.t) && GameForm.HumanHome[_fpobj.t2] >= 0) && GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[_fpobj.t2]]] == 1)
								{
									val2++;
								}
								_fpobj.t2 = (_fpobj.t2 + 1);
							}
							g.SetColor(255, 245, 255);
							g.FillRect(24f, (float)(90 + 19 * (1 + _fpobj.t) - 12 - 2), 68f, 18f);
							if (_fpobj.t <= 3 || (_fpobj.t == 4 && val2 > 0))
							{
								g.SetColor(60, 100, 200);
								g.DrawString(GameForm.JobName[_fpobj.t], 28f, (float)(90 + 19 * (1 + _fpobj.t) - 12));
								g.SetColor(30, 30, 30);
								g.DrawString(MyFormBase.LT("<0>人", val2), 88f, (float)(90 + 19 * (1 + _fpobj.t) - 12), 4);
							}
							_fpobj.t = (_fpobj.t + 1);
						}
						// The town total is drawn at y 99, on the "総石高" row of the panel.
						GameForm.DrawYen(g, 204 + ((!MyFormBase.Jp()) ? 2 : 0), 99, GameForm.TownKokudaka, 0, 1, 3);
					}
				}
				if (GameForm.StatusX == 2)
				{
					g.SetColor(60, 100, 200);
					g.DrawString("項目", 56f, 70f);
					g.DrawString("石高", 204f, 70f, 4);
					g.DrawString(LF("10,-8,+2"), MyFormBase.LT("<0> 総石高", GameForm.TownName), 32f, 198f);
					g.DrawImage(GameForm.imgDataIcon, 32f, 96f, 53, 58, 15, 15);
					g.SetClip(32f, 114f, 15f, 15f);
					GameForm.DrawHuman(g, 32, 114, 7, 0, 3);
					g.ClearClip();
					g.DrawImage(GameForm.imgDataIcon, 32f, 132f, 39, 73, 15, 15);
					g.DrawImage(GameForm.imgMain, 31f, 149f, 64, 54, 16, 16);
					g.DrawImage(GameForm.imgDataIcon, 32f, 168f, 54, 73, 15, 15);
					g.SetColor(30, 30, 30);
					g.DrawString("基礎とお城", 56f, 97f);
					g.DrawString("住民の石高", 56f, 115f);
					g.DrawString("お店や施設", 56f, 133f);
					g.DrawString("植物など", 56f, 151f);
					g.DrawString("工芸品", 56f, 169f);
					_fpobj.t = 0;
					while (_fpobj.t < 5) {
						// Draws the five breakdown values 18 px apart, starting at y 99 (109 -
						// 10), next to the five labels at y 97 through 169. The overall town total
						// goes below them at y 200.
						GameForm.DrawYen(g, 204, 109 + 18 * _fpobj.t - 10, GameForm.TownListKokudaka[_fpobj.t], 0, 1, 3);
						_fpobj.t = (_fpobj.t + 1);
					}
					GameForm.DrawYen(g, 204, 200, GameForm.TownKokudaka, 0, 1, 3);
				}
			}
			//14:会話
			if (GameForm.ModeForm == 14)
			{
				// Typewriter reveal. KaiwaTime is the number of characters shown so far across the
				// page's four lines, KaiwaLine[KaiwaPage*4] through KaiwaLine[KaiwaPage*4 + 3].
				// Each frame adds 3 in Japanese or 5 otherwise until the combined length is
				// reached.
				if (GameForm.KaiwaTime < java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
				{
					GameForm.KaiwaTime += ((!MyFormBase.Jp()) ? 5 : 3);
				}
				// Clamps any overshoot from the last step. For example, a combined length of 40
				// with KaiwaTime at 39 goes to 42 and is clamped back to 40.
				if (GameForm.KaiwaTime > java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
				{
					GameForm.KaiwaTime = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]);
				}

				GameForm.DrawWindow(g, 204, 132, 0, "会話ウィンドウ");
				GameForm.DrawBox(g, 25, 81, 214, 158);
				// A face or body graphic of 0 or more draws a human portrait. Otherwise, -2 picks
				// one of two fixed icons chosen by TownHisyoGraph, and any other negative pair
				// draws no portrait.
				if (GameForm.KaiwaFaceG >= 0 || GameForm.KaiwaBodyG >= 0)
				{
					GameForm.DrawHuman(g, 182, 151, GameForm.KaiwaFaceG, GameForm.KaiwaBodyG, 6);
				}
				else
				{
					if (GameForm.KaiwaFaceG == -2)
					{
						if (GameForm.TownHisyoGraph == 0)
						{
							g.DrawImage(GameForm.imgDataIcon, 182f, 156f, 0, 59, 15, 27);
						}
						else
						{
							g.DrawImage(GameForm.imgDataIcon, 178f, 158f, 15, 59, 23, 25);
						}
					}
				}
				g.DrawImage(GameForm.imgMain, 170, 155, 115, 0, 7, 6);
				// t[i] is how many characters of line i to show. Lines before the line being
				// revealed get their full length, the current line gets the remainder, and later
				// lines stay at 0. For example, line lengths 10, 12, 8 and 0 with KaiwaTime 15
				// give t = {10, 5, 0, 0}.
				int[] t = new int[4];

				if (GameForm.KaiwaTime <= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]))
				{
					t[0] = GameForm.KaiwaTime;
				}
				else
				{
					if (GameForm.KaiwaTime <= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]))
					{
						t[0] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
						t[1] = GameForm.KaiwaTime - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
					}
					else
					{
						if (GameForm.KaiwaTime <= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) + java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) + java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]))
						{
							t[0] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
							t[1] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
							t[2] = GameForm.KaiwaTime - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
						}
						else
						{
							t[0] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]);
							t[1] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]);
							t[2] = java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]);
							t[3] = GameForm.KaiwaTime - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4]) - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1]) - java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2]);
						}
					}
				}
				g.SetColor(90, 50, 30);
				_fpobj.t = 0;
				while (_fpobj.t <= 3) {
					// Each line draws its first t[i] characters, 16 px apart, starting at y 90.
					g.DrawString(LF(",-2"), java.lang.StringEx.SubstringJ(GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + _fpobj.t], 0, t[_fpobj.t]), 36f, (float)(102 + 16 * _fpobj.t - 12));
					_fpobj.t = (_fpobj.t + 1);
				}
				// Once the whole page is shown, a marker blinks. Its height 3*(KeyAnimeT/8%2)
				// switches between 0 and 3 every 8 ticks.
				if (GameForm.KaiwaTime >= java.lang.StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage * 4] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 1] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 2] + GameForm.KaiwaLine[GameForm.KaiwaPage * 4 + 3]))
				{
					g.DrawImage(GameForm.imgMain, 197f, 152f, 60, 0, 6, 3 * (GameForm.KeyAnimeT / 8 % 2));
				}
				g.SetColor(90, 50, 30);
				g.DrawString(GameForm.KaiwaName, 104f, 166f, 2);
				surface.GameView.AddTouch(2);
			}
			//15:メッセージ
			if (GameForm.ModeForm == 15)
			{
				GameForm.DrawWindow(g, 200, 110, 0, "メッセージ");
				GameForm.DrawBox(g, 26, 90, 213, 148);
				g.SetColor(30, 30, 30);
				// ModeCaption selects the message text. The checks are separate ifs, so a code not
				// listed here draws only the buttons below.
				if (GameForm.ModeCaption == 1)
				{
					g.DrawString("このデータは既に", 120f, 105f, 2);
					g.DrawString("登録されています", 120f, 121f, 2);
				}
				if (GameForm.ModeCaption == 2)
				{
					g.DrawString("ランキングに登録を", 120f, 105f, 2);
					g.DrawString("先に行って下さい", 120f, 121f, 2);
				}
				if (GameForm.ModeCaption == 3)
				{
					g.DrawString("通信を許可し電波状況", 120f, 105f, 2);
					g.DrawString("を確認して下さい", 120f, 121f, 2);
				}
				if (GameForm.ModeCaption == 4)
				{
					g.DrawString("ロードできるデータ", 120f, 105f, 2);
					g.DrawString("がありません", 120f, 121f, 2);
				}
				if (GameForm.ModeCaption == 5)
				{
					g.DrawString("最新のかわら版が配られました", 120f, 113f, 2);
				}
				if (GameForm.ModeCaption == 50)
				{
					g.DrawString("ゲームセーブ中", 120f, 113f, 2);
				}
				if (GameForm.ModeCaption == 51)
				{
					g.DrawString("ゲームセーブ完了", 120f, 113f, 2);
				}
				if (GameForm.ModeCaption == 52)
				{
					g.DrawString("資金が足りません", 120f, 113f, 2);
				}
				if (GameForm.ModeCaption == 58)
				{
					g.DrawString("0Pは登録できません", 120f, 113f, 2);
				}
				if (GameForm.ModeCaption == 59)
				{
					g.DrawString("0両は登録できません", 120f, 113f, 2);
				}
				if (GameForm.ModeCaption == 100)
				{
					g.DrawString(GameForm.KentikuName[GameForm.KentikuIndex] + "は" + GameForm.KaishaPListMax[GameForm.KentikuPoint[GameForm.KentikuIndex]] + "個あります", 120f, 105f, 2);
					g.DrawString("その他詳細は工事中", 120f, 123f, 2);
				}
				if (GameForm.ModeCaption == 150)
				{
					g.DrawString("ゲームを終了します", 120f, 114f, 2);
				}
				if (GameForm.ModeCaption == 151)
				{
					g.DrawString("ゲームを終了して", 120f, 105f, 2);
					g.DrawString("ソラノヒロバへ接続します", 120f, 123f, 2);
				}
				if (GameForm.ModeCaption == 153)
				{
					// Decodes the slot's week counter at 4 weeks per month and 48 per year. For
					// example, 53 gives year 53/48+1 = 2, month 53/4 - 12 + 1 = 2, and week 53%4 +
					// 1 = 2.
					g.DrawString(GameForm.SlotName[GameForm.StatusY] + " " + (GameForm.SlotTimeDay[GameForm.StatusY] / 48 + 1) + "年 " + (GameForm.SlotTimeDay[GameForm.StatusY] / 4 - GameForm.SlotTimeDay[GameForm.StatusY] / 48 * 12 + 1) + "月 " + (GameForm.SlotTimeDay[GameForm.StatusY] % 4 + 1) + "週", 120f, 105f, 2);
					g.DrawString("に上書き保存します", 120f, 123f, 2);
				}
				// Codes below 150 show a single acknowledge button. Codes of 150 and above are
				// confirmations and get a yes and a no button. The no-button highlight sits at x
				// 59 + 72*YesNoX, and the touch ids 851968 and 851969 sit at x 65 and x 137.
				if (GameForm.ModeCaption < 150)
				{
					g.SetColor(255, 177, 159);
					g.FillRect(101f, 155f, 38f, 14f);
					g.SetColor(0, 0, 0);
					g.DrawString("了解", 120f, 156f, 2);
					surface.GameView.AddTouch(2);
				}
				else
				{
					g.SetColor(255, 177, 159);
					g.FillRect(59 + GameForm.YesNoX * 72, 154f, 50f, 16f);
					surface.GameView.AddTouch(g, 3, 65, 155, 38, 14, 851968);
					surface.GameView.AddTouch(g, 3, 137, 155, 38, 14, 851969);
					g.SetColor(0, 0, 0);
					if (MyFormBase.Jp())
					{
						// In Japanese, both labels are drawn as one centred string padded with
						// ideographic spaces. Otherwise each label is drawn alone, centred at x 84
						// or 156 over its button.
						g.DrawString(" はい \u3000\u3000\u3000いいえ", 120f, 156f, 2);
					}
					else
					{
						g.DrawString("はい", 84f, 156f, 2);
						g.DrawString("いいえ", 156f, 156f, 2);
					}
				}
			}
			
			// Layout is computed for every mode but used only by the mini map. sw is the side
			// width, gameWidth is at least 240 + 2*sw, and s scales the central 240-wide design.
			// For example, gameWidth 560 and sw 40 give s = 480/240 = 2.
			_fpobj.sw = view_.GetSideSoftWidth();
			_fpobj.gameWidth = main.AppData.ClampMin(view_.GetGameWidth(), 240 + _fpobj.sw * 2);
			_fpobj.s = (_fpobj.gameWidth - _fpobj.sw * 2) / 240f;
			//ミニマップ
			if (GameForm.ModeForm == 16)
			{
				// The painter carries the shared state and the owner. Its Paint and GetBufferSpec
				// methods become the offscreen's render and layout callbacks.
				SubForm.MiniMapPainter _muchf = new SubForm.MiniMapPainter();
				_muchf.state = _fpobj;
				_muchf.owner = this;

				// Resets the origin so the mini-map layout uses absolute view coordinates.
				g.SetOrigin(0, 0);
				// While CheckFirstTouch(17) holds, the drag area is a huge region from -1000 to
				// 1000 with Flag(40). Otherwise the drag area covers the view plus 23 px of
				// height.
				if (view_.CheckFirstTouch(17))
				{
					surface.GameView.AddTouch(g, 17, -1000, -1000, 2000, 2000, 0, bririlin.unity.surface.TouchOption.Drag(1, 1).Flag(40));
				}
				else
				{
					surface.GameView.AddTouch(g, 17, 0, 0, GameForm.VIEW_W, GameForm.VIEW_H + 23, 0, bririlin.unity.surface.TouchOption.Drag(1, 1));
				}

				// Centres the isometric map horizontally at 4 px per tile step. For example,
				// gameWidth 240 with MapMaxX and MapMaxY both 40 gives 120 + 160 - 160 - 2 = 118.
				// TMapY puts the map's top 60 px above the vertical centre.
				_muchf.WX = (_fpobj.gameWidth / 2) + (GameForm.MapMaxY * 4) - ((GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2) - 2;
				_muchf.TMapY = view_.GetGameHeight() / 2 - 60;
				// The offscreen is created once and then kept in miniMap. Its callbacks stay bound
				// to the painter from the frame that created it, and later frames build new
				// painters without rebinding them.
				if ((UnityEngine.Object)miniMap == (UnityEngine.Object)null)
				{
					miniMap = bririlin.unity.graphics.Offscreen.CreateOffscreen(new bririlin.unity.graphics.Offscreen.RenderMethod(_muchf.Paint), null, new bririlin.unity.graphics.Offscreen.GetLayoutMethod(_muchf.GetBufferSpec), 0);
				}
				_fpobj.t = 0;
				while (_fpobj.t < GameForm.BillMax) {
					if (GameForm.BillEnabled[_fpobj.t] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[_fpobj.t]] == 4)
					{
						// Places an icon for each enabled building of mode 4 at its isometric tile
						// position. For example, tile (10, 5) at height 40 with WX 118 gives x 118
						// - 4 + 20 - 1 = 133 and y TMapY + 30 - 4 - 13 = TMapY + 13.
						g.DrawImage(GameForm.imgDataIcon, (float)(_muchf.WX - 4 + GameForm.BillPointX[_fpobj.t] * 4 - GameForm.BillPointY[_fpobj.t] * 4 - 1), (float)(_muchf.TMapY + GameForm.BillPointX[_fpobj.t] * 2 + GameForm.BillPointY[_fpobj.t] * 2 - GameForm.MapTakasa[GameForm.BillPointX[_fpobj.t]][GameForm.BillPointY[_fpobj.t]] / 20 * 2 - 1 - 12), 54, 59, 13, 14);
					}
					_fpobj.t = (_fpobj.t + 1);
				}
				// The map is drawn only when the offscreen exists and has content. The top 25
				// source rows are skipped and the rest is placed at y 22.
				if ((UnityEngine.Object)miniMap != (UnityEngine.Object)null && !miniMap.IsEmpty)
				{
					g.DrawImage(miniMap.Image, 0f, 22f, 0, 25, view_.GetGameWidth(), view_.GetGameHeight() - 25);
				}

				g.SetColor(142, 204, 165);
				// The bottom legend panel is built from three stacked fills across the full width.
				// The inner light boxes are then inset by sw + 38 on the left and a matching
				// margin on the right.
				g.FillRect(0f, view_.GetGameHeight() - 40, _fpobj.gameWidth, 40f);
				g.SetColor(59, 169, 77);
				g.FillRect(0f, view_.GetGameHeight() - 39, _fpobj.gameWidth, 37f);
				g.SetColor(112, 80, 52);
				g.FillRect(0f, view_.GetGameHeight() - 1, _fpobj.gameWidth, 1f);

				g.SetColor(184, 218, 111);
				g.FillRect(_fpobj.sw + 38, view_.GetGameHeight() - 38, _fpobj.gameWidth - _fpobj.sw * 2 - 77, 35f);
				g.SetColor(212, 241, 148);
				g.FillRect(_fpobj.sw + 39, view_.GetGameHeight() - 37, _fpobj.gameWidth - _fpobj.sw * 2 - 79, 33f);
				// The title is drawn twice, first as a brown shadow 1 px lower and then in light
				// grey on top. The two flanking icons are placed from the measured title width
				// with a 6 px gap.
				title = MyFormBase.LT("<0> 領地", GameForm.TownName);
				g.SetColor(157, 128, 95);
				g.DrawString(title, (float)(_fpobj.gameWidth / 2), (float)(_muchf.TMapY - 24 + 1), 2);
				g.SetColor(240, 240, 240);
				g.DrawString(title, (float)(_fpobj.gameWidth / 2), (float)(_muchf.TMapY - 24), 2);
				g.DrawImage(GameForm.imgDataIcon, (float)(_fpobj.gameWidth / 2 - f1.StringWidth(title) / 2 - 13 - 6), (float)(_muchf.TMapY - 24 - 2), 54, 59, 13, 14);
				g.DrawImage(GameForm.imgDataIcon, (float)(_fpobj.gameWidth / 2 + f1.StringWidth(title) / 2 + 6), (float)(_muchf.TMapY - 24 - 2), 54, 59, 13, 14);

				//下メニュー
				_fpobj.t = 0;
				// Six colour swatches in two rows of three. Column x is (47 + 52*col)*s + sw,
				// minus 4 outside Japanese, and row y is height - 33 + 16*row. A 9 by 9 black
				// square is drawn first, then a 7 by 7 coloured square inset by 1.
				while (_fpobj.t < 6) {
					g.SetColor(0, 0, 0);
					g.FillRect((47 + 52 * (_fpobj.t % 3)) * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -4 : 0), view_.GetGameHeight() - 240 + 180 + 27 + 16 * (_fpobj.t / 3), 9f, 9f);
					if (_fpobj.t == 0)
					{
						g.SetColor(191, 191, 191);
					}
					if (_fpobj.t == 1)
					{
						g.SetColor(255, 255, 0);
					}
					if (_fpobj.t == 2)
					{
						g.SetColor(255, 0, 255);
					}
					if (_fpobj.t == 3)
					{
						g.SetColor(36, 219, 0);
					}
					if (_fpobj.t == 4)
					{
						g.SetColor(108, 175, 255);
					}
					if (_fpobj.t == 5)
					{
						g.SetColor(240, 98, 20);
					}
					g.FillRect((47 + 52 * (_fpobj.t % 3) + 1) * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -4 : 0), view_.GetGameHeight() - 240 + 180 + 27 + 16 * (_fpobj.t / 3) + 1, 7f, 7f);
					_fpobj.t = (_fpobj.t + 1);
				}
				g.SetColor(5, 103, 255);
				// The labels sit at the scaled column x values 60, 112 and 164, two per column in
				// the same order as the swatches.
				g.DrawString(LF("11,,+1"), "道", 60f * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -5 : 0), (float)(view_.GetGameHeight() - 7 - 16 - 12));
				g.DrawString(LF("11,,+1"), "植物", 60f * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -5 : 0), (float)(view_.GetGameHeight() - 7 - 12));
				g.DrawString(LF("11,,+1"), "お店", 112f * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -5 : 0), (float)(view_.GetGameHeight() - 7 - 16 - 12));
				g.DrawString(LF("11,,+1"), "水路", 112f * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -5 : 0), (float)(view_.GetGameHeight() - 7 - 12));
				g.DrawString(LF("11,,+1"), "住居", 164f * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -5 : 0), (float)(view_.GetGameHeight() - 7 - 16 - 12));
				g.DrawString(LF("11,,+1"), "宿", 164f * _fpobj.s + _fpobj.sw + ((!MyFormBase.Jp()) ? -5 : 0), (float)(view_.GetGameHeight() - 7 - 12));
				g.SetColor(113, 124, 255);
				// The camera rectangle is drawn in blue, or in red while touchBuildDrag_ is set.
				if (touchBuildDrag_)
				{
					g.SetColor(255, 124, 113);
				}
				// Draws the camera view at 1/7 map scale. Its size is the view size *100/scale_/7;
				// for example, width 240 with scale_ 100 gives 34 px.
				g.DrawRect(_muchf.WX + GameForm.CameraX / 7, _muchf.TMapY + GameForm.CameraY / 7, view_.GetGameWidth() * 100 / GameForm.scale_ / 7, view_.GetGameHeight() * 100 / GameForm.scale_ / 7);
				// The pointer cross is drawn as two zero-thickness rectangles, one vertical and
				// one horizontal, each 4 px long and centred on the pointer.
				g.DrawRect(_muchf.WX + GameForm.PointerX / 7, _muchf.TMapY + GameForm.PointerY / 7 - 2, 0f, 4f);
				g.DrawRect(_muchf.WX + GameForm.PointerX / 7 - 2, _muchf.TMapY + GameForm.PointerY / 7, 4f, 0f);
				// Two walking figures at the panel's ends are animated by
				// WalkAnime[KeyAnimeT/6%4], which changes frame every 6 ticks.
				GameForm.DrawHuman(g, (int)(9f * _fpobj.s + _fpobj.sw), view_.GetGameHeight() - 34, 7, 0, 3 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);

				GameForm.DrawHuman(g, (int)(216f * _fpobj.s + _fpobj.sw), view_.GetGameHeight() - 34, 17, 1, 6 + GameForm.WalkAnime[GameForm.KeyAnimeT / 6 % 4]);
			}
			//17:サブメニュー
			if (GameForm.ModeForm == 17)
			{
				collectStr = new string[] {"めやす箱"};
				// Both menu modes draw a fixed item list at TSubMenuX and TSubMenuY, with StatusY
				// as the selected item. Mode 17 has one item and mode 19 has three.
				DrawMenu(g, collectStr, TSubMenuX, TSubMenuY, GameForm.StatusY);
			}
			//19:メニュー
			if (GameForm.ModeForm == 19)
			{
				style = new string[] {"工芸品", "旅客名簿", "横丁図鑑"};
				DrawMenu(g, style, TSubMenuX, TSubMenuY, GameForm.StatusY);
			}
		}
	}
}
