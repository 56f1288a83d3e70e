
/*
 * Handles one frame of key input for the modal form screens chosen by GameForm.ModeForm values 10
 * to 17. Each branch reads keys through canvas_ and changes only shared static GameForm state: the
 * cursor fields StatusX, StatusY, FormX and FormY, the page number FormPageNow, the shared
 * List/ListMax buffer, and ModeForm, which picks the next screen. Branches that open a sub-list
 * call SaveForm with the current mode before they reset the cursors, and several back keys call
 * LoadForm afterwards. Jump actions fill the Hosoku start and goal fields from the pointer and a
 * target position, then return to mode 0. Mode 14 pages through conversation text and, after its
 * last page, applies queued funds, research points and one follow-up action.
 */
using java.lang;
using Canvas = bririlin.unity.ui.Canvas;

namespace form {
		public partial class SubForm: MyFormBase {

			/// <summary>
			/// Returns true on every path except the mode 15 quit, which returns the result of
			/// RemoveAllForms. Key checks inside a branch are separate ifs, so one frame can run
			/// several of them, even after an earlier one has already changed ModeForm.
			/// </summary>
			public bool Update2(){
				// Loop counters and a swap temporary shared by the list-building and sorting code
				// below.
				int i;
				int j;
				int k;
				// Mode 10 has two pages. Page 0 is the selected human's panel, with a two-command
				// top row and one lower row. Page 1 is a horizontal picker over List.
				if( GameForm.ModeForm == 10 ){
					if( GameForm.FormPageNow == 0 ){
						// FormY 0 is the command row, where StatusX picks between two commands.
						// FormY 1 is the row below it.
						if( GameForm.FormY == 0 ){
							if( canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) ){
								// With only two columns, left and right both toggle, and the
								// modulo wraps 1 back to 0.
								GameForm.StatusX ++;
								GameForm.StatusX %= 2;
							}
							if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
								GameForm.StatusY --;
								if( GameForm.StatusY < 0 ){
									GameForm.StatusY = 0;
								}
							}
							// The command row has a single StatusY row, so pressing down from 0
							// gives 1, which is above 0. StatusY is then reset and focus moves to
							// FormY 1.
							if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
								GameForm.StatusY ++;
								if( GameForm.StatusY > 0 ){
									GameForm.StatusY = 0;
									GameForm.FormY = 1;
								}
							}
						}else if( GameForm.FormY >= 1 ){
							if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
								GameForm.FormY --;
								if( GameForm.FormY < 0 ){
									GameForm.FormY = 0;
								}
							}
							if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
								GameForm.FormY ++;
								if( GameForm.FormY > 1 ){
									GameForm.FormY = 1;
								}
							}
						}
						// Starts following the human. The hint starts at the current pointer and
						// ends at the centre of the human's object rectangle; for example, ObjecX
						// 100 and ObjecWX 20 give HosokuGX 110. PointerObjec and PointerMode 2 are
						// set, and the form closes to mode 0.
						if( canvas_.CheckKeyPulse(Canvas.KEY_SOFT_1) ){
							GameForm.HosokuTime = 1;
							GameForm.HosokuSX = GameForm.PointerX;
							GameForm.HosokuSY = GameForm.PointerY;
							GameForm.HosokuGX = GameForm.ObjecX[GameForm.HumanObjec[GameForm.HumanIndex]] + GameForm.ObjecWX[GameForm.HumanObjec[GameForm.HumanIndex]]/2;
							GameForm.HosokuGY = GameForm.ObjecY[GameForm.HumanObjec[GameForm.HumanIndex]] + GameForm.ObjecWY[GameForm.HumanObjec[GameForm.HumanIndex]]/2;
							GameForm.PointerObjec = GameForm.HumanObjec[GameForm.HumanIndex];
							GameForm.PointerMode = 2;
							GameForm.PointerTime = 0;
							GameForm.ModeForm = 0;
							GameForm.AddMessage(0, 0, LT("<0>さんを追跡開始", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
							GameForm.SoftKeyChange();
						}
						// Closes straight to mode 0. Nothing was saved on entry to this page, so
						// nothing is loaded here.
						if( canvas_.CheckKeyPulse(Canvas.KEY_B) ){
							GameForm.ModeForm = 0;
						}
						// A acts only on the command row. On FormY 1 it does nothing.
						if( canvas_.CheckKeyPulse(Canvas.KEY_A) ){
							if( GameForm.FormY == 0 ){
								if( GameForm.StatusX == 0 ){ //転職
									// A job change needs KaishaPListMax[26] to be non-zero.
									// Otherwise a conversation is queued with the current mode,
									// and the form stays where it is.
									if( GameForm.KaishaPListMax[26] == 0 ){
										GameForm.AddKaiwa("まだお城がないため、|転職は出来ないようです。", GameForm.ModeForm);
									}else{
										// ModeFormBack records mode 10 for form 27. SaveForm runs
										// before the cursor fields are overwritten below.
										GameForm.ModeFormBack = GameForm.ModeForm;
										GameForm.SaveForm(GameForm.ModeForm);
										GameForm.ListMax = 0;
										// List always gets job indices 0 to 3. Index 4 is added
										// only when all four ZyuminJobLevel values are at least 5.
										// For example, levels 5, 6, 5 and 4 leave ListMax at 4.
										for(i = 0; i < 4; i ++){
											GameForm.List[GameForm.ListMax ++] = i;
										}
										if(		GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][0] >= 5 && 
												GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][1] >= 5 && 
												GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][2] >= 5 && 
												GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][3] >= 5 ){
											GameForm.List[GameForm.ListMax ++] = 4;
										}
										GameForm.StatusX = 0;
										GameForm.StatusY = 0;
										GameForm.FormX = 0;
										GameForm.FormY = 0;
										GameForm.FormPageNow = 0;
										// Preselects the human's current job row. If HumanJobIndex
										// is not in List, StatusY keeps its reset value of 0.
										for(i = 0; i < GameForm.ListMax; i ++){
											if( GameForm.List[i] == GameForm.HumanJobIndex[GameForm.HumanIndex] ) {
												GameForm.StatusY = i;
												break;
											}
										}
										GameForm.ModeForm = 27;
									}
								}else if( GameForm.StatusX == 1 ){ //工芸品配布
									// KougeiList is a separate buffer from List. Only indices
									// whose KougeiEnabled value is 3 or more are collected.
									GameForm.SaveForm(GameForm.ModeForm);
									GameForm.KougeiListMax = 0;
									for(i = 0; i < GameForm.KougeiMax; i ++){
										if( GameForm.KougeiEnabled[i] >= 3 ){
											GameForm.KougeiList[GameForm.KougeiListMax ++] = i;
										}
									}
									// With no usable entries, only a conversation is shown, and
									// the mode is unchanged.
									if( GameForm.KougeiListMax == 0 ){
										GameForm.AddKaiwa("使える工芸品を持っていません。", GameForm.ModeForm);
									}else{
										// The target is a human, so ItemHuman holds HumanIndex and
										// ItemBill is -1. Mode 11 does the reverse for a building.
										// Mode 22 opens on page 1.
										GameForm.ItemHuman = GameForm.HumanIndex;
										GameForm.ItemBill = -1;
										GameForm.StatusX = 0;
										GameForm.StatusY = 0;
										GameForm.FormX = 0;
										GameForm.FormY = 0;
										GameForm.FormPageNow = 1;
										GameForm.ModeForm = 22;
									}
								}
							}
						}
					}else if( GameForm.FormPageNow == 1 ){
						// Vertical movement works the same way as on page 0, with one command row
						// above FormY 1.
						if( GameForm.FormY == 0 ){
							if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
								GameForm.StatusY --;
								if( GameForm.StatusY < 0 ){
									GameForm.StatusY = 0;
								}
							}
							if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
								GameForm.StatusY ++;
								if( GameForm.StatusY > 0 ){
									GameForm.StatusY = 0;
									GameForm.FormY = 1;
								}
							}
						}else if( GameForm.FormY >= 1 ){
							if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
								GameForm.FormY --;
								if( GameForm.FormY < 0 ){
									GameForm.FormY = 0;
								}
							}
							if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
								GameForm.FormY ++;
								if( GameForm.FormY > 1 ){
									GameForm.FormY = 1;
								}
							}
						}
						// StatusX wraps over the List entries. For example, with ListMax 3,
						// pressing right at 2 goes to 0, and pressing left at 0 goes to 2.
						if( canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) ){
							GameForm.StatusX ++;
							if( GameForm.StatusX > GameForm.ListMax - 1 ){
								GameForm.StatusX = 0;
							}
						}
						if( canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) ){
							GameForm.StatusX --;
							if( GameForm.StatusX < 0 ){
								GameForm.StatusX = GameForm.ListMax - 1;
							}
						}
						// ModeForm is switched to 22 before LoadForm is called, so LoadForm
						// receives the new mode.
						if( canvas_.CheckKeyPulse(Canvas.KEY_B) ){
							GameForm.ModeForm = 22;
							GameForm.LoadForm(GameForm.ModeForm);
						}
						if( canvas_.CheckKeyPulse(Canvas.KEY_A) ){//工芸品振替
							// The entry picked in the horizontal list becomes HumanIndex. Mode 10
							// is then saved, and all cursors are reset for mode 20.
							GameForm.HumanIndex = GameForm.List[GameForm.StatusX];
							GameForm.SaveForm(GameForm.ModeForm);
							GameForm.StatusX = 0;
							GameForm.StatusY = 0;
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.FormPageNow = 0;
							GameForm.EventGraphic = 6; //優しい顔/残念な顔/怒った顔/激怒した顔/訴える顔/指を差して力説/頑張る顔/落ち込む顔
							GameForm.EventGChange(4, GameForm.EventGraphic);
							GameForm.ChosenHiyou = 0;
							// The research type comes from the current KougeiIndex.
							// ChosenKenkyuPoint starts at 20 and is capped at what is available;
							// for example, KenkyuPoint 12 gives 12.
							GameForm.ChosenKenkyuIndex = GameForm.KougeiZairyoKen[GameForm.KougeiIndex];
							GameForm.ChosenKenkyuPoint = 20;
							if( GameForm.ChosenKenkyuPoint > GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex] ){ 
								GameForm.ChosenKenkyuPoint = GameForm.KenkyuPoint[GameForm.ChosenKenkyuIndex];
							}
							// FormX is set to 1 after the reset to 0 above, so mode 20 opens with
							// FormX 1.
							GameForm.FormX = 1;
							GameForm.ModeForm = 20;
						}
					}
					return true;
				}else if( GameForm.ModeForm == 11 ){
					// Mode 11 scrolls FormY from 0 to FormScrollMax - 1, clamping at both ends
					// rather than wrapping.
					if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
						GameForm.FormY --;
						if( GameForm.FormY < 0 ){
							GameForm.FormY = 0;
						}
					}
					if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
						GameForm.FormY ++;
						if( GameForm.FormY > GameForm.FormScrollMax - 1 ){
							GameForm.FormY = GameForm.FormScrollMax - 1;
						}
					}
					// Opens a rename panel for the building, with PanelMode 2 while it is open.
					// The callback runs later: it sets ModeFormZenkai to -1, redraws all forms,
					// clears PanelMode, and leaves the name unchanged when it receives null.
					// BillIndex is read when the callback runs, not when the panel opens.
					if( canvas_.CheckKeyPulse(Canvas.KEY_SOFT_1) ){
						GameForm.PanelMode = 2;
						kfw.panel.MainPanel panel = new kfw.panel.MainPanel("建物の名前",GameForm.BillName[GameForm.BillIndex],10);
						panel.Show(canvas_, delegate(string name) {
							GameForm.ModeFormZenkai = -1;
							formMan_.DrawAllForms();
							GameForm.PanelMode = 0;
							if(name==null) return;
							GameForm.BillName[GameForm.BillIndex]=name;
						});
						// Returns at once, so an A press in the same frame is not handled.
						return true;
					}
					if( canvas_.CheckKeyPulse(Canvas.KEY_A) ){
						// Artifact distribution is offered only on row 0 and only for buildings
						// whose KentikuMode is 2. It mirrors mode 10, except that ItemBill holds
						// the building and ItemHuman is -1.
						if(GameForm.KentikuMode[GameForm.BillKentiku[GameForm.BillIndex]] == 2 && GameForm.FormY == 0){ //工芸品配布
							GameForm.SaveForm(GameForm.ModeForm);
							GameForm.KougeiListMax = 0;
							for(i = 0; i < GameForm.KougeiMax; i ++){
								if( GameForm.KougeiEnabled[i] >= 3 ){
									GameForm.KougeiList[GameForm.KougeiListMax ++] = i;
								}
							}
							if( GameForm.KougeiListMax == 0 ){
								GameForm.AddKaiwa("使える工芸品を持っていません。", GameForm.ModeForm);
							}else{
								GameForm.ItemHuman = -1;
								GameForm.ItemBill = GameForm.BillIndex;
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.FormPageNow = 1;
								GameForm.ModeForm = 22;
							}
						}
					}
					return true;
				}else if( GameForm.ModeForm == 12 ){
					// Mode 12 is a list window with 6 visible rows. StatusY (0..5) is the row
					// within the window, FormY is the scroll offset, and the selected entry is
					// List[FormY + StatusY]. Only pages 0 and 1 have the two-column FormX toggle.
					if( GameForm.FormPageNow == 0 ){
						if( canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) ){
							GameForm.FormX ++;
							if( GameForm.FormX > 1 ){
								GameForm.FormX = 0;
							}
						}
						if( canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) ){
							GameForm.FormX --;
							if( GameForm.FormX < 0 ){
								GameForm.FormX = 1;
							}
						}
					}
					if( GameForm.FormPageNow == 1 ){
						if( canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) ){
							GameForm.FormX ++;
							if( GameForm.FormX > 1 ){
								GameForm.FormX = 0;
							}
						}
						if( canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) ){
							GameForm.FormX --;
							if( GameForm.FormX < 0 ){
								GameForm.FormX = 1;
							}
						}
					}
					// Pressing up on the top row scrolls the window. At offset 0 it wraps to the
					// last window, with StatusY 5 and FormY ListMax - 6. For example, ListMax 10
					// gives FormY 4 and entry 9. A short list gives FormY 0, and the cursor may
					// then point past the end.
					if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
						GameForm.StatusY --;
						if( GameForm.StatusY < 0 ){
							GameForm.StatusY = 0;
							GameForm.FormY --;
							if( GameForm.FormY < 0 ){
								GameForm.StatusY = 5;
								GameForm.FormY = GameForm.ListMax - 5 - 1;
								if( GameForm.FormY < 0 ){
									GameForm.FormY = 0;
								}
							}
						}
					}
					// Pressing down on the bottom row scrolls the window, and wraps to the top
					// once FormY passes ListMax - 6. For example, with ListMax 10, FormY 4 goes to
					// 5, which is above 4, so both cursors reset to 0. With ListMax 6 or fewer,
					// the first scroll wraps at once.
					if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
						GameForm.StatusY ++;
						if( GameForm.StatusY > 5 ){
							GameForm.StatusY = 5;
							GameForm.FormY ++;
							if( GameForm.FormY > GameForm.ListMax - 5 - 1 ){
								GameForm.StatusY = 0;
								GameForm.FormY = 0;
							}
						}
					}
					// Page 0 keeps its column in FormZyuminX and clears PointerObjec. Page 2
					// rebuilds the page-1 type list before LoadForm, because page 2 overwrote List
					// with buildings. Pages 3 and 4 return to mode 13. Page 1 closes to mode 0.
					if( canvas_.CheckKeyPulse(Canvas.KEY_B) ){
						if( GameForm.FormPageNow == 0 ){
							GameForm.FormZyuminX = GameForm.FormX;
							GameForm.PointerObjec = -1;
							GameForm.ModeForm = 0;
						}else if( GameForm.FormPageNow == 2 ){
							GameForm.ListMax = 0;
							for(i = 0; i < GameForm.KentikuMax; i ++){
								if( GameForm.KentikuPointMax[GameForm.KentikuPoint[i]] > 0 && GameForm.KentikuMode[i] != 1 && GameForm.KentikuMode[i] != 5 ){
									GameForm.List[GameForm.ListMax ++] = i;
								}
							}
							GameForm.ModeForm = 12;
							GameForm.LoadForm(GameForm.ModeForm);
						}else if( GameForm.FormPageNow == 3 ){
							GameForm.ModeForm = 13;
							GameForm.LoadForm(GameForm.ModeForm);
						}else if( GameForm.FormPageNow == 4 ){
							GameForm.ModeForm = 13;
							GameForm.LoadForm(GameForm.ModeForm);
						}else{
							GameForm.ModeForm = 0;
						}
					}
					// The bound check makes A do nothing when the cursor is past the end of a
					// short or empty list.
					if( canvas_.CheckKeyPulse(Canvas.KEY_A) && GameForm.FormY + GameForm.StatusY < GameForm.ListMax ){
						if( GameForm.FormPageNow == 0 ){
							GameForm.HumanIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
							// Column 0 jumps to the human's home. Column 1 starts a job change
							// under the same gate and list rules as mode 10.
							if( GameForm.FormX == 0 ){
								GameForm.PointerBill = GameForm.HumanHome[GameForm.HumanIndex];
								GameForm.BillIndex = GameForm.PointerBill;
								GameForm.HosokuTime = 1;
								GameForm.HosokuSX = GameForm.PointerX;
								GameForm.HosokuSY = GameForm.PointerY;
								// Converts tile coordinates to an isometric screen point, with
								// height subtracted in steps of 20. For example, x 4, y 2 and
								// MapTakasa 45 give GX = (4-2)*30 + 30 = 90 and GY = (4+2)*15 + 17
								// - (45/20)*15 = 107 - 30 = 77.
								GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill]*30 - GameForm.BillPointY[GameForm.PointerBill]*30 + 30;
								GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill]*15 + GameForm.BillPointY[GameForm.PointerBill]*15 + 17 - GameForm.MapTakasa[GameForm.BillPointX[GameForm.PointerBill]][GameForm.BillPointY[GameForm.PointerBill]]/20*15;
								// Closes both the form and the menu mode, so the map is shown
								// after the jump.
								GameForm.ModeForm = 0;
								GameForm.ModeMenu = 0;
								GameForm.PointerTime = 50;
								GameForm.KeyTime = -999;
								GameForm.AddMessage(0, 0, LT("<0>さんの家に移動", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
							}else if( GameForm.KaishaPListMax[26] == 0 ){
								GameForm.AddKaiwa("まだお城がないため、|転職は出来ないようです。", GameForm.ModeForm);
							}else{
								// ModeFormBack is set to 0 here, whereas mode 10 stores its own
								// mode.
								GameForm.ModeFormBack = 0;
								GameForm.SaveForm(GameForm.ModeForm);
								GameForm.ListMax = 0;
								for(i = 0; i < 4; i ++){
									GameForm.List[GameForm.ListMax ++] = i;
								}
								if(		GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][0] >= 5 && 
										GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][1] >= 5 && 
										GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][2] >= 5 && 
										GameForm.ZyuminJobLevel[GameForm.HumanZyumin[GameForm.HumanIndex]][3] >= 5 ){
									GameForm.List[GameForm.ListMax ++] = 4;
								}
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.FormPageNow = 0;
								for(i = 0; i < GameForm.ListMax; i ++){
									if( GameForm.List[i] == GameForm.HumanJobIndex[GameForm.HumanIndex] ) {
										GameForm.StatusY = i;
										break;
									}
								}
								GameForm.ModeForm = 27;
							}
						}else if( GameForm.FormPageNow == 1 ){
							// The chosen entry is a building type. SaveForm keeps the page-1
							// cursors, and List is refilled with the enabled buildings of that
							// type for page 2.
							GameForm.SaveForm(GameForm.ModeForm);
							GameForm.KentikuIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
							GameForm.ListMax = 0;
							for(i = 0; i < GameForm.BillMax; i ++){
								if( GameForm.BillEnabled[i] > 0 && GameForm.BillKentiku[i] == GameForm.KentikuIndex ){
									GameForm.List[GameForm.ListMax ++] = i;
								}
							}
							GameForm.FormX = 0;
							GameForm.FormY = 0;
							GameForm.StatusY = 0;
							GameForm.FormPageNow = 2;
							GameForm.ModeForm = 12;
						}else if( GameForm.FormPageNow == 2 ){
							// Pages 2 and 4 list buildings, so the entry is used directly as the
							// jump target.
							GameForm.PointerBill = GameForm.List[GameForm.FormY + GameForm.StatusY];
							GameForm.BillIndex = GameForm.PointerBill;
							GameForm.HosokuTime = 1;
							GameForm.HosokuSX = GameForm.PointerX;
							GameForm.HosokuSY = GameForm.PointerY;
							GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill]*30 - GameForm.BillPointY[GameForm.PointerBill]*30 + 30;
							GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill]*15 + GameForm.BillPointY[GameForm.PointerBill]*15 + 17 - GameForm.MapTakasa[GameForm.BillPointX[GameForm.PointerBill]][GameForm.BillPointY[GameForm.PointerBill]]/20*15;
							GameForm.ModeForm = 0;
							GameForm.ModeMenu = 0;
							GameForm.PointerTime = 50;
							GameForm.KeyTime = -999;
							GameForm.AddMessage(0, 0, LT("<0>へ移動", GameForm.BillName[GameForm.PointerBill]));
						}else if( GameForm.FormPageNow == 3 ){
							// Page 3 lists humans, so the jump goes to the listed human's
							// HumanHome building.
							GameForm.HumanIndex = GameForm.List[GameForm.FormY + GameForm.StatusY];
							GameForm.PointerBill = GameForm.HumanHome[GameForm.HumanIndex];
							GameForm.BillIndex = GameForm.PointerBill;
							GameForm.HosokuTime = 1;
							GameForm.HosokuSX = GameForm.PointerX;
							GameForm.HosokuSY = GameForm.PointerY;
							GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill]*30 - GameForm.BillPointY[GameForm.PointerBill]*30 + 30;
							GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill]*15 + GameForm.BillPointY[GameForm.PointerBill]*15 + 17 - GameForm.MapTakasa[GameForm.BillPointX[GameForm.PointerBill]][GameForm.BillPointY[GameForm.PointerBill]]/20*15;
							GameForm.ModeForm = 0;
							GameForm.ModeMenu = 0;
							GameForm.PointerTime = 50;
							GameForm.KeyTime = -999;
							GameForm.AddMessage(0, 0, LT("<0>さんの家に移動", GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]));
						}else if( GameForm.FormPageNow == 4 ){
							GameForm.PointerBill = GameForm.List[GameForm.FormY + GameForm.StatusY];
							GameForm.BillIndex = GameForm.PointerBill;
							GameForm.HosokuTime = 1;
							GameForm.HosokuSX = GameForm.PointerX;
							GameForm.HosokuSY = GameForm.PointerY;
							GameForm.HosokuGX = GameForm.BillPointX[GameForm.PointerBill]*30 - GameForm.BillPointY[GameForm.PointerBill]*30 + 30;
							GameForm.HosokuGY = GameForm.BillPointX[GameForm.PointerBill]*15 + GameForm.BillPointY[GameForm.PointerBill]*15 + 17 - GameForm.MapTakasa[GameForm.BillPointX[GameForm.PointerBill]][GameForm.BillPointY[GameForm.PointerBill]]/20*15;
							GameForm.ModeForm = 0;
							GameForm.ModeMenu = 0;
							GameForm.PointerTime = 50;
							GameForm.KeyTime = -999;
							GameForm.AddMessage(0, 0, LT("<0>へ移動", GameForm.BillName[GameForm.PointerBill]));
						}
					}
					return true;
				}else if( GameForm.ModeForm == 13 ){
					// Mode 13 has three wrapping rows while StatusX is 0. StatusX 1 takes A and B
					// but has no vertical movement. StatusX 2 is the sub-state entered from row 0.
					if( GameForm.StatusX < 2){
						if( GameForm.StatusX == 0){
							if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
								GameForm.StatusY --;
								if( GameForm.StatusY < 0 ){
									GameForm.StatusY = 2;
								}
							}
							if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
								GameForm.StatusY ++;
								if( GameForm.StatusY > 2 ){
									GameForm.StatusY = 0;
								}
							}
						}
						if( canvas_.CheckKeyPulse(Canvas.KEY_B) ){
							GameForm.ModeForm = 0;
						}
						if( canvas_.CheckKeyPulse(Canvas.KEY_A) ){
							if( GameForm.StatusY == 0 ){
								GameForm.StatusX = 2;
							}else if( GameForm.StatusY == 1 ){
								GameForm.SaveForm(GameForm.ModeForm);
								GameForm.ListMax = 0;
								// Collects enabled humans who have a home, where the home
								// building's KentikuMode is 1, for the ranking on page 3.
								for(i = 0; i < GameForm.HumanMax; i ++){
									if(		GameForm.HumanEnabled[i] > 0 && 
											GameForm.HumanHome[i] >= 0 &&
											GameForm.KentikuMode[GameForm.BillKentiku[GameForm.HumanHome[i]]] == 1  ){
										GameForm.List[GameForm.ListMax ++] = i;
									}
								}
								// An insertion sort puts the list in descending CallHumanKokudaka
								// order. For example, values 3, 9, 5 become 9, 3, 5 at i = 1, then
								// 9, 5, 3 at i = 2, where 5 is not above 9 and the loop breaks.
								for(i = 0; i < GameForm.ListMax; i ++){
									for(j = i; j > 0; j --){
										if( GameForm.CallHumanKokudaka(GameForm.List[j]) > GameForm.CallHumanKokudaka(GameForm.List[j-1]) ){
											k = GameForm.List[j - 1];
											GameForm.List[j - 1] = GameForm.List[j];
											GameForm.List[j] = k;
										}else{
											break;
										}
									}
								}
								// The list is cut to 10 after sorting, so it keeps the ten highest
								// values.
								if( GameForm.ListMax > 10 ) {
									GameForm.ListMax = 10;
								}
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.FormPageNow = 3;
								GameForm.ModeForm = 12;
							}else if( GameForm.StatusY == 2 ){
								GameForm.SaveForm(GameForm.ModeForm);
								GameForm.ListMax = 0;
								// Building ranking: buildings with a KentikuMode above 0 are kept,
								// except modes 1, 4 and 5. They are sorted by BillKokudaka in the
								// same way and cut to 10 for page 4.
								for(i = 0; i < GameForm.BillMax; i ++){
									if(		GameForm.BillEnabled[i] > 0 && 
											GameForm.KentikuMode[GameForm.BillKentiku[i]] > 0 &&
											GameForm.KentikuMode[GameForm.BillKentiku[i]] != 1 &&
											GameForm.KentikuMode[GameForm.BillKentiku[i]] != 4 &&
											GameForm.KentikuMode[GameForm.BillKentiku[i]] != 5  ){
										GameForm.List[GameForm.ListMax ++] = i;
									}
								}
								for(i = 0; i < GameForm.ListMax; i ++){
									for(j = i; j > 0; j --){
										if( GameForm.BillKokudaka[GameForm.List[j]] > GameForm.BillKokudaka[GameForm.List[j-1]] ){
											k = GameForm.List[j - 1];
											GameForm.List[j - 1] = GameForm.List[j];
											GameForm.List[j] = k;
										}else{
											break;
										}
									}
								}
								if( GameForm.ListMax > 10 ) {
									GameForm.ListMax = 10;
								}
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
								GameForm.FormX = 0;
								GameForm.FormY = 0;
								GameForm.FormPageNow = 4;
								GameForm.ModeForm = 12;
							}
						}
					}else if( GameForm.StatusX == 2 ){
						// In the sub-state, B returns to the three-row menu, and A opens mode 32
						// with StatusX reset.
						if( canvas_.CheckKeyPulse(Canvas.KEY_B) ){
							GameForm.StatusX = 0;
						}
						if( canvas_.CheckKeyPulse(Canvas.KEY_A) ){ //年間推移
							GameForm.StatusX = 0;
							GameForm.ModeForm = 32;
						}
					}
					return true;
				}else if( GameForm.ModeForm == 14 ){
					// KaiwaLine holds 4 lines per page, and KaiwaTime counts the characters
					// revealed. When Config.DEBUG_CMD is set, the held state of key code 64 also
					// counts as a press.
					if( canvas_.CheckKeyPulse(Canvas.KEY_A) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))) {
						// The first press while text is still revealing jumps to the full length;
						// for example, lines of 10, 8, 0 and 0 characters with KaiwaTime 5 become
						// 18. The next press sees 18 > 18 as false and moves on.
						if( StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+0]) + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+1])
								 + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+2])+ StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+3]) > GameForm.KaiwaTime ){
							GameForm.KaiwaTime = StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+0])
  								 + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+1])+ StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+2])
   								 + StringEx.Length(GameForm.KaiwaLine[GameForm.KaiwaPage*4+3]);
						}else{
							GameForm.KaiwaTime = 0;
							// The last page index is (KaiwaMax-1)/4; for example, KaiwaMax 9 gives
							// pages 0 to 2. After the last page, control returns to
							// KaiwaMoforiForm.
							if( GameForm.KaiwaPage < (GameForm.KaiwaMax-1)/4 ){
								GameForm.KaiwaPage ++;
							}else{
								GameForm.KaiwaPage = 0;
								GameForm.ModeForm = GameForm.KaiwaMoforiForm;
								GameForm.FormTime = 0;
								// Queued funds and research are applied, then zeroed, so each is
								// applied once per conversation.
								if( GameForm.KaiwaNextShikin != 0 ){
									GameForm.Calcu(GameForm.KaiwaNextShikin, GameForm.KaiwaNextShikinMode);
								}
								GameForm.KaiwaNextShikin = 0;
								if( GameForm.KaiwaNextKenkyu != 0 ){
									GameForm.KenkyuPoint[GameForm.KaiwaNextKenkyuMode] += GameForm.KaiwaNextKenkyu;
								}
								GameForm.KaiwaNextKenkyu = 0;
								if( GameForm.KaiwaNextAction > 0 ){
									// KaiwaNextAction is copied and cleared before the dispatch,
									// so a branch that opens another conversation does not repeat
									// this action when that one ends.
									int mode = GameForm.KaiwaNextAction;
									GameForm.KaiwaNextAction = 0;
									if( mode == 1 ){ //旅報酬
										GameForm.KeyDown[5] = 0;
										GameForm.SoundPlay(1, 3);
										// The arguments are joined with tab separators, filling
										// placeholders <0>, <1> and <2> in order.
										string text = LT("<0>が|旅の目的を達成しました!!/「<1>」が|お城に献上されました|藩の石高 <2> 増加!!", 
												LT(GameForm.RyokoName[GameForm.RyokoIndex]) + "\t" +
												LT(GameForm.RyokoMemo[GameForm.RyokoIndex][2]) + "\t" +
												YEN("", GameForm.RyokoAddKokudaka[GameForm.RyokoIndex]));
										GameForm.EventStringCenter = (-1);
										GameForm.AddKaiwa(text, 0, 0, 14/* 表情画面 */, 3);
										GameForm.EventGraphic = 0;
										GameForm.EventGChange(4, GameForm.EventGraphic);
										GameForm.ModeForm = 25;
									}else if( mode == 2 ){ //OHMIYACHO //大宮浴場 １
										// Modes 2 and 4 only queue an event through AddEvent. No
										// conversation is opened, and ModeForm stays at
										// KaiwaMoforiForm.
										GameForm.AddEvent(5, 1, GameForm.KentikuPointIndex[50]);
									}else if( mode == 3 ){ //工芸品クリエイト追加
										GameForm.EventCall[10] = 1;
										GameForm.SoundPlay(1, 3);
										string text = "工芸品の制作が|出来るようになりました!!";
										GameForm.EventStringCenter = (-1);
										GameForm.AddKaiwa(text, 0, 0, 14/* 表情画面 */, 3);
										GameForm.EventGraphic = 0;
										GameForm.EventGChange(4, GameForm.EventGraphic);
										GameForm.ModeForm = 25;
									}else if( mode == 4 ){ //KOMONYOKUBA //蘐蕃の薬効湯 3
										GameForm.AddEvent(5, 1, GameForm.KentikuPointIndex[26]);
									}else if( mode == 5 ){ //TOTAL RANKING
										// A TownRank[0] of 101 is handled as having no place in
										// the ranking.
										if( GameForm.TownRank[0] == 101 ){
											GameForm.SoundPlay(1, 4);
											GameForm.EventStringCenter = (-1);
											string text = "ランキング100位に|見当たりませんでした…|来年に期待しましょう。";
											GameForm.AddKaiwa(text, 0, 0, 14/* 表情画面 */, 3);
											GameForm.EventGraphic = 1;
											GameForm.EventGChange(4, GameForm.EventGraphic);
											GameForm.ModeForm = 25;
										}else{
											GameForm.KeyDown[5] = 0;
											GameForm.SoundPlay(1, 3);
											GameForm.EventStringCenter = (-1);
											string text = LT("全国ランキング <0>位でした!!|", GameForm.TownRank[0]);
											
											// The reward tiers work as follows. Rank 1 gives 2000
											// and 40 research in one random field. Ranks up to 5
											// give 1800 and 30, up to 10 give 1400 and 25, and up
											// to 40 give 1300 and 20. Any other rank gives 500 +
											// (100 - rank) * 20, with no research; for example,
											// rank 60 gives 1300.
											int shikin = 100;
											int[] kenkyu = new int[]{0,0,0,0};
											if( GameForm.TownRank[0] == 1 ){
												text += LT("ついにトップに輝きました!!|城下町も更に発展しそうです");
												shikin = 2000;
												kenkyu[GameForm.Rndm(4)] = 40;
											}else if( GameForm.TownRank[0] <= 5 ){
												text += LT("なんとトップ 5に入りました!!|もうすぐ 1位ですね");
												shikin = 1800;
												kenkyu[GameForm.Rndm(4)] = 30;
											}else if( GameForm.TownRank[0] <= 10 ){
												text += LT("全国トップ10に入りました!!|とてもいい調子ですね");
												shikin = 1400;
												kenkyu[GameForm.Rndm(4)] = 25;
											}else if( GameForm.TownRank[0] <= 40 ){
												text += LT("順調な成長をとげています!!|今後も頑張りましょう");
												shikin = 1300;
												kenkyu[GameForm.Rndm(4)] = 20;
											}else{
												text += LT("来年はさらに上位をめざして|がんばりましょう!!");
												shikin = 500 + (100-GameForm.TownRank[0])*20;
											}
											GameForm.AddMessage(0, 0, "幕府からご褒美をもらいました");
											text += LT("/幕府からご褒美として|");
											if( shikin > 0 ){
												text += LT("褒美金　　<0>", YEN(shikin));
											}
											for(i = 0; i < 4; i ++){
												if( kenkyu[i] > 0 ){
													text += LT("|研究ﾎﾟｲﾝﾄ <0>　<1>", LT(GameForm.KenkyuName[i]) + "\t" + kenkyu[i]);
													// Research is added at once, while the funds are
													// deferred through EventNextShikin with mode 6
													// below.
													GameForm.KenkyuPoint[i] += kenkyu[i];
												}
											}
											// Candidate buildings are collected by rank threshold,
											// and each is skipped once its KentikuBillMax reaches
											// 99. For example, rank 20 meets the thresholds 74,
											// 64, 57, 42 and 28, giving five entries.
											GameForm.TListMax = 0;
											if( GameForm.TownRank[0] <= 74 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[79]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[79];
											}
											if( GameForm.TownRank[0] <= 64 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[65]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[65];
											}
											if( GameForm.TownRank[0] <= 57 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[31]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[31];
											}
											if( GameForm.TownRank[0] <= 42 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[44]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[44];
											}
											if( GameForm.TownRank[0] <= 28 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[71]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[71];
											}
											if( GameForm.TownRank[0] <= 16 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[71]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[71];
											}
											if( GameForm.TownRank[0] <= 1 && GameForm.KentikuBillMax[GameForm.KentikuPointIndex[103]] < 99 ){
												GameForm.TList[GameForm.TListMax ++] = GameForm.KentikuPointIndex[103];
											}
											// The first candidate whose KentikuBillMax is 0 is
											// preferred and granted through AddKenP twice.
											// Otherwise a random candidate is granted once. With
											// no candidates, no building is given or named.
											int bunkou = -1;
											for(i = 0; i < GameForm.TListMax; i ++){
												if( GameForm.KentikuBillMax[GameForm.TList[i]] == 0 ){
													bunkou = GameForm.TList[i];
													GameForm.AddKenP(GameForm.KentikuPoint[bunkou]);
													GameForm.AddKenP(GameForm.KentikuPoint[bunkou]);
													break;
												}
											}
											if( bunkou < 0 && GameForm.TListMax > 0 ){
												bunkou = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
												GameForm.AddKenP(GameForm.KentikuPoint[bunkou]);
											}
											if( bunkou >= 0 ){
												text += LT("|貴重な建物『<0>』", LT(GameForm.KentikuName[bunkou]));
											}
											text += LT("|を頂きました!!");
											
											GameForm.EventNextShikin = shikin;
											GameForm.EventNextShikinMode = 6;

											GameForm.AddKaiwa(text, 0, 0, 14/* 表情画面 */, 3);
											GameForm.EventGraphic = 0;
											GameForm.EventGChange(4, GameForm.EventGraphic);
											GameForm.ModeForm = 25;
										}
									}else if( mode == 7 ){ //旅行客
										// This arrival message leads to mode 101, with
										// EventActionMode 3 and EventGraphMode 4, instead of mode
										// 25.
										GameForm.SoundPlay(1, 3);
										string text = LT("<0> ご一行が|<1>に到着しました", LT(GameForm.RyokoName[GameForm.RyokoIndex])+"\t"+GameForm.TownName);
										GameForm.EventStringCenter = (-1);
										GameForm.AddKaiwa(text, 0, 0, 14/* 表情画面 */, 3);
										GameForm.EventGraphic = 0;
										GameForm.EventActionMode = 3;
										GameForm.EventGChange(4, GameForm.EventGraphic);
										GameForm.EventGraphMode = 4;
										GameForm.ModeForm = 101;
									}else if( mode == 8 ){
										// HelpTalk[8] ensures this explanation is queued only the
										// first time.
										if( GameForm.HelpTalk[8] == 0 ){
											GameForm.HelpTalk[8] = 1;
											GameForm.AddKaiwa(LT("ついに初めての旅行客が<0>にやってきました!!/旅行客はそれぞれ目的を持って旅をしています。/目的が達成されればステキな宝物をもらえる場合があり、今後の動向が楽しみです。", GameForm.TownName), 0);
										}
									}else if( mode == 99 ){ //評価(Google Play)へ
										// Removes every form, drops the last character of the
										// package name, opens a store page for it, and returns
										// before the post-conversation reset below.
										formMan_.RemoveAllForms();
										string packageName = bririlin.unity.ui.IApplication.GetCurrentApp().GetPackageName();
										packageName = StringEx.SubstringJ(packageName, 0, StringEx.Length(packageName)-1);
										bririlin.unity.ui.Canvas.OpenBrowser("market://details?id="+packageName);
										return true;
									}
								}
								// Reached only after the final page, whether or not there was an
								// action.
								GameForm.KaiwaNextNews = -1;
								GameForm.KeyTime = -999;
							}
						}
					}
					return true;
				}else if( GameForm.ModeForm == 15 ){
					// Mode 15 is a two-choice dialog. Either horizontal key toggles YesNoX between
					// 0 and 1.
					if( canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) ){
						GameForm.YesNoX ++;
						if( GameForm.YesNoX > 1 ){
							GameForm.YesNoX = 0;
						}
					}
					// B cancels only while ModeCaption is below 150. Captions of 150 and above
					// accept only A.
					if( (canvas_.CheckKeyPulse(Canvas.KEY_B) && GameForm.ModeCaption < 150) || canvas_.CheckKeyPulse(Canvas.KEY_A) || (bririlin.common.cfg.Config.DEBUG_CMD && canvas_.CheckKeyState(64))){
						// The confirmed action needs a caption of at least 150, A held and YesNoX
						// 0. Caption 150 removes all forms, and 153 saves to slot StatusY. Every
						// other case returns to ModeFormBack.
						if( GameForm.ModeCaption >= 150 && canvas_.CheckKeyState(Canvas.KEY_A) && GameForm.YesNoX == 0 ){
							if( GameForm.ModeCaption == 150 ){ //終了
								GameForm.Print("終了");
								return formMan_.RemoveAllForms();
							}else if( GameForm.ModeCaption == 153 ){ //セーブ
								GameForm.GamePlaySave(GameForm.StatusY);
							}
						}else{
							GameForm.ModeForm = GameForm.ModeFormBack;
							GameForm.KeyTime = -999;
						}
						GameForm.KeyNext107 = 1;
						return true;
					}
				}else if( GameForm.ModeForm == 16 ){
					// Mode 16 scrolls the map with held keys. The four diagonals are tested first,
					// so up plus right does not fall into the plain up case. A diagonal moves u=20
					// across and u/2=10 down or up, which matches the 2:1 tile slope; a single
					// direction moves r=30.
					int r = 30;
					int u = 20;
					if( canvas_.CheckKeyState(Canvas.KEY_UP) && canvas_.CheckKeyState(Canvas.KEY_RIGHT) ){
						GameForm.PointerX += u;
						GameForm.PointerY -= u/2;
					}else if( canvas_.CheckKeyState(Canvas.KEY_DOWN) && canvas_.CheckKeyState(Canvas.KEY_RIGHT) ){
						GameForm.PointerX += u;
						GameForm.PointerY += u/2;
					}else if( canvas_.CheckKeyState(Canvas.KEY_DOWN) && canvas_.CheckKeyState(Canvas.KEY_LEFT) ){
						GameForm.PointerX -= u;
						GameForm.PointerY += u/2;
					}else if( canvas_.CheckKeyState(Canvas.KEY_UP) && canvas_.CheckKeyState(Canvas.KEY_LEFT) ){
						GameForm.PointerX -= u;
						GameForm.PointerY -= u/2;
					}else if( canvas_.CheckKeyState(Canvas.KEY_UP) ){
						GameForm.PointerY -= r;
					}else if( canvas_.CheckKeyState(Canvas.KEY_DOWN) ){
						GameForm.PointerY += r;
					}else if( canvas_.CheckKeyState(Canvas.KEY_RIGHT) ){
						GameForm.PointerX += r;
					}else if( canvas_.CheckKeyState(Canvas.KEY_LEFT) ){
						GameForm.PointerX -= r;
					}
					if( canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyPulse(Canvas.KEY_A) ){
						GameForm.MapDrawFlag = 0;
						GameForm.KeyTime = -999;
						GameForm.ModeForm = 0;
						GameForm.KeyPress = 0;
					}
					// The pointer is clamped to the map's isometric extent. For example, MapMaxX =
					// MapMaxY = 40 gives X from -1110 to 1168 and Y from 0 to 1167.
					if( GameForm.PointerX < -((GameForm.MapMaxY-2)*30 - 30) ){
						GameForm.PointerX = -((GameForm.MapMaxY-2)*30 - 30);
					}
					if( GameForm.PointerX > (GameForm.MapMaxX-2)*30 + 30 - 2 ){
						GameForm.PointerX = (GameForm.MapMaxX-2)*30 + 30 - 2;
					}
					if( GameForm.PointerY > 30*(GameForm.MapMaxX-1+GameForm.MapMaxY-1)/2 - 3 ){
						GameForm.PointerY = 30*(GameForm.MapMaxX-1+GameForm.MapMaxY-1)/2 - 3;
					}
					if( GameForm.PointerY < 0 ){
						GameForm.PointerY = 0;
					}
					// After CameraControl, the camera is clamped to the same limits minus half of
					// GameWidth or GameHeight.
					GameForm.CameraControl();
					if( GameForm.CameraX < -((GameForm.MapMaxY-2)*30 - 30) - GameForm.GameWidth/2 ){
						GameForm.CameraX = -((GameForm.MapMaxY-2)*30 - 30) - GameForm.GameWidth/2;
					}
					if( GameForm.CameraX > (GameForm.MapMaxX-2)*30 + 30 - 2 - GameForm.GameWidth/2 ){
						GameForm.CameraX = (GameForm.MapMaxX-2)*30 + 30 - 2 - GameForm.GameWidth/2;
					}
					if( GameForm.CameraY > 30*(GameForm.MapMaxX-1+GameForm.MapMaxY-1)/2 - 3 - GameForm.GameHeight/2 ){
						GameForm.CameraY = 30*(GameForm.MapMaxX-1+GameForm.MapMaxY-1)/2 - 3 - GameForm.GameHeight/2;
					}
					if( GameForm.CameraY < 0 - GameForm.GameHeight/2 ){
						GameForm.CameraY = 0 - GameForm.GameHeight/2;
					}
					return true;
				}else if( GameForm.ModeForm == 17 ){
					// Mode 17 has two rows that wrap. B or left closes to mode 0, and A or right
					// clears ModeMenu while staying in mode 17.
					if( canvas_.CheckKeyRepeat(Canvas.KEY_UP) ){
						GameForm.StatusY --;
						if( GameForm.StatusY < 0 ){
							GameForm.StatusY = 1;
						}
					}
					if( canvas_.CheckKeyRepeat(Canvas.KEY_DOWN) ){
						GameForm.StatusY ++;
						if( GameForm.StatusY > 1 ){
							GameForm.StatusY = 0;
						}
					}
					if( canvas_.CheckKeyPulse(Canvas.KEY_B) || canvas_.CheckKeyRepeat(Canvas.KEY_LEFT) ){
						GameForm.ModeForm = 0;
						GameForm.KeyPress = 0;
						GameForm.KeyTime = -999;
					}
					if( canvas_.CheckKeyPulse(Canvas.KEY_A) || canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT) ){
						GameForm.ModeMenu = 0;
					}
					return true;
				}
				// Reached for modes outside 10 to 17, and for mode 15 when no confirming key was
				// pressed.
				return true;
			}

		} // class SubForm extends MyFormBase {
} // namespace form
