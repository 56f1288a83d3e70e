/*
 * Handles one frame of input for the sub-form modes selected by GameForm.ModeForm. Each mode block
 * reads key repeats or pulses from canvas_ and moves a cursor field such as FormY, StatusX or
 * StatusY, either clamping it or wrapping it around. On confirm or cancel, the block writes shared
 * GameForm state, queues dialogue text or switches ModeForm. The blocks are tested in order, and
 * each one returns true once its mode matches, so only one block runs per call; a mode that
 * matches no block also returns true. The name-entry panels finish later through callbacks, and
 * starting a new game hands control to another form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using kfw.panel;
using main;
using bririlin.unity.ui;
using bririlin.common.cfg;
using Canvas = bririlin.unity.ui.Canvas;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <returns> true - ゲームデータの更新, false - pass to other form
		/// </returns>
		public bool Update4()
		{
			// io serves both as a loop index and as the year-on-year kokudaka difference,
			// depending on the mode.
			int io;
			int i;
			string s;
			// Mode 29 scrolls the tribute list with FormY and settles the tribute on confirm.
			if (GameForm.ModeForm == 29)
			{
				// 年貢の納入処理
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					// 上
					GameForm.FormY--;
					// The top edge clamps instead of wrapping, so holding up stays at row 0.
					if (GameForm.FormY < 0)
					{
						GameForm.FormY = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					// 下
					GameForm.FormY++;
					// The scroll limit is ListMax - 3. For example, ListMax 10 stops FormY at 7.
					if (GameForm.FormY > GameForm.ListMax - 3)
					{
						GameForm.FormY = GameForm.ListMax - 3;
					}
					// This is needed when ListMax is below 3. For example, ListMax 2 makes the
					// previous clamp produce -1, which is then raised to 0.
					if (GameForm.FormY < 0)
					{
						GameForm.FormY = 0;
					}
				}
				// Confirm is a B pulse. When Config.DEBUG_CMD is set, key state 64 triggers the
				// same path.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// 決定　or Cheat
					// 年貢納入
					GameForm.Calcu(GameForm.NenguTotal, 5);
					// The total is cast to Int64 before formatting, so the amount shown is not
					// limited to the int range.
					s = LT("合計 <0>の年貢収入になりました!!/", YEN((System.Int64)GameForm.NenguTotal));
					// Integer division makes this true for TimeDay 0 to 95. TimeDay 95 gives 1 + 1
					// = 2 and passes, while 96 gives 3 and falls into the year-comparison branch.
					if ((GameForm.TimeDay / 48 + 1) <= 2)
					{
						s += LT("また初年度の藩内の総石高は|<0>石に達しました。|なかなか順調ですね。/来期も増加できるよう頑張っていきましょう!!", YEN("", (System.Int64)GameForm.TownKokudaka));
					}
					else
					{
						// The sign of the difference between slots 0 and 1 picks one of three
						// messages. For example, 1200 - 1000 = 200 selects the increase text.
						io = GameForm.TownKakoKokudaka[0] - GameForm.TownKakoKokudaka[1];
						if (io > 0)
						{
							// The two formatted numbers are joined with a tab into a single
							// argument string, one value for each placeholder.
							s += LT("藩内の総石高は|去年から <0>石増えて、|<1>石に達しました。/来期ももっと増やせるよう頑張っていきましょう!!", YEN("", (System.Int64)io) + "\t" + YEN("", (System.Int64)GameForm.TownKokudaka));
						}
						else if (io < 0)
						{
							// The difference is negated in 64-bit arithmetic, so the message shows
							// a positive amount and int.MinValue cannot overflow. For example,
							// -150 is shown as 150.
							s += LT("藩内の総石高は|去年から <0>石減り、|<1>石になってしまいました…/来期こそは石高増をめざして頑張っていきましょう!!", YEN("", (System.Int64)((System.Int64)io * -1L)) + "\t" + YEN("", (System.Int64)GameForm.TownKokudaka));
						}
						else
						{
							s += LT("なお藩内の総石高は去年と変わらず<0>石でした。/来期こそは石高増をめざして頑張っていきましょう!!", YEN("", (System.Int64)GameForm.TownKokudaka));
						}
					}
					GameForm.AddKaiwa(s, 32);
				}
				// Form Update
				return true;
			}
			// Mode 30 needs two separate A presses, and each is accepted only while FormUnload is
			// 1. The first press moves FormX from 0 to 1, and the second runs the clear handling.
			if (GameForm.ModeForm == 30)
			{
				// 将軍からの褒美
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					// 選択
					if (GameForm.FormX == 0 && GameForm.FormUnload == 1)
					{
						// Clearing FormUnload makes further A presses do nothing until FormUnload
						// becomes 1 again.
						GameForm.FormUnload = 0;
						GameForm.FormTime = 0;
						GameForm.FormX = 1;
					}
					else if (GameForm.FormX == 1 && GameForm.FormUnload == 1)
					{
						GameForm.FormUnload = 0;
						GameForm.FormTime = 0;
						GameForm.FormX = 0;
						// クリア処理
						GameForm.GameClear = 1;
						// hi marks a new record in slot 0 of the record tables; only that slot is
						// compared.
						int hi = 0;
						if (GameForm.KirokuSuzi[0] < GameForm.ClearPointTotal)
						{
							GameForm.KirokuName[0] = GameForm.TownName;
							GameForm.KirokuSuzi[0] = GameForm.ClearPointTotal;
							GameForm.KirokuTouroku[0] = 0;
							hi = 1;
						}
						int hi2 = 0;
						int ta = 1;
						// This maps the clear points to a trophy tier from 1 to 4. For example,
						// 170000 gives 3 and 119999 gives 1.
						if (GameForm.ClearPointTotal >= 200000)
						{
							ta = 4;
						}
						else if (GameForm.ClearPointTotal >= 160000)
						{
							ta = 3;
						}
						else if (GameForm.ClearPointTotal >= 120000)
						{
							ta = 2;
						}
						else
						{
							ta = 1;
						}
						// The per-map best score keeps its maximum, so a lower run does not
						// overwrite it.
						if (GameForm.MapFieldClear[GameForm.MapFieldIndex] < GameForm.ClearPointTotal)
						{
							GameForm.MapFieldClear[GameForm.MapFieldIndex] = GameForm.ClearPointTotal;
						}
						// The stored tier is only ever raised, and hi2 is set only then. For
						// example, a stored 2 and a new 3 set hi2 and store 3.
						if (GameForm.MapFieldToro[GameForm.MapFieldIndex] < ta)
						{
							hi2 = 1;
							GameForm.MapFieldToro[GameForm.MapFieldIndex] = ta;
						}
						s = "";
						if (hi == 1)
						{
							s += LT("おめでとうございます!!|クリアポイントのハイスコアが更新されました。");
						}
						else
						{
							s += LT("残念ながら今回のゲームではクリアポイントのハイスコア更新はありませんでした。");
						}
						if (hi2 == 0)
						{
							s += LT("/そしてクリアポイントに対して江戸の将軍からのトロフィーは…変化がありませんでした。");
						}
						else
						{
							System.String s2 = "";
							// After the update, the stored tier equals ta, so these checks name
							// the trophy that was just awarded.
							if (GameForm.MapFieldToro[GameForm.MapFieldIndex] == 1)
							{
								s2 += "「銅のトロフィー」";
							}
							if (GameForm.MapFieldToro[GameForm.MapFieldIndex] == 2)
							{
								s2 += "「銀のトロフィー」";
							}
							if (GameForm.MapFieldToro[GameForm.MapFieldIndex] == 3)
							{
								s2 += "「金のトロフィー」";
							}
							if (GameForm.MapFieldToro[GameForm.MapFieldIndex] == 4)
							{
								s2 += "「カイロトロフィー」";
							}
							s += LT("/そしてクリアポイントに対して江戸の将軍から<0>を頂きました!!おめでとうございます。/このトロフィーはタイトル画面「はじめから」のマップ選択画面に飾られることになります。", LT(s2));
						}
						s += LT("/さて、この後ハイスコアの最高資産は更新されませんが、ゲームはずっと遊べます!!/次回ニューゲームではお店や施設のレベルが他マップにも引き継がれてハイスコアの更新がしやすくなってますよ。/ではこの後も町の発展をめざして、よろしくお願いします!!");
						GameForm.AddKaiwa(s, 0);
					}
				}
				// Form Update
				return true;
			}
			// Mode 31 is a two-page setup. FormX 0 chooses the map, and FormX 1 edits the lord's
			// settings and starts the game.
			if (GameForm.ModeForm == 31)
			{
				// ニューゲーム設定
				if (GameForm.FormX == 0)
				{
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{
						// 上
						GameForm.StatusY--;
						// On this page StatusY wraps around rows 0 to 2.
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 2;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						// 下
						GameForm.StatusY++;
						if (GameForm.StatusY > 2)
						{
							GameForm.StatusY = 0;
						}
					}
					// This runs every frame, so trial builds stay pinned to row 0 whatever keys
					// are pressed.
					if (Config.TRIAL_VERSION)
					{
						GameForm.StatusY = 0;
					}
					// Any up or down repeat calls EventGChange with an argument tied to the
					// current map row: 0, 2 or 7.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP) || canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						// 上下
						if (GameForm.StatusY == 0)
						{
							GameForm.EventGChange(0, 0);
						}
						else if (GameForm.StatusY == 1)
						{
							GameForm.EventGChange(0, 2);
						}
						else if (GameForm.StatusY == 2)
						{
							GameForm.EventGChange(0, 7);
						}
					}
					if (canvas_.CheckKeyPulse(Canvas.KEY_B))
					{
						// 終了
						GameForm.ModeForm = 0;
						// Form表示情報
						GameForm.StatusY = 0;
					}
					// In trial builds only row 0 is accepted, which matches the pin applied above.
					if (canvas_.CheckKeyPulse(Canvas.KEY_A))
					{
						// 選択
						if (!Config.TRIAL_VERSION || GameForm.StatusY == 0)
						{
							// マップを選択
							GameForm.MapFieldIndex = GameForm.StatusY;
							// The cursor resets to row 0 of the settings page. Its rows are 0 to
							// 4: town name, lord name, sex, face and start.
							GameForm.FormX = 1;
							GameForm.StatusY = 0;
						}
					}
				}
				else if (GameForm.FormX == 1)
				{
					// On row 2, left and right do the same thing and toggle between two values.
					if (GameForm.StatusY == 2)
					{
						// 領主の性別
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							GameForm.ZyuminSeibetu[0]++;
							// The modulo keeps the value at 0 or 1. For example, 1 becomes 2 and
							// then 0.
							GameForm.ZyuminSeibetu[0] %= 2;
							// 顔リセット
							GameForm.SetFaceIndex = 0;
						}
					}
					if (GameForm.StatusY == 3)
					{
						// 領主の顔
						if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
						{
							GameForm.SetFaceIndex++;
							// The face index wraps within the face list for the current sex. It is
							// reset when the sex changes, so it stays a valid index into the new
							// list.
							if (GameForm.SetFaceIndex >= GameForm.ZyuminNewFace[GameForm.ZyuminSeibetu[0]].Length)
							{
								GameForm.SetFaceIndex = 0;
							}
						}
						if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
						{
							GameForm.SetFaceIndex--;
							if (GameForm.SetFaceIndex < 0)
							{
								GameForm.SetFaceIndex = GameForm.ZyuminNewFace[GameForm.ZyuminSeibetu[0]].Length - 1;
							}
						}
					}
					// 領主の顔を常に代入
					GameForm.ZyuminFace[0] = (System.SByte)GameForm.ZyuminNewFace[GameForm.ZyuminSeibetu[0]][GameForm.SetFaceIndex];
					// StatusY wraps around rows 0 to 4. For example, pressing up on row 0 moves to
					// 4.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
					{
						// 上
						GameForm.StatusY--;
						if (GameForm.StatusY < 0)
						{
							GameForm.StatusY = 4;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
					{
						// 下
						GameForm.StatusY++;
						if (GameForm.StatusY > 4)
						{
							GameForm.StatusY = 0;
						}
					}
					// Cancel goes back to the map page, with the cursor on the map that was chosen
					// earlier.
					if (canvas_.CheckKeyPulse(Canvas.KEY_B))
					{
						// 終了
						GameForm.FormX = 0;
						// Form表示情報
						GameForm.StatusY = GameForm.MapFieldIndex;
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_A))
					{
						// 選択
						if (GameForm.StatusY == 0)
						{
							// 藩の名前
							// パネル同期を開く
							GameForm.PanelMode = 1;
							MainPanel panel = new MainPanel("藩の名前", GameForm.TownName, 14);
							// The callback runs when the panel closes. It always resets PanelMode
							// and redraws. A null name leaves the town name unchanged, and so does
							// a name that contains a banned word, after Push has been called with
							// a notice.
							panel.Show(canvas_, delegate(System.String name)
							{
								// パネル終了時の処理
								GameForm.ModeFormZenkai = -1;
								formMan_.DrawAllForms();
								GameForm.PanelMode = 0;
								if (name == null)
								{
									// キャンセル
									return;
								}
								// 確認
								StreamingData sd = StreamingData.GetInstance();
								if (sd.CheckIfHaveBanWord(name))
								{
									Push("不可使用禁用词，请重试");
									return;
								}
								GameForm.TownName = name;
							}
							);
							// Returning at once skips the rest of this frame's input handling
							// after the panel opens.
							return true;
						}
						else if (GameForm.StatusY == 1)
						{
							// 領主の名前
							// パネル同期を開く
							GameForm.PanelMode = 3;
							// The name being edited comes from the slot for the selected sex, so
							// each sex keeps its own name.
							MainPanel panel = new MainPanel("名前", GameForm.ZyuminNewName[GameForm.ZyuminSeibetu[0]], 12);
							panel.Show(canvas_, delegate(System.String name)
							{
								GameForm.ModeFormZenkai = -1;
								formMan_.DrawAllForms();
								GameForm.PanelMode = 0;
								if (name == null)
								{
									// キャンセル
									return;
								}
								StreamingData sd = StreamingData.GetInstance();
								if (sd.CheckIfHaveBanWord(name))
								{
									Push("不可使用禁用词，请重试");
									return;
								}
								GameForm.ZyuminNewName[GameForm.ZyuminSeibetu[0]] = name;
							}
							);
							return true;
						}
						else if (GameForm.StatusY == 4)
						{
							// GameStart
							AppData.currentSaveSlot_ = TitleForm.selectSave_;
							// The chosen name is copied into slot 0 before StartNewTown and
							// NewGame run.
							GameForm.ZyuminName[0] = GameForm.ZyuminNewName[GameForm.ZyuminSeibetu[0]];
							// 新規開始
							GameForm.StartNewTown();
							apdat_.NewGame(System.String.Empty);
							// Slot 13 of the system save records 0 when Jp() is true and 1
							// otherwise.
							apdat_.sysSave_.ints[13] = (Jp() ? 0 : 1);
							// When the width times the height exceeds 409920, save slot 3 is
							// cleared. For example, 640×640 = 409600 keeps the stored setting.
							// Linear filtering is enabled only when that slot then equals 1.
							if (app_.GetWidth() * app_.GetHeight() <= 409920)
							{
								// 従来の解像度以下なら切り替えない
							}
							else
							{
								apdat_.save_.ints[3] = 0;
							}
							canvas_.SetLinearFilterEnable(apdat_.save_.ints[3] == 1);
							// フォームを変更
							formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
						}
					}
				}
				// Form Update
				return true;
			}
			// In mode 32, RIGHT decrements StatusX and LEFT increments it. Both wrap within 0 to
			// 14, which gives 15 entries.
			if (GameForm.ModeForm == 32)
			{
				// 施設一覧
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// 左
					GameForm.StatusX--;
					if (GameForm.StatusX < 0)
					{
						GameForm.StatusX = 14;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// 右
					GameForm.StatusX++;
					if (GameForm.StatusX > 14)
					{
						GameForm.StatusX = 0;
					}
				}
				// The same debug key state used in mode 29 also exits this list.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// 終了　or Cheat
					GameForm.ModeForm = 0;
				}
				// Form Update
				return true;
			}
			// Mode 33 moves through ListMax entries with wrap-around. Every move resets FormTime.
			if (GameForm.ModeForm == 33)
			{
				// 旅人一覧（人）
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// 右
					GameForm.StatusX++;
					if (GameForm.StatusX > GameForm.ListMax - 1)
					{
						GameForm.StatusX = 0;
					}
					GameForm.FormTime = 0;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// 左
					GameForm.StatusX--;
					if (GameForm.StatusX < 0)
					{
						GameForm.StatusX = GameForm.ListMax - 1;
					}
					GameForm.FormTime = 0;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					// 選択
					// リストの旅人を決める
					GameForm.RyokoIndex = GameForm.List[GameForm.StatusX];
					// The loop looks for an enabled human who leads a procession, meaning they are
					// at slot 0 of GyoretuHuman, and whose procession belongs to the chosen
					// traveller. There is no break, so the last match wins.
					int hi = -1;
					for (io = 0; io < GameForm.HumanMax; io++)
					{
						if (GameForm.HumanEnabled[io] > 0)
						{
							if (GameForm.HumanGyoretu[io] >= 0)
							{
								if (GameForm.GyoretuEnabled[GameForm.HumanGyoretu[io]] > 0)
								{
									// 行列があり、先頭なら一致
									if (GameForm.GyoretuHuman[GameForm.HumanGyoretu[io]][0] == io)
									{
										if (GameForm.GyoretuRyoko[GameForm.HumanGyoretu[io]] == GameForm.RyokoIndex)
										{
											hi = io;
										}
									}
								}
							}
						}
					}
					// If no leader is found, nothing changes and the form stays open.
					if (hi >= 0)
					{
						GameForm.HumanIndex = hi;
						// 同期スタートして目でおって追跡開始
						GameForm.HosokuTime = 1;
						GameForm.HosokuSX = GameForm.PointerX;
						GameForm.HosokuSY = GameForm.PointerY;
						// The goal is the centre of the human's object, its position plus half its
						// width. For example, X 100 and WX 32 give 116.
						GameForm.HosokuGX = GameForm.ObjecX[GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWX[GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
						GameForm.HosokuGY = GameForm.ObjecY[GameForm.HumanObjec[GameForm.HumanIndex]] * 1 + GameForm.ObjecWY[GameForm.HumanObjec[GameForm.HumanIndex]] / 2;
						GameForm.PointerObjec = GameForm.HumanObjec[GameForm.HumanIndex];
						GameForm.PointerMode = 2;
						GameForm.PointerTime = 0;
						// マップに戻す
						GameForm.ModeForm = 0;
						GameForm.AddMessage(0, 0, LT("<0>さんを追跡開始", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
						GameForm.SoftKeyChange();
					}
				}
				// Form Update
				return true;
			}
			if (GameForm.ModeForm == 34)
			{
				// ヘルプ表示
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					// 上
					GameForm.FormY--;
					if (GameForm.FormY < 0)
					{
						GameForm.FormY = 0;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					// 下
					GameForm.FormY++;
					if (GameForm.FormY > GameForm.FormScrollMax - 1)
					{
						GameForm.FormY = GameForm.FormScrollMax - 1;
					}
				}
				// Closing returns to mode 1 and reloads that form through LoadForm.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					// 終了
					GameForm.ModeForm = 1;
					GameForm.LoadForm(GameForm.ModeForm);
				}
				// Form Update
				return true;
			}
			// Mode 35 pages through KaiwaMax entries six at a time. The last page index is
			// (KaiwaMax - 1) / 6, so 13 entries give pages 0 to 2 and 12 entries give pages 0 to
			// 1.
			if (GameForm.ModeForm == 35)
			{
				// お知らせ -> はじめにも使用
				System.Int32 ni = 0;
				// RIGHT only wraps, while A past the last page sets ni to close the form. Because
				// of the else-if, A is ignored on a frame when RIGHT repeats.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// 右
					GameForm.KaiwaPage++;
					if (GameForm.KaiwaPage > (GameForm.KaiwaMax - 1) / 6)
					{
						GameForm.KaiwaPage = 0;
					}
				}
				else if (canvas_.CheckKeyPulse(Canvas.KEY_A) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					// 決定 or Cheat
					GameForm.KaiwaPage++;
					if (GameForm.KaiwaPage > (GameForm.KaiwaMax - 1) / 6)
					{
						GameForm.KaiwaPage = 0;
						ni = 1;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// 左
					GameForm.KaiwaPage--;
					if (GameForm.KaiwaPage < 0)
					{
						GameForm.KaiwaPage = (GameForm.KaiwaMax - 1) / 6;
					}
				}
				// B or ni closes the form. If NewsNextMode is 1, the code plays a sound, queues
				// the summer message and switches to mode 25; if it is 0, the form returns to mode
				// 0.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B) || ni == 1)
				{
					// 終了
					if (GameForm.NewsNextMode > 0)
					{
						if (GameForm.NewsNextMode == 1)
						{
							// 夏
							// [SE]
							GameForm.SoundPlay(1, 3);
							// 夏の間能力アップ
							s = LT("夏の間能力アップ");
							GameForm.AddKaiwa(s, 0, 0, 14, 3);
							GameForm.EventGraphic = 0;
							GameForm.EventGChange(4, GameForm.EventGraphic);
							GameForm.ModeForm = 25;
						}
					}
					else
					{
						GameForm.ModeForm = 0;
					}
					GameForm.NewsMode = 0;
					GameForm.NewsNextMode = 0;
					// Any pending fund change is applied once through Calcu and then cleared, so
					// it cannot be applied again.
					if (GameForm.NewsNextShikin != 0)
					{
						GameForm.Calcu(GameForm.NewsNextShikin, GameForm.NewsNextShikinMode);
					}
					GameForm.NewsNextShikin = 0;
					GameForm.NewsNextShikinMode = 0;
					GameForm.KaiwaPage = 0;
					GameForm.KeyTime = -999;
				}
				// Form Update
				return true;
			}
			// Mode 91 toggles StatusX between 0 and 1. KeyAnimeT resets only when exactly one of
			// the two record scores is non-zero.
			if (GameForm.ModeForm == 91)
			{
				// ハイスコア
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// 左右
					GameForm.StatusX++;
					GameForm.StatusX %= 2;
					if ((GameForm.KirokuSuzi[0] > 0 && GameForm.KirokuSuzi[1] == 0) || (GameForm.KirokuSuzi[0] == 0 && GameForm.KirokuSuzi[1] > 0))
					{
						GameForm.KeyAnimeT = 0;
					}
				}
				// Closing returns to mode 0 with StatusY set to 1.
				if (canvas_.CheckKeyPulse(Canvas.KEY_B))
				{
					// 終了
					GameForm.ModeForm = 0;
					GameForm.StatusY = 1;
				}
				// Form Update
				return true;
			}
			// In mode 96, confirm counts the guests at each inn and lists the enabled buildings
			// whose BillKouzi is 0, whose KentikuMode is 8 and that have no guests. It then books
			// the traveller into one of them at random.
			if (GameForm.ModeForm == 96)
			{
				// タウン宿情報
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// 右
					GameForm.StatusX++;
					if (GameForm.StatusX > GameForm.ListMax - 1)
					{
						GameForm.StatusX = 0;
					}
					GameForm.FormTime = 0;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// 左
					GameForm.StatusX--;
					if (GameForm.StatusX < 0)
					{
						GameForm.StatusX = GameForm.ListMax - 1;
					}
					GameForm.FormTime = 0;
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A))
				{
					// 選択
					// リストの旅人を決める
					GameForm.RyokoIndex = GameForm.List[GameForm.StatusX];
					// 各宿の客数を初期化
					for (io = 0; io < GameForm.BillMax; io++)
					{
						// The counts must be zeroed first because the loop below only increments
						// them.
						GameForm.BillHomeMax[io] = 0;
					}
					// 客を数える
					for (io = 0; io < GameForm.HumanMax; io++)
					{
						if (GameForm.HumanEnabled[io] > 0)
						{
							if (GameForm.HumanHome[io] >= 0)
							{
								GameForm.BillHomeMax[GameForm.HumanHome[io]]++;
							}
						}
					}
					// 候補の宿をリストアップ
					GameForm.TListMax = 0;
					for (io = 0; io < GameForm.BillMax; io++)
					{
						if (GameForm.BillEnabled[io] > 0)
						{
							if (GameForm.BillKouzi[io] == 0)
							{
								if (GameForm.KentikuMode[GameForm.BillKentiku[io]] == 8)
								{
									if (GameForm.BillHomeMax[io] == 0)
									{
										// The post-increment appends the inn and grows TListMax in
										// one step.
										GameForm.TList[GameForm.TListMax++] = io;
									}
								}
							}
						}
					}
					if (GameForm.TListMax > 0)
					{
						// 宿決定
						// 宿の決定
						i = GameForm.CallRyokoBill(GameForm.RyokoIndex, GameForm.TList[GameForm.Rndm(GameForm.TListMax)]);
						if (i < 0)
						{
							GameForm.AddMessage(0, 0, "宿泊処理に失敗しました");
						}
					}
					else
					{
						GameForm.AddMessage(0, 0, "空いてる宿がありません");
					}
					// マップに戻す
					GameForm.ModeForm = 0;
				}
				// Form Update
				return true;
			}
			// Mode 97 only browses, wrapping StatusX over ListMax entries and resetting FormTime
			// on each move; this block handles no confirm or cancel key.
			if (GameForm.ModeForm == 97)
			{
				// タウン施設情報
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					// 右
					GameForm.StatusX++;
					if (GameForm.StatusX > GameForm.ListMax - 1)
					{
						GameForm.StatusX = 0;
					}
					GameForm.FormTime = 0;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// 左
					GameForm.StatusX--;
					if (GameForm.StatusX < 0)
					{
						GameForm.StatusX = GameForm.ListMax - 1;
					}
					GameForm.FormTime = 0;
				}
				// Form Update
				return true;
			}
			// Modes without a block still report true.
			return true;
		}
	}
}
