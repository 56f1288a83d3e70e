/*
 * Runs the startup screen: it prepares save data, loads every shared game resource on a worker
 * thread and then hands control to the title form. Init loads or creates the system save, copies
 * per-slot summaries into it, loads the splash image and starts a thread that runs Run. Run moves
 * state_ from boot through optional registration to loading, where Load fills AppData's resource
 * managers and GameForm's static images while counting loadCnt_. The main loop's Update polls
 * state_ to show an error, start a version-up or switch to the title form, and Draw paints a
 * progress bar from loadCnt_ and loadMax_. Init must run first, because it sets apdat_, canvas_
 * and state_ before the thread starts.
 */
namespace form
{
	using MyConfig = cfg.MyConfig;
	using Config = bririlin.common.cfg.Config;
	using Canvas = bririlin.unity.ui.Canvas;
	using Dialog = bririlin.unity.ui.Dialog;
	using Graphics = bririlin.unity.ui.Graphics;
	using ResourceManager = bririlin.unity.ui.ResourceManager;
	using Http = bririlin.unity.io.Http;
	using RecordStore = bririlin.unity.io.RecordStore;
	using ScratchPad = bririlin.unity.io.ScratchPad;
	using Storage = bririlin.unity.io.Storage;
	using XInt = bririlin.unity.secure.XInt;
	using BitUtil = bririlin.unity.util.BitUtil;
	using Log = bririlin.unity.util.Log;
	using Property = bririlin.unity.util.Property;
	using StreamUtil = bririlin.unity.util.StreamUtil;
	using StringUtil = bririlin.unity.util.StringUtil;
	using ThirdPartyPlatform = bririlin.unity.util.ThirdPartyPlatform;

	using System.Linq;
	using JInteger = java.lang.JInteger;
	using JLong = java.lang.JLong;
	using JRunnable = java.lang.JRunnable;
	using JString = java.lang.JString;
	using JThread = java.lang.JThread;

	using JRandom = java.util.JRandom;
	using UnityEngine;

	public class BootForm : MyFormBase , JRunnable
	{
		/// <summary>
		/// Step size for the animated dots in Draw: one more dot for every 4 values of frame_.
		/// </summary>
		private const int WAIT = 4;

		private const int RESLOAD_SEB_LOAD = 0;
		private const int RESLOAD_SEB_DOLPHIN = 1;

		/// <summary>
		/// Values of state_. The worker thread sets them through ChangeState, and Update, Draw and
		/// Run branch on them.
		/// </summary>
		private const int STATE_BOOT = 0;
		private const int STATE_DOWNLOAD = 1;
		private const int STATE_LOAD = 2;
		private const int STATE_REGIST = 3;
		private const int STATE_ERROR = 4;
		private const int STATE_FINISH = 5;
		private const int STATE_VERSIONUP = 6;

		private main.AppData apdat_;
		private Canvas canvas_;
		private FormManager formMan_;
		/// <summary>
		/// Counts 0 to 15 in Update and is reset to 0 by ChangeState, so the dot animation restarts
		/// on each state change.
		/// </summary>
		private int frame_;
		private int loop_;
		private int bowWait_;
		/// <summary>
		/// Denominator of the progress bar. It is kept at 1 or more before Load sets it, so the
		/// division in Draw cannot be by zero.
		/// </summary>
		private int loadMax_;
		private int loadCnt_;
		/// <summary>
		/// Raw response from the registration call. When not null, Update reads its second line as
		/// a version number.
		/// </summary>
		private byte[] regist_;
		/// <summary>
		/// Error dialog, created once so later updates only clear forms and check the key.
		/// </summary>
		private SubForm dialog_;
		private string error_;
		private JThread th_;
		/// <summary>
		/// Exception that caused the error state, passed to SpForm when the key is pressed.
		/// </summary>
		private System.Exception e_;
		private ResourceManager resLoad_;
		private int state_;
		private bool httpErr_;
		/// <summary>
		/// Animation counter read by Draw to bob sprites by one pixel. Nothing in this class
		/// changes it.
		/// </summary>
		internal int NowLoadBarFrame;

		public BootForm() :base(0)
		{
		}

		public static int errorFunc_ = 0;

		/// <summary>
		/// One row per state (7 rows for states 0 to 6). ChangeState uses each row's two values as
		/// indexes into AppData.softLabels_, so any new state needs a row here.
		/// </summary>
		private static readonly int[][] softLabels_ = new int[][] {
			new int[] {0, 0}, new int[] {0, 0}, new int[] {0, 0}, new int[] {0, 0}, new int[] {0, 0}, new int[] {0, 0}, new int[] {0, 0}
		};

		public override string ToString()
		{
			// Includes the numeric state so logs show where the boot sequence stopped.
			return "BootForm:" + state_;
		}

