/*
 * Shows a "connecting" window. Init loads connect.dat into a shared ResourceManager and resets the
 * shared frame counter and close flag. Update advances the counter, pops the form once close_ is
 * set, and otherwise sleeps about 50 ms. Draw shows a box, an image and a label with cycling dots,
 * and DrawConnect draws and updates one lazily built instance.
 */
using bririlin.unity.ui;
using bririlin.unity.io;
using form;
using main;

namespace system.form
{
	public class ConnectForm : MyFormBase
	{
		public static int FORMID_CONNECT = 902;

		public static int frame_;

		public static bool close_;

		private static ConnectForm form_;

		internal static ResourceManager resConnect_;

		public ConnectForm() : base(FORMID_CONNECT)
		{
		}

		public override System.String ToString()
		{
			return "ConnectForm";
		}

		public override bool Init()
		{
			base.Init();
			apdat_ = AppData.GetInstance();
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			if (resConnect_ == null)
			{
				// Built only while null, so connect.dat is read once and reused by later
				// instances.
				resConnect_ = new ResourceManager(null, null, null, null, null, null, null).SetRecordNameBits(0);
				resConnect_.Load(Storage.Read(3, false, "connect.dat"), 3);
			}
			frame_ = 0;
			close_ = false;
			SetSoftLabel(System.String.Empty, System.String.Empty, null, null);
			return true;
		}

		public override bool Update()
		{
			base.Update();
			// The modulo wraps the counter back to 0 before it can overflow into negative values.
			frame_ = (frame_ + 1) % (2147483647);
			if (close_)
			{
				// close_ is static, so any caller can set it to close the form on its next tick.
				return Pop();
			}
			try
			{
				java.lang.JThread.Yield();
				java.lang.JThread.Sleep(50);
			}
			catch (System.Exception)
			{
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			// Centres a 240x240 area in the game view, 13 pixels lower; the finally block restores
			// the origin even if drawing throws.
			g.SetOrigin((view_.GetGameWidth() - 240) / 2, ( view_.GetGameHeight() - 240) / 2 + 13);
			try
			{
				_draw(g);
			}
			finally
			{
				g.SetOrigin(0, 0);
			}
		}

		private void _draw(Graphics g)
		{
			int x = 212;
			int y = 102;
			int[] back = DrawWindow(g, x, y, System.String.Empty, 5, 6, 7, WNDFLAG_BOX);
			g.DrawImage(GameForm.imgEvent[16], 45f, 100f, 0, 0, 150, 55);
			g.SetColor(Graphics.GetColorOfRGB(30, 30, 30));
			int dx = back[WNDRET_BOX_LEFT] + (back[WNDRET_BOX_RIGHT] - back[WNDRET_BOX_LEFT]) / 2 - 19;
			int dy = back[WNDRET_BOX_TOP] + (back[WNDRET_BOX_BOTTOM] - back[WNDRET_BOX_TOP]) / 2 - 6;
			System.String s = BririlinText.LT("通信中");
			// Dots change every 4 frames and cycle 0 to 3; for frame 13, 13/4=3 and 3%4=3 dots.
			int tensi = frame_ / 4 % 4;
			for (int i = 0; i < tensi; i++)
			{
				s += ".";
			}
			g.DrawString(LF(",-20"), s, (float)dx, (float)dy, 1);
		}

		public static void DrawConnect(Graphics g)
		{
			try
			{
				// Created on the first call and reused by every later call.
				if (form_ == null)
				{
					form_ = new ConnectForm();
					form_.Init();
				}
				form_.Draw(g);
				form_.Update();
			}
			catch (System.Exception)
			{
			}
		}

		public override bool Resume()
		{
			return base.Resume();
		}

		public override bool Finish()
		{
			return base.Finish();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
