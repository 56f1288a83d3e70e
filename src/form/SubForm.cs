/*
 * Draws a three-row style menu panel and runs the per-frame logic of a sub form whose behaviour
 * depends on type_. DrawMenu works in absolute coordinates and restores the caller's origin and
 * filter setting. It also registers a touch area for each row. Update first handles a countdown
 * delay and advances animation counters. It then handles left/right button choice, the save menu
 * with its confirmation dialogs, the main game loop, or a timed close. MainProcess advances the
 * shared GameForm animation timers once per call.
 */
namespace form
{
	using Form = bririlin.unity.ui.Forms.Form;
	using Image = bririlin.unity.ui.Image;
	using Canvas = bririlin.unity.ui.Canvas;
	using Graphics = bririlin.unity.ui.Graphics;

	using AppData = main.AppData;


	using GameView = surface.GameView;

	public partial class SubForm : MyFormBase
	{
		public void DrawMenu(Graphics g, string[] T_Menu, int tx, int ty, int TStatusY)
		{
			int i;

			int ka;
			int oy;


			// Saves the current origin so it can be restored at the end, since all coordinates
			// below are absolute.
			oy = g.GetOriginY();
			ka = g.GetOriginX();
			g.SetOrigin(0, 0);


			// Linear filtering is switched off while the panel slices are drawn and is restored
			// before the cursor image.
			bool saveFilter = canvas_.IsLinearFilterEnable();
			canvas_.SetLinearFilterEnable(false);

			// Clamped at 3, so the panel opens over three calls: the clip width is 79*1/3=26, then
			// 52, then the full 79.
			GameForm.MenuSubTime++;
			if (GameForm.MenuSubTime > 3) GameForm.MenuSubTime = 3;

			// cursor 9
			g.SetClip(tx + 1, ty + 20 - 18 - 1, 79 * GameForm.MenuSubTime / 3, 1);
			g.DrawScaledImage(GameForm.imgInterface0,
			tx + 1, ty + 20 - 18 - 1, 79, 1, 102, 65, 73, 1);

			for (i = 0; i < T_Menu.Length; i++)
			{
				// Row i starts at ty+2+26*i, and each row also gets a touch id of 0x020000+i.
				g.SetClip(tx + 1, ty + 20 - 18 + i * 26, 79 * GameForm.MenuSubTime / 3, (26 * GameForm.MenuSubTime / 3));
				g.DrawScaledImage(GameForm.imgInterface0,
				tx + 1, ty + 20 - 18 + i * 26, 79, 26, 102, 66, 73, 21);
				GameView.AddTouch(g, 9, tx + 1, ty + 20 - 18 + i * 26, 79, 26, 0x020000 + i);
			}

			g.SetClip(tx + 1, ty + 20 - 18 + 26 * (T_Menu.Length - 1) + 26, 79 * GameForm.MenuSubTime / 3, 1);
			g.DrawScaledImage(GameForm.imgInterface0,
			tx + 1, ty + 20 - 18 + 26 * (T_Menu.Length - 1) + 26, 79, 1, 102, 108, 73, 1);

			g.ClearClip();


			// The highlighted row is drawn over the selected entry TStatusY, after the clip is
			// cleared.
			g.DrawScaledImage(GameForm.imgInterface0,
			tx + 1, ty + 20 - 18 + TStatusY * 26, 79, 26, 102, 87, 73, 21);


			g.SetColor(23, 40, 91);

			for (i = 0; i < T_Menu.Length; i++)
			{
				if (TStatusY == i)
				{
					g.SetColor(242, 241, 239);
				}
				else
				{
					g.SetColor(60, 40, 10);
				}
				g.DrawString(this.LF("11,-2"), T_Menu[i], tx + 10, ty + 20 - 18 - 1 + 26 * i + 12 + 4 - 7);
			}

			canvas_.SetLinearFilterEnable(saveFilter);

			// KeyAnimeT/7%2 shifts the cursor by one pixel, toggling every 7 ticks.
			g.DrawImage(GameForm.imgMain, tx - 51 + 120 + GameForm.KeyAnimeT / 7 % 2, ty + 20 - 18 - 1 + TStatusY * 26 + 7, 66, 0, 16, 10);

			g.SetOrigin(ka, oy);

		}

		public override bool Finish()
		{
			return true;
		}

		public override bool Resume()
		{
			return true;
		}