		public override bool Init()
		{
			base.Init();
			apdat_ = main.AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			// A false result from LoadSystem is treated as a first launch, so InitApp builds the
			// record store and a fresh system save.
			if (!apdat_.LoadSystem())
			{
				InitApp();
			}
			bool save = false;
			// Each row is {score slot, name slot, value slot, record number}, and it matches the
			// slots InitApp's debug loop fills for records 1 to 4. A slot still at -1 is filled
			// from its record. For example, record fields 12, 3 and 5 pack into 12*10000+3*100+5 =
			// 120305.
			int[][] sels = new int[][] { new int[]{ 6, 2, 4, 1 }, new int[]{ 7, 3, 5, 2 }, new int[]{ 8, 6, 8, 3 }, new int[]{ 9, 7, 9, 4 } };
			foreach (int[] sel in sels)
			{
				int scoreFrom = sel[0];
				int nameFrom = sel[1];
				int nameTo = sel[2];
				int rs = sel[3];
				if (apdat_.sysSave_.ints[scoreFrom] == -1)
				{
					// Any failure to read or parse a record is ignored, so that slot stays at -1
					// and is retried on the next boot.
					try
					{
						byte[] buf = RecordStore.ReadRecord(0, rs);
						Property p = new Property(main.AppData.defSaveP_, main.AppData.defSaveI_, main.AppData.defSaveL_
							, main.AppData.defSaveS_, main.AppData.defSaveB_);
						p.Load(buf);
						apdat_.sysSave_.ints[scoreFrom] = p.ints[7]*100*100 + p.ints[8] * 100 + p.ints[9];
						apdat_.sysSave_.strs[nameTo] = JString.ValueOf(p.lngs[0]);
						apdat_.sysSave_.strs[nameFrom] = p.strs[0];
						save = true;
					}
					catch (System.Exception e)
					{
					}
				}
			}
			// The system save is written only if at least one slot was filled.
			if (save)
			{
				apdat_.SaveSystem();
			}

			GameForm.Rnd = new JRandom();
			GameForm.NewGamePara();
			canvas_.DecideKeyState();
			canvas_.SetKeyRepeatInterval(10);
			canvas_.SetKeyDoubleInterval(4);
			resLoad_ = new ResourceManager(null, null, null, null, null, null, null);
			// Only the splash resource is loaded here. Its first image is drawn by Draw and
			// disposed in Finish.
			resLoad_.Load(Storage.Read(3, false, "load.dat"), 3);
			GameForm.imgBririlin = resLoad_.img[0];
			Graphics.SetAutoTextLayout(true);
			loop_ = 0;
			bowWait_ = 0;
			loadMax_ = 1;
			// Copies the stored flag into the static XInt, so 0 in the save gives 0 and any other
			// value gives 1.
			if (apdat_.sysSave_.ints[main.AppData.SYSSAVEI_CLOSEAD] == 0)
			{
				main.AppData.m_IsPaySuccess_removeAD = (XInt)0;
			}
			else
			{
				main.AppData.m_IsPaySuccess_removeAD = (XInt)1;
			}
			// The state must be BOOT before the thread starts, because Run checks state_ on entry.
			ChangeState(STATE_BOOT);
			error_ = null;
			regist_ = null;
			th_ = new JThread(this);
			th_.Start();
			return true;
		}
		public override bool Update()
		{
			// Wraps at 16, which gives Draw up to three dots (frame 5 gives one, 9 gives two, 13
			// gives three).
			frame_ = (frame_ + 1) % 16;
			if (state_ == STATE_ERROR)
			{
				// After the dialog exists, each update clears the form stack and pushes SpForm
				// with the stored exception when keypad bit 2048 is set.
				if (dialog_ != null)
				{
					formMan_.RemoveAllForms();
					if ((canvas_.GetKeypadState() & 2048) != 0)
					{
						formMan_.Push(new SpForm(e_));
					}
					return true;
				}
				// SubForm.MakeDialog is used only once the common resources have loaded; otherwise
				// the platform Dialog is shown.
				if (apdat_.resCom_ != null)
				{
					dialog_ = SubForm.MakeDialog(error_);
					return formMan_.Push(dialog_);
				}
				else
				{
					Dialog d = new Dialog(0, "ｴﾗｰ");
					d.SetText(error_);
					d.Show();
					formMan_.RemoveAllForms();
					if ((canvas_.GetKeypadState() & 2048) != 0)
					{
						formMan_.Push(new SpForm(e_));
					}
					return true;
				}
			}
			if (state_ == STATE_VERSIONUP)
			{
				Canvas.VersionUp(bririlin.common.cfg.Config.URL_VERSIONUP);
				return formMan_.RemoveAllForms();
			}
			// Load has finished. Without a registration response the title form is shown directly.
			if(state_==STATE_FINISH)
			{
                if (regist_ == null)
				{
					formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
				}
				else
				{
					// The second line of the response is parsed as an int, and a value above 110
					// starts a version-up. Setting ints[4] to 1 makes the next boot's decrement
					// reach 0 and register again.
					string[] s = StringUtil.Split(JString.New(regist_), "\n");
					if (JInteger.ParseInt(s[1]) > 110)
					{
						apdat_.sysSave_.ints[4] = 1;
						apdat_.SaveSystem();
						formMan_.Push(SubForm.MakeDialog("ｱﾌﾟﾘのﾊﾞｰｼﾞｮﾝｱｯﾌﾟを行います"));
						ChangeState(STATE_VERSIONUP);
					}
					else
					{
						formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
					}
				}
			}
            
			
			// Sleeps 50 ms so this loop only polls while the worker thread does the loading.
			JThread.Sleep(50);
			return true;
		}

