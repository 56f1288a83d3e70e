// システム: ｼｽﾃﾑメニュー (セーブ・設定変更・遊び方・ゲーム終了)、タイトルのセーブスロット、デバッグ画面.
using System;
using System.Linq;
using Xunit;
using form;

/// <summary>
/// Walks the system menu, the title's save slots, the purchase and site buttons, and the debug
/// window with key presses, checking ModeForm, the drawn text and the save arrays. SystemMenu opens
/// the system menu from the town. SaveSlotMenu saves, reboots and reaches the slot menu of the
/// saved slot. DebugItem opens the debug window. Tests that read console output swap Console.Out
/// inside try/finally, so the redirect is undone even if a step throws.
/// </summary>
public class SystemTests
{
	// 町で: メニュー → ｼｽﾃﾑ → 上から n 番目 (0 セーブ 1 設定変更 2 遊び方 3 ハイスコア 4 ｹﾞｰﾑ終了)
	private static void SystemMenu(Runner runner, int item)
	{
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN", 4);
		Start.Press(runner, "SELECT");
		// Four DOWN presses from the top of the menu reach the system entry, which is ModeForm 6.
		Assert.Equal(6, GameForm.ModeForm);
		Start.Press(runner, "DOWN", item);
		Start.Press(runner, "SELECT");
	}

	[Fact]
	public void SettingsChangeAndAreKeptInTheSystemSave()
	{
		Runner runner = Start.InTown();
		main.AppData apdat = main.AppData.GetInstance();
		int bgm = apdat.sysSave_.ints[2];
		int se = apdat.sysSave_.ints[3];
		int quality = apdat.save_.ints[3];
		SystemMenu(runner, 1);
		Assert.Equal(9, GameForm.ModeForm);
		Assert.Contains("設定変更", runner.Screen());
		Start.Press(runner, "RIGHT");		// 画面: 描画優先 → 速度優先
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "RIGHT");		// BGM +1
		Start.Press(runner, "DOWN");
		Start.Press(runner, "LEFT");		// 効果音 -1
		// Quality takes values 0 and 1, so one RIGHT press flips it: 0 becomes 1 and 1 becomes 0.
		Assert.Equal(1 - quality, apdat.save_.ints[3]);
		Assert.Equal(bgm + 1, apdat.sysSave_.ints[2]);
		Assert.Equal(se - 1, apdat.sysSave_.ints[3]);
		Start.Press(runner, "SOFT2");
		Assert.Equal(0, GameForm.ModeForm);

