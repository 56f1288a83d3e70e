/*
 * Runs one input step for a group of game screens, chosen by the shared mode value
 * GameForm.ModeForm: a three-row menu, a research-point attempt, two browsers, a craft list that
 * is also used to apply a craft to a resident or building, a creation roll, paged dialogue, a
 * research confirmation, a job-change list and a result screen. All state lives in static GameForm
 * fields, so each branch reads and writes cursors (StatusX/StatusY, FormX/FormY, FormPageNow) that
 * other modes reuse. Moving to another screen means setting ModeForm, after SaveForm when the
 * current layout must be kept, or followed by LoadForm to restore a saved one. Every path returns
 * true.
 */
using UnityEngine;
using form;
using Canvas = bririlin.unity.ui.Canvas;
namespace form
{
	public partial class  SubForm : MyFormBase
	{
		/// <summary>
		/// Only the first branch whose mode matches runs, because each branch returns. Up and down
		/// checks run before the A check in the list modes, so a confirm in the same step uses the
		/// already-moved cursor.
		/// </summary>
		public bool Update3()
		{
			// Three-row menu: StatusY wraps 0..2 in both directions, and A or Right opens the
			// chosen row's screen.
			if ((GameForm.ModeForm == 19))
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					(GameForm.StatusY)--;
					if ((GameForm.StatusY < 0))
					{
						GameForm.StatusY = 2;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					GameForm.StatusY++;
					if ((GameForm.StatusY > 2))
					{
						GameForm.StatusY = 0;
					}
				}
				// Backing out clears KeyPress and sets KeyTime far negative, the same value the
				// dialogue branch sets after each page.
				if ((canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
				{
					GameForm.ModeForm = 0;
					GameForm.KeyPress = 0;
					GameForm.KeyTime = -999;
				}
				if ((canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyPulse(Canvas.KEY_RIGHT)))
				{
					GameForm.ModeMenu = 0;
					if ((GameForm.StatusY == 0))
					{
						GameForm.ModeMenu = 0;
						// Row 0 is refused with a message while EventCall[10] is zero; otherwise
						// the layout is saved and every craft whose enabled state is at least 2 is
						// collected.
						if ((GameForm.EventCall[10] == 0))
						{
							GameForm.AddKaiwa("職人がいないため工芸品は取り扱えません…早く職人がやってくる町になると良いですね!!", 0);
						}
						else
						{
							GameForm.SaveForm(GameForm.ModeForm);
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.FormPageNow = 0;
							GameForm.KougeiListMax = 0;
							// KougeiList is packed from index 0, so KougeiListMax ends up as the
							// count of qualifying crafts, e.g. states {0,2,3,1} give the list
							// {1,2} and a count of 2.
							for (int i = 0; i < GameForm.KougeiMax; i++)
							{
								if ((GameForm.KougeiEnabled[i] >= 2))
								{
									GameForm.KougeiList[GameForm.KougeiListMax++] = i;
								}
							}
							GameForm.ModeForm = 22;
						}
					}
					else if ((GameForm.StatusY == 1))
					{
						GameForm.ListMax = 0;
						// Row 1 collects entries whose RyokoEnabled is at least 2 into the shared
						// List, resets the cursors and graphic, and switches to mode 33.
						for (int i = 0; i < GameForm.RyokoMax; i++)
						{
							if ((GameForm.RyokoEnabled[i] >= 2))
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.EventGraphic = 0;
						GameForm.EventGChange(4, GameForm.EventGraphic);
						GameForm.ModeForm = 33;
						// HelpTalk[7] makes this explanation play once; the extra sentence is
						// added only while KaishaPListMax[41] is zero.
						if ((GameForm.HelpTalk[7] == 0))
						{
							GameForm.HelpTalk[7] = 1;
							string buf_ = string.Empty;
							buf_ += LT("この画面では全国の旅行組合から入手した旅人の情報が見れます。");
							if ((GameForm.KaishaPListMax[41] == 0))
							{
								buf_ += LT("/まだ<0>には「旅人の宿」がありませんが、いつの日か大勢の旅行者が訪れると良いですね。", GameForm.TownName);
							}
							GameForm.AddKaiwa(buf_, GameForm.ModeForm);
						}
					}
					else if ((GameForm.StatusY == 2))
					{
						GameForm.ListMax = 0;
						// Row 2 takes only entries whose SenmonEnabled is exactly 1, unlike the
						// other rows, which test for 2 or more.
						for (int i = 0; i < GameForm.SenmonMax; i++)
						{
							if ((GameForm.SenmonEnabled[i] == 1))
							{
								GameForm.List[GameForm.ListMax++] = i;
							}
						}
						// With nothing to show, the mode stays 19 and only a message is queued.
						if ((GameForm.ListMax == 0))
						{
							GameForm.AddKaiwa("見れる図鑑がありません…", 0);
						}
						else
						{
							GameForm.FormTime = 0;
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.ModeForm = 21;
						}
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 20))
			{
				// FormX is the sub-step of the research attempt: 0 is a two-way yes/no choice, 1
				// picks the amount of points, 3 waits for the result to be dismissed.
				if ((GameForm.FormX == 0))
				{
					if ((canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
					{
						// Incrementing modulo 2 toggles between the two choices, so Left and Right
						// behave the same.
						GameForm.StatusX++;
						GameForm.StatusX %= 2;
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						if ((GameForm.StatusX == 0))
						{
							// The starting amount is 20 or the available points of the chosen
							// kind, whichever is smaller, e.g. 12 available gives 12.
							GameForm.ChosenKenkyuPoint = 20;
							if ((GameForm.ChosenKenkyuPoint > GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex]))
							{
								GameForm.ChosenKenkyuPoint = GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex];
							}
							GameForm.FormX = 1;
						}
						else
						{
							GameForm.ModeForm = 0;
						}
					}
				}
				else if ((GameForm.FormX == 1))
				{
					// The amount is held between 1 and the available points; if none are
					// available, Left yields 1 and Right yields 0.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
					{
						GameForm.ChosenKenkyuPoint++;
						if ((GameForm.ChosenKenkyuPoint > GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex]))
						{
							GameForm.ChosenKenkyuPoint = GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex];
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
					{
						GameForm.ChosenKenkyuPoint--;
						if ((GameForm.ChosenKenkyuPoint < 1))
						{
							GameForm.ChosenKenkyuPoint = 1;
						}
					}
					// B leaves by restoring the layout saved for mode 10 instead of returning to
					// the yes/no step.
					if (canvas_.CheckKeyPulse(Canvas.KEY_B))
					{
						GameForm.ModeForm = 10;
						GameForm.LoadForm(GameForm.ModeForm);
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						// EventCall[13] is incremented on every confirm, and the chosen points are
						// spent before the roll whatever its outcome.
						GameForm.EventCall[13]++;
						GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex] -= GameForm.ChosenKenkyuPoint;
						int buf_seikakuritu;
						// The effective rate is 1 at 20 or below, 90 at 80 or above, and the shown
						// rate plus 20 between, e.g. 50 gives 70 and 79 gives 99.
						if ((GameForm.ChosenPerSuccess <= 20))
						{
							buf_seikakuritu = 1;
						}
						else if ((GameForm.ChosenPerSuccess >= 80))
						{
							buf_seikakuritu = 90;
						}
						else
						{
							buf_seikakuritu = (GameForm.ChosenPerSuccess + 20);
						}
						int buf_hantei = GameForm.Rndm(100);
						GameForm.Print(("判定用　実際の成功率=" + (buf_seikakuritu + ("% >判定用数値ﾗﾝﾀﾞﾑ" + buf_hantei))));
						// Success needs the effective rate to be greater than the Rndm(100) draw.
						if ((buf_seikakuritu > buf_hantei))
						{
							GameForm.ChosenSuccess = 1;
						}
						else
						{
							GameForm.ChosenSuccess = 0;
						}
						// ChosenSippai is drawn on every confirm, after the success roll, whatever
						// the outcome.
						GameForm.ChosenSippai = GameForm.Rndm(100);
						// The overrides run in a fixed order: the forced failure for 20 or below
						// comes first, so when the counter reads 1 the next check still turns that
						// into a success.
						if ((GameForm.ChosenPerSuccess <= 20))
						{
							GameForm.ChosenSuccess = 0;
							GameForm.Print("絶対失敗");
						}
						if ((GameForm.EventCall[13] == 1))
						{
							GameForm.ChosenSuccess = 1;
						}
						// A failure is turned into a success when EventCall[16] is at least 1 and
						// the effective rate is 87 or more, which with the formula above means a
						// shown rate of 67 or higher.
						if ((((GameForm.ChosenSuccess == 0) && (GameForm.EventCall[16] >= 1)) && (buf_seikakuritu >= 87)))
						{
							GameForm.ChosenSuccess = 1;
							GameForm.Print("補正で成功");
						}
						if ((GameForm.ChosenSuccess == 1))
						{
							// On success the craft is marked 3, its level rises by one up to a cap
							// of 5, and three uses are added to KougeiHave.
							GameForm.KougeiEnabled[GameForm.KougeiIndex] = 3;
							// The output is read before the level increase so that the message can
							// report the gain as new value minus old value.
							int buffer_ = GameForm.KougeiKokudaka(GameForm.KougeiIndex);
							GameForm.KougeiLevel[GameForm.KougeiIndex]++;
							if ((GameForm.KougeiLevel[GameForm.KougeiIndex] >= 5))
							{
								GameForm.KougeiLevel[GameForm.KougeiIndex] = 5;
							}
							GameForm.KougeiHave[GameForm.KougeiIndex] += 3;
							int count_ = 0;
							// count_ counts every craft in state 3 or higher, including the one
							// just marked, and only the level-1 message shows it.
							for (int i = 0; i < GameForm.KougeiMax; i++)
							{
								if ((GameForm.KougeiEnabled[i] >= 3))
								{
									count_++;
								}
							}
							if ((GameForm.KougeiLevel[GameForm.KougeiIndex] == 1))
							{
								GameForm.AddMessage(0, 0, LT("<0>個", (long)count_));
							}
							else
							{
								GameForm.AddMessage(0, 0, LT("<0>の石高が <1> ｱｯﾌﾟ!!", (LT(GameForm.KougeiName[GameForm.KougeiIndex]) + ("\t" + (GameForm.KougeiKokudaka(GameForm.KougeiIndex) - buffer_)))));
							}
							// EventCall[16] is reset to 0 on success and incremented on failure,
							// so it counts failures since the last success and feeds the check
							// above.
							GameForm.EventCall[16] = 0;
						}
						else
						{
							GameForm.EventCall[16]++;
						}
						GameForm.FormTime = 0;
						// The roll ends by clearing FormTime and moving to FormX 2.
						GameForm.FormX = 2;
					}
				}
				else if ((GameForm.FormX == 3))
				{
					// Input is taken only once FormUnload is 1, and the flag is cleared as it is
					// used.
					if ((canvas_.CheckKeyPulse(Canvas.KEY_A) && (GameForm.FormUnload == 1)))
					{
						GameForm.FormUnload = 0;
						GameForm.ModeForm = 0;
						if ((GameForm.ChosenSuccess == 0))
						{
							// On failure EventCall[14] makes the explanation play once, while the
							// payout below happens on every failure.
							if ((GameForm.EventCall[14] == 0))
							{
								GameForm.EventCall[14] = 1;
								string buf_ = LT("惜しくも失敗しました…|しかし「今後の研究のために」と問屋が現金で買い取ってくれました!!/また少し時間をおいて能力と研究ポイントを高めてから再挑戦しましょう!!");
								GameForm.AddKaiwa(buf_, GameForm.ModeForm);
							}
							// The payout is five per point spent, e.g. 20 points give 100, passed
							// to Calcu with mode 4.
							int buf_money = (GameForm.ChosenKenkyuPoint * 5);
							GameForm.Calcu(buf_money, 4);
							GameForm.AddMessage(0, 0, LT("問屋に <0>で売却されました", YEN(buf_money)));
						}
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 21))
			{
				// StatusX cycles through 0..ListMax-1, wrapping both ways; mode 21 is entered from
				// the menu only when ListMax is at least 1.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					GameForm.StatusX++;
					if ((GameForm.StatusX > (GameForm.ListMax - 1)))
					{
						GameForm.StatusX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					GameForm.StatusX--;
					if ((GameForm.StatusX < 0))
					{
						GameForm.StatusX = (GameForm.ListMax - 1);
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 22))
			{
				// The two-way StatusX toggle is read only on page 0, the craft list opened from
				// the menu.
				if ((GameForm.FormPageNow == 0))
				{
					if ((canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
					{
						GameForm.StatusX++;
						GameForm.StatusX %= 2;
					}
				}
				// The list shows six rows: StatusY is the row (0..5) and FormY is the scroll
				// offset, so the selected entry is FormY + StatusY.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					GameForm.StatusY--;
					if ((GameForm.StatusY < 0))
					{
						GameForm.StatusY = 0;
						GameForm.FormY--;
						// Going up past the first row wraps to the end: with 10 crafts FormY
						// becomes 10-5-1 = 4 and StatusY 5, selecting entry 9; a negative offset
						// from a short list is raised to 0.
						if ((GameForm.FormY < 0))
						{
							GameForm.StatusY = 5;
							GameForm.FormY = ((GameForm.KougeiListMax - 5) - 1);
							if ((GameForm.FormY < 0))
							{
								GameForm.FormY = 0;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					GameForm.StatusY++;
					if ((GameForm.StatusY > 5))
					{
						GameForm.StatusY = 5;
						GameForm.FormY++;
						// Scrolling past the last offset wraps to the top; with fewer than six
						// crafts the limit is negative, so any scroll attempt returns to entry 0.
						if ((GameForm.FormY > ((GameForm.KougeiListMax - 5) - 1)))
						{
							GameForm.StatusY = 0;
							GameForm.FormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					// B on page 0 closes the list, while on page 1 it returns to the resident list
					// (mode 10) or the building list (mode 11), whichever target index is set,
					// checking ItemHuman first.
					if ((GameForm.FormPageNow == 0))
					{
						GameForm.ModeForm = 0;
					}
					else if ((GameForm.FormPageNow == 1))
					{
						if ((GameForm.ItemHuman >= 0))
						{
							GameForm.ModeForm = 10;
							GameForm.LoadForm(GameForm.ModeForm);
						}
						else if ((GameForm.ItemBill >= 0))
						{
							GameForm.ModeForm = 11;
							GameForm.LoadForm(GameForm.ModeForm);
						}
					}
					else
					{
						GameForm.ModeForm = 0;
					}
				}
				// The bound check stops A on the empty rows of a short list.
				if ((canvas_.CheckKeyPulse(Canvas.KEY_A) && ((GameForm.FormY + GameForm.StatusY) < GameForm.KougeiListMax)))
				{
					GameForm.KougeiIndex = GameForm.KougeiList[(GameForm.FormY + GameForm.StatusY)];
					if ((GameForm.FormPageNow == 0))
					{
						if ((GameForm.KougeiLevel[GameForm.KougeiIndex] >= 5))
						{
							GameForm.AddKaiwa(LT("<0>は最高レベルに達しています。", LT(GameForm.KougeiName[GameForm.KougeiIndex])), GameForm.ModeForm);
						}
						else
						{
							// Page 0 fills List with residents that are enabled, have a home, live
							// in a building whose KentikuMode is 1, and hold job index 1, before
							// the craft can be used.
							GameForm.ListMax = 0;
							for (int i = 0; i < GameForm.HumanMax; i++)
							{
								if ((((GameForm.HumanEnabled[i] > 0) && (GameForm.HumanHome[i] >= 0)) && ((GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[i]]] == 1) && (GameForm.HumanJobIndex[i] == 1))))
								{
									GameForm.List[GameForm.ListMax++] = i;
								}
							}
							if ((GameForm.ListMax == 0))
							{
								GameForm.AddKaiwa("工芸品は職人でないと作れませんが城下町にいないようですね…誰かを職人に転職させてみましょう。", GameForm.ModeForm);
							}
							else if ((GameForm.KenkyuPoint[GameForm.KougeiZairyoKen[GameForm.KougeiIndex]] == 0))
							{
								GameForm.AddKaiwa(LT("材料の「<0>」ポイントがありません…", LT(GameForm.KenkyuName[GameForm.KougeiZairyoKen[GameForm.KougeiIndex]])), GameForm.ModeForm);
							}
							else
							{
								GameForm.SaveForm(GameForm.ModeForm);
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormTime = 0;
								GameForm.FormTime2 = 0;
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								// FormZyuminBack records mode 22 and FormPageNow becomes 1, so the
								// list reopens in use mode after a target is picked in mode 10.
								GameForm.FormZyuminBack = GameForm.ModeForm;
								GameForm.FormPageNow = 1;
								GameForm.ModeForm = 10;
							}
						}
					}
					else if ((GameForm.FormPageNow == 1))
					{
						// On page 1 the checks run in order: enough Shikin for the craft's cost,
						// then at least one remaining use; the cost is charged only after both
						// pass.
						if ((GameForm.Shikin < GameForm.CallKougeiHiyou(GameForm.KougeiIndex, 1)))
						{
							GameForm.AddKaiwa("資金が足りません…", GameForm.ModeForm);
						}
						else if ((GameForm.KougeiHave[GameForm.KougeiIndex] == 0))
						{
							if ((GameForm.KougeiLevel[GameForm.KougeiIndex] >= 5))
							{
								GameForm.AddKaiwa("工芸品のﾊﾟﾜｰがありません…", GameForm.ModeForm);
							}
							else
							{
								GameForm.AddKaiwa("工芸品のﾊﾟﾜｰがありません…|ﾒﾆｭｰの「経済」からﾚﾍﾞﾙｱｯﾌﾟすればﾊﾟﾜｰが復活するようです。", GameForm.ModeForm);
							}
						}
						else
						{
							GameForm.SaveForm(GameForm.ModeForm);
							GameForm.Calcu(-GameForm.CallKougeiHiyou(GameForm.KougeiIndex, 1), 4);
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.FormPageNow = 0;
							GameForm.FormTime = 0;
							GameForm.EventGraphic = 0;
							GameForm.EventGChange(4, GameForm.EventGraphic);
							// The four parameter changes are cleared here and not set anywhere in
							// this method, so only price and output changes can count as effects
							// below.
							GameForm.KougeiUseHanbai = 0;
							for (int i = 0; i < 4; i++)
							{
								GameForm.KougeiUsePara[i] = 0;
							}
							GameForm.KougeiUseKokudaka = 0;
							if ((GameForm.ItemHuman >= 0))
							{
								GameForm.Print((GameForm.KougeiName[GameForm.KougeiIndex] + "を人に使用"));
								// For a resident the price limit is four times entry 8 of the
								// craft's parameter row, and the raise depends on the gap: at
								// least 60 gives 25 plus Rndm(15), at least 30 gives 15 plus
								// Rndm(10), more than 0 gives 10 plus Rndm(6).
								int buf_hanbai_max = (GameForm.KougeiUpPara[GameForm.KougeiIndex][8] * 4);
								GameForm.Print(("価格ｱｯﾌﾟ基準 今の住民" + (GameForm.HumanChokin[GameForm.ItemHuman] + ("両 工芸品の上限" + buf_hanbai_max))));
								if ((GameForm.HumanChokin[GameForm.ItemHuman] < buf_hanbai_max))
								{
									int buf_up_max = (buf_hanbai_max - GameForm.HumanChokin[GameForm.ItemHuman]);
									int buf_up = 0;
									GameForm.Print(("価格ｱｯﾌﾟ計算 今の住民" + (GameForm.HumanChokin[GameForm.ItemHuman] + ("両 工芸品の上限" + (buf_hanbai_max + ("両 上限まであと" + buf_up_max))))));
									if ((buf_up_max >= 60))
									{
										buf_up = (25 + GameForm.Rndm(15));
									}
									else if ((buf_up_max >= 30))
									{
										buf_up = (15 + GameForm.Rndm(10));
									}
									else if ((buf_up_max > 0))
									{
										buf_up = (10 + GameForm.Rndm(6));
									}
									// The recorded effect is the value after minus the value
									// before, e.g. 150 raised to 170 records 20.
									int buf_ = GameForm.HumanChokin[GameForm.ItemHuman];
									GameForm.HumanChokin[GameForm.ItemHuman] += buf_up;
									int buf_2 = GameForm.HumanChokin[GameForm.ItemHuman];
									GameForm.KougeiUseHanbai = (buf_2 - buf_);
								}
								// The cap for the resident's home building is half of the craft's
								// output value; a gap of at least 100, 50, 20 or more than 0
								// selects the four raise bands.
								int buf_koku_max = (GameForm.KougeiKokudaka(GameForm.KougeiIndex) / 2);
								if ((GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.ItemHuman]) < buf_koku_max))
								{
									int buf_up_max = (buf_koku_max - GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.ItemHuman]));
									int buf_up = 0;
									GameForm.Print(("石高ｱｯﾌﾟ計算 今の建物" + (GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.ItemHuman]) + (" 工芸品の上限" + (buf_koku_max + (" 上限まであと" + buf_up_max))))));
									if ((buf_up_max >= 100))
									{
										buf_up = (25 + GameForm.Rndm(15));
									}
									else if ((buf_up_max >= 50))
									{
										buf_up = (20 + GameForm.Rndm(10));
									}
									else if ((buf_up_max >= 20))
									{
										buf_up = (10 + GameForm.Rndm(6));
									}
									else if ((buf_up_max > 0))
									{
										buf_up = GameForm.Rndm(8);
									}
									int buf_ = GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.ItemHuman]);
									// The raise is added to the building's bonus field, cast to
									// short, and the recorded effect is read back through
									// CallBillKokudaka.
									GameForm.BillUpKokudaka[GameForm.HumanHome[GameForm.ItemHuman]] += ((short)(buf_up));
									int buf_2 = GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.ItemHuman]);
									GameForm.KougeiUseKokudaka = (buf_2 - buf_);
								}
							}
							else if ((GameForm.ItemBill >= 0))
							{
								GameForm.Print((GameForm.KougeiName[GameForm.KougeiIndex] + "を建物に使用"));
								// For a building the price bonus goes up by exactly one step only
								// while its current price is below entry 8 of the craft's
								// parameter row.
								if ((GameForm.CallHanbai(0, GameForm.ItemBill) < GameForm.KougeiUpPara[GameForm.KougeiIndex][8]))
								{
									GameForm.Print(("価格ｱｯﾌﾟ計算 今の建物" + (GameForm.CallHanbai(0, GameForm.ItemBill) + ("両 工芸品の上限" + (GameForm.KougeiUpPara[GameForm.KougeiIndex][8] + "両")))));
									int buf_ = GameForm.CallHanbai(0, GameForm.ItemBill);
									GameForm.BillUpHanbai[GameForm.ItemBill]++;
									int buf_2 = GameForm.CallHanbai(0, GameForm.ItemBill);
									GameForm.KougeiUseHanbai = (buf_2 - buf_);
								}
								// The output cap is a percentage of the craft's output value: the
								// affinity between the craft and the building's category times 5,
								// e.g. output 400 and affinity 4 give 400*20/100 = 80.
								int buf_koku_max = ((GameForm.KougeiKokudaka(GameForm.KougeiIndex) * (GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 5)) / 100);
								GameForm.Print(("相性パーセントUP " + ((GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 5) + (" " + (GameForm.CallBillKokudaka(GameForm.ItemBill) + (" " + buf_koku_max))))));
								if ((GameForm.CallBillKokudaka(GameForm.ItemBill) < buf_koku_max))
								{
									int buf_up_max = (buf_koku_max - GameForm.CallBillKokudaka(GameForm.ItemBill));
									int buf_up = 0;
									GameForm.Print(("石高ｱｯﾌﾟ計算 今の建物" + (GameForm.CallBillKokudaka(GameForm.ItemBill) + (" 工芸品の上限" + (buf_koku_max + (" 上限まであと" + buf_up_max))))));
									// Each band's raise is the affinity times 3, 2, 2 or 1 plus a
									// random part, and a gap below 50 gets the affinity alone; a
									// zero affinity gives a cap of 0, so no raise happens.
									if ((buf_up_max >= 500))
									{
										buf_up = ((GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 3) + GameForm.Rndm(15));
									}
									else if ((buf_up_max >= 300))
									{
										buf_up = ((GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 2) + GameForm.Rndm(15));
									}
									else if ((buf_up_max >= 100))
									{
										buf_up = ((GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 2) + GameForm.Rndm(10));
									}
									else if ((buf_up_max >= 50))
									{
										buf_up = ((GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 1) + GameForm.Rndm(8));
									}
									else if ((buf_up_max > 0))
									{
										buf_up = (GameForm.KougeiAisyo[GameForm.KougeiIndex][GameForm.KentikuAisyo[GameForm.BillKentiku[GameForm.ItemBill]]] * 1);
									}
									int buf_ = GameForm.CallBillKokudaka(GameForm.ItemBill);
									GameForm.BillUpKokudaka[GameForm.ItemBill] += ((short)(buf_up));
									int buf_2 = GameForm.CallBillKokudaka(GameForm.ItemBill);
									GameForm.KougeiUseKokudaka = (buf_2 - buf_);
									GameForm.Print(("ｱｯﾌﾟした数値 " + GameForm.KougeiUseKokudaka));
								}
							}
							// A use is consumed only when at least one effect is nonzero, so an
							// attempt with no effect keeps the craft's power.
							int buf_count = 0;
							if ((GameForm.KougeiUseHanbai != 0))
							{
								buf_count++;
							}
							for (int i = 0; i < 4; i++)
							{
								if ((GameForm.KougeiUsePara[i] != 0))
								{
									buf_count++;
								}
							}
							if ((GameForm.KougeiUseKokudaka != 0))
							{
								buf_count++;
							}
							if ((buf_count > 0))
							{
								GameForm.KougeiHave[GameForm.KougeiIndex]--;
							}
							// Mode 28 shows the result; Shikin was charged even when no effect was
							// recorded.
							GameForm.ModeForm = 28;
						}
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 23))
			{
				// StatusX cycles 0..2 in both directions, and B returns to mode 0.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					GameForm.StatusX++;
					if ((GameForm.StatusX > 2))
					{
						GameForm.StatusX = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					GameForm.StatusX--;
					if ((GameForm.StatusX < 0))
					{
						GameForm.StatusX = 2;
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					GameForm.ModeForm = 0;
				}
				return true;
			}
			if ((GameForm.ModeForm == 24))
			{
				// FormX 0 confirms the creation cost and FormX 1 waits for the result to be
				// dismissed.
				if ((GameForm.FormX == 0))
				{
					if (canvas_.CheckKeyPulse(Canvas.KEY_B))
					{
						GameForm.ModeForm = 10;
						GameForm.LoadForm(GameForm.ModeForm);
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						// The cost is ChosenHiyou, charged before the roll; success needs a
						// Rndm(3) result of 0 or 1.
						if ((GameForm.Shikin < GameForm.ChosenHiyou))
						{
							GameForm.AddKaiwa("資金が足りません…", GameForm.ModeForm);
						}
						else
						{
							GameForm.Calcu(-GameForm.ChosenHiyou, 4);
							GameForm.ChosenSuccess = 0;
							int buf_ = GameForm.Rndm(3);
							if ((buf_ <= 1))
							{
								GameForm.ChosenSuccess = 1;
							}
							if ((GameForm.ChosenSuccess == 1))
							{
								GameForm.KougeiEnabled[GameForm.KougeiIndex] = 3;
								GameForm.AddMessage(0, 0, LT("『<0>』が完成しました", LT(GameForm.KougeiName[GameForm.KougeiIndex])));
							}
							// EventAnimeMode and FormTime are cleared so that the next step starts
							// from time zero in FormX 1.
							GameForm.EventAnimeMode = 0;
							GameForm.FormTime = 0;
							GameForm.FormX = 1;
						}
					}
				}
				else if ((GameForm.FormX == 1))
				{
					if ((canvas_.CheckKeyPulse(Canvas.KEY_A) && (GameForm.FormUnload == 1)))
					{
						GameForm.FormUnload = 0;
						GameForm.ModeForm = 0;
						// The success talk and sound play only while the craft's enabled state is
						// still 2; it is then set to 3 and the dialogue mode 25 opens.
						if (((GameForm.ChosenSuccess == 1) && (GameForm.KougeiEnabled[GameForm.KougeiIndex] == 2)))
						{
							GameForm.KougeiEnabled[GameForm.KougeiIndex] = 3;
							GameForm.SoundPlay(1, 3);
							GameForm.AddKaiwa(LT("<0>の|制作に成功しました", LT(GameForm.KougeiName[GameForm.KougeiIndex])), 0, 0, 14, 3);
							GameForm.EventStringCenter = -1;
							GameForm.EventGraphic = 0;
							GameForm.EventGChange(4, GameForm.EventGraphic);
							GameForm.ModeForm = 25;
						}
					}
				}
				return true;
			}
			// Modes 25 and 101 page through the queued dialogue, three lines per page: with
			// KaiwaMax 7 the last page index is (7-1)/3 = 2.
			if (((GameForm.ModeForm == 25) || (GameForm.ModeForm == 101)))
			{
				if ((canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
				{
					// The yes/no choice toggles only on the last page and only while EventYesNo is
					// 0 or more; -1 turns it off.
					if (((GameForm.KaiwaPage >= ((GameForm.KaiwaMax - 1) / 3)) && (GameForm.EventYesNo >= 0)))
					{
						GameForm.EventYesNo++;
						GameForm.EventYesNo %= 2;
					}
				}
				if ((canvas_.CheckKeyPulse(Canvas.KEY_A) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))))
				{
					// A page advances only once EventTextTime has reached 17, and the timer
					// restarts for each page.
					if ((GameForm.EventTextTime >= 17))
					{
						if ((GameForm.KaiwaPage < ((GameForm.KaiwaMax - 1) / 3)))
						{
							GameForm.EventTextTime = 0;
							GameForm.KaiwaPage++;
							// When the new page equals EventNextLoad, the pending picture
							// EventNextGraph is shown.
							if ((GameForm.EventNextLoad == GameForm.KaiwaPage))
							{
								GameForm.EventGraphic = GameForm.EventNextGraph;
								GameForm.EventGChange(4, GameForm.EventGraphic);
							}
						}
						else
						{
							// After the last page the event state is cleared and any pending
							// Shikin change is applied through Calcu with its stored mode before
							// EventActionMode chooses the follow-up.
							GameForm.EventGraphMode = 0;
							GameForm.EventFukiIndex = 0;
							GameForm.EventFukiTime = 0;
							GameForm.EventStringCenter = 0;
							GameForm.EventNextLoad = 0;
							GameForm.KaiwaPage = 0;
							GameForm.EventSeitoMax = 0;
							if ((GameForm.EventNextShikin != 0))
							{
								GameForm.Calcu(GameForm.EventNextShikin, GameForm.EventNextShikinMode);
							}
							GameForm.EventNextShikin = 0;
							GameForm.EventObjecMode = 0;
							GameForm.EventCaption = string.Empty;
							GameForm.EventChinpan = 0;
							if ((GameForm.EventActionMode == 0))
							{
								// Action 0 returns to the saved screen EventModoriForm and starts
								// a pending BGM when SoundNextBGM is positive.
								GameForm.ModeForm = GameForm.EventModoriForm;
								GameForm.EventModoriForm = 0;
								if ((GameForm.SoundNextBGM > 0))
								{
									GameForm.SoundBGM = GameForm.SoundNextBGM;
									GameForm.SoundNextBGM = 0;
									GameForm.SoundPlay(0, GameForm.SoundBGM);
								}
								GameForm.EventActionMode = 0;
							}
							else if ((GameForm.EventActionMode == 1))
							{
								// Action 1 pays four times the output of the resident's home
								// building, e.g. output 50 pays 200, and HelpTalk[2] makes the
								// explanation play once.
								int buffer_ = (GameForm.CallBillKokudaka(GameForm.HumanHome[GameForm.HumanIndex]) * 4);
								GameForm.Calcu(buffer_, 0);
								GameForm.AddMessage(0, 0, LT("<0> <1>さん入居 +<2>", (LT(GameForm.JobName[GameForm.HumanJobIndex[GameForm.HumanIndex]]) + ("\t" + (GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]] + ("\t" + YEN(buffer_)))))));
								GameForm.ModeForm = 0;
								if ((GameForm.HelpTalk[2] == 0))
								{
									GameForm.HelpTalk[2] = 1;
									GameForm.AddKaiwa("おめでとうございます!!|初めての入居者がわたし達の藩にやってきました。/入居した場所の石高の４倍の現金が藩の収入として手に入りました。/さらに毎年３月には石高や職業に応じた年貢も納めてくれます。/今後もどんどん住民が増えると良いですね!!", 0);
								}
							}
							else if ((GameForm.EventActionMode == 2))
							{
								// Action 2 stops the music with SoundPlay(0, -1) and queues a
								// message chosen by TownStar 2 to 5; TownStar 3 also sets
								// TownHisyoGraph to 1.
								GameForm.SoundPlay(0, -1);
								if ((GameForm.TownStar == 2))
								{
									GameForm.AddKaiwa("おめでとうございます!!|町の規模が拡大すれば研究できるお店が出現したり、新たな移住者も増えるようです。", 0);
								}
								else if ((GameForm.TownStar == 3))
								{
									GameForm.TownHisyoGraph = 1;
									GameForm.AddKaiwa("実に順調に成長していますね!!わたしもご褒美に座布団をもらいました、ひざが楽ちんです。/次の規模拡大には「横丁」が必要なようです。/横丁とは、いくつかの相性の良いお店が密集した地区に与えられる名称です。/「ﾒﾆｭｰ」の「横丁図鑑」を見ながら建設に挑戦してみましょう!!", 0);
								}
								else if ((GameForm.TownStar == 4))
								{
									GameForm.AddKaiwa("大変好調に成長していますね!!/総石高を増やすために工芸品の制作にも積極的に挑戦してみましょう。", 0);
								}
								else if ((GameForm.TownStar == 5))
								{
									GameForm.AddKaiwa("つ、ついにここまで来ましたね…!!/さらなる総石高の増強をめざし、日本一の城下町をめざしましょう。", 0);
								}
							}
							else if ((GameForm.EventActionMode == 3))
							{
								string buf_ = string.Empty;
								// Action 3 uses the group's second memo as the greeting when it is
								// not empty, and otherwise fills a template with the leader's
								// name, the first memo and the town name.
								if ((java.lang.StringEx.Length(GameForm.RyokoMemo[GameForm.RyokoIndex][1]) > 0))
								{
									buf_ = LT(GameForm.RyokoMemo[GameForm.RyokoIndex][1]);
								}
								else
								{
									buf_ = LT("はじめまして、わたしは旅行ツアーの代表を務める<0>と申します。/私達の旅の目的としては、<1>/しばらく<2>にお邪魔させて頂きますのでよろしくお願いします。", (LT(GameForm.ZyuminName[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[GameForm.RyokoIndex][0]]]) + ("\t" + (LT(GameForm.RyokoMemo[GameForm.RyokoIndex][0]) + ("\t" + GameForm.TownName)))));
								}
								GameForm.AddKaiwa(buf_, 0, 1, 14, 4, GameForm.Seibetu(GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[GameForm.RyokoIndex][0]]), GameForm.ZyuminFace[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[GameForm.RyokoIndex][0]]], GameForm.ZyuminBody[GameForm.ZyuminPointIndex[GameForm.RyokoZyuminPoint[GameForm.RyokoIndex][0]]]);
								GameForm.KaiwaNextAction = 8;
							}
							// The action and the yes/no state are reset on every path that ends
							// the dialogue, and KeyTime is set far negative after any accepted
							// advance.
							GameForm.EventActionMode = 0;
							GameForm.EventYesNo = -1;
						}
						GameForm.KeyTime = -999;
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 26))
			{
				// The two-way choice toggles, A on choice 0 starts the research and A on choice 1
				// or B returns to the saved mode 3 layout.
				if ((canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)))
				{
					GameForm.StatusX++;
					GameForm.StatusX %= 2;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					GameForm.ModeForm = 3;
					GameForm.LoadForm(GameForm.ModeForm);
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					if ((GameForm.StatusX == 0))
					{
						// Starting research marks the building's research flag and subtracts the
						// cost of each of the four point kinds, indices 0..3; cost index 4 is
						// charged as money through Calcu with mode 6.
						GameForm.KentikuTimeKenkyu[GameForm.KentikuIndex] = 1;
						for (int i = 0; i < 4; i++)
						{
							GameForm.KenkyuPoint[i] -= GameForm.KenkyuCost(0, GameForm.KentikuIndex, i);
						}
						GameForm.Calcu(-GameForm.KenkyuCost(0, GameForm.KentikuIndex, 4), 6);
						GameForm.AddMessage(0, 0, LT("『<0>』の研究を開始", LT(GameForm.KentikuName[GameForm.KentikuIndex])));
						GameForm.ModeForm = 0;
					}
					else if ((GameForm.StatusX == 1))
					{
						GameForm.ModeForm = 3;
						GameForm.LoadForm(GameForm.ModeForm);
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 27))
			{
				// Same scrolling scheme as the craft list, with five rows (StatusY 0..4) over List
				// and ListMax; a list of 10 wraps to FormY 5.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					GameForm.StatusY--;
					if ((GameForm.StatusY < 0))
					{
						GameForm.StatusY = 0;
						GameForm.FormY--;
						if ((GameForm.FormY < 0))
						{
							GameForm.StatusY = 4;
							GameForm.FormY = ((GameForm.ListMax - 4) - 1);
							if ((GameForm.FormY < 0))
							{
								GameForm.FormY = 0;
							}
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					GameForm.StatusY++;
					if ((GameForm.StatusY > 4))
					{
						GameForm.StatusY = 4;
						GameForm.FormY++;
						if ((GameForm.FormY > ((GameForm.ListMax - 4) - 1)))
						{
							GameForm.StatusY = 0;
							GameForm.FormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					// B returns to whichever mode ModeFormBack holds and restores its saved
					// layout.
					GameForm.ModeForm = GameForm.ModeFormBack;
					GameForm.LoadForm(GameForm.ModeForm);
				}
				if ((canvas_.CheckKeyPulse(Canvas.KEY_A) && ((GameForm.FormY + GameForm.StatusY) < GameForm.ListMax)))
				{
					GameForm.JobIndex = GameForm.List[(GameForm.FormY + GameForm.StatusY)];
					// buf_sum totals this resident's levels over all jobs and gates the jobs whose
					// JobPoint is 3 or 4.
					int buf_sum = 0;
					for (int i = 0; i < GameForm.JobMax; i++)
					{
						buf_sum += GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][i];
					}
					int buf_mode = 0;
					if ((GameForm.JobPoint[GameForm.JobIndex] <= 2))
					{
						buf_mode = 0;
					}
					else if ((GameForm.JobPoint[GameForm.JobIndex] == 3))
					{
						// A job with JobPoint 3 is refused when the resident's level at index 3 is
						// zero and the total is below 12; a job with JobPoint 4 uses index 4 and
						// 16; JobPoint 2 or less is never refused here.
						if ((((GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][3] == 0) && (buf_sum < 12))))
						{
							buf_mode = 1;
						}
					}
					else if ((((GameForm.JobPoint[GameForm.JobIndex] == 4) && (GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][4] == 0)) && (buf_sum < 16)))
					{
						buf_mode = 1;
					}
					// The checks run in order: already in this job, then experience, then funds,
					// so an unaffordable job the resident already holds still gets the current-job
					// message.
					if ((GameForm.HumanJobIndex[GameForm.HumanIndex] == GameForm.JobIndex))
					{
						GameForm.AddKaiwa(LT("<0>さんは|現在<1>に就いています。", (GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]] + ("\t" + LT(GameForm.JobName[GameForm.JobIndex])))), GameForm.ModeForm);
					}
					else if ((buf_mode == 1))
					{
						GameForm.AddKaiwa(LT("<0>へ転職するには、他の職業である程度経験を積んでいないといけないようです。", LT(GameForm.JobName[GameForm.JobIndex])), GameForm.ModeForm);
					}
					else if ((GameForm.Shikin < GameForm.JobHiyou[GameForm.JobIndex]))
					{
						GameForm.AddKaiwa("資金が足りません…", GameForm.ModeForm);
					}
					else
					{
						// A change charges JobHiyou through Calcu with mode 6, sets the job,
						// clears experience, and raises the level for that job from 0 to 1 so that
						// it counts as known.
						GameForm.Calcu(-GameForm.JobHiyou[GameForm.JobIndex], 6);
						GameForm.HumanJobIndex[GameForm.HumanIndex] = ((sbyte)(GameForm.JobIndex));
						GameForm.HumanJobKeiken[GameForm.HumanIndex] = 0;
						if ((GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]] == 0))
						{
							GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]] = 1;
						}
						// A draw below 30 and one from 30 to 69 give two different opening lines;
						// 70 or more gives none, and the closing line depends on whether the level
						// is 5.
						int buf_my = GameForm.Rndm(100);
						string buf_ = string.Empty;
						if ((buf_my < 30))
						{
							buf_ = LT("ありがとうございます。|<0>に転職しました!!/", LT(GameForm.JobName[GameForm.JobIndex]));
						}
						else if ((buf_my < 70))
						{
							buf_ = LT("実はここだけの話ですが、|前から<0>に憧れてたんですよ!!/", LT(GameForm.JobName[GameForm.JobIndex]));
						}
						if ((GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][GameForm.HumanJobIndex[GameForm.HumanIndex]] == 5))
						{
							buf_ += LT("既にこの道を極めてますが、新しい発見が出来るよう頑張っていきます。");
						}
						else
						{
							buf_ += LT("今後はこの道を極めていけるよう頑張っていきます。");
						}
						GameForm.AddKaiwa(buf_, 0, 1, 14, 4, GameForm.Seibetu(GameForm.HumanZyumin[GameForm.HumanIndex]), GameForm.HumanFace[GameForm.HumanIndex], GameForm.HumanBody(GameForm.HumanIndex));
					}
				}
				return true;
			}
			if ((GameForm.ModeForm == 28))
			{
				// The result screen waits for A with FormUnload set, then returns to the craft
				// list and restores its saved layout.
				if ((canvas_.CheckKeyPulse(Canvas.KEY_A) && (GameForm.FormUnload == 1)))
				{
					GameForm.FormUnload = 0;
					GameForm.ModeForm = 22;
					GameForm.LoadForm(GameForm.ModeForm);
					// The effects are counted the same way as when the craft was used, so a count
					// of zero means no use was consumed; HelpTalk[9] makes that explanation play
					// once.
					int buf_count = 0;
					if ((GameForm.KougeiUseHanbai != 0))
					{
						buf_count++;
					}
					for (int i = 0; i < 4; i++)
					{
						if ((GameForm.KougeiUsePara[i] != 0))
						{
							buf_count++;
						}
					}
					if ((GameForm.KougeiUseKokudaka != 0))
					{
						buf_count++;
					}
					if (((GameForm.HelpTalk[9] == 0) && (buf_count == 0)))
					{
						GameForm.HelpTalk[9] = 1;
						GameForm.AddKaiwa("工芸品が効かなかったようですね…残りパワーは消耗してないのでご安心下さい。/他の建物や住民に使うと効果が発揮されるかもしれません!!", GameForm.ModeForm);
					}
				}
				return true;
			}
			// Modes with no branch here also return true without changing anything.
			return true;
		}
	}
}