		public override void Draw(Graphics g)
		{
	

			

			base.Draw(g);
			g.ClearClip();
			g.SetColor(11, 179, 255);
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight());
			g.SetColor(82, 197, 54);
			g.FillRect(0, 0, view_.GetGameWidth(), view_.GetGameHeight() / 2);
			// Centres a 240x240 area. Every coordinate below is relative to it, and negative or
			// larger values draw outside it.
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, (view_.GetGameHeight() - 240) / 2);
			int type = 0;
            string dot = string.Empty;
			// With frame_ at 10, i takes 4 and 8, so two dots are added.
			for (int i = WAIT; i < frame_; i += WAIT)
			{
				dot += ".";
			}

			// A 9-column tiled background of 34-pixel strips. Alternate columns are shifted down
			// by 32, and rows are at -128, 0, 128 and 256.
			g.DrawImage(GameForm.imgBririlin, 0, -128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 34, -96, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 68, -128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 102, -96, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 136, -128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 170, -96, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 204, -128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 238, -96, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 272, -128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 0, 0, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 34, 32, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 68, 0, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 102, 32, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 136, 0, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 170, 32, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 204, 0, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 238, 32, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 272, 0, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 0, 128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 34, 160, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 68, 128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 102, 160, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 136, 128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 170, 160, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 204, 128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 238, 160, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 272, 128, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 0, 256, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 34, 288, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 68, 256, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 102, 288, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 136, 256, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 170, 288, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 204, 256, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 238, 288, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 272, 256, 0, 0, 34, 128);
			g.DrawImage(GameForm.imgBririlin, 44, 117, 34, 0, 151, 52);
			g.DrawImage(GameForm.imgBririlin, 90, 63, 125, 52, 60, 55);
			g.DrawImage(GameForm.imgBririlin, 97, 223, 125, 108, 50, 9);
			// NowLoadBarFrame / 6 % 2 switches between 0 and 1 every six counts. Some sprites add
			// it and one subtracts it, so they bob in opposite phase.
			g.DrawImage(GameForm.imgBririlin, (float)49, 76 + NowLoadBarFrame / 6 % 2, 34, 52, 55, 37);
			g.DrawImage(GameForm.imgBririlin, (float)49, 113, 34, 89, 55, 6);
			g.DrawImage(GameForm.imgBririlin, (float)103, 86 + (1 - NowLoadBarFrame / 6 % 2), 34, 95, 42, 29);
			g.DrawImage(GameForm.imgBririlin,(float)103, 115, 34, 124, 42, 4);
			g.DrawImage(GameForm.imgBririlin, (float)140, 94 + NowLoadBarFrame / 6 % 2, 77, 103, 21, 18);
			g.DrawImage(GameForm.imgBririlin, (float)140, 112, 77, 121, 21, 7);
			g.DrawImage(GameForm.imgBririlin, (float)158, 98 + NowLoadBarFrame / 6 % 2, 90, 74, 20, 21);
			if(GameForm.KidouAnime==1)
			{
			g.DrawImage(GameForm.imgBririlin, (float)162, 91 + NowLoadBarFrame / 6 % 2, 90, 53, 15, 19);
			}
			g.DrawImage(GameForm.imgBririlin, (float)176, 94 + NowLoadBarFrame / 6 % 2, 99, 103, 18, 18);
			g.DrawImage(GameForm.imgBririlin, (float)176, 112, 99, 121, 18, 7);
           
			
			// type is fixed at 0 here, so the five one-pixel bar rows are drawn on every frame.
			if(type<=1)
			{
			g.SetColor(234, 63, 60);
			// The width scales up to 53 pixels. For example, loadCnt_ 100 of loadMax_ 200 gives
			// 100*53/200 = 26.
			g.FillRect(76, 152, loadCnt_ * 53 / loadMax_, 1);
			g.SetColor(235, 82, 80);
			g.FillRect(76, 153, loadCnt_ * 53 / loadMax_, 1);
			g.SetColor(235, 110, 107);
			g.FillRect(76, 154, loadCnt_ * 53 / loadMax_, 1);
			g.SetColor(237, 139, 138);
			g.FillRect(76, 155, loadCnt_ * 53 / loadMax_, 1);
			g.SetColor(64, 40, 50);
			g.FillRect(76, 156, loadCnt_ * 53 / loadMax_, 1);
			}
			

