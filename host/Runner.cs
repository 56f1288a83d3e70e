// Unity の代わり: main.Main を起動し、フレームを回し、キーとタッチ、名前入力、配信元のボタン、ダイアログの答えを渡し、画面の文字を返す.
using System.Collections.Generic;
using System.Text;
using bririlin.unity.surface;
using bririlin.unity.ui;
using surface;

/// <summary>
/// Key, Tap and Button end with at least one Frame; Wait runs n frames, and Answer and Type run
/// none.
/// </summary>
public class Runner
{
	// キーの名前 (フォームが調べるコード)
	public static readonly Dictionary<string, int> KEYS = new Dictionary<string, int>
	{
		{ "0", 1 << 0 }, { "4", 1 << 4 }, { "5", 1 << 5 }, { "6", 1 << 6 }, { "#", 1 << 11 },
		{ "LEFT", Canvas.KEY_LEFT }, { "UP", Canvas.KEY_UP }, { "RIGHT", Canvas.KEY_RIGHT }, { "DOWN", Canvas.KEY_DOWN },
		{ "SELECT", Canvas.KEY_OK }, { "OK", Canvas.KEY_OK }, { "SOFT1", Canvas.KEY_SOFT_1 }, { "SOFT2", Canvas.KEY_SOFT_2 },
	};

	// 配信元がゲームの画面に重ねるボタンと、押すとフォームに送るタッチの値
	// (REMOVEAD = タイトルの「広告を外す」, SITE = ゲーム中の自社サイト)
	public static readonly Dictionary<string, int> BUTTONS = new Dictionary<string, int>
	{
		{ "REMOVEAD", 0x1e0000 }, { "SITE", 28 << 16 },
	};

	// フォームが1つも残っていない: プログラムは終わった (RemoveAllForms)
	public bool Ended
	{
		get { return FormManager.GetInstance().GetFormsNum() == 0; }
	}

	public void Start()
	{
		// No frame runs here, so the boot form that Main pushes is first updated and drawn by the
		// next command.
		new main.Main();
	}

	// 1フレーム: 更新してから描く
	public void Frame()
	{
		FormManager.GetInstance().Update();
		// Ranges are cleared after Update and before drawing, so once Frame returns, touches_
		// holds only what this draw registered, which Tap and Screen then read.
		GameView.GetInstance().ClearTouchComponent();
		FormManager.GetInstance().DrawAllForms();
	}

	// キーを n フレーム押し続け (押し続けるとリピート)、そのあと1フレーム離す
	public void Key(string name, int n)
	{
		// An unknown name throws. The key stays down for all n frames, and the last frame sees it
		// released; n = 0 gives only that release frame.
		Canvas.GetInstance().SetKeypadState(KEYS[name]);
		for (int i = 0; i < n; i++)
		{
			Frame();
		}
		Canvas.GetInstance().SetKeypadState(0);
		Frame();
	}

	// 前のフレームが登録したタッチ範囲に当てる
	public void Tap(int x, int y)
	{
		GameView view = GameView.GetInstance();
		TouchComponent hit = TouchComponent.HitTest(view.touches_, x, y);
		view.lastTouchX = x;
		view.lastTouchY = y;
		if (hit != null)
		{
			// Set only while the three events are delivered, so CheckFirstTouch is true for the
			// hit range during down, up and click.
			view.firstTouch_ = hit;
			FormManager.GetInstance().OnTouchEvent(new TouchEvent(TouchEvent.TYPE_DOWN, x, y, 0, 0, hit));
			FormManager.GetInstance().OnTouchEvent(new TouchEvent(TouchEvent.TYPE_UP, x, y, 0, 0, hit));
			FormManager.GetInstance().OnTouchEvent(new TouchEvent(TouchEvent.TYPE_CLICK, x, y, 0, 0, hit));
			view.firstTouch_ = null;
		}
		Frame();
	}

	// 開いている名前入力パネルに文字を打ち込む (決定キーで確定)
	public void Type(string text)
	{
		kfw.panel.MainPanel.Type(text);
	}

	// 配信元のボタンを押す: その値のタッチを一番上のフォームへ
	public void Button(string name)
	{
		// This range is not added to touches_. It is a 1x1 range of id 3 whose value, e.g. SITE =
		// 28 << 16 = 0x1C0000, is sent straight out as a click.
		TouchComponent button = new TouchComponent(3, 0, 0, 1, 1, BUTTONS[name], null);
		FormManager.GetInstance().OnTouchEvent(new TouchEvent(TouchEvent.TYPE_CLICK, 0, 0, 0, 0, button));
		Frame();
	}

	// 次のボタンつきダイアログの答え: YES = 最初のボタン, CANCEL = 取消
	public void Answer(string name)
	{
		// Only stored for Dialog, and no frame runs here; any name other than YES means cancel.
		Dialog.answer_ = (name == "YES") ? Dialog.BUTTON_YES : Dialog.BUTTON_CANCEL;
	}

	public void Wait(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Frame();
		}
	}

	// 最後のフレームが描いた文字とタッチ範囲、ソフトキー
	public string Screen()
	{
		StringBuilder sb = new StringBuilder();
		// Output order is the drawn texts, then the touch ranges in registration order, then the
		// soft key labels, one per line.
		foreach (Graphics.Text t in Canvas.GetInstance().GetGraphicsInstance().GetTexts())
		{
			sb.Append(t).Append('\n');
		}
		foreach (TouchComponent c in GameView.GetInstance().touches_)
		{
			sb.Append(c).Append('\n');
		}
		sb.Append("soft: ").Append(Canvas.GetInstance().GetSoftLabelL()).Append(" | ").Append(Canvas.GetInstance().GetSoftLabelR()).Append('\n');
		return sb.ToString();
	}
}