		public override bool Update()
		{
			PayForRemoveAD(); 

			untilActiveHide_ = false;

			// With wait_=2, the first frame draws and returns, while the second frame draws,
			// reaches 0 and continues processing.
			if (0 < wait_)
			{
				formMan_.DrawAllForms();
				if (--wait_ > 0) return true;
			}
			// Wraps to 0 at int.MaxValue, so the counter never overflows.
			loopCounter_ = (loopCounter_ + 1) % int.MaxValue;
			apdat_.resCom_.seb[1].Frame();
			apdat_.resCom_.seb[2].Frame();

			if (type_ == 1 || type_ == 2)
			{
				if (canvas_.CheckKeyRepeat(Canvas.KEY_RIGHT))
				{
					select_ = (select_ + 1) % selectButtons_.Length;
				}
				else if (canvas_.CheckKeyRepeat(Canvas.KEY_LEFT))
				{
					// Adding the length keeps the result non-negative: with 2 buttons, 0 becomes
					// (0-1+2)%2=1.
					select_ = (select_ - 1 + selectButtons_.Length) % selectButtons_.Length;
				}
				else
				{
					if (canvas_.CheckKeyPulse(Canvas.KEY_OK))
					{
						result_ = select_;
						if (type_ == 2 && result_ == 0)
						{
							Canvas.OpenBrowser(GameDefines.URL_SITE);
						}
						return Pop();
					}
					if (apdat_.IsPushSoftLabel(3))
					{
						return Pop();
					}
				}
			}
			else if (type_ == TYPE_SAVE_MENU)
			{
				formMan_.DrawAllForms();
				// A dialog result of 0 pops this menu with result_ still 1 or 2, and any other
				// result discards the dialog and keeps the menu open.
				if (dialog_ != null)
				{
					if (dialog_.result_ == 0)
					{
						return Pop();
					}
					dialog_ = null;
				}
				// StatusY wraps within 0..2, so up from 0 gives 2 and down from 2 gives 0.
				if (canvas_.CheckKeyRepeat(Canvas.KEY_UP))
				{
					GameForm.StatusY--;
					if (GameForm.StatusY < 0) GameForm.StatusY = 2;
				}
				if (canvas_.CheckKeyRepeat(Canvas.KEY_DOWN))
				{
					GameForm.StatusY++;
					if (GameForm.StatusY > 2) GameForm.StatusY = 0;
				}

				if (canvas_.CheckKeyPulse(Canvas.KEY_SOFT_2))
				{
					result_ = -1;
					return Pop();
				}
				else if (canvas_.CheckKeyPulse(Canvas.KEY_OK))
				{
					switch (GameForm.StatusY)
					{
						case 0:
							result_ = 0;
							return Pop();
						case 1:
							result_ = 1;
							dialog_ = MakeDialog("今のセーブデータに\n上書きされます", BUTTONSTR_HAI_IIE, 1);
							return Push(dialog_);
						case 2:
							result_ = 2;
							dialog_ = MakeDialog("今のセーブデータは\n消えてしまいます", BUTTONSTR_HAI_IIE, 1);
							return Push(dialog_);
					}
				}
				return true;
			}
			else if (type_ == 9)
			{
				apdat_.PlayBgm(GameForm.SoundBGM);


				//Symbian Version Tunning
				int oshicnt = 0;
				// Counts the arrow keys held at once, and the buffer is cleared when two or more
				// are held.
				if (canvas_.CheckKeyState(Canvas.KEY_DOWN)) oshicnt++;
				if (canvas_.CheckKeyState(Canvas.KEY_UP)) oshicnt++;
				if (canvas_.CheckKeyState(Canvas.KEY_LEFT)) oshicnt++;
				if (canvas_.CheckKeyState(Canvas.KEY_RIGHT)) oshicnt++;
				if (oshicnt > 1 && GameForm.ModeForm != 16) // でもタイトル画面では消さないで
				{
					canvas_.ClearKeyBuffer();
				}




				int modeForm = GameForm.ModeForm;	// 画面が変わったら、そのキーは次の画面に渡さない
				// Each later stage runs only while ModeForm is unchanged since this frame began.
				Update1();/// ポインター処理
				if (modeForm == GameForm.ModeForm) Update2();/// メイン画面処理
				if (modeForm == GameForm.ModeForm) Update3();/// Form描画
				if (modeForm == GameForm.ModeForm) Update4();
				if (modeForm == GameForm.ModeForm) Update5();

				GameForm.SoftKeyChange();

				SetSoftLabel(GameForm.SoftLabelTemp1, GameForm.SoftLabelTemp2, null, null);
				canvas_.UpdateSoftLabel();


				int loopCount = 1;
				// In debug builds, key state 16 runs MainProcess 20 times per frame, or 400 times
				// if key state 32 is also held.
				if (bririlin.common.cfg.Config.DEBUG && canvas_.CheckKeyState(16))
				{
					GameForm.ModeFormZenkai = -1;
					loopCount = 20;
					if (canvas_.CheckKeyState(32))
					{
						loopCount = 400;
					}
				}

				for (int i = 0; i < loopCount; i++)
				{
					this.MainProcess();
				}
				if (ZenkaiForm != GameForm.ModeForm)//タイトルなどを描画
				{
					formMan_.DrawAllForms();
					ZenkaiForm = GameForm.ModeForm;
				}

				// Pop's return value is ignored here, and Update still returns true below.
				if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0)
				{
					GameForm.SoftLabelTemp1 = " ";
					GameForm.SoftLabelTemp2 = " ";
					Pop();
				}
			}
			else if (type_ == 8)//こうしんちゅう
			{
				value1_--;
				if (value1_ <= 0)
				{
					return Pop();
				}
			}

			return true;
		}

		public void MainProcess()
		{
			GameForm.KeyAnimeT++;
			GameForm.KeyAnimeT %= 10000;
			// KeyAnimeMain stops for PointerMode 1, 2 or 3, while KeyAnimeBird below still
			// advances in mode 2.
			if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0 && GameForm.PointerMode != 1 && GameForm.PointerMode != 2 && GameForm.PointerMode != 3)
			{ //メインキー動かす　F用かな
				GameForm.KeyAnimeMain++;
				GameForm.KeyAnimeMain %= 10000;
			}
			if (GameForm.ModeForm == 0 && GameForm.ModeMenu == 0 && GameForm.PointerMode != 1 && GameForm.PointerMode != 3)
			{ //BIRD動かす
				GameForm.KeyAnimeBird++;
				GameForm.KeyAnimeBird %= 10000;
			}



			// Unlike the other timers, FormTime is not wrapped at 10000.
			GameForm.FormTime++;

		}
	}

}