			// Only the download, load and registration states show a status text. The two draws,
			// one pixel apart, make a shadowed label.
			if (state_ == STATE_DOWNLOAD)
			{
				g.SetColor(20, 60, 120);
				g.DrawString(LT("ﾃﾞｰﾀ取得中") + dot, 76, 131);
				g.SetColor(240, 240, 240);
				g.DrawString(LT("ﾃﾞｰﾀ取得中") + dot, 76, 132);
			}
			if (state_ == STATE_LOAD)
			{
				g.SetColor(20, 60, 120);
				g.DrawString(LT("ｱﾌﾟﾘ起動中")+dot, 76, 131);
				g.SetColor(240, 240, 240);
				g.DrawString(LT("ｱﾌﾟﾘ起動中")+dot, 76, 132);
			}
			if (state_ == STATE_REGIST)
			{
				g.SetColor(20, 60, 120);
				g.DrawString(LT("認証中") + dot, 76, 131);
				g.SetColor(240, 240, 240);
				g.DrawString(LT("認証中") + dot, 76, 132);
			}
			
					
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		public override bool Finish()
		{
			base.Finish();
			// Releases the splash resources. imgBririlin came from resLoad_, so both are disposed
			// and cleared here.
			if (resLoad_ != null)
			{
				resLoad_.Dispose();
			}
			resLoad_ = null;
			if (GameForm.imgBririlin != null)
			{
				GameForm.imgBririlin.Dispose();
			}
			GameForm.imgBririlin = null;
			return true;
		}

		public void LoadBox(Graphics g, string str, int cnt, int max)
		{
			// Wraps before int.MaxValue instead of overflowing.
			loop_ = (loop_ + 1) % int.MaxValue;
			// A max of 0 or less skips the bar, so only the text is drawn and there is no division
			// by zero.
			if (max > 0)
			{
				int wx = 70;
				g.SetColor(Graphics.GetColorOfRGB(0, 102, 102));
				g.FillRect(58, 130, cnt * wx / max, 4);
				g.SetColor(Graphics.GetColorOfRGB(0, 212, 142));
				g.FillRect(58, 129, cnt * wx / max, 1);
				g.SetColor(Graphics.GetColorOfRGB(0, 233, 154));
				g.FillRect(58, 130, cnt * wx / max, 1);
				g.SetColor(Graphics.GetColorOfRGB(0, 249, 170));
				g.FillRect(58, 131, cnt * wx / max, 1);
				g.SetColor(Graphics.GetColorOfRGB(20, 255, 204));
				g.FillRect(58, 132, cnt * wx / max, 1);
			}
			g.SetColor(Graphics.GetColorOfRGB(154, 211, 223));
			g.DrawString(str, 58, 110);
			g.SetColor(Graphics.GetColorOfRGB(17, 36, 115));
			g.DrawString(str, 58, 109); 
		}

		private void ChangeState(int state)
		{
			// The state must be 0 to 6, or the lookup in softLabels_ throws.
			int[] sl = softLabels_[state];
			SetSoftLabel(main.AppData.softLabels_[sl[0]], main.AppData.softLabels_[sl[1]], null, null);
			state_ = state;
			// Restarts the dot animation for the new state.
			frame_ = 0;
		}

