/*
 * Per-frame key handling for two debug menus, plus small menu and touch helpers for this form.
 * Update5 reads the menu state (mode, selected row, page, option indices, cheat targets) from
 * static fields on GameForm and writes it back there. Depending on the selected row and key, it
 * changes game data, plays sounds, queues events or switches GameForm.ModeForm to another screen.
 * AddMenu fills menus_ with {menuId, state} pairs, and FrameMenu reads them each frame to move the
 * cursor and return the chosen pair. GetTouchValue maps a touch-type code to the form value that
 * code refers to.
 */
using java.lang;
using java.util;
using bririlin.unity.form;
using bririlin.unity.ui;
using main;

namespace form
{
public partial class SubForm : MyFormBase
{
	/// <summary>
	/// Runs one frame of input for the debug menu chosen by GameForm.ModeForm (98 or 99) and always
	/// returns true. Early returns inside the mode 99 branch skip the later shared B-key check.
	/// </summary>
	public bool Update5()
	{
		// Mode 98 works in two parts. While DebugScrollBar is 0, up and down move between option
		// rows 0 to 5. While DebugScrollBar is 1 to 7, up and down step along that bar instead.
		if (GameForm.ModeForm == 98) { // デバッグメニュー(ゲームに影響のあるデバッグ)
			// Up/down is read before left/right, so a left/right press in the same frame applies
			// to the row the cursor has just moved to.
			if (GameForm.DebugScrollBar == 0) {
				/* 上下キーで選択行変更 */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugStatusY--;
					if (GameForm.DebugStatusY < 0) {
						// Pressing up at row 0 puts the cursor on row 4, not row 5.
						GameForm.DebugStatusY = 4;
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugStatusY++;
					// Moving down past row 5 keeps DebugStatusY at 5 and hands the keys to scroll
					// position 1.
					if (GameForm.DebugStatusY > 5) {
						GameForm.DebugStatusY = 5;
						GameForm.DebugScrollBar = 1;
					}
				}

				if (GameForm.DebugStatusY == 0) { /* 人間変更 */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugFaceIndex++;
						// DebugFaceIndex wraps over 0 to DDFaceMax-1. With DDFaceMax 6, right from
						// 5 gives 0 and left from 0 gives 5.
						if (GameForm.DebugFaceIndex >= GameForm.DDFaceMax) {
							GameForm.DebugFaceIndex = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugFaceIndex--;
						if (GameForm.DebugFaceIndex < 0) {
							GameForm.DebugFaceIndex = GameForm.DDFaceMax - 1;
						}
					}
				}
				if (GameForm.DebugStatusY == 1) { /* 動物変更 */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugBodyIndex++;
						if (GameForm.DebugBodyIndex >= GameForm.DDBodyMax) {
							GameForm.DebugBodyIndex = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugBodyIndex--;
						if (GameForm.DebugBodyIndex < 0) {
							GameForm.DebugBodyIndex = GameForm.DDBodyMax - 1;
						}
					}
				}

				if (GameForm.DebugStatusY == 2) { /* 発射設定 */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						// DebugHumanFire moves in steps of 3 over 0, 3, 6, 9, 12. Right from 12
						// gives 15, which is reset to 0. Left from 0 gives -3, which becomes 12.
						GameForm.DebugHumanFire += 3;
						if (GameForm.DebugHumanFire > 12) {
							GameForm.DebugHumanFire = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugHumanFire -= 3;
						if (GameForm.DebugHumanFire < 0) {
							GameForm.DebugHumanFire = 12;
						}
					}
				}
				if (GameForm.DebugStatusY == 3) { /* 左右設定 */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugHumanDirec++;
						// DebugHumanDirec cycles through 0 to 3 in both directions.
						if (GameForm.DebugHumanDirec >= 4) {
							GameForm.DebugHumanDirec = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugHumanDirec--;
						if (GameForm.DebugHumanDirec < 0) {
							GameForm.DebugHumanDirec = 3;
						}
					}
				}
				if (GameForm.DebugStatusY == 4) { /* 可視 */
					// Either left or right flips this value between 0 and 1. Because of ||, the
					// left key is only polled when right was not reported.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugVisNumber++;
						if (GameForm.DebugVisNumber >= 2) {
							GameForm.DebugVisNumber = 0;
						}
					}
				}
				if (GameForm.DebugStatusY == 5) { /* Alpha */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugHumanAlpha++;
						if (GameForm.DebugHumanAlpha >= 2) {
							GameForm.DebugHumanAlpha = 0;
						}
					}
				}
			}
			else if (GameForm.DebugScrollBar == 1) {
				// Positions 1 to 7 form a chain where up steps back one position and down steps
				// forward one. Up at position 1 returns to row editing, with the cursor still on
				// row 5.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 0;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugScrollBar = 2;
				}
			}
			else if (GameForm.DebugScrollBar == 2) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 1;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugScrollBar = 3;
				}
			}
			else if (GameForm.DebugScrollBar == 3) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugScrollBar = 4;
				}
			}
			else if (GameForm.DebugScrollBar == 4) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 3;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugScrollBar = 5;
				}
			}
			else if (GameForm.DebugScrollBar == 5) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 4;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugScrollBar = 6;
				}
			}
			else if (GameForm.DebugScrollBar == 6) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 5;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugScrollBar = 7;
				}
			}
			else if (GameForm.DebugScrollBar == 7) {
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugScrollBar = 6;
				}
				// Down at position 7 changes nothing, so 7 is the end of the chain.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
				}
			}
		}
		// Mode 99 has three pages (DebugFormY 0, 1 and 2) of 11 rows each (DebugStatusY 0 to 10).
		// Every page uses the same paging rules when moving up or down.
		if (GameForm.ModeForm == 99) { // デバッグメニュー(ゲームに影響を及ぼさないデバッグ)
			if (GameForm.DebugFormY == 0) {
				/* 上下キーで選択行変更 */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					// Up at row 0 goes to row 10 of the previous page. On page 0 the page is
					// clamped back to 0, so the cursor wraps to the bottom of page 0.
					GameForm.DebugStatusY--;
					if (GameForm.DebugStatusY < 0) {
						GameForm.DebugStatusY = 10;
						GameForm.DebugFormY--;
						if (GameForm.DebugFormY < 0) {
							GameForm.DebugStatusY = 10;
							GameForm.DebugFormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugStatusY++;
					// Down past row 10 goes to row 0 of the next page. This block only runs on
					// page 0, so it can only ever move to page 1.
					if (GameForm.DebugStatusY > 10) {
						GameForm.DebugStatusY = 0;
						GameForm.DebugFormY++;
						if (GameForm.DebugFormY > 1) {
							GameForm.DebugFormY = 1;
						}
					}
				}
				if (GameForm.DebugStatusY >= 1 && GameForm.DebugStatusY <= 3) { /* オンオフ */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						// Rows 1 to 3 each toggle their own flag in DM_On[0..2]. For example, row
						// 2 toggles DM_On[1].
						GameForm.DM_On[GameForm.DebugStatusY - 1]++;
						if (GameForm.DM_On[GameForm.DebugStatusY - 1] > 1) {
							GameForm.DM_On[GameForm.DebugStatusY - 1] = 0;
						}
					}
				}
				if (GameForm.DebugStatusY == 4) { /* BGM演奏設定 */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DM_On[GameForm.DebugStatusY]++;
						// The BGM choice in DM_On[4] runs from 0 to DDBGM inclusive. Value 0
						// stands for no track, because pressing A plays value-1.
						if (GameForm.DM_On[GameForm.DebugStatusY] > GameForm.DDBGM) {
							GameForm.DM_On[GameForm.DebugStatusY] = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DM_On[GameForm.DebugStatusY]--;
						if (GameForm.DM_On[GameForm.DebugStatusY] < 0) {
							GameForm.DM_On[GameForm.DebugStatusY] = GameForm.DDBGM;
						}
					}
				}
				if (GameForm.DebugStatusY == 5) { /* SE演奏設定 */
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DM_On[GameForm.DebugStatusY]++;
						// The SE choice in DM_On[5] follows the same 0 to DDSE inclusive rule as
						// the BGM row.
						if (GameForm.DM_On[GameForm.DebugStatusY] > GameForm.DDSE) {
							GameForm.DM_On[GameForm.DebugStatusY] = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DM_On[GameForm.DebugStatusY]--;
						if (GameForm.DM_On[GameForm.DebugStatusY] < 0) {
							GameForm.DM_On[GameForm.DebugStatusY] = GameForm.DDSE;
						}
					}
				}
				if (GameForm.DebugStatusY == 6) { /* 増額設定 */
					// The cheat selector covers 0 to 8. Pressing A only has an effect for 0 to 7,
					// so selecting 8 does nothing except leave the menu.
					int DDZGKMax = 9;
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugZougakuX++;
						if (GameForm.DebugZougakuX >= DDZGKMax) {
							GameForm.DebugZougakuX = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugZougakuX--;
						if (GameForm.DebugZougakuX < 0) {
							GameForm.DebugZougakuX = DDZGKMax - 1;
						}
					}
				}
				if (GameForm.DebugStatusY == 7) { /* サンプルイベント設定 */
					// The event selector covers 0 to 6. Pressing A only has an effect for 0 to 3.
					int DDEVTMax = 7;
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugEventX++;
						if (GameForm.DebugEventX >= DDEVTMax) {
							GameForm.DebugEventX = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugEventX--;
						if (GameForm.DebugEventX < 0) {
							GameForm.DebugEventX = DDEVTMax - 1;
						}
					}
				}
				if (GameForm.DebugStatusY == 8) { /* チンパンカーの設定 */
					// Left/right on this row edits DebugEventStartX over 0 to 4. Pressing A on
					// this row reads DebugEventX instead.
					int DDCHNMax = 5;
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugEventStartX++;
						if (GameForm.DebugEventStartX >= DDCHNMax) {
							GameForm.DebugEventStartX = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugEventStartX--;
						if (GameForm.DebugEventStartX < 0) {
							GameForm.DebugEventStartX = DDCHNMax - 1;
						}
					}
				}
				// Pressing A runs the action for the selected row. Rows 9 and 10 return right
				// away, and the other rows (apart from 4, 5 and 7) then leave to DebugBackForm.
				if (canvas_.CheckKeyPulse(Canvas.KEY_A)) {
					if (GameForm.DebugStatusY == 0) { /* マップ消し */
						
					}
					if (GameForm.DebugStatusY == 4) { /* BGM演奏 */
						// If the BGM volume is 0 it is raised to 3 so the track can be heard. A
						// selection of 0 forces the volume back to 0 and passes -1 as the track.
						// For example, DM_On[4] = 3 plays BGM 2.
						if (GameForm.SoundVolume[0] == 0) {
							GameForm.SoundVolume[0] = 3;
						}
						if (GameForm.DM_On[GameForm.DebugStatusY] == 0) {
							GameForm.SoundVolume[0] = 0;
						}
						GameForm.SoundBGM = GameForm.DM_On[GameForm.DebugStatusY] - 1;
						GameForm.SoundPlay(0, GameForm.DM_On[GameForm.DebugStatusY] - 1);
					}
					if (GameForm.DebugStatusY == 5) { /* SE演奏 */
						// Works the same way as the BGM row, using SE volume 4 and the SE channel
						// 1.
						if (GameForm.SoundVolume[1] == 0) {
							GameForm.SoundVolume[1] = 4;
						}
						if (GameForm.DM_On[GameForm.DebugStatusY] == 0) {
							GameForm.SoundVolume[1] = 0;
						}
						GameForm.SoundPlay(1, GameForm.DM_On[GameForm.DebugStatusY] - 1);
					}
					if (GameForm.DebugStatusY == 6) { /* 増額設定 */
						if (GameForm.DebugZougakuX == 0) {
							GameForm.Shikin += 5000;
						}
						else if (GameForm.DebugZougakuX == 1) {
							for (int j = 0; j < GameForm.KentikuMax; j++) {
								if (GameForm.KentikuEnabled[j] > 0) {
									GameForm.KentikuEnabled[j] = 3;
									if (GameForm.KentikuBillMax[j] >= 0) {
										// Enabled buildings whose KentikuBillMax is non-negative
										// get 99 + BillMax - KaishaPListMax[KentikuPoint[j]], cast
										// to sbyte. For example, BillMax 2 with a list max of 5
										// gives 96.
										GameForm.KentikuBillMax[j] = (sbyte)(99 + GameForm.KentikuBillMax[j] - GameForm.KaishaPListMax[GameForm.KentikuPoint[j]]);
									}
								}
							}
						}
						else if (GameForm.DebugZougakuX == 2) {
							for (int j = 0; j < 4; j++) {
								GameForm.KenkyuPoint[j] += 100;
							}
						}
						else if (GameForm.DebugZougakuX == 3) {
							for (int j = 0; j < GameForm.KentikuMax; j++) {
								// Only entries whose value is 1 or 2 are set to 2. Entries that
								// are 0, or 3 and above, are left as they are.
								if (GameForm.KentikuEnabled[j] > 0 && GameForm.KentikuEnabled[j] <= 2) {
									GameForm.KentikuEnabled[j] = 2;
								}
							}
						}
						else if (GameForm.DebugZougakuX == 4) {
							GameForm.AddEvent(8, 0, 0);
						}
						else if (GameForm.DebugZougakuX == 5) {
							for (int j = 0; j < GameForm.KougeiMax; j++) {
								GameForm.KougeiEnabled[j] = 3;
								GameForm.KougeiHave[j]++;
							}
						}
						else if (GameForm.DebugZougakuX == 6) {
							// Doubles TownKokudakaKiso and caps it at 9,000,000. For example,
							// 6,000,000 becomes 12,000,000, which is then capped to 9,000,000.
							GameForm.TownKokudakaKiso *= 2;
							if (GameForm.TownKokudakaKiso >= 9000000) {
								GameForm.TownKokudakaKiso = 9000000;
							}
						}
						else if (GameForm.DebugZougakuX == 7) {
							for (int j = 0; j < GameForm.SenmonMax; j++) {
								// The index goes through SenmonPointIndex, so the entries enabled
								// are the ones it lists for 0 to SenmonMax-1.
								GameForm.SenmonEnabled[GameForm.SenmonPointIndex[j]] = 1;
							}
						}

					}
					if (GameForm.DebugStatusY == 7) { /* サンプルイベント設定 */
						if (GameForm.DebugEventX == 0) {
							GameForm.SoundPlay(1, 3);
							GameForm.EventChinpan = 1;
							// Queues a test dialogue, then sets the event graphic and switches to
							// ModeForm 25. Because ModeForm is no longer 99, the rest of this
							// frame's mode 99 logic is skipped except the exit step and the B
							// check.
							GameForm.AddKaiwa(
								"喜びイベントの表示テストなのです!!|ここは３行目のはず/２ページ目",
								0,
								0,
								14,
								3);
							GameForm.EventGraphic = 0;
							GameForm.EventGChange(4, GameForm.EventGraphic);
							GameForm.ModeForm = 25;
						}
						else if (GameForm.DebugEventX == 1) {
							GameForm.SoundPlay(1, 4);
							GameForm.AddKaiwa(
								"悲しみイベントの表示テストです…/２ページ目",
								0,
								0,
								14,
								3);
							GameForm.EventGraphic = 1;
							GameForm.EventGChange(4, GameForm.EventGraphic);
							GameForm.ModeForm = 25;
						}
						else if (GameForm.DebugEventX == 2) {
							GameForm.AddEvent(7, 0, 0);
						}
						else if (GameForm.DebugEventX == 3) {
							GameForm.AddEvent(11, 1, 0);
							GameForm.ModeForm = 0;
						}
					}
					if (GameForm.DebugStatusY == 8) { /* チンパンカーの設定 */
						if (GameForm.DebugEventX == 0) { /* 通常チンパン */
							// Queues event 3, with Rndm(20)+1 as its second argument.
							GameForm.AddEvent(3, GameForm.Rndm(20) + 1, 0);
						}
						else if (GameForm.DebugEventX == 1) { /* 逆走チンパン */

						}
						else if (GameForm.DebugEventX == 2) { /* イベント&チンパン */

						}
					}
					if (GameForm.DebugStatusY == 9) { /* デバッグモード終了 */
						// Switches to the other debug menu with the cursor on row 0. The early
						// return skips the DebugBackForm exit below. DebugScrollBar keeps whatever
						// value it had before.
						GameForm.ModeForm = 98; /* 影響のあるデバッグメニューへ移行 */
						GameForm.DebugStatusY = 0;
						return true;
					}
					if (GameForm.DebugStatusY == 10) {
						/* 施設リスト作成 */
						GameForm.ListMax = 0;
						// Collects the indices of enabled Zyumin entries into List and ListMax,
						// and clears the list cursors, before opening ModeForm 97.
						for (int j = 0; j < GameForm.ZyuminMax; j++) {
							if (GameForm.ZyuminEnabled[j] > 0) {
								GameForm.List[GameForm.ListMax++] = j;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.ModeForm = 97;
						return true;
					}
					/* デバッグ選択メニューを終了 (影響を及ぼさないデバッグは終了しない) */
					if (GameForm.DebugStatusY != 4 && GameForm.DebugStatusY != 5 && GameForm.DebugStatusY != 7
						&& GameForm.DebugStatusY != 9) {
						// KeyTime -999 is set together with the mode change back to DebugBackForm.
						GameForm.ModeForm = GameForm.DebugBackForm;
						GameForm.KeyTime = -999;
					}
				}
			}
			else if (GameForm.DebugFormY == 1) {
				/* 上下5行制限付キー移動 */
				if (GameForm.DebugStatusY == 1) { /* 旅行先選択秒数 */
					// On page 1, left/right for row 1 is handled before up/down, unlike page 0. So
					// the value changes on the row that was selected before this frame's move.
					int DDRYKMax = GameForm.RyokoMax;
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.DebugRyokoX++;
						if (GameForm.DebugRyokoX > DDRYKMax - 1) {
							GameForm.DebugRyokoX = 0;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.DebugRyokoX--;
						if (GameForm.DebugRyokoX < 0) {
							GameForm.DebugRyokoX = DDRYKMax - 1;
						}
					}
				}
				/* 上下キーで選択行変更 */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugStatusY--;
					if (GameForm.DebugStatusY < 0) {
						GameForm.DebugStatusY = 10;
						GameForm.DebugFormY--;
						if (GameForm.DebugFormY < 0) {
							GameForm.DebugStatusY = 10;
							GameForm.DebugFormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugStatusY++;
					if (GameForm.DebugStatusY > 10) {
						GameForm.DebugStatusY = 0;
						GameForm.DebugFormY++;
						// Down past row 10 moves to row 0 of page 2. Page 2 is the last page.
						if (GameForm.DebugFormY > 2) {
							GameForm.DebugFormY = 2;
						}
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A)) {
					if (GameForm.DebugStatusY == 0) { /* デバッグモード変更 */
						// Sets MainMode 99 and ModeForm 0, then returns so the DebugBackForm exit
						// below does not overwrite ModeForm.
						GameForm.MainMode = 99; /* 影響のないデバッグメニューへ移行 */
						GameForm.ModeForm = 0;
						return true;
					}
					if (GameForm.DebugStatusY == 1) { /* 旅行先全選択 */
						/* 旅行先リスト作成 */
						GameForm.ListMax = 0;
						// Lists the enabled Ryoko indices for ModeForm 96, in the same way the
						// row-10 facility list is built.
						for (int j = 0; j < GameForm.RyokoMax; j++) {
							if (GameForm.RyokoEnabled[j] > 0) {
								GameForm.List[GameForm.ListMax++] = j;
							}
						}
						GameForm.FormX = 0;
						GameForm.FormY = 0;
						GameForm.StatusX = 0;
						GameForm.StatusY = 0;
						GameForm.ModeForm = 96;
						return true;
					}
					if (GameForm.DebugStatusY == 2) { /* 季節変更（夏へ） */
						// Advances TimeDay by a fixed amount and lets SeadonChange recompute the
						// season from the new day.
						GameForm.TimeDay += 11;
						GameForm.SeadonChange();
					}
					if (GameForm.DebugStatusY == 3) { /* 季節変更（元旦へ） */
						GameForm.TimeDay += 528;
						GameForm.SeadonChange();
					}
					if (GameForm.DebugStatusY == 6) { /* マップ全クリア */

						// The x loop runs to MapMaxY and the y loop runs to MapMaxX. As a result,
						// the first array index is always bounded by MapMaxX.
						for (int x = 0; x < GameForm.MapMaxY; x++) {
							for (int y = 0; y < GameForm.MapMaxX; y++) {
								// Cells whose MapIndex is 3 keep their index and data. Every other
								// cell is reset to index 0, then gets height 0, new random ground
								// data and a SimFence call.
								if(GameForm.MapIndex[y][x] != 3) {
									GameForm.MapIndex[y][x] = 0;
									GameForm.MapData[y][x] = 0;
								}
								if (GameForm.MapIndex[y][x] == 0) {
									GameForm.MapTakasa[y][x] = 0;
									int j = GameForm.Rndm(100);
									// A roll below 10 gives 20, a roll from 10 to 19 gives 21, and
									// any other roll gives 1.
									if (j < 10) {
										GameForm.MapData[y][x] = 20;
									}
									else if (j < 20) {
										GameForm.MapData[y][x] = 21;
									}
									else {
										GameForm.MapData[y][x] = 1;
									}
									GameForm.SimFence(y, x, 0, 0);
								}
							}
						}

					}
					if (GameForm.DebugStatusY == 7) { /* 整地データダンプ */
						// Prints run-length encoded dumps of three map layers: index, data and
						// height. After that it prints the placed buildings as SimKentiku(...)
						// lines.
						string DEBUG = "";
						for (int layer = 0; layer < 3; layer++) {
							string s = "";
							int sz = 0;
							int ku = 0;
							int[][] grid = JTool.MakeArray<int[][]>(new int[] { GameForm.MapMaxX, GameForm.MapMaxY });
							for (int x = 0; x < GameForm.MapMaxY; x++) {
								for (int y = 0; y < GameForm.MapMaxX; y++) {
									if (layer == 0) {
										// Layer 0 shows index-3 cells as 0, and layer 1 shows them
										// as 1. This lets those cells be dumped as if they were
										// plain cells.
										grid[y][x] = GameForm.MapIndex[y][x];
										if (GameForm.MapIndex[y][x] == 3) {
											grid[y][x] = 0;
										}
									}
									else if (layer == 1) {
										grid[y][x] = GameForm.MapData[y][x];
										if (GameForm.MapIndex[y][x] == 3) {
											grid[y][x] = 1;
										}
									}
									else if (layer == 2) {
										grid[y][x] = GameForm.MapTakasa[y][x];
									}
								}
							}
							for (int i = 0; i < GameForm.MapMaxY; i++) {
								for (int j = 0; j < GameForm.MapMaxX; j++) {
									int v = 0;
									v = grid[j][i];
									// Each run is written as ",value,count". The run starts as
									// value 0 with count 0, so a leading nonzero cell writes no
									// empty run. For example, the cells 0,0,5 give ",0,2" and then
									// ",5,1" is written at the end.
									if (sz == v) {
										ku++;
									}
									else {
										if (ku > 0) {
											s += "," + sz + "," + ku;
										}
										sz = v;
										ku = 1;
									}
								}
							}
							s += "," + sz + "," + ku;
							// Each layer is prefixed with "MapMaxX,MapMaxY" and ends with "_".
							DEBUG += GameForm.MapMaxX + "," + GameForm.MapMaxY + s + "_";
						}
						GameForm.Print(DEBUG);
						// The done flags fix the print order: first KentikuMode 6, then
						// KentikuMode 1, then KentikuPoint 11, then all remaining buildings. Each
						// building is printed exactly once.
						int[] done = new int[GameForm.BillMax];
						//施設設置がチュートリアルの時
						for (int i = 0; i < GameForm.BillMax; i++) {//キャラ判定
							if (GameForm.BillEnabled[i] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[i]] == 6 && done[i] == 0) {
								done[i] = 1;
								GameForm.Print("SimKentiku(" + GameForm.KentikuPoint[GameForm.BillKentiku[i]] + ","
									+ GameForm.BillPointX[i] + "," + GameForm.BillPointY[i]
									+ ",0,1,"
									+ GameForm.ObjecHanten[GameForm.BillObjec[i]] + ");//"
									+ GameForm.KentikuName[GameForm.BillKentiku[i]]);
							}
						}
						//施設設置が奇数移行
						for (int i = 0; i < GameForm.BillMax; i++) {//キャラ判定
							if (GameForm.BillEnabled[i] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[i]] == 1 && done[i] == 0) {
								done[i] = 1;
								GameForm.Print("SimKentiku(" + GameForm.KentikuPoint[GameForm.BillKentiku[i]] + ","
									+ GameForm.BillPointX[i] + "," + GameForm.BillPointY[i]
									+ ",0,1,"
									+ GameForm.ObjecHanten[GameForm.BillObjec[i]] + ");//"
									+ GameForm.KentikuName[GameForm.BillKentiku[i]]);
							}
						}
						//施設設置が西ふ頭
						for (int i = 0; i < GameForm.BillMax; i++) {//キャラ判定
							if (GameForm.BillEnabled[i] > 0 && GameForm.KentikuPoint[GameForm.BillKentiku[i]] == 11 && done[i] == 0) {
								done[i] = 1;
								GameForm.Print("SimKentiku(" + GameForm.KentikuPoint[GameForm.BillKentiku[i]] + ","
									+ GameForm.BillPointX[i] + "," + GameForm.BillPointY[i]
									+ ",0,1,"
									+ GameForm.ObjecHanten[GameForm.BillObjec[i]] + ");//"
									+ GameForm.KentikuName[GameForm.BillKentiku[i]]);
							}
						}
						//右記以外の建築物作成
						for (int i = 0; i < GameForm.BillMax; i++) {//キャラ判定
							if (GameForm.BillEnabled[i] > 0 && done[i] == 0) {
								GameForm.Print("SimKentiku(" + GameForm.KentikuPoint[GameForm.BillKentiku[i]] + ","
									+ GameForm.BillPointX[i] + "," + GameForm.BillPointY[i]
									+ ",0,1,"
									+ GameForm.ObjecHanten[GameForm.BillObjec[i]] + ");//"
									+ GameForm.KentikuName[GameForm.BillKentiku[i]]);
							}
						}
					}
					if (GameForm.DebugStatusY == 9) { /* デバッグモード終了(ゲーム開始) */
					}
					if (GameForm.DebugStatusY == 10) {
					}
					/* デバッグ選択メニューを終了(デバッグモード終了は除外) */
					if (GameForm.DebugStatusY != 9) {
						// On page 1, every A press except one on row 9 leaves to DebugBackForm.
						// Rows 0 and 1 have already returned before this point.
						GameForm.ModeForm = GameForm.DebugBackForm;
						GameForm.KeyTime = -999;
					}
				}
				if (GameForm.DebugStatusY == 8) { /* チンパンカー調整 */
					// debugFukidashiId wraps over the indices of GameForm.FukiText. Because of the
					// else, right takes priority when both keys repeat in the same frame.
					int DDFKDMax = GameForm.FukiText.Length;
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						if (++debugFukidashiId >= DDFKDMax) {
							debugFukidashiId = 0;
						}
					}
					else if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						if (--debugFukidashiId < 0) {
							debugFukidashiId = DDFKDMax - 1;
						}
					}
				}
			}
			else if (GameForm.DebugFormY == 2) { /* マップ縦横変更 */
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
					GameForm.DebugStatusY--;
					if (GameForm.DebugStatusY < 0) {
						GameForm.DebugStatusY = 10;
						GameForm.DebugFormY--;
						if (GameForm.DebugFormY < 0) {
							GameForm.DebugStatusY = 10;
							GameForm.DebugFormY = 0;
						}
					}
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
					GameForm.DebugStatusY++;
					if (GameForm.DebugStatusY > 10) {
						GameForm.DebugStatusY = 0;
						GameForm.DebugFormY++;
						if (GameForm.DebugFormY > 2) {
							GameForm.DebugFormY = 2;
						}
					}
				}
				if (GameForm.DebugStatusY == 0) {
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						// The map width moves in steps of 2 and is clamped to the range 22 to 32.
						// For example, 32 + 2 is held at 32, and 22 - 2 is held at 22.
						GameForm.MapMaxX += 2;
						if (GameForm.MapMaxX >= 32) {
							GameForm.MapMaxX = 32;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.MapMaxX -= 2;
						if (GameForm.MapMaxX <= 22) {
							GameForm.MapMaxX = 22;
						}
					}
					// After a size change, every index-0 cell inside the new bounds gets new
					// random ground data, using the same 20/21/1 split as the map clear.
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) { /* 範囲外の整地を行う */
						for (int x = 0; x < GameForm.MapMaxY; x++) {
							for (int y = 0; y < GameForm.MapMaxX; y++) {
								if (GameForm.MapIndex[y][x] == 0) {
									int j = GameForm.Rndm(100);
									if (j < 10) {
										GameForm.MapData[y][x] = 20;
									}
									else if (j < 20) {
										GameForm.MapData[y][x] = 21;
									}
									else {
										GameForm.MapData[y][x] = 1;
									}
								}
							}
						}
					}
				}
				if (GameForm.DebugStatusY == 1) {
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT)) {
						GameForm.MapMaxY += 2;
						if (GameForm.MapMaxY >= 32) {
							GameForm.MapMaxY = 32;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						GameForm.MapMaxY -= 2;
						if (GameForm.MapMaxY <= 22) {
							GameForm.MapMaxY = 22;
						}
					}
					if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT)) {
						for (int x = 0; x < GameForm.MapMaxY; x++) {
							for (int y = 0; y < GameForm.MapMaxX; y++) {
								if (GameForm.MapIndex[y][x] == 0) {
									int j = GameForm.Rndm(100);
									if (j < 10) {
										GameForm.MapData[y][x] = 20;
									}
									else if (j < 20) {
										GameForm.MapData[y][x] = 21;
									}
									else {
										GameForm.MapData[y][x] = 1;
									}
								}
							}
						}
					}
				}
				if (canvas_.CheckKeyPulse(Canvas.KEY_A)) {
					if (GameForm.DebugStatusY == 0) {

					}
				}
			}
			// B is checked after the page handling, so pressing B in the same frame as A replaces
			// the DebugBackForm return with ModeForm 0.
			if (canvas_.CheckKeyPulse(Canvas.KEY_B)) {
				GameForm.ModeForm = 0;
				GameForm.KeyTime = -999;
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the footer y coordinate, which is 4 below the box bottom. For example, a box bottom
	/// of 100 gives 104.
	/// </summary>
	public static int GetBoxFooterY(int boxBottom) {
		return boxBottom + 4;
	}

	/// <summary>
	/// Each call creates an array one entry longer, copies the existing pairs into it and appends
	/// {menuId, state}. The menus keep the order in which they were added.
	/// </summary>
	private void AddMenu(int menuId, int state) {
		if (menus_ == null) {
			menus_ = new int[0][];
		}
		int[][] newMenus = new int[menus_.Length + 1][];
		if (menus_.Length > 0) {
			JSystem.Arraycopy(menus_, 0, newMenus, 0, menus_.Length);
		}
		newMenus[newMenus.Length - 1] = new int[] { menuId, state };
		menus_ = newMenus;
	}
	private void DrawMenu(Graphics g, int type) {
		
	}
	/// <summary>
	/// Call once per frame. It returns the selected {menuId, state} pair on confirm, and null
	/// otherwise, including when the menu is cancelled. menus_ must contain at least one entry,
	/// because its length is used as the modulus.
	/// </summary>
	private int[] FrameMenu() {
		frame_++;
		if (frame_ > 3) {
			frame_ = 3;
		}
		formMan_.DrawAllForms();
		
		if (canvas_.CheckKeyRepeat(Canvas.KEY_UP)) {
			// Adding Length - 1 wraps upward without a negative value. For example, with 4
			// entries, moving up from 0 gives (0 + 3) % 4 = 3.
			select_ = (select_ + menus_.Length - 1) % menus_.Length;
		}
		if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN)) {
			select_ = (select_ + 1) % menus_.Length;
		}
		bool enter = false;
		// Right/left also confirm/cancel when this form has type 3, or when the form directly
		// below it in formMan_ has id 4 and type 3.
		if(type_ == 3) {
			enter = true;
		} else {
			int formIndex = formMan_.GetFormIndex(this);
			if (formIndex > 0) {
				FormBase preForm = formMan_.GetForm(formIndex - 1);
				if (preForm.GetId() == 4 && ((SubForm)preForm).type_ == 3) {
					enter = true;
				}
			}
		}
		
		// Confirm is checked before cancel, so it wins if both happen in the same frame. frame_ is
		// set to 3 and all forms are redrawn before the pair is returned.
		if (canvas_.CheckKeyPulse(Canvas.KEY_A) || (enter && canvas_.CheckKeyPulse(Canvas.KEY_RIGHT))) {
			frame_ = 3;
			formMan_.DrawAllForms();
			return menus_[select_];
		}
		// Soft label 3, or left in the case described above, sets result_ to -1 and calls Pop().
		if (apdat_.IsPushSoftLabel(3) || (enter && canvas_.CheckKeyPulse(Canvas.KEY_LEFT))) {
			result_ = -1;
			Pop();
		}
		return null;
	}
	public bool IsMenu() {
		// A type counts as a menu when column 3 of its configData_ row is 1.
		return configData_[type_][3] == 1;
	}
	public override bool CheckMainWindow() {
		return false;
	}
	public override int GetTouchValue(int type, int index) {
		// Only the upper 16 bits of the code are kept, and each case is a multiple of 65536. For
		// example, 0x20005 becomes 131072 and returns select_. Codes with no case are passed to
		// the base class after masking.
		type = (int)(type & 4294901760L);
		switch(type) {
		case 65536:return 0;
		case 131072:return select_;
		case 786432:return GameForm.MenuSubY;
		case 851968:return GameForm.YesNoX;
		case 917504:return GameForm.EventYesNo;
		case 983040:return GameForm.StatusX;
		case 262144:return scrollValue_;
		case 327680:return GameForm.FormX;
		default:return base.GetTouchValue(type, index);
		}
	}
	
	public void ChimpanCar(){
		
	}
}
}
