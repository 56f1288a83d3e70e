/*
 * Runs the title screen: an animated idle scene, a two-item menu, a save-slot picker and an in-app
 * purchase flow for removing ads. Update advances the crowd, falling items and the catching
 * mini-game through shared static fields on GameForm. It then reads keys for the current state.
 * Draw paints that state and, as it paints, tests item catches and registers touch areas. Touch
 * input comes back through GetTouchValue and SetTouchValue, keyed by the high 16 bits of a type
 * code. PayForRemoveAD is polled every frame and steps the purchase through the values of
 * GameDefines.ISGONEXT, which ClickButton sets to 1 to begin.
 */
using form;
using bririlin.common.cfg;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.surface;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;
using system.form;
using java.lang;
using UnityEngine;
using Assets.MonkeyScript;

namespace form
{
	/// <summary>
	/// Title form; state_ selects the menu (0) or save-slot (2) handling in both Update and Draw,
	/// while GameForm.ModeForm being nonzero hands control to a pushed SubForm.
	/// </summary>
	public class TitleForm : MyFormBase
	{
		public TitleForm() : base(1)
		{
		}

		/// <summary>
		/// Progress code that Init, Update and Draw overwrite at fixed points; it is public and
		/// static, so it keeps the last value written.
		/// </summary>
		public static int errorFunc_;

		private const int RESTITLE_SEB_BG = 0;

		private const int RESTITLE_SEB_TITLE = 1;

		private const int RESTITLE_SEB_CURSOR = 2;

		private const int RESTITLE_SEB_MENU = 3;

		private const int STATE_MENU = 0;

		private const int STATE_NEWGAME = 1;

		private const int STATE_SAVESLOT = 2;

		private const int STATE_CHARA = 3;

		private const int MENU_START = 0;

		private const int MENU_CONTINUE = 1;

		private const int MENU_RANKING = 2;

		private const int MENU_END = 3;

		/// <summary>
		/// One row per state index 0 to 2, each holding two indices into AppData.softLabels_ that
		/// ChangeState shows as the left and right soft labels.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][]
		{
			new int[]
			{
				11,
				0
			},
			new int[]
			{
				0,
				3
			},
			new int[]
			{
				0,
				3
			}
		};

		private main.AppData apdat_;

		private bririlin.unity.ui.Canvas canvas_;

		private FormManager formMan_;

		private bririlin.unity.ui.ResourceManager resTitle_ = null;

		private int state_;

		private int focusAnime;

		private int selMenu_;

		private int selectSaveType_;

		private int loopCounter_;

		private bririlin.unity.ui.TextLayout textLay_;

		private SubForm dialog_ = null;

		private int titleY_;

		private int titleFrame_;

		private int sunY_;

		/// <summary>
		/// Selected slot (0 or 1). It is static, and Init seeds it from the system save's
		/// current-save entry.
		/// </summary>
		public static int selectSave_;

		public string newGameName_ = null;

		public int newGameSelect_;

		public int newGameFrame1_;

		public int newGameFrame2_;

		internal int frame_ = 0;

		/// <summary>
		/// BGM index passed to PlayBgm in Init.
		/// </summary>
		internal int TBGM = 0;

		public override string ToString()
		{
			return "TitleForm:" + state_;
		}

		public override bool Init()
		{
			// Init must run before Update or Draw, because it fills apdat_, canvas_, formMan_ and
			// resTitle_, which those methods use without null checks.
			errorFunc_ = 1000;
			base.Init();
			apdat_ = main.AppData.GetInstance();
			canvas_ = bririlin.unity.ui.Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			canvas_.SetBackground(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
			canvas_.DecideKeyState();
			resTitle_ = new bririlin.unity.ui.ResourceManager(null, null, null, null, null, null, null);
			// Title resources are read from storage area 3 and released again in Finish.
			resTitle_.Load(bririlin.unity.io.Storage.Read(3, false, "title.dat"), 3);
			newGameName_ = "テスト";
			ChangeState(0);
			titleY_ = -120;
			sunY_ = 220;
			selMenu_ = 0;
			selectSave_ = 0;
			// The initial zero is replaced at once by the slot stored as current in the system
			// save.
			selectSave_ = apdat_.sysSave_.ints[AppData.SYSSAVEI_CURRENT_SAVE];
			selectSaveType_ = 1;
			bririlin.unity.ui.SoundPlayer soundPlayer = bririlin.unity.ui.SoundPlayer.GetInstance();
			// Stored levels are scaled by 51 to get the player volume, so level 3 gives 153 and
			// level 5 gives 255; a level of 0 also mutes the channel.
			soundPlayer.SetVolume(0, apdat_.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] * 51);
			soundPlayer.SetMute(0, apdat_.sysSave_.ints[AppData.SYSSAVEI_BGM_LEVEL] == 0);
			soundPlayer.SetVolume(1, apdat_.sysSave_.ints[AppData.SYSSAVEI_SE_LEVEL] * 51);
			soundPlayer.SetMute(1, apdat_.sysSave_.ints[AppData.SYSSAVEI_SE_LEVEL] == 0);
			apdat_.PlayBgm(TBGM);
			titleFrame_ = 0;
			// Linear filtering stays on unless both width and height exceed 480; for example
			// 800x480 keeps it on and 1280x720 turns it off.
			canvas_.SetLinearFilterEnable((app_.GetWidth() <= 480) ? true : (!(app_.GetHeight() > 480)));
			if (Config.TRIAL_VERSION && GameDefines.ADMOB_ENABLE)
			{
				int orientation = app_.GetOrientation();
				// In landscape the reported orientation is rotated one step before it is stored,
				// so 3 wraps to 0.
				if (app_.GetWidth() > app_.GetHeight())
				{
					orientation = (orientation + 1) % 4;
				}
				apdat_.sysSave_.ints[12] = orientation;
			}
			// Each name is passed through LT and gets a "\b" appended once per Init call.
			GameForm.TownName = MyFormBase.LT(GameForm.TownName) + "\b";
			GameForm.ZyuminNewName[0] = MyFormBase.LT(GameForm.ZyuminNewName[0]) + "\b";
			GameForm.ZyuminNewName[1] = MyFormBase.LT(GameForm.ZyuminNewName[1]) + "\b";
			return true;
		}