		private void InitApp()
		{
			// First-launch setup creates record store 0 with five records: a 4096-byte one and
			// four of 81920 bytes. Init later reads records 1 to 4.
			RecordStore.CreateRecordStore();
			MonkeyForBanhao.IsCreateRecordStoreOK = true;
			RecordStore rs = null;
			try
			{
				Log.Info("初回起動時の初期化");
				rs = RecordStore.OpenRecordStore(0);
				rs.AddRecord(4096);
				rs.AddRecord(81920);
				rs.AddRecord(81920);
				rs.AddRecord(81920);
				rs.AddRecord(81920);
			}
			finally
			{
				// The store is closed even if creating a record throws. The exception still
				// propagates out of InitApp.
				if (rs != null)
				{
					rs.CloseRecordStore();
				}
				rs = null;
			}
			apdat_.InitSystemSaveData();
			// Sets slot 13 from Jp(): 0 when it is true, 1 otherwise.
			apdat_.sysSave_.ints[13] = Jp() ? 0 : 1;
			apdat_.SaveSystem();
			if (Config.DEBUG)
			{
				Log.Info("デバッグゲームデータ読込開始");
				try
				{
					// The debug save file begins with 4 skipped bytes, then three single bytes:
					// type, application type and save type, which chooses how the following
					// records are written.
					byte[] buf = Storage.Read(3, false, "save.bin");
					java.io.ByteArrayInputStream bin = new java.io.ByteArrayInputStream(buf);
					bin.Skip(4);
					int type = StreamUtil.ReadByte(bin);
					int appType = StreamUtil.ReadByte(bin);
					int saveType = StreamUtil.ReadByte(bin);
					Log.Info("上書き開始 " + saveType);
					byte[] record;
					// A save type of 0 or more carries a single record. It is written to record 1
					// and its summary goes into the slot-1 fields.
					if (saveType >= 0)
					{
						//RC1オンリー
						record = StreamUtil.Read(bin, true);
						RecordStore.WriteRecord(0, 1, record);
						try {
                            Property p = new Property(main.AppData.defSaveP_, main.AppData.defSaveI_, main.AppData.defSaveL_, main.AppData.defSaveS_, main.AppData.defSaveB_);
                            p.Load(record);
                          
                            apdat_.sysSave_.ints[main.AppData.SYSSAVEI_SAVE1_DATE] = p.ints[7]*100*100+
								p.ints[8]*100+p.ints[9];
							apdat_.sysSave_.strs[main.AppData.SYSSAVES_SAVE1_MONEY] = JString.ValueOf(p.lngs[0]);
							apdat_.sysSave_.strs[main.AppData.SYSSAVES_SAVE1_NAME] = p.strs[0];
							apdat_.SaveSystem();
						} catch (System.Exception e) {
						}
					}
					if (saveType == -1)
					{
						// Nothing is written when the file's application type differs from
						// Config.APPLI_TYPE.
						if (appType != Config.APPLI_TYPE)
						{
						}
						else if (Config.APPLI_TYPE == 0)
						{
							record = StreamUtil.Read(bin, true);
							ScratchPad.WriteByteArray(0, 0, record);
						}
						else {
							rs = null;
							try
							{
								Log.Info("すべてのデータを上書き");
								rs = RecordStore.OpenRecordStore(0);
								int recordCount = rs.GetNumRecords();

								// Overwrites every record in order. Record 0 is written but not
								// summarised, and records 1 to 4 fill the same system save slots
								// as the table in Init.
								for (int i = 0; i < recordCount; i++) {
									record = StreamUtil.Read(bin, true);
									rs.WriteRecord(i, record);
                                    if (i == 0)
                                    {
                                        continue;
                                    }
                                    try {
                                        Property p = new Property(main.AppData.defSaveP_, main.AppData.defSaveI_, main.AppData.defSaveL_,
                                            main.AppData.defSaveS_, main.AppData.defSaveB_);
                                        p.Load(record);
                                        Log.Info("上書きのデータ列挙");
                                        Log.Info(i+"_1 "+(p.ints[7]*100*100+p.ints[8]*100+p.ints[9]));
                                        Log.Info(i+"_2 "+JString.ValueOf(p.lngs[0]));
                                        Log.Info(i+"_3 "+p.strs[0]);
                                        Log.Info("上書きのデータ列挙おしまい");
                                        // Record 1 fills ints[6], strs[4] and strs[2]; record 2
                                        // fills 7, 5 and 3; record 3 fills 8, 8 and 6; record 4
                                        // fills 9, 9 and 7.
                                        bool rc2 = i == 3 || i == 4;
                                        int from = i == 3 || i == 1 ? 0 : 1;
                                        apdat_.sysSave_.ints[(!rc2 ? 6 : 8)+from] = p.ints[7]*100*100+p.ints[8]*100+p.ints[9];
                                        apdat_.sysSave_.strs[(!rc2 ? 4 : 8)+from] = JString.ValueOf(p.lngs[0]);
                                        apdat_.sysSave_.strs[(!rc2 ? 2 : 6)+from] = p.strs[0];
                                    } catch (System.Exception e) {
                                    }
                                }
							}
							finally
							{
								if (rs != null)
								{
									rs.CloseRecordStore();
								}
								rs = null;
							}
							try {
                                apdat_.SaveSystem();
							} catch (System.Exception e) {
							}
						}
					}
					// A save type of -2 carries two scratch-pad arrays, for pads 0 and 1.
					if (saveType == -2)
					{
						record = StreamUtil.Read(bin, true);
						ScratchPad.WriteByteArray(0, 0, record);
						record = StreamUtil.Read(bin, true);
						ScratchPad.WriteByteArray(1, 0, record);
					}
					bin.Close();
					Log.Info("デバッグゲームデータ読込完了");
				}
				catch (System.Exception e)
				{
					Log.Info(e);
				}
			}
		}

		/// <summary>
		/// Runs on the thread started by Init. Each stage checks state_ in turn, and a failure sets
		/// error_ and e_, moves to ERROR and returns for Update to report.
		/// </summary>
		public void Run()
		{
			loadMax_ = 1;
			loadCnt_ = 0;
			try
			{
				Log.Info("run()_000");
				if (state_ == STATE_BOOT)
				{
					try
					{
						// Raises the stored version to at least 110.
						if (apdat_.sysSave_.ints[main.AppData.SYSSAVEI_VER] < 110)
						{
							apdat_.sysSave_.ints[main.AppData.SYSSAVEI_VER] = 110;
							apdat_.SaveSystem();
						}

						GameDefines.URL_SITE = MyConfig.GetSiteURL();

						// Counts boots down from the value stored after registration (8). When it
						// reaches 0 or less and registration is enabled, registration runs before
						// loading.
						apdat_.sysSave_.ints[4]--;
						apdat_.SaveSystem();
						if (apdat_.sysSave_.ints[4] <= 0 && Config.REGIST_ENABLE)
						{
							ChangeState(STATE_REGIST);
						}
						else
						{
							ChangeState(STATE_LOAD);
						}
					}
					catch (System.Exception e)
					{
						if (Config.PRINT)
						{
							Log.Info(e);
						}
						e_ = e;
						error_ = "読み込みに失敗しました。";
						ChangeState(STATE_ERROR);
						return;
					}
				}
				Log.Info("run()_010");
				if (state_ == STATE_REGIST)
				{
					errorFunc_ = 5400;
					try
					{
						// A successful registration stores the response for Update and resets the
						// countdown to 8.
						regist_ = apdat_.CgiRegist("-1", "0");
						apdat_.sysSave_.ints[4] = 8;
						apdat_.SaveSystem();
						ChangeState(STATE_LOAD);
					}
					catch (System.Exception e)
					{
						if (Config.PRINT)
						{
							Log.Info(e);
						}
						e_ = e;
						error_ = apdat_.GetHttpErrorText();
						ChangeState(STATE_ERROR);
						return;
					}
				}
				if (state_ == STATE_LOAD)
				{
					try
					{
						Load();
						if (apdat_.sysSave_.ints[4] <= 0)
						{
							ChangeState(STATE_REGIST);
						}
					}
					catch (System.Exception e)
					{
						if (Config.PRINT)
						{
							Log.Info(e);
						}
						e_ = e;
						error_ = "読み込みに失敗しました。";
						// After a load failure ResourceReDownload is attempted. Its own failure is
						// only logged, and the state still becomes ERROR.
						try
						{
							apdat_.ResourceReDownload();
						}
						catch (System.Exception e2)
						{
							if (Config.PRINT)
							{
								Log.Info(e2);
							}
						}
						ChangeState(STATE_ERROR);
						return;
					}
				}
				Log.Info("run()_020");
				ChangeState(STATE_FINISH);
			}
			finally
			{
				// Clears the thread reference on every exit. An early return skips the lines after
				// this block, so the site lookup starts only when loading reached FINISH.
				th_ = null;
			}
			JThread j = new JThread(new System.Threading.ThreadStart(getSelfSite));
			j.Start();
		}