		// 次の起動でも同じ
		runner = Start.Again();
		Start.Until(runner, () => FormManager.GetInstance().GetTopForm() is TitleForm);
		Assert.Equal(bgm + 1, main.AppData.GetInstance().sysSave_.ints[2]);
		Assert.Equal(se - 1, main.AppData.GetInstance().sysSave_.ints[3]);
	}

	[Fact]
	public void UpAndSelectAtOnceOnTheMenusTopOpensTheSystemMenu()
	{
		Runner runner = Start.InTown();
		Start.Press(runner, "SOFT2");
		Assert.Equal(0, GameForm.MenuSubY);

		// Both key bits are set for a single frame, so the UP and the OK are handled together.
		bririlin.unity.ui.Canvas.GetInstance().SetKeypadState(bririlin.unity.ui.Canvas.KEY_UP | bririlin.unity.ui.Canvas.KEY_OK);
		runner.Frame();

		Assert.Equal(4, GameForm.MenuSubY);	// 一番上から上へ回って最後の「ｼｽﾃﾑ」
		Assert.Equal(6, GameForm.ModeForm);
	}

	[Fact]
	public void HowToPlayTurnsItsPages()
	{
		Runner runner = Start.InTown();
		SystemMenu(runner, 2);
		Assert.Equal(7, GameForm.ModeForm);
		Assert.Contains("遊び方 1/25", runner.Screen());
		Start.Press(runner, "RIGHT");
		Assert.Contains("遊び方 2/25", runner.Screen());
		// From page 2, two LEFT presses go to page 1 and then wrap around to page 25.
		Start.Press(runner, "LEFT", 2);
		Assert.Contains("遊び方 25/25", runner.Screen());
		Assert.Contains("このゲームについて", runner.Screen());
		Start.Press(runner, "SOFT2");
		Assert.Equal(0, GameForm.ModeForm);
	}

	[Fact]
	public void QuitRemovesEveryForm()
	{
		Runner runner = Start.InTown();
		SystemMenu(runner, 4);
		Assert.Equal(15, GameForm.ModeForm);
		Assert.Contains("ゲームを終了します", runner.Screen());
		Start.Press(runner, "LEFT");		// いいえ → はい
		Start.Press(runner, "SELECT");
		Assert.True(runner.Ended);
	}

	[Fact]
	public void QuitAnsweredNoStaysInTown()
	{
		Runner runner = Start.InTown();
		SystemMenu(runner, 4);
		Start.Press(runner, "SELECT");		// いいえ
		Assert.Equal(0, GameForm.ModeForm);
		// The last form in the manager must still be the game form, so nothing was removed.
		Assert.Same(main.AppData.GetInstance().frmGame_, FormManager.GetInstance().GetForm(FormManager.GetInstance().GetFormsNum() - 1));
	}

	[Fact]
	public void HiScoreIsForTheFullVersionOnly()
	{
		Runner runner = Start.InTown();
		SystemMenu(runner, 3);
		// The first SELECT shows the whole conversation at once rather than closing it.
		Start.Press(runner, "SELECT");		// 会話を全部出す
		Assert.Equal(14, GameForm.ModeForm);
		Assert.Contains("正式版でご利用いただけます", string.Concat(GameForm.KaiwaLine));
	}

	[Fact]
	public void SpeedAndRotationStayLockedInTheLiteEditionBeforeAClear()
	{
		Runner runner = Start.InTown();
		main.AppData apdat = main.AppData.GetInstance();
		int speed = apdat.save_.ints[1];
		int rotation = apdat.sysSave_.ints[12];
		SystemMenu(runner, 1);
		Start.Press(runner, "DOWN");
		Start.Press(runner, "RIGHT");		// ｽﾋﾟｰﾄﾞ: ｸﾘｱ前は変わらない
		Assert.Contains("ｹﾞｰﾑをｸﾘｱすると変更できます", runner.Screen());
		Start.Press(runner, "DOWN", 3);
		Start.Press(runner, "RIGHT");		// 画面回転: Lite版は変わらない
		// Both values must be unchanged after the RIGHT presses on the locked rows.
		Assert.Equal(speed, apdat.save_.ints[1]);
		Assert.Equal(rotation, apdat.sysSave_.ints[12]);
	}

	// 町をセーブしてから起動しなおし、タイトル → スタート → セーブのあるスロットを選ぶ (セーブスロットのメニュー)
	private static Runner SaveSlotMenu()
	{
		Runner runner = Start.InTown();
		SystemMenu(runner, 0);
		// This SELECT confirms the save before the reboot.
		Start.Press(runner, "SELECT");
		runner = Start.Again();
		Start.Until(runner, () => FormManager.GetInstance().GetTopForm() is TitleForm);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		return runner;
	}

	[Fact]
	public void SaveSlotStartOverAsksThenOpensTheNewGame()
	{
		Runner runner = SaveSlotMenu();
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		Assert.Contains("今のセーブデータに", runner.Screen());
		Start.Press(runner, "LEFT");		// いいえ → はい
		Start.Press(runner, "SELECT");
		runner.Wait(2);
		// Answering yes ends on ModeForm 31, the new game screen.
		Assert.Equal(31, GameForm.ModeForm);
	}

	[Fact]
	public void SaveSlotDeleteEmptiesTheSlot()
	{
		Runner runner = SaveSlotMenu();
		main.AppData apdat = main.AppData.GetInstance();
		int slot = apdat.sysSave_.ints[main.AppData.SYSSAVEI_CURRENT_SAVE];
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "SELECT");
		Assert.Contains("消えてしまいます", runner.Screen());
		Start.Press(runner, "LEFT");		// いいえ → はい
		Start.Press(runner, "SELECT");
		runner.Wait(2);
		// -1 in the slot's date entry, found at SAVE1_DATE + slot, marks the slot as empty.
		Assert.Equal(-1, apdat.sysSave_.ints[main.AppData.SYSSAVEI_SAVE1_DATE + slot]);
		Assert.Contains("空きスロット", runner.Screen());
	}

	[Fact]
	public void SaveSlotDeleteAnsweredNoKeepsTheSave()
	{
		Runner runner = SaveSlotMenu();
		main.AppData apdat = main.AppData.GetInstance();
		int slot = apdat.sysSave_.ints[main.AppData.SYSSAVEI_CURRENT_SAVE];
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");		// いいえ
		Assert.IsType<SubForm>(FormManager.GetInstance().GetTopForm());
		Start.Press(runner, "SOFT2");
		runner.Wait(2);
		// 10401 is year 1, month 4, week 1: InTown saved without a week passing, and the answer no
		// kept that date.
		Assert.Equal(10401, apdat.sysSave_.ints[main.AppData.SYSSAVEI_SAVE1_DATE + slot]);
		Assert.Contains("大江戸", runner.Screen());
	}

	// タイトルの「広告を外す」: サインインして価格を見せ、「前往购买」で注文する (注文はいつも失敗する)
	[Fact]
	public void RemoveAdsPurchaseFailsAndEndsOnTheFailureDialog()
	{
		Runner runner = Start.AtTitle();
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.IO.TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			runner.Answer("YES");
			runner.Button("REMOVEAD");
			runner.Wait(5);
		}
		finally
		{
			Console.SetOut(console);
		}
		// The captured console lines starting with "Dialog: " must be exactly two, the price
		// dialog and then the failure dialog.
		string[] dialogs = log.ToString().Split('\n').Where(l => l.StartsWith("Dialog: ")).ToArray();
		Assert.Equal(2, dialogs.Length);
		Assert.StartsWith("Dialog: 付费解锁广告: 只需6.00元", dialogs[0]);
		Assert.StartsWith("Dialog: 购买失败: 购买失败，请重新购买", dialogs[1]);
		// After the failed order, the purchase and ad flags and the system-save ad entry keep
		// their values.
		Assert.Equal(0, GameDefines.ISGONEXT);
		Assert.False(GameDefines.PaySuccess_removeAD);
		Assert.True(GameDefines.ADMOB_ENABLE);
		Assert.Equal(0, main.AppData.GetInstance().sysSave_.ints[main.AppData.SYSSAVEI_CLOSEAD]);
	}

	// ゲーム中の自社サイトのボタン (メニューの上で): 自社サイトを開く
	[Fact]
	public void OwnSiteButtonOpensTheSite()
	{
		Runner runner = Start.InTown();
		Start.Press(runner, "SOFT2");
		System.IO.StringWriter log = new System.IO.StringWriter();
		System.IO.TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			runner.Button("SITE");
		}
		finally
		{
			Console.SetOut(console);
		}
		// The site address must appear in the captured output followed by a newline.
		Assert.Contains(GameDefines.ButtonsURL_SeltSite + "\n", log.ToString());
	}

	// デバッグウィンドウ (キー 0) を開き、カーソルを key で n 行動かして選ぶ (2 枚目の行は 11 から)
	private static void DebugItem(Runner runner, string key, int n)
	{
		Start.Press(runner, "0");
		// Key 0 opens the debug window as ModeForm 99.
		Assert.Equal(99, GameForm.ModeForm);
		Assert.Contains("ﾃﾞﾊﾞｯｸﾞｳｨﾝﾄﾞｳ", runner.Screen());
		Start.Press(runner, key, n);
		Start.Press(runner, "SELECT");
	}

	[Fact]
	public void DebugWindowOpensTheResidentSpriteAndTravellerChecks()
	{
		Runner runner = Start.InTown();
		// DEBUG is turned off again in finally, so later tests see it off even after a failure
		// here.
		bririlin.common.cfg.Config.DEBUG = true;
		try
		{
			// 住民の確認 (97): 左右で住民を送る
			DebugItem(runner, "DOWN", 10);
			Assert.Equal(97, GameForm.ModeForm);
			Assert.Contains("住民の確認 1/" + GameForm.ZyuminMax, runner.Screen());
			Start.Press(runner, "RIGHT");
			Assert.Contains("住民の確認 2/" + GameForm.ZyuminMax, runner.Screen());
			Start.Press(runner, "SOFT2");
			Assert.Equal(0, GameForm.ModeForm);

			// 人の絵の確認 (98)
			DebugItem(runner, "UP", 1);
			Assert.Equal(98, GameForm.ModeForm);
			Assert.Contains("ﾃﾞﾊﾞｯｸﾞ 人の絵の確認", runner.Screen());
			Start.Press(runner, "SOFT2");
			Assert.Equal(0, GameForm.ModeForm);

			// 旅行者の確認 (96): 2 枚目の 2 行目
			DebugItem(runner, "DOWN", 12);
			Assert.Equal(96, GameForm.ModeForm);
			Assert.Contains("旅行者の確認 1/11", runner.Screen());
			Start.Press(runner, "SOFT2");
			Assert.Equal(0, GameForm.ModeForm);
		}
		finally
		{
			bririlin.common.cfg.Config.DEBUG = false;
		}
	}
}