		/// <summary>
		/// Called each frame: it polls the purchase flow, advances the scene and animations while
		/// ModeForm is 0, then handles keys for state_; a nonzero ModeForm at the end pushes
		/// SubForm(9).
		/// </summary>
		public override bool Update()
		{
			base.Update();
			PayForRemoveAD();
			if (GameForm.ModeForm == 0)
			{
				GameForm.TitleMenuTime++;
				GameForm.TitleTime++;
				// Once TitleMiniGameTime reaches 500, the character slides left by 4, then 2, then
				// 1 per frame as X passes 110 and 90. It stops below 80, and from then on
				// TitleBririlinTime counts frames and gates item and catcher spawning.
				if (GameForm.TitleMiniGameTime >= 500)
				{
					if (GameForm.TitleBririlinX >= 110)
					{
						GameForm.TitleBririlinX -= 4;
					}
					else if (GameForm.TitleBririlinX >= 90)
					{
						GameForm.TitleBririlinX -= 2;
					}
					else if (GameForm.TitleBririlinX >= 80)
					{
						GameForm.TitleBririlinX--;
					}
					else
					{
						GameForm.TitleBririlinTime++;
					}
				}
			}
			// Only the length (15) of this table is used here, as the range of face indices; Draw
			// has its own face table.
			int[] faces = new int[]
			{
				0,
				41,
				95,
				20,
				22,
				5,
				42,
				7,
				111,
				108,
				100,
				92,
				21,
				20,
				60
			};
			if (GameForm.ModeForm == 0)
			{
				for (int i = 0; i < GameForm.TitleHumanMax; i++)
				{
					// Mode 0 respawns a walker. X is kept only if it is already set. Y gets a
					// random band from 185, and the face is chosen at random among indices that no
					// walker holds.
					if (GameForm.TitleHumanMode[i] == 0)
					{
						GameForm.TitleHumanMode[i] = 1;
						if (GameForm.TitleHumanX[i] == 0)
						{
							// "/ 2 * 2" rounds down to an even number, so X is even. Goals are
							// even too, which lets the 2-pixel steps land exactly on the goal.
							GameForm.TitleHumanX[i] = -30 + GameForm.Rndm(60) / 2 * 2;
						}
						GameForm.TitleHumanY[i] = 185 + GameForm.Rndm(12);
						int[] faceCount = new int[faces.Length];
						GameForm.TListMax = 0;
						for (int j = 0; j < faces.Length; j++)
						{
							for (int k = 0; k < GameForm.TitleHumanMax; k++)
							{
								faceCount[GameForm.TitleHumanFace[k]]++;
							}
							if (faceCount[j] == 0)
							{
								GameForm.TList[GameForm.TListMax++] = j;
							}
						}
						GameForm.TitleHumanFace[i] = GameForm.TList[GameForm.Rndm(GameForm.TListMax)];
					}
					if (GameForm.TitleHumanMode[i] == 1)
					{
						if (GameForm.TitleHumanTime[i] == 0)
						{
							// A one-in-three chance picks -50 as the goal, which makes the walker
							// leave and respawn in mode 0; otherwise the goal is a random even X
							// from -30.
							if (GameForm.Rndm(3) == 0)
							{
								GameForm.TitleHumanGoalX[i] = -50;
							}
							else
							{
								GameForm.TitleHumanGoalX[i] = -30 + GameForm.Rndm(200) / 2 * 2;
							}
							GameForm.TitleHumanTime[i] = 1;
						}
						if (GameForm.TitleHumanTime[i] >= 1)
						{
							GameForm.TitleHumanTime[i]++;
							if (GameForm.TitleHumanX[i] <= GameForm.TitleHumanGoalX[i])
							{
								GameForm.TitleHumanX[i] += 2;
								// The walk frame is WalkAnime[time / 4 % 4], changing every 4
								// frames over a 16-frame cycle, offset by 3 when walking right and
								// by 6 when walking left.
								GameForm.TitleHumanAnime[i] = 3 + GameForm.WalkAnime[GameForm.TitleHumanTime[i] / 4 % 4];
							}
							else if (GameForm.TitleHumanX[i] >= GameForm.TitleHumanGoalX[i])
							{
								GameForm.TitleHumanX[i] -= 2;
								GameForm.TitleHumanAnime[i] = 6 + GameForm.WalkAnime[GameForm.TitleHumanTime[i] / 4 % 4];
							}
							if (GameForm.TitleHumanX[i] == GameForm.TitleHumanGoalX[i])
							{
								if (GameForm.TitleHumanX[i] == -50)
								{
									GameForm.TitleHumanTime[i] = 0;
									GameForm.TitleHumanMode[i] = 0;
								}
								else
								{
									GameForm.TitleHumanTime[i] = 0;
									GameForm.TitleHumanMode[i] = 2;
								}
							}
						}
					}
					// Mode 2 pauses 60 frames, showing pose 3, then 6, then 3 for 20 frames each,
					// and then returns to mode 1 to pick a new goal.
					if (GameForm.TitleHumanMode[i] == 2)
					{
						GameForm.TitleHumanTime[i]++;
						if (GameForm.TitleHumanTime[i] <= 20)
						{
							GameForm.TitleHumanAnime[i] = 3;
						}
						else if (GameForm.TitleHumanTime[i] <= 40)
						{
							GameForm.TitleHumanAnime[i] = 6;
						}
						else if (GameForm.TitleHumanTime[i] <= 60)
						{
							GameForm.TitleHumanAnime[i] = 3;
						}
						else
						{
							GameForm.TitleHumanTime[i] = 0;
							GameForm.TitleHumanMode[i] = 1;
						}
					}
				}
				// Items use tenths of a pixel: X 960 and Y 1160 draw at 96 and 116. A slot is
				// active while X > 0, and setting X to 0 frees it.
				for (int k = 0; k < GameForm.TitleItemX.Length; k++)
				{
					if (GameForm.TitleItemX[k] > 0)
					{
						GameForm.TitleItemJumpY[k] += GameForm.TitleItemPowerY[k];
						// Gravity adds 3 each frame. With PowerY -44 the offset reaches -44, -85,
						// -123 and so on, peaks after about 15 frames and falls until JumpY
						// reaches 960, when the slot is freed.
						GameForm.TitleItemPowerY[k] += 3;
						GameForm.TitleItemX[k] += GameForm.TitleItemPowerX[k];
						if (GameForm.TitleItemJumpY[k] >= 960)
						{
							GameForm.TitleItemX[k] = 0;
						}
					}
					else if (GameForm.TitleBririlinTime >= 30 && GameForm.Rndm(80) == 0)
					{
						GameForm.TitleItemPowerY[k] = -44 - GameForm.Rndm(4);
						GameForm.TitleItemJumpY[k] = 0;
						GameForm.TitleItemX[k] = 960;
						GameForm.TitleItemY[k] = 1160;
						// Horizontal speed is -15 plus Rndm(31), centred on zero.
						GameForm.TitleItemPowerX[k] = -15 + GameForm.Rndm(31);
						if (GameForm.Rndm(2) == 0)
						{
							GameForm.TitleItemIndex[k] = 0;
						}
						else
						{
							GameForm.TitleItemIndex[k] = 2;
						}
						// The starting 7 is always replaced below. The chance of a bad item (index
						// 1) rises with the catch count: 1 in 6 below 12, 1 in 4 from 12 and 1 in
						// 2 from 20.
						int badItemOdds = 7;
						if (GameForm.TitleFukuyokaGet[0] >= 20)
						{
							badItemOdds = 2;
						}
						else if (GameForm.TitleFukuyokaGet[0] >= 12)
						{
							badItemOdds = 4;
						}
						else
						{
							badItemOdds = 6;
						}
						if (GameForm.Rndm(badItemOdds) == 0)
						{
							GameForm.TitleItemIndex[k] = 1;
						}
					}
				}
				// Only catcher 0 is simulated. It spawns at (24,174) once TitleBririlinTime passes
				// 120, waits 50 frames, then walks down-right in mode 1 until Y reaches 200 and
				// becomes player-controlled (mode 2).
				for (int k = 0; k < 1; k++)
				{
					if (GameForm.TitleFukuyokaX[k] > 0)
					{
						GameForm.TitleFukuyokaTime[k]++;
						if (GameForm.TitleFukuyokaMode[k] == 0 && GameForm.TitleFukuyokaTime[k] >= 50)
						{
							GameForm.TitleFukuyokaMode[k] = 1;
						}
						if (GameForm.TitleFukuyokaMode[k] == 1)
						{
							if (GameForm.TitleFukuyokaY[k] < 200)
							{
								GameForm.TitleFukuyokaX[k]++;
								GameForm.TitleFukuyokaY[k]++;
								GameForm.TitleFukuyokaAnime[k] = 3 + GameForm.WalkAnime[GameForm.TitleFukuyokaTime[k] / 4 % 4];
							}
							else
							{
								GameForm.TitleFukuyokaMode[k] = 2;
							}
						}
						// Modes 3 and 4, set from the left and right keys, move the catcher right
						// up to X 150 or left down to X 30. Speed drops as catches grow: 2 pixels,
						// then 1 from 10 catches, then 1 on about half the frames from 20.
						if (GameForm.TitleFukuyokaMode[k] == 3 && GameForm.TitleFukuyokaX[k] <= 150)
						{
							if (GameForm.TitleFukuyokaGet[k] >= 20)
							{
								if (GameForm.Rndm(2) == 0)
								{
									GameForm.TitleFukuyokaX[k] += 1;
								}
							}
							else if (GameForm.TitleFukuyokaGet[k] >= 10)
							{
								GameForm.TitleFukuyokaX[k] += 1;
							}
							else
							{
								GameForm.TitleFukuyokaX[k] += 2;
							}
							GameForm.TitleFukuyokaAnime[k] = 3 + GameForm.WalkAnime[GameForm.TitleFukuyokaTime[k] / 4 % 4];
						}
						if (GameForm.TitleFukuyokaMode[k] == 4 && GameForm.TitleFukuyokaX[k] >= 30)
						{
							if (GameForm.TitleFukuyokaGet[k] >= 20)
							{
								if (GameForm.Rndm(2) == 0)
								{
									GameForm.TitleFukuyokaX[k] -= 1;
								}
							}
							else if (GameForm.TitleFukuyokaGet[k] >= 10)
							{
								GameForm.TitleFukuyokaX[k] -= 1;
							}
							else
							{
								GameForm.TitleFukuyokaX[k] -= 2;
							}
							GameForm.TitleFukuyokaAnime[k] = 6 + GameForm.WalkAnime[GameForm.TitleFukuyokaTime[k] / 4 % 4];
						}
						// A nonzero Jump counts up each frame and resets to 0 on reaching 8, so
						// Draw sees values 1 to 7.
						if (GameForm.TitleFukuyokaJump[k] > 0)
						{
							GameForm.TitleFukuyokaJump[k]++;
							if (GameForm.TitleFukuyokaJump[k] >= 8)
							{
								GameForm.TitleFukuyokaJump[k] = 0;
							}
						}
					}
					else if (GameForm.TitleBririlinTime > 120)
					{
						GameForm.TitleFukuyokaMode[k] = 0;
						GameForm.TitleFukuyokaTime[k] = 0;
						GameForm.TitleFukuyokaAnime[k] = 3;
						GameForm.TitleFukuyokaX[k] = 24;
						GameForm.TitleFukuyokaY[k] = 174;
						GameForm.TitleFukuyokaJump[k] = 1;
						GameForm.TitleFukuyokaFukiTime[0] = 1;
						GameForm.TitleFukuyokaFukiIndex[0] = 4;
					}
				}
			}
			if (state_ == 0)
			{
				// The menu takes keys only while TitleMenuTime is under 200, the same window in
				// which Draw shows it.
				if (GameForm.TitleMenuTime < 200 && GameForm.ModeForm == 0)
				{
					if (canvas_.CheckKeyRepeat(bririlin.unity.ui.Canvas.KEY_UP))
					{
						GameForm.StatusY--;
					}
					if (canvas_.CheckKeyRepeat(bririlin.unity.ui.Canvas.KEY_DOWN))
					{
						GameForm.StatusY++;
					}
					if (canvas_.CheckKeyPulse(bririlin.unity.ui.Canvas.KEY_OK))
					{
						// StatusY 0 opens the save-slot state. StatusY 1 starts mode 91 in the
						// full build; in the trial build it opens a browser address built from the
						// package name with its last character cut off.
						if (GameForm.StatusY == 0)
						{
							ChangeState(2);
						}
						else if (GameForm.StatusY == 2)
						{
							ContinueGame();
						}
						else if (GameForm.StatusY == 1)
						{
							if (!Config.TRIAL_VERSION)
							{
								GameForm.EventGChange(0, 0);
								GameForm.ModeForm = 91;
								GameForm.StatusX = 0;
								GameForm.StatusY = 0;
							}
							else
							{
								string text = IApplication.GetCurrentApp().GetPackageName();
								text = StringEx.SubstringJ(text, 0, StringEx.Length(text) - 1);
								bririlin.unity.ui.Canvas.OpenBrowser("market://details?id=" + text);
							}
						}
					}
				}
				// Left or right sets TitleMenuTime to 260, which hides both the menu and, in Draw,
				// the overlay image that shows while the value is under 230.
				if (GameForm.TitleBririlinX < 200)
				{
					if (canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_RIGHT))
					{
						GameForm.TitleMenuTime = 260;
					}
					if (canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_LEFT))
					{
						GameForm.TitleMenuTime = 260;
					}
				}
				// Once the catcher has reached mode 2, held left and right keys switch it between
				// moving right (3) and left (4).
				if (GameForm.TitleFukuyokaMode[0] >= 2)
				{
					if (canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_RIGHT))
					{
						GameForm.TitleFukuyokaMode[0] = 3;
					}
					if (canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_LEFT))
					{
						GameForm.TitleFukuyokaMode[0] = 4;
					}
				}
				if (canvas_.CheckKeyPulse(bririlin.unity.ui.Canvas.KEY_SOFT_1))
				{
					bririlin.unity.ui.Canvas.OpenBrowser(GameDefines.URL_SITE);
					return true;
				}
				// Up, down or OK resets the idle timer and brings the menu back.
				if (canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_UP) || canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_DOWN) || canvas_.CheckKeyState(bririlin.unity.ui.Canvas.KEY_OK))
				{
					GameForm.TitleMenuTime = 0;
				}
				// These checks wrap StatusY from -1 to 1 and from 2 to 0 after key handling,
				// keeping the menu index at 0 or 1.
				if (GameForm.StatusY < 0)
				{
					GameForm.StatusY = 1;
				}
				if (GameForm.StatusY > 1)
				{
					GameForm.StatusY = 0;
				}
			}
			else if (state_ == 2)
			{
				errorFunc_ = 4400;
				apdat_.resCom_.seb[1].Frame();
				// Slot index wraps modulo 2, so left from 0 gives (0 - 1 + 2) % 2 = 1.
				int slotCount = 2;
				if (canvas_.CheckKeyRepeat(bririlin.unity.ui.Canvas.KEY_LEFT))
				{
					selectSave_ = (selectSave_ - 1 + slotCount) % slotCount;
				}
				if (canvas_.CheckKeyRepeat(bririlin.unity.ui.Canvas.KEY_RIGHT))
				{
					selectSave_ = (selectSave_ + 1 + slotCount) % slotCount;
				}
				if (canvas_.CheckKeyRepeat(bririlin.unity.ui.Canvas.KEY_UP))
				{
					selectSaveType_ = (selectSaveType_ - 1 + 2) % 2;
				}
				if (canvas_.CheckKeyRepeat(bririlin.unity.ui.Canvas.KEY_DOWN))
				{
					selectSaveType_ = (selectSaveType_ + 1 + 2) % 2;
				}
				// Row 0 is the suspend data, held at system index 8 plus the slot. If that entry
				// is -1 the cursor is forced to row 1, the save data at index 6 plus the slot.
				if (selectSaveType_ == 0 && apdat_.sysSave_.ints[8 + selectSave_] == -1)
				{
					selectSaveType_ = 1;
				}
				errorFunc_ = 4450;
				// A dialog opened on an earlier frame is read here. Result 0 continues, result 1
				// starts mode 31, and result 2 clears the slot. The dialog is then dropped and the
				// frame ends early.
				if (dialog_ != null)
				{
					Log.Info("ダイアログ処理 " + dialog_.result_, null);
					if (dialog_.result_ == 0)
					{
						ContinueGame();
						return true;
					}
					if (dialog_.result_ == 1)
					{
						GameForm.StatusY = 0;
						GameForm.EventGChange(0, 0);
						GameForm.ModeForm = 31;
					}
					else if (dialog_.result_ == 2)
					{
						// Clearing a slot marks its date entry as -1, saves the system data
						// (errors ignored) and writes an empty record. The record is 3 plus the
						// slot for suspend data and 1 plus the slot for save data.
						apdat_.sysSave_.ints[((selectSaveType_ == 0) ? 8 : 6) + selectSave_] = -1;
						try
						{
							apdat_.SaveSystem();
						}
						catch (System.Exception)
						{
						}
						RecordStore.WriteRecord(0, ((selectSaveType_ == 0) ? 3 : 1) + selectSave_, new byte[0]);
					}
					dialog_ = null;
					return false;
				}
				errorFunc_ = 4500;
				if (canvas_.CheckKeyPulse(bririlin.unity.ui.Canvas.KEY_OK))
				{
					// OK on a filled slot loads suspend data at once but asks first for save data.
					// The dialog's Y of 97 + 47 * row follows the 47-pixel row spacing that Draw
					// uses. OK on an empty slot starts mode 31.
					if (apdat_.sysSave_.ints[((selectSaveType_ == 0) ? 8 : 6) + selectSave_] != -1)
					{
						if (selectSaveType_ == 0)
						{
							ContinueGame();
							return true;
						}
						dialog_ = new SubForm(12, 136, 97 + selectSaveType_ * 47);
						dialog_.value1_ = selectSave_;
						return Push(dialog_);
					}
					else
					{
						GameForm.StatusY = 0;
						GameForm.ModeForm = 31;
						return false;
					}
				}
				else if (apdat_.IsPushSoftLabel(3))
				{
					ChangeState(0);
				}
				errorFunc_ = 4800;
			}
			// Any nonzero ModeForm, set by the menu or slot handling above, pushes SubForm(9)
			// every frame it stays nonzero, with blank soft labels.
			if (GameForm.ModeForm != 0)
			{
				GameForm.SoftLabelTemp1 = " ";
				GameForm.SoftLabelTemp2 = " ";
				return Push(new SubForm(9));
			}
			return true;
		}

		/// <summary>
		/// Loads the slot and row chosen by selectSave_ and selectSaveType_ and switches to the
		/// game form. Each failure ends in a dialog: an empty slot entry, or an exception during
		/// loading, which also clears apdat_.save_.
		/// </summary>
		private void ContinueGame()
		{
			if (apdat_.sysSave_.ints[((selectSaveType_ == 0) ? 8 : 6) + selectSave_] != -1)
			{
				try
				{
					canvas_.SetSoftLabel(string.Empty, string.Empty, null, null);
					canvas_.UpdateSoftLabel();
					// After the load, these GameForm setup calls run before the current form
					// changes to frmGame_, and ModeForm and MainMode are reset to 0.
					apdat_.LoadGame(selectSave_, selectSaveType_ == 0);
					GameForm.SeadonChange();
					GameForm.CheckTown();
					GameForm.ObjecRefresh = 1;
					GameForm.SoundPlay(0, -1);
					GameForm.SerchSenmon2(1);
					GameForm.ModeForm = 0;
					GameForm.MainMode = 0;
					formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
					JSystem.Gc();
					return;
				}
				catch (System.Exception ex)
				{
					apdat_.save_ = null;
					if (Config.PRINT)
					{
						Log.Info(ex);
					}
					formMan_.Push(SubForm.MakeDialog("ロードに失敗しました"));
					return;
				}
			}
			formMan_.Push(SubForm.MakeDialog("セーブデータがありません"));
		}

		/// <summary>
		/// Lists map fields whose enabled value is at least 2, sets ModeForm 33, pushes SubForm(9)
		/// and switches to the game form. An exception shows a dialog and skips the switch.
		/// </summary>
		private void NewGame()
		{
			try
			{
				GameForm.StatusY = 0;
				GameForm.FormPageNow = 1;
				GameForm.ListMax = 0;
				for (int i = 0; i < GameForm.MapFieldMax; i++)
				{
					if (GameForm.MapFieldEnabled[i] >= 2)
					{
						GameForm.List[GameForm.ListMax++] = i;
					}
				}
				GameForm.imgRoad[1] = apdat_.resEvent_.img[18];
				GameForm.ModeForm = 33;
				Push(new SubForm(9));
			}
			catch (System.Exception ex)
			{
				apdat_.save_ = null;
				if (Config.PRINT)
				{
					Log.Info(ex);
				}
				apdat_.save_ = null;
				Push(SubForm.MakeDialog("ゲーム開始に失敗しました"));
				return;
			}
			formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
		}

		/// <summary>
		/// Fills the whole view with black, then moves the origin so a 240-pixel-wide area is
		/// centred horizontally and sits at the bottom edge. The rest of Draw uses this 240x240
		/// coordinate space.
		/// </summary>
		public void SmartBeginPaint(bririlin.unity.ui.Graphics g)
		{
			g.SetColor(0, 0, 0);
			g.FillRect(0f, 0f, (float)view_.GetGameWidth(), (float)view_.GetGameHeight());
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, view_.GetGameHeight() - 240);
		}

		/// <summary>
		/// Paints the scene, the walkers and the items, then the catcher. As it paints, it also
		/// applies catches to the shared state, so catches depend on Draw being called. It adds the
		/// menu or slot picker last.
		/// </summary>
		public override void Draw(bririlin.unity.ui.Graphics g)
		{
			base.Draw(g);
			this.SmartBeginPaint(g);
			int[] faces = new int[]
			{
				0,
				41,
				95,
				16,
				22,
				5,
				42,
				21,
				111,
				27,
				100,
				92,
				21,
				18,
				60
			};
			int[] bodies = new int[]
			{
				0,
				11,
				25,
				26,
				35,
				9,
				19,
				37,
				58,
				28,
				22,
				16,
				32,
				18,
				4
			};
			g.SetColor(30, 30, 30);
			g.FillRect(0f, (float)(240 - view_.GetGameHeight()), 240f, (float)view_.GetGameHeight());
			g.DrawImage(GameForm.imgEvent[0], 0f, -125f, 0, 0, 240, 365);
			if (GameForm.TitleMenuTime < 230)
			{
				g.DrawImage(GameForm.imgEvent[17], 0f, -50f, 0, 0, 240, 140);
			}
			// Walker indices are insertion-sorted by Y into TList, so walkers lower on screen are
			// drawn later and overlap those above.
			GameForm.TListMax = 0;
			for (int i = 0; i < GameForm.TitleHumanMax; i++)
			{
				GameForm.TList[GameForm.TListMax++] = i;
			}
			for (int i = 0; i < GameForm.TListMax; i++)
			{
				for (int j = i; j > 0; j--)
				{
					if (GameForm.TitleHumanY[GameForm.TList[j]] < GameForm.TitleHumanY[GameForm.TList[j - 1]])
					{
						int swap = GameForm.TList[j - 1];
						GameForm.TList[j - 1] = GameForm.TList[j];
						GameForm.TList[j] = swap;
					}
					else
					{
						break;
					}
				}
			}
			for (int i = 0; i < GameForm.TListMax; i++)
			{
				// The face value, after the draw tables map it, chooses both the head image and
				// the body image.
				GameForm.DrawHuman(g, GameForm.TitleHumanX[GameForm.TList[i]], GameForm.TitleHumanY[GameForm.TList[i]], faces[GameForm.TitleHumanFace[GameForm.TList[i]]], bodies[GameForm.TitleHumanFace[GameForm.TList[i]]], GameForm.TitleHumanAnime[GameForm.TList[i]]);
			}
			g.DrawImage(GameForm.imgEvent[1], (float)GameForm.TitleBririlinX, 110f, 96, 23, 40, 31);
			for (int i = 0; i < GameForm.TitleItemX.Length; i++)
			{
				if (GameForm.TitleItemX[i] > 0)
				{
					if (GameForm.TitleItemIndex[i] == 0)
					{
						// Item positions are stored in tenths, so they are divided by 10 here.
						// Good items (0 and 2) are drawn first and bad items (1) in a second pass
						// on top.
						g.DrawImage(GameForm.imgEvent[1], (float)(GameForm.TitleItemX[i] / 10), (float)(GameForm.TitleItemY[i] / 10 + GameForm.TitleItemJumpY[i] / 10), 146, 0, 15, 15);
					}
					if (GameForm.TitleItemIndex[i] == 2)
					{
						g.DrawImage(GameForm.imgEvent[1], (float)(GameForm.TitleItemX[i] / 10), (float)(GameForm.TitleItemY[i] / 10 + GameForm.TitleItemJumpY[i] / 10), 146, 15, 15, 15);
					}
				}
			}
			for (int i = 0; i < GameForm.TitleItemX.Length; i++)
			{
				if (GameForm.TitleItemX[i] > 0 && GameForm.TitleItemIndex[i] == 1)
				{
					g.DrawImage(GameForm.imgEvent[1], (float)(GameForm.TitleItemX[i] / 10), (float)(GameForm.TitleItemY[i] / 10 + GameForm.TitleItemJumpY[i] / 10 - 1), 129, 0, 15, 15);
				}
			}
			for (int i = 0; i < GameForm.TitleFukuyokaX.Length; i++)
			{
				if (GameForm.TitleFukuyokaX[i] > 0)
				{
					// Offsets for Jump values 1 to 7 run 1, 2, 3, 4, 5, 4, 3, lifting the catcher
					// up to 5 pixels.
					int[] jumpCurve = new int[]
					{
						0,
						1,
						2,
						3,
						4,
						5,
						4,
						3,
						2,
						1,
						0
					};
					int jumpY = 0;
					if (GameForm.TitleFukuyokaJump[i] >= 1 && GameForm.TitleFukuyokaJump[i] < jumpCurve.Length)
					{
						jumpY = jumpCurve[GameForm.TitleFukuyokaJump[i]];
					}
					// The speech-bubble timer advances here in Draw and clears after 25 frames.
					if (GameForm.TitleFukuyokaFukiTime[i] > 0)
					{
						GameForm.TitleFukuyokaFukiTime[i]++;
						if (GameForm.TitleFukuyokaFukiTime[i] >= 25)
						{
							GameForm.TitleFukuyokaFukiTime[i] = 0;
						}
					}
					// The look depends on the catch count: three sprites from 20, two from 15, one
					// with body 5 from 10, body 2 from 5, and body 1 below that.
					if (GameForm.TitleFukuyokaGet[i] >= 20)
					{
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i] - 16, GameForm.TitleFukuyokaY[i] - jumpY, 16, 5, GameForm.TitleFukuyokaAnime[i]);
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i], GameForm.TitleFukuyokaY[i] - jumpY, 16, 5, GameForm.TitleFukuyokaAnime[i]);
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i] + 16, GameForm.TitleFukuyokaY[i] - jumpY, 16, 5, GameForm.TitleFukuyokaAnime[i]);
					}
					else if (GameForm.TitleFukuyokaGet[i] >= 15)
					{
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i] - 8, GameForm.TitleFukuyokaY[i] - jumpY, 16, 5, GameForm.TitleFukuyokaAnime[i]);
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i] + 8, GameForm.TitleFukuyokaY[i] - jumpY, 16, 5, GameForm.TitleFukuyokaAnime[i]);
					}
					else if (GameForm.TitleFukuyokaGet[i] >= 10)
					{
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i], GameForm.TitleFukuyokaY[i] - jumpY, 16, 5, GameForm.TitleFukuyokaAnime[i]);
					}
					else if (GameForm.TitleFukuyokaGet[i] >= 5)
					{
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i], GameForm.TitleFukuyokaY[i] - jumpY, 16, 2, GameForm.TitleFukuyokaAnime[i]);
					}
					else
					{
						GameForm.DrawHuman(g, GameForm.TitleFukuyokaX[i], GameForm.TitleFukuyokaY[i] - jumpY, 16, 1, GameForm.TitleFukuyokaAnime[i]);
					}
				}
			}
			if (GameForm.TitleFukuyokaMode[0] >= 2)
			{
				for (int i = 0; i < GameForm.TitleItemX.Length; i++)
				{
					if (GameForm.TitleItemX[i] > 0)
					{
						// Centres are compared in pixels. A catch needs a squared distance under
						// (catchSize / 2) squared; for example size 30 needs dx² + dy² < 225, and
						// size 90 from 20 catches needs < 2025.
						int dx = GameForm.TitleFukuyokaX[0] + 8 - (GameForm.TitleItemX[i] / 10 + 8);
						int dy = GameForm.TitleFukuyokaY[0] + 8 - (GameForm.TitleItemY[i] / 10 + 8 + GameForm.TitleItemJumpY[i] / 10);
						int catchSize = 30;
						if (GameForm.TitleFukuyokaGet[0] >= 20)
						{
							catchSize = 90;
						}
						else if (GameForm.TitleFukuyokaGet[0] >= 10)
						{
							catchSize = 60;
						}
						else
						{
							catchSize = 30;
						}
						if (dx * dx + dy * dy < catchSize / 2 * (catchSize / 2))
						{
							GameForm.TitleFukuyokaJump[0] = 1;
							GameForm.TitleItemX[i] = 0;
							// A good item adds one catch and shows bubble 200 at 5 catches and 201
							// at 10. A bad item resets the count to 0 with bubble 202, which also
							// returns speed, catch size and bad-item odds to their lowest tiers.
							if (GameForm.TitleItemIndex[i] == 0 || GameForm.TitleItemIndex[i] == 2)
							{
								GameForm.TitleFukuyokaGet[0]++;
								if (GameForm.TitleFukuyokaGet[0] == 5)
								{
									GameForm.TitleFukuyokaFukiTime[0] = 1;
									GameForm.TitleFukuyokaFukiIndex[0] = 200;
								}
								else if (GameForm.TitleFukuyokaGet[0] == 10)
								{
									GameForm.TitleFukuyokaFukiTime[0] = 1;
									GameForm.TitleFukuyokaFukiIndex[0] = 201;
								}
							}
							else
							{
								GameForm.TitleFukuyokaGet[0] = 0;
								GameForm.TitleFukuyokaFukiTime[0] = 1;
								GameForm.TitleFukuyokaFukiIndex[0] = 202;
							}
						}
					}
				}
			}
			int menuX = 141;
			int menuY = 170;
			if (GameDefines.ISGONEXT > 0)
			{
				ConnectForm.DrawConnect(g);
			}
			if (state_ == 0)
			{
				if (GameForm.TitleMenuTime < 200 && GameForm.ModeForm == 0)
				{
					g.DrawImage(GameForm.imgEvent[1], (float)(menuX + 48 - 48), (float)menuY, 0, 0, 96, 72);
					g.SetColor(255, 186, 24);
					// The highlight moves 25 pixels per StatusY step; the cursor x wobbles through
					// 0 to 2 as KeyAnimeT advances.
					g.FillRect((float)(menuX + 48 - 48 + 14), (float)(menuY + 20 + 25 * GameForm.StatusY - 3), 78f, 16f);
					g.SetColor(61, 29, 27);
					g.DrawString("スタート", (float)(menuX + 48 + 4), (float)(menuY + 20), 2);
					if (Config.TRIAL_VERSION)
					{
						g.DrawString("正式版へ", (float)(menuX + 48 + 4), (float)(menuY + 20 + 25), 2);
					}
					else if (GameForm.AppliMode == 0)
					{
						g.DrawString("ハイスコア", (float)(menuX + 48 + 4), (float)(menuY + 20 + 25), 2);
					}
					g.DrawImage(GameForm.imgMain, (float)(menuX + GameForm.KeyAnimeT / 5 % 3), (float)(menuY + 20 + 25 * GameForm.StatusY), 24, 0, 16, 10);
					// Touch areas return values 0 and 1, which match the StatusY values the menu
					// uses.
					surface.GameView.AddTouch(g, 0, menuX + 48 - 48 + 14, menuY + 20 - 3, 78, 18, 0, TouchOption.Create().Margin(0, 0, 0, 0));
					surface.GameView.AddTouch(g, 0, menuX + 48 - 48 + 14, menuY + 20 + 20 - 3, 78, 18, 1, TouchOption.Create().Margin(0, 0, 0, 0));
				}
				else if (GameForm.ModeForm == 0)
				{
					// While the menu is hidden, one oversized touch area covers the whole screen.
					surface.GameView.AddTouch(g, 4, -1000, -1000, 2000, 2000, 0);
				}
			}
			else if (state_ == 2)
			{
				// The slot picker is centred vertically, and the bottom-aligned origin is restored
				// at the end of this branch.
				g.SetOrigin((view_.GetGameWidth() - 240) / 2, (view_.GetGameHeight() - 240) / 2);
				errorFunc_ = 3400;
				int windowTop = 0;
				GameForm.DrawWindow(g, 198, 146, windowTop, MyFormBase.LT("セーブスロット") + (Jp() ? string.Empty : " ") + (selectSave_ + 1) + "/2");
				if (Active())
				{
					// Arrow touch areas shift by frame_ % 20 / 5, which is 0 to 3 pixels.
					surface.GameView.AddTouch(g, 1, 34 - frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 3, 16);
					surface.GameView.AddTouch(g, 1, 203 + frame_ % 20 / 5, 54, apdat_.resCom_.seb[0], 1, 18);
				}
				int rowY = windowTop + 74 + 6;
				errorFunc_ = 3410;
				g.SetColor(60, 100, 200);
				if (selectSaveType_ == 0)
				{
					g.DrawString("中断データから再開", 120f, (float)(rowY - 11), 2);
				}
				else
				{
					g.DrawString("セーブデータを読込", 120f, (float)(rowY - 11), 2);
				}
				int boxX = 29;
				int boxWidth = 181;
				int boxHeight = 41;
				errorFunc_ = 3420;
				rowY += 4;
				for (int i = 0; i < 2; i++)
				{
					errorFunc_ = 3430;
					GameForm.DrawBox(g, boxX, rowY, boxX + boxWidth, rowY + boxHeight);
					// Row 0 reads the suspend entry (8 plus the slot) and row 1 reads the save
					// entry (6 plus the slot); -1 means empty.
					int saveDate = apdat_.sysSave_.ints[((i == 0) ? 8 : 6) + selectSave_];
					if (saveDate == -1 && i == 0)
					{
						apdat_.resCom_.DrawSeb(g, (float)(boxX + 10), (float)(rowY + 15), 4, 1);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("中断データなし", (float)(7 + boxX + boxWidth / 2), (float)(rowY + 15), 2);
						g.SetRenderMode(1, 128);
						g.SetColor(0, 0, 0);
						g.FillRect((float)boxX, (float)rowY, (float)boxWidth, (float)boxHeight);
						g.SetRenderMode();
						if (selectSaveType_ == i && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, (float)(7 + boxX + boxWidth - 40), (float)(rowY + 21), apdat_.resCom_.img, -1);
						}
					}
					else if (saveDate == -1 && i == 1)
					{
						if (selectSaveType_ == i)
						{
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 200, 255));
							g.FillRect((float)(7 + boxX + boxWidth / 2 - 36 - 5), (float)(rowY + 15 - 1), 82f, 14f);
						}
						// Row touch values are 131072 plus the row. The high part is the type that
						// GetTouchValue and SetTouchValue match after masking, and the low part is
						// the row.
						surface.GameView.AddTouch(g, 3, 0, rowY - 5, 240, boxHeight + 10, 131072 + i);
						apdat_.resCom_.DrawSeb(g, (float)(boxX + 10), (float)(rowY + 15), 4, 0);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString("空きスロット", (float)(7 + boxX + boxWidth / 2), (float)(rowY + 15), 2);
						if (selectSaveType_ == i && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, (float)(7 + boxX + boxWidth - 40), (float)(rowY + 21), apdat_.resCom_.img, -1);
						}
					}
					else
					{
						if (selectSaveType_ == i)
						{
							g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(200, 200, 255));
							g.FillRect((float)(7 + boxX + 90 - 48 - 5 - (Jp() ? 0 : 6)), (float)(rowY + 7 - 1), (float)(106 + (Jp() ? 0 : 18)), 14f);
						}
						surface.GameView.AddTouch(g, 3, 0, rowY - 5, 240, boxHeight + 10, 131072 + i);
						apdat_.resCom_.DrawSeb(g, (float)(boxX + 10), (float)(rowY + 6), 4, (i != 0) ? 0 : 1);
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LF("11,,+1"), apdat_.sysSave_.strs[((i == 0) ? 6 : 2) + selectSave_], (float)(7 + boxX + 90), (float)(rowY + 7), 2);
						// The date is packed as year*10000 + month*100 + week. For example 20312
						// gives year 1, month 2, week 11, printed after +1 as 2, 3 and 12.
						int year = saveDate / 10000 - 1;
						int month = saveDate % 10000 / 100 - 1;
						int week = saveDate % 100 - 1;
						g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(30, 30, 30));
						g.DrawString(LF("10,,+2"), MyFormBase.LT("<0>年<1>月<2>週", new string[]
						{
							StringUtil.FormatString(JString.ValueOf(year + 1), 2, ' ') + "\t" + StringUtil.FormatString(JString.ValueOf(month + 1), 2, ' ', false) + "\t" + JString.ValueOf(week + 1)
						}), (float)(7 + boxX + 70 - 72), (float)(rowY + 24));
						// The money string from the system save is parsed as a long; strings index
						// 8 plus the slot for row 0 and 4 plus the slot for row 1.
						g.DrawString(MyFormBase.YEN("両", JLong.ParseLong(apdat_.sysSave_.strs[((i == 0) ? 8 : 4) + selectSave_])), (float)(boxX + 172), (float)(rowY + 24), 4);
						if (selectSaveType_ == i && apdat_.IsTopForm(this))
						{
							apdat_.resCom_.seb[1].Draw(g, (float)(7 + boxX + 151 + (Jp() ? 0 : 12)), (float)(rowY + 12), apdat_.resCom_.img, -1);
						}
					}
					rowY += 47;
				}
				errorFunc_ = 3500;
				rowY -= 2;
				g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(125, 158, 116));
				g.DrawString("データを選択してください", 120f, (float)rowY, 2);
				g.SetOrigin((view_.GetGameWidth() - 240) / 2, view_.GetGameHeight() - 240);
			}
			if (Config.TRIAL_VERSION)
			{
				g.SetColor(bririlin.unity.ui.Graphics.GetColorOfRGB(255, 255, 255));
				int liteY = -4;
				// The label's Y starts at -4 but is raised to 1 if the origin would put it above
				// the first pixel row.
				if (g.GetOriginY() + liteY < 1)
				{
					liteY = 1;
				}
				g.DrawStringBold("Lite版", 235f, (float)liteY, bririlin.unity.ui.Graphics.GetColorOfRGB(0, 0, 0), 4);
			}
		}

		/// <summary>
		/// If the quit flag is set, an external quit call is made. Otherwise every form is removed
		/// and a single end-game dialog is pushed.
		/// </summary>
		public bool exitGame()
		{
			if (GameDefines.B_NeedCallSDKQuit)
			{
				TalkingDataGA.DoSDKCallQuit();
				return true;
			}
			this.dialog_ = SubForm.MakeDialog(MyFormBase.LT("ゲームを終了します"));
			this.formMan_.RemoveAllForms();
			return this.formMan_.Push(this.dialog_);
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		/// <summary>
		/// Disposes the title resources loaded in Init and nulls the field, so calling it twice is
		/// harmless.
		/// </summary>
		public override bool Finish()
		{
			base.Finish();
			if (resTitle_ != null)
			{
				resTitle_.Dispose();
			}
			resTitle_ = null;
			return true;
		}

		/// <summary>
		/// Sets the soft labels from the state's row and then stores the state. The state must
		/// index softLabels_, which has rows 0 to 2.
		/// </summary>
		private void ChangeState(int state)
		{
			int[] labels = softLabels_[state];
			if (labels != null)
			{
				SetSoftLabel(main.AppData.softLabels_[labels[0]], main.AppData.softLabels_[labels[1]], null, null);
			}
			this.state_ = state;
		}

		public override int GetTouchValue(int type, int index)
		{
			Log.Info("getTouchValue(" + type + "," + index + ")", null);
			// The mask 4294901760 is 0xFFFF0000. It keeps the high 16 bits as the type, so 131072
			// + 1 is matched as 131072 (0x20000).
			type = (int)(type & 4294901760L);
			switch (type)
			{
			// 0x30000 reads the menu index. 0x20000 reads the row choice in state 2 or
			// newGameSelect_ in state 1, and falls through to the base class in other states.
			case 196608:
				return GameForm.StatusY;
			case 131072:
				if (this.state_ == 2)
				{
					return this.selectSaveType_;
				}
				if (this.state_ == 1)
				{
					return this.newGameSelect_;
				}
				break;
			}
			return base.GetTouchValue(type, index);
		}

		public override void SetTouchValue(int type, int value)
		{
			type = (int)(type & 4294901760L);
			switch (type)
			{
			case 196608:
				GameForm.StatusY = value;
				return;
			case 131072:
				if (this.state_ == 2)
				{
					this.selectSaveType_ = value;
					return;
				}
				if (this.state_ == 1)
				{
					this.newGameSelect_ = value;
				}
				return;
			// 0x1E0000 sets StatusY to -1 and starts the ad-removal purchase with ClickButton.
			case 1966080:
				GameForm.StatusY = -1;
				this.ClickButton();
				return;
			default:
				base.SetTouchValue(type, value);
				return;
			}
		}

		public override bool OnTouchEvent(TouchEvent e)
		{
			return LanguageForm.OnTouchEvent(e);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Runs each frame from Update as a polled state machine on GameDefines.ISGONEXT. Step 1
		/// offers a price, 2 sends the order request, 3 waits for the order ID and 4 waits for
		/// payment confirmation. Step 5 removes ads. A false return marks a cancelled or failed
		/// path; Update ignores the result.
		/// </summary>
		public bool PayForRemoveAD()
		{
			if (GameDefines.ISGONEXT == 1)
			{
				if (GameDefines.USERLOGINISFINISH)
				{
					// The offer shows only after login, when the price is not "0.00" and ads are
					// not already paid off. Dialog result 4 moves to step 2, and 8 or 2 reset the
					// flow to 0.
					if (!"0.00".Equals(MonkeyGameLog.OfflineGamePrice))
					{
						if (!GameDefines.PaySuccess_removeAD)
						{
							Debug.LogWarning(new object[]
							{
								"从服务器返回的价格是：" + MonkeyGameLog.OfflineGamePrice + "----WB"
							});
							Dialog dialog = new Dialog(3, "付费解锁广告");
							dialog.SetText("只需" + MonkeyGameLog.OfflineGamePrice + "元 ,即可去除广告，畅游长安！");
							dialog.SetButtons(new string[] { "前往购买", "取消" });
							int num = dialog.Show();
							if (num == 4)
							{
								Debug.LogWarning(new object[]
								{
									"点击了是按钮"
								});
								GameDefines.ISGONEXT = 2;
								return true;
							}
							if (num == 8 || num == 2)
							{
								Debug.LogWarning(new object[]
								{
									"点击了否或者取消按钮"
								});
								GameDefines.ISGONEXT = 0;
								AppData.b_isClickToPurchase = false;
								return false;
							}
						}
					}
				}
				return true;
			}
			if (GameDefines.ISGONEXT == 2)
			{
				NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID, ThirdPartyPlatform.ChannelId);
				Debug.LogWarning(new object[]
				{
					"向服务器发送了订单信息的包----WB"
				});
				GameDefines.ISGONEXT = 3;
				return true;
			}
			if (GameDefines.ISGONEXT == 3)
			{
				// When the order ID arrives it is written to AppData.BuyGameorderID and the flow
				// moves to step 4. A reported failure offers a retry, which re-sends the order
				// request, or resets the flow to 0.
				if (Globals.Instance.MCYReceiver.IfGetOrderFinish(GameDefines.GoodsId, out AppData.BuyGameorderID))
				{
					GameDefines.ISGONEXT = 4;
					Debug.LogWarning(new object[]
					{
						"GameDefines.ISGONEXT = " + GameDefines.ISGONEXT
					});
				}
				else if (CYReceiver.PayFailed)
				{
					Debug.LogWarning(new object[]
					{
						"购买失败----WB"
					});
					CYReceiver.PayFailed = false;
					Dialog dialog2 = new Dialog(3, "购买失败");
					dialog2.SetText("购买失败，请重新购买");
					dialog2.SetButtons(new string[] { "购买", "取消" });
					int num2 = dialog2.Show();
					if (num2 == 4)
					{
						Debug.LogWarning(new object[]
						{
							"点击了是按钮"
						});
						NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID, ThirdPartyPlatform.ChannelId);
						Debug.LogWarning(new object[]
						{
							"再次向服务器发送了订单信息的包----WB"
						});
						return true;
					}
					if (num2 == 8 || num2 == 2)
					{
						GameDefines.ISGONEXT = 0;
						AppData.b_isClickToPurchase = false;
						return false;
					}
				}
				return true;
			}
			if (GameDefines.ISGONEXT == 4)
			{
				// After confirmation the form asks the server about the purchase and does not
				// change ISGONEXT. On failure it re-asks once, guarded by SENDPACKAGAIN. IsBuy 0
				// keeps waiting, and IsBuy 2 offers a retry.
				if (Globals.Instance.MCYReceiver.IfPayOrderFinish(AppData.BuyGameorderID))
				{
					Debug.LogWarning(new object[]
					{
						"IfPayOrderFinish包验证的结果是：" + Globals.Instance.MCYReceiver.IfPayOrderFinish(AppData.BuyGameorderID) + "----WB"
					});
					NetSender.Instance.SendGetPayIsBuy();
					Debug.LogWarning(new object[]
					{
						"GameDefines.ISGONEXT = " + GameDefines.ISGONEXT + "----WB"
					});
				}
				else if (CYReceiver.PayFailed)
				{
					if (GameDefines.SENDPACKAGAIN)
					{
						NetSender.Instance.SendGetPayIsBuy();
						GameDefines.SENDPACKAGAIN = false;
					}
					if (GameDefines.IsBuy == 0)
					{
						return false;
					}
					if (GameDefines.IsBuy == 2)
					{
						CYReceiver.PayFailed = false;
						Debug.LogWarning(new object[]
						{
							"购买失败----WB"
						});
						Dialog dialog3 = new Dialog(3, "购买失败");
						dialog3.SetText("购买失败，请重新购买");
						dialog3.SetButtons(new string[] { "购买", "取消" });
						int num3 = dialog3.Show();
						if (num3 == 4)
						{
							Debug.LogWarning(new object[]
							{
								"点击了是按钮"
							});
							NetSender.Instance.RequestPayAddOrder(GameDefines.GoodsId, ThirdPartyPlatform.PayChannelID, ThirdPartyPlatform.ChannelId);
							Debug.LogWarning(new object[]
							{
								"再次向服务器发送了订单信息的包----WB"
							});
							return true;
						}
						if (num3 == 8 || num3 == 2)
						{
							GameDefines.ISGONEXT = 0;
							AppData.b_isClickToPurchase = false;
							return false;
						}
						GameDefines.IsBuy = 0;
					}
				}
				return true;
			}
			// Step 5 removes ads, resets the flow to 0, clears the purchase-click flag and shows a
			// success dialog.
			if (GameDefines.ISGONEXT == 5)
			{
				Debug.LogWarning(new object[]
				{
					"GameDefines.ISGONEXT =" + GameDefines.ISGONEXT + "----WB"
				});
				Debug.LogWarning(new object[]
				{
					"支付完成---WB"
				});
				Debug.LogWarning(new object[]
				{
					"开始关闭广告---WB"
				});
				CloseAD_Success();
				Debug.LogWarning(new object[]
				{
					"关闭广告成功---WB"
				});
				GameDefines.ISGONEXT = 0;
				AppData.b_isClickToPurchase = false;
				Dialog dialog4 = new Dialog(0, "解锁广告成功");
				dialog4.SetText("恭喜解锁广告成功！！");
				dialog4.Show();
				return true;
			}
			return true;
		}

		/// <summary>
		/// Besides the external ad-close call, this turns off the ad flag and persists the close
		/// flag in the system save so it survives restarts.
		/// </summary>
		public void CloseAD_Success()
		{
			Debug.LogWarning(new object[]
			{
				"通知TalkingDataGA调取AndroidADClose()方法----WB"
			});
			TalkingDataGA.AndroidADClose();
			Debug.LogWarning(new object[]
			{
				"TalkingDataGA调取AndroidADClose()方法完毕----WB"
			});
			AppData.m_IsPaySuccess_removeAD = 1;
			GameDefines.ADMOB_ENABLE = false;
			apdat_.sysSave_.ints[AppData.SYSSAVEI_CLOSEAD] = 1;
			apdat_.SaveSystem();
		}

		/// <summary>
		/// Sets the goods ID and moves the flow to step 1, clearing any earlier failure. It then
		/// starts a login through the SDK, if the SDK is in use and the user is not logged in, or
		/// else through the alternative login.
		/// </summary>
		public void ClickButton()
		{
			GameDefines.GoodsId = "offline_ad_off_case0";
			GameDefines.ISGONEXT = 1;
			CYReceiver.PayFailed = false;
			AppData.b_isClickToPurchase = true;
			UnityEngine.Debug.LogWarning("即将拉起游戏登录模块");
			if (GameDefines.sdkHasTellUseMScript && !GameDefines.USERLOGINISFINISH)
			{
				TalkingDataGA.Login();
				UnityEngine.Debug.LogWarning("拉起游戏登录模块完成");
			}
			else if (!ThirdPartyPlatform.useSDKLogin)
			{
				Debug.LogWarning(new object[]
				{
					"WB-----4444444444444444444"
				});
				ThirdPartyPlatform.AtlanticLogin();
				UnityEngine.Debug.LogWarning("即将开始执行和JAVA服务器的通讯---WB");
			}
		}
	}
}