        /// <summary>
        /// Runs on its own thread. It requests the site list for this game and channel, and any
        /// exception, including a bad entry, is logged and stops the remaining entries.
        /// </summary>
        public void getSelfSite()
        {
            int pNum = GameDefines.GAME_ID;
            try
            {
                string channelStr = "&channel=" + ThirdPartyPlatform.ChannelId;
                byte[] adResult = Http.Connect(MyConfig.URL_GETSELFSITE + "pid=" + pNum + channelStr, null, false);

                if (adResult == null)
                {
                    return;
                }
                string info = System.Text.Encoding.UTF8.GetString(adResult);
                // Entries separated by '@' are parsed one by one. A single entry is accepted only
                // if it contains '~', and anything else is ignored.
                if(info.Contains("@")) {
			
                    string[] infos = info.Split('@');
                    foreach (var s in infos)
                    {
                        getInfo(s);
                    }

                } else if (info.Contains("~"))
                {
                    getInfo(info);
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning(new object[] { e });
            }
        }

        private void getInfo(string info)
        {
            // Replaces GameDefines.siteArr with this entry's fields, so the last entry parsed
            // stays there.
            GameDefines.siteArr = info.Split('~');

            // Throws a FormatException when the first field is not a number.
            int pNum = System.Convert.ToInt32(GameDefines.siteArr[0]);
            // A second field of exactly "1" stores the third field as the button URL.
            if (GameDefines.siteArr[1] == "1")
            {
                GameDefines.ButtonsURL_SeltSite = GameDefines.siteArr[2];

            }

        }

        public void Download()
		{
			string[] dat = main.AppData.strDatFileName_;
			RecordStore rs = RecordStore.OpenRecordStore(1);
			loadMax_ = dat.Length;
			// Resumes from the records already stored, fetching only the missing files in order.
			// For example, 3 stored of 10 names fetches names 3 to 9, and the bar starts at 3/10.
			loadCnt_ = rs.GetNumRecords();
			int i = rs.GetNumRecords();
			while (i < dat.Length)
			{
				byte[] record = apdat_.PhpDlFile2(null, dat[i]);
				rs.AddRecord(record);
				++i;
				++loadCnt_;
			}
			rs.CloseRecordStore();
			// Marks flag bit 1 with BitUtil.On after all records are present, and saves.
			apdat_.sysSave_.ints[main.AppData.SYSSAVEI_FLAG] = BitUtil.On(apdat_.sysSave_.ints[main.AppData.SYSSAVEI_FLAG], 1);
			apdat_.SaveSystem();
			JThread.Sleep(100);
			if (Config.PRINT)
			{
				Log.Info("ダウンロード=" + loadCnt_ + "/" + loadMax_);
			}
		}

		/// <summary>
		/// Each resource set disposes the previous manager before replacing it, so Load can run
		/// again after a re-download. loadCnt_ grows by one per assigned image or sound, measured
		/// against a fixed 200.
		/// </summary>
		public void Load()
		{
			loadMax_ = 200;
			loadCnt_ = 0;
			if (apdat_.resCom_ != null)
			{
				apdat_.resCom_.Dispose();
			}
			apdat_.resCom_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resCom_.Load(Storage.Read(3, false, "com.dat"), 3);
			// Fixed image indexes inside each .dat file. Changing a resource file's order changes
			// what these fields hold.
			GameForm.imgMain = apdat_.resCom_.img[88];
			GameForm.imgCursorNo = apdat_.resCom_.img[89];
			GameForm.imgChimpan = apdat_.resCom_.img[100];
			++loadCnt_;
			if (apdat_.resComTouch_ != null)
			{
				apdat_.resComTouch_.Dispose();
			}
			apdat_.resComTouch_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resComTouch_.Load(Storage.Read(3, false, "comtouch.dat"), 3);
			GameForm.imgComTouch_ = apdat_.resComTouch_.img[61];
			++loadCnt_;
			
			++loadCnt_;
			if (
				apdat_.resBill_ != null)
			{
				apdat_.resBill_.Dispose();
			}
			apdat_.resBill_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resBill_.Load(Storage.Read(3, false, "bill.dat"), 3);
			for (int i = 0; i < GameForm.DDBillMax; i++)
			{
				GameForm.imgBill[i] = apdat_.resBill_.img[i];
				++loadCnt_;
			}
			
			
			if (apdat_.resBird_ != null)
			{
				apdat_.resBird_.Dispose();
			}
			apdat_.resBird_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resBird_.Load(Storage.Read(3, false, "bird.dat"), 3);
			for (int i = 0; i < GameForm.DDBirdMax; i++)
			{
				GameForm.imgBird[i] = apdat_.resBird_.img[i];
				++loadCnt_;
			}
			if (apdat_.resBody_ != null)
			{
				apdat_.resBody_.Dispose();
			}
			apdat_.resBody_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resBody_.Load(Storage.Read(3, false, "body.dat"), 3);
			for (int i = 0; i < GameForm.DDBodyMax; i++)
			{
				GameForm.imgBody[i] = apdat_.resBody_.img[i];
				++loadCnt_;
			}
			if (apdat_.resBodyOp_ != null)
			{
				apdat_.resBodyOp_.Dispose();
			}
			apdat_.resBodyOp_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resBodyOp_.Load(Storage.Read(3, false, "body_op.dat"), 3);
			for (int i = 0; i < GameForm.DDBodyOpMax; i++)
			{
				GameForm.imgBodyOp[i] = apdat_.resBodyOp_.img[i];
				++loadCnt_;
			}
			
			if (apdat_.resEvent_ != null)
			{
				apdat_.resEvent_.Dispose();
			}
			apdat_.resEvent_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resEvent_.Load(Storage.Read(3, false, "event.dat"), 3);
			// imgEvent[2] comes from event.dat, and the other event slots come from title.dat
			// below.
			GameForm.imgEvent[2] = apdat_.resEvent_.img[2];
			++loadCnt_;
			if (apdat_.resFace_ != null)
			{
				apdat_.resFace_.Dispose();
			}
			apdat_.resFace_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resFace_.Load(Storage.Read(3, false, "face.dat"), 3);
			GameForm.imgFace[0] = apdat_.resFace_.img[0];
			++loadCnt_;
			GameForm.imgFace[1] = apdat_.resFace_.img[1];
			++loadCnt_;
			GameForm.imgFace[2] = apdat_.resFace_.img[2];
			++loadCnt_;
			
			if (apdat_.resMap_ != null)
			{
				apdat_.resMap_.Dispose();
			}
			apdat_.resMap_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resMap_.Load(Storage.Read(3, false, "map.dat"), 3);
			GameForm.imgFence = apdat_.resMap_.img[0];
			++loadCnt_;
			GameForm.imgFence2 = apdat_.resMap_.img[3];
			++loadCnt_;
			GameForm.imgFloorEdge = apdat_.resMap_.img[5];
			++loadCnt_;
			for (int i = 0; i < GameForm.DDRoadMax; i++)
			{
				GameForm.imgRoad[i] = apdat_.resMap_.img[6 + i];
				++loadCnt_;
			}
			if (apdat_.resOther_ != null)
			{
				apdat_.resOther_.Dispose();
			}
			apdat_.resOther_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resOther_.Load(Storage.Read(3, false, "other.dat"), 3);
			GameForm.imgCloud = apdat_.resOther_.img[0];
			++loadCnt_;
			GameForm.imgDataIcon = apdat_.resOther_.img[1];
			++loadCnt_;
			GameForm.imgDataIcon2 = apdat_.resOther_.img[2];
			++loadCnt_;
			GameForm.imgDestruct = apdat_.resOther_.img[3];
			++loadCnt_;
			for (int i = 0; i < GameForm.DDEffectMax; i++)
			{
				GameForm.imgEffect[i] = apdat_.resOther_.img[4 + i];
				++loadCnt_;
			}
			GameForm.imgFuki = apdat_.resOther_.img[8];
			++loadCnt_;
			GameForm.imgInterface0 = apdat_.resOther_.img[12];
			++loadCnt_;
			GameForm.imgInterface1 = apdat_.resOther_.img[13];
			++loadCnt_;
			GameForm.imgInterface2 = apdat_.resOther_.img[14];
			++loadCnt_;
			GameForm.imgInterface3 = apdat_.resOther_.img[15];
			++loadCnt_;
			GameForm.imgInterface4 = apdat_.resOther_.img[16];
			++loadCnt_;
			GameForm.imgItem = apdat_.resOther_.img[17];
			++loadCnt_;
			
			GameForm.imgKazi = apdat_.resOther_.img[18];
			++loadCnt_;
			GameForm.imgKirakira = apdat_.resOther_.img[19];
			++loadCnt_;
			GameForm.imgKouzi = apdat_.resOther_.img[20];
			++loadCnt_;
			GameForm.imgNum = apdat_.resOther_.img[21];
			++loadCnt_;
			GameForm.imgYorokobi = apdat_.resOther_.img[26];
			++loadCnt_;
			
			if (apdat_.resSeason_ != null)
			{
				apdat_.resSeason_.Dispose();
			}
			apdat_.resSeason_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resSeason_.Load(Storage.Read(3, false, "season.dat"), 3);
			GameForm.imgSeasonB = apdat_.resSeason_.img[4];
			++loadCnt_;
			GameForm.imgSeason = apdat_.resSeason_.img[0];
			++loadCnt_;
			
			if (apdat_.resTitle_ != null)
			{
				apdat_.resTitle_.Dispose();
			}
			apdat_.resTitle_ = new ResourceManager(null, null, null, null, null, null, null);
			apdat_.resTitle_.Load(Storage.Read(3, false, "title.dat"), 3);
			GameForm.imgEvent[0] = apdat_.resTitle_.img[0];
			++loadCnt_;
			GameForm.imgEvent[1] = apdat_.resTitle_.img[1];
			++loadCnt_;
			GameForm.imgEvent[3] = apdat_.resTitle_.img[2];
			++loadCnt_;
			GameForm.imgEvent[4] = apdat_.resTitle_.img[3];
			++loadCnt_;
			GameForm.imgEvent[5] = apdat_.resTitle_.img[4];
			++loadCnt_;
			GameForm.imgEvent[6] = apdat_.resTitle_.img[5];
			++loadCnt_;
			GameForm.imgEvent[7] = apdat_.resTitle_.img[6];
			++loadCnt_;
			GameForm.imgEvent[8] = apdat_.resTitle_.img[7];
			++loadCnt_;
			GameForm.imgEvent[9] = apdat_.resTitle_.img[8];
			++loadCnt_;
			GameForm.imgEvent[10] = apdat_.resTitle_.img[9];
			++loadCnt_;
			GameForm.imgEvent[11] = apdat_.resTitle_.img[10];
			++loadCnt_;
			GameForm.imgEvent[12] = apdat_.resTitle_.img[11];
			++loadCnt_;
			GameForm.imgEvent[13] = apdat_.resTitle_.img[12];
			++loadCnt_;
			// Slots 14 and 15 take title images 14 and 13, in that order.
			GameForm.imgEvent[14] = apdat_.resTitle_.img[14];
			++loadCnt_;
			GameForm.imgEvent[15] = apdat_.resTitle_.img[13];
			++loadCnt_;
			GameForm.imgEvent[16] = apdat_.resTitle_.img[15];
			++loadCnt_;
			GameForm.imgEvent[17] = apdat_.resTitle_.img[16];
			++loadCnt_;
			++loadCnt_;
			if (apdat_.resSound_ != null)
			{
				apdat_.resSound_.Dispose();
			}
			apdat_.resSound_ = null;
			apdat_.resSound_ = new ResourceManager(null, null, null, null, null, null, null);
			// The sound set is loaded from a name in RSFILENAMESS instead of from bytes read
			// through Storage.
			apdat_.resSound_.Load(main.AppData.RSFILENAMESS[1][4], 3);
			for (int i = 0; i < main.AppData.BGM.Length; i++)
			{
				// BGM entries get loop -1 and sound type 0, and SE entries get sound type 1.
				apdat_.resSound_.sound[main.AppData.BGM[i]].SetLoop(-1);
				apdat_.resSound_.sound[main.AppData.BGM[i]].SetSoundType(0);
				++loadCnt_;
			}
			for (int i = 0; i < main.AppData.SE.Length; i++)
			{
				apdat_.resSound_.sound[main.AppData.SE[i]].SetSoundType(1);
				++loadCnt_;
			}
			if (Config.PRINT)
			{
				Log.Info("読み込み=" + loadCnt_ + "/" + loadMax_);
			}
		}

		/// <summary>
		/// Reads the second line of the score response and splits it on commas, using the first
		/// field. For "x\n12345,..." both high scores become 12345 and the name is set. An empty or
		/// zero field resets both to 0 and leaves the name unchanged.
		/// </summary>
		public void UpdateScoreFromNetwork()
		{
			byte[] res = apdat_.CgiGetScore("0");
			string[] result = StringUtil.Split(JString.New(res), "\n");
			string[] newS = StringUtil.Split(result[1], ",");
			if (newS[0].Length == 0 || JLong.ParseLong(newS[0]) == 0L)
			{
				apdat_.sysSave_.lngs[main.AppData.SYSSAVEL_HIGHSCORE]=0L;
				apdat_.sysSave_.lngs[main.AppData.SYSSAVEL_NET_HIGHSCORE]=0L;
			}
			else
			{
				long sc = JLong.ParseLong(newS[0]);
				apdat_.sysSave_.lngs[main.AppData.SYSSAVEL_HIGHSCORE] = sc;
				apdat_.sysSave_.lngs[main.AppData.SYSSAVEL_NET_HIGHSCORE] = sc;
				apdat_.sysSave_.strs[main.AppData.SYSSAVES_HIGHSCORE_NAME] = "[以前のスコア]";
			}
			apdat_.SaveSystem();
		}

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
