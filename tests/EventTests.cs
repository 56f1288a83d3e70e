// イベント: おひしょの会話とその褒美、かわら版、町の規模、埋蔵金、石高の節目、ランキング、年度末の年貢、体験版の終わり、エンディング、ハイスコア.
// 1年かかるところは、日付 (と石高) をその手前に置いてから、ゲームのループでイベントまで進める.
using System;
using Xunit;
using form;

public class EventTests
{
	// ModeForm が 0 (町の画面) の間フレームを回す: 時間が進み、イベントが起きると止まる
	private static void RunUntilEvent(Runner runner, int frames = 1000)
	{
		// Steps one frame at a time while the town screen (mode 0) is up, up to the frame limit.
		// The assertion then fails the test if no event came. The two extra frames let the new
		// screen draw before its text is read.
		for (int i = 0; i < frames && GameForm.ModeForm == 0; i++)
		{
			runner.Frame();
		}
		Assert.NotEqual(0, GameForm.ModeForm);
		runner.Wait(2);
	}

	// 会話 (14) を決定キーで最後のページまで読む (最初の決定で文字を出しきり、次で次のページ)
	private static void ReadTalk(Runner runner)
	{
		// The loop also stops once FormManager holds no forms. This happens at the end of the
		// trial, where the forms are closed, and it keeps the loop from pressing into a finished
		// runner.
		for (int i = 0; i < 60 && GameForm.ModeForm == 14 && FormManager.GetInstance().GetFormsNum() > 0; i++)
		{
			Start.Press(runner, "SELECT");
			runner.Wait(2);
		}
	}

	// イベント画面 (25): 文字が出そろってから決定
	private static void CloseEventScreen(Runner runner)
	{
		// Waits 20 frames before each SELECT so the text has finished appearing. It gives up after
		// 20 tries.
		for (int i = 0; i < 20 && GameForm.ModeForm == 25; i++)
		{
			runner.Wait(20);
			Start.Press(runner, "SELECT");
		}
	}

	// 会話のページ: 全部読み終えたときに褒美 (KaiwaNextShikin) が入る
	[Fact]
	public void TalkPaysItsRewardAfterTheLastPage()
	{
		Runner runner = Start.InTown();
		GameForm.Shikin = 250;	// 資金が 300 以下になると週の 70% でおひしょが壺を割る

		RunUntilEvent(runner);
		Assert.Equal(14, GameForm.ModeForm);
		// Each SELECT turns a page. The reward line is on the third page, but the money only
		// changes after the last page (250 + 600 = 850).
		Start.Press(runner, "SELECT");
		Assert.Contains("資金がだいぶ減ってしまいまし", runner.Screen());
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		Assert.Contains("を割ったところ、600両が入っ", runner.Screen());
		Assert.Equal(250, GameForm.Shikin);	// 読み終えるまでは入らない
		ReadTalk(runner);

		Assert.Equal(0, GameForm.ModeForm);
		Assert.Equal(850, GameForm.Shikin);
		Assert.Equal(1, GameForm.EventCall[0]);
	}

	// かわら版: 1年4月3週に創刊号が配られ (15)、決定で紙面 (35)、もう一度決定で町に戻る
	[Fact]
	public void FirstNewsIsHandedOutThenRead()
	{
		Runner runner = Start.InTown();

		// The limit is three weeks of frames. The first news is expected on TimeDay 14, the third
		// week of April in year 1.
		RunUntilEvent(runner, 3 * GameForm.TimeDayWidth);
		Assert.Equal(15, GameForm.ModeForm);
		Assert.Equal(14, GameForm.TimeDay);
		Assert.Contains("最新のかわら版が配られました", runner.Screen());
		Start.Press(runner, "SELECT");
		Assert.Equal(35, GameForm.ModeForm);
		Assert.Contains("かわら版 1/1", runner.Screen());
		Assert.Contains("かわら版 創刊号", runner.Screen());
		Start.Press(runner, "SELECT");

		Assert.Equal(0, GameForm.ModeForm);
		Assert.Equal(1, GameForm.NewsTalk[0]);
	}

	// 石高の節目: 1,000石は知らせだけ、5,000石はおめでとうイベントでボーナスが入る
	[Fact]
	public void KokudakaMilestonePaysItsBonus()
	{
		Runner runner = Start.InTown();
		GameForm.TimeHour = 0;
		GameForm.TownKokudaka = 5000;	// 週末の集計 (CheckTown) の前に 85 時間ごとの判定が2回ある

		RunUntilEvent(runner);
		Assert.Equal(1, GameForm.EventCall[180]);
		Assert.Equal(25, GameForm.ModeForm);
		// Only the text before '|', 総石高が, is searched for in the joined talk lines.
		Assert.Contains("総石高が|5,000石に到達しました!!".Split('|')[0], string.Join("", GameForm.KaiwaLine));
		// The bonus waits in EventNextShikin and only reaches Shikin once the event screen is
		// closed.
		Assert.Equal(1000, GameForm.EventNextShikin);
		long shikin = GameForm.Shikin;
		CloseEventScreen(runner);

		Assert.Equal(0, GameForm.ModeForm);
		Assert.Equal(shikin + 1000, GameForm.Shikin);
		Assert.Equal(1, GameForm.EventCall[181]);
	}

	// ランキング (11月3週): 石高から順位を出し、幕府の褒美金が入る
	[Fact]
	public void RankingRewardsTheTown()
	{
		Runner runner = Start.InTown();
		// Day 42 at hour 150 puts the run just before the November ranking, so it comes within the
		// frame limit of RunUntilEvent.
		GameForm.TimeDay = 42;	// 1年 11月 3週
		GameForm.TimeHour = 150;
		GameForm.TownKokudaka = 20000;

		RunUntilEvent(runner);
		Assert.Equal(14, GameForm.ModeForm);
		ReadTalk(runner);
		Assert.Equal(25, GameForm.ModeForm);
		runner.Wait(20);
		Assert.Contains("全国ランキング 60位でした!!", runner.Screen());
		Assert.Contains("貴重な建物『料亭』", string.Join("", GameForm.KaiwaLine));	// 74位以内: 料亭を 2軒まで建てられる
		long shikin = GameForm.Shikin;
		CloseEventScreen(runner);

		Assert.Equal(60, GameForm.TownRank[0]);
		// The reward is 500 + (100 - rank) * 20. For rank 60 that is 500 + 40 * 20 = 1,300.
		Assert.Equal(shikin + 500 + (100 - 60) * 20, GameForm.Shikin);
		Assert.Equal(0, GameForm.ModeForm);
		int ryotei = GameForm.KentikuPointIndex[79];
		// 料亭 becomes buildable (KentikuEnabled 3) with a limit of two.
		Assert.Equal(3, GameForm.KentikuEnabled[ryotei]);
		Assert.Equal(2, GameForm.KentikuBillMax[ryotei]);
	}

	// 80位以内になると、かわら版 (週の判定) でご褒美の建物 (記念の灯籠) が建てられるようになる
	[Fact]
	public void RankNewsGivesTheCommemorativeBuilding()
	{
		Runner runner = Start.InTown();
		GameForm.TownRank[0] = 60;	// 前提: ランキング 60位
		int reward = GameForm.KentikuPointIndex[139];
		// Runs frame by frame for at most 3000 frames, dismissing any screen with SELECT, until
		// NewsTalk[30] is set. The message may be on the screen or in MessageText, so both are
		// searched.
		for (int i = 0; i < 3000 && GameForm.NewsTalk[30] == 0; i++)
		{
			if (GameForm.ModeForm != 0)
			{
				Start.Press(runner, "SELECT");
			}
			runner.Frame();
		}
		Assert.Equal(3, GameForm.KentikuEnabled[reward]);
		Assert.Contains("記念の灯籠が追加されました!!", runner.Screen() + GameForm.MessageText);
	}

	// ランキング: 5,000石に届かなければ100位の外で、褒美はない
	[Fact]
	public void RankingOutsideTheHundredGivesNothing()
	{
		Runner runner = Start.InTown();
		GameForm.TimeDay = 42;
		GameForm.TimeHour = 150;
		long shikin = GameForm.Shikin;

		RunUntilEvent(runner);
		ReadTalk(runner);
		runner.Wait(20);
		Assert.Contains("ランキング100位に", runner.Screen());
		Assert.Contains("見当たりませんでした…", runner.Screen());
		CloseEventScreen(runner);

		// Rank 101 stands for outside the top hundred, and no money is paid.
		Assert.Equal(101, GameForm.TownRank[0]);
		Assert.Equal(shikin, GameForm.Shikin);
	}

	// 年度末: 2年目の4月1週に年度が締まり (イベント7)、年貢の画面 (29) で納めると資金に入る
	// 年貢は住民ごとに、家の石高と職業Lv (CallHumanKokudaka) に家の種類の割合 (長屋は 40%) を掛けたもの
	[Fact]
	public void YearEndCollectsTheAnnualTax()
	{
		Runner runner = Start.InTown();
		Build(runner, 38, 2);
		int expected = 0;
		// The expected tax is worked out before time runs, per resident, with integer division.
		// For example, a resident whose kokudaka is 95 pays 95 * 40 / 100 = 38. Humans 0 and 1 are
		// the two residents from Build(runner, 38, 2).
		for (int h = 0; h < 2; h++)
		{
			expected += GameForm.CallHumanKokudaka(h) * 40 / 100;
		}
		// Ten hours before the end of day 59, so the next day (60, April week 1 of year 2) starts
		// within the frame limit.
		GameForm.TimeDay = 59;	// 1年 3月 4週の終わり
		GameForm.TimeHour = GameForm.TimeDayWidth - 10;

		RunUntilEvent(runner);
		Assert.Equal(60, GameForm.TimeDay);
		Assert.Contains("今年度も無事に終了しました!!", string.Join("", GameForm.KaiwaLine));
		ReadTalk(runner);
		Assert.Equal(29, GameForm.ModeForm);
		Assert.Contains("年貢収入", runner.Screen());
		Assert.Contains("(28,285) 2人", runner.Screen());	// 住民の数
		// Closing the year copies the town kokudaka into TownKakoKokudaka[0].
		Assert.Equal(GameForm.TownKokudaka, GameForm.TownKakoKokudaka[0]);
		long shikin = GameForm.Shikin;
		long nengu = GameForm.NenguTotal;
		Assert.True(expected > 0);
		Assert.Equal(expected, nengu);

		Start.Press(runner, "SOFT2");	// 納める
		Assert.Equal(shikin + nengu, GameForm.Shikin);
		Assert.Equal(14, GameForm.ModeForm);
		Assert.Contains("合計 " + MyFormBase.YEN(nengu) + "の年貢収入", string.Join("", GameForm.KaiwaLine));
		ReadTalk(runner);
		Assert.Equal(32, GameForm.ModeForm);	// そのあと1年の推移
		Assert.Contains("年間推移", runner.Screen());
	}

	// 体験版の終わり (TaikenEnd): おひしょのあいさつのあと、フォームを閉じて正式版のページを開く
	[Fact]
	public void TrialEndsWithTheFullVersionPage()
	{
		Runner runner = Start.InTown();
		GameForm.TimeDay = GameForm.TaikenEnd;
		// Starts 80% of the way through the TaikenEnd day, so the trial-end talk comes within the
		// frame limit.
		GameForm.TimeHour = GameForm.TimeDayWidth * 80 / 100;

		RunUntilEvent(runner);
		Assert.Contains("ここでLite版は終了となります。", string.Join("", GameForm.KaiwaLine));
		// Standard output is captured because opening the store page is checked as printed text.
		// It is restored in finally.
		System.IO.TextWriter stdout = Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		Console.SetOut(output);
		try
		{
			ReadTalk(runner);
		}
		finally
		{
			Console.SetOut(stdout);
		}

		Assert.True(runner.Ended);
		Assert.Contains("OpenBrowser: market://details?id=jp.bririlin.ooedo\n", output.ToString());
	}

	// エンディング: 15年が過ぎた4月1週 (イベント11)、クリアポイントの2ページ (30) のあとクリアの記録が残る
	[Fact]
	public void EndingCountsClearPointsAndKeepsTheRecord()
	{
		Runner runner = Start.InTown();
		// A year is 48 weeks (12 months of 4), and week 12 is April week 1 of year 1, as days 14
		// and 60 show elsewhere. So GameEndYear * 48 + 12 is April week 1 after GameEndYear full
		// years.
		GameForm.TimeDay = GameForm.GameEndYear * 48 + 12;	// 16年 4月 1週
		GameForm.TimeHour = 1;

		RunUntilEvent(runner);
		ReadTalk(runner);
		Assert.Equal(30, GameForm.ModeForm);
		// Reaching the ending sets system save ints[11] to 1 before the points pages are read.
		Assert.Equal(1, main.AppData.GetInstance().sysSave_.ints[11]);
		runner.Wait(50);
		Assert.Contains("ｸﾘｱﾎﾟｲﾝﾄ計算 その1", runner.Screen());
		Assert.Contains("最終資金 2,000両", runner.Screen());
		Start.Press(runner, "SELECT");
		runner.Wait(50);
		Assert.Contains("ｸﾘｱﾎﾟｲﾝﾄ計算 その2", runner.Screen());
		int total = GameForm.ClearPointTotal;
		// The total shown must equal the plain sum of the ClearPoint entries.
		Assert.Equal(total, Sum(GameForm.ClearPoint));
		Assert.Contains(MyFormBase.YENP(total) + "点", runner.Screen());
		Start.Press(runner, "SELECT");

		Assert.Equal(1, GameForm.GameClear);
		// Record slot 0 keeps the clear total and the town name.
		Assert.Equal(total, GameForm.KirokuSuzi[0]);
		Assert.Equal(GameForm.TownName, GameForm.KirokuName[0]);
		Assert.Equal(1, GameForm.MapFieldToro[GameForm.MapFieldIndex]);	// 12万点未満は銅
		Assert.Contains("クリアポイントのハイスコアが", string.Join("", GameForm.KaiwaLine));
		ReadTalk(runner);
		Assert.Equal(0, GameForm.ModeForm);
	}

	// ハイスコア (91): 正式版ではシステムメニューから開き、いまの資金が最高資金になる
	[Fact]
	public void HighScoreScreenFromTheSystemMenu()
	{
		Runner runner = Start.InTown();
		bririlin.common.cfg.Config.TRIAL_VERSION = false;	// 正式版

		OpenSystemHighScore(runner);

		Assert.Equal(91, GameForm.ModeForm);
		// Opening the high-score screen copies the current money into KirokuSuzi[1]. Page 2 then
		// shows it as the best money.
		Assert.Equal(GameForm.Shikin, GameForm.KirokuSuzi[1]);
		Assert.Contains("ハイスコア 1/2", runner.Screen());
		Assert.Contains("記録がありません", runner.Screen());
		Start.Press(runner, "RIGHT");
		Assert.Contains("15年までの最高資金", runner.Screen());
		Assert.Contains("2,000両", runner.Screen());
		Start.Press(runner, "SOFT2");
		Assert.Equal(0, GameForm.ModeForm);
	}

	// 町の規模 (イベント 8,0): 家に住む住民が5人になると、週のかわら版の判定で村から宿場町に上がる
	[Fact]
	public void FiveResidentsRaiseTheTownStar()
	{
		Runner runner = Start.InTown();
		Build(runner, 38, 5);	// 長屋 5軒 (それぞれに入居者)
		Assert.Equal(1, GameForm.TownStar);

		// With five occupied houses, the first event expected is the event screen (25) announcing
		// the new town size.
		RunUntilEvent(runner);
		Assert.Equal(25, GameForm.ModeForm);
		runner.Wait(20);
		Assert.Contains("『宿場町』になりました!!", runner.Screen());
		CloseEventScreen(runner);

		Assert.Equal(2, GameForm.TownStar);
		Assert.Contains("町の規模が拡大すれば研究できるお店が出現", string.Join("", GameForm.KaiwaLine));
	}

	// 家の住民が4人では上がらない
	[Fact]
	public void FourResidentsKeepTheVillage()
	{
		Runner runner = Start.InTown();
		Build(runner, 38, 4);

		RunUntilEvent(runner, 3 * GameForm.TimeDayWidth);	// 3週目のかわら版 (創刊号) まで何も起きない
		Assert.Equal(14, GameForm.TimeDay);
		Assert.Equal(15, GameForm.ModeForm);
		Assert.Equal(1, GameForm.TownStar);
	}

	// 埋蔵金 (イベント 8,3): 出来上がった畑 (49) が4つあれば、週の判定の 1/2 で畑からツボ (250両)
	[Fact]
	public void FourFieldsTurnUpTheTreasure()
	{
		Runner runner = Start.InTown();
		Build(runner, 49, 4);	// 畑 4つ

		// The treasure comes on only half of the weekly checks, so up to 40 events are run. Any
		// other event is cleared with Settle before the next try.
		for (int week = 0; week < 40 && GameForm.EventCall[22] == 0; week++)
		{
			RunUntilEvent(runner);
			if (GameForm.EventCall[22] == 0)
			{
				Start.Settle(runner);
			}
		}
		Assert.Equal(1, GameForm.EventCall[22]);
		Assert.Equal(25, GameForm.ModeForm);
		runner.Wait(20);
		Assert.Contains("古いツボが発見されました!!", runner.Screen());
		Assert.Equal(250, GameForm.EventNextShikin);
		long shikin = GameForm.Shikin;
		CloseEventScreen(runner);

		Assert.Equal(shikin + 250, GameForm.Shikin);
		Assert.Equal(0, GameForm.ModeForm);
	}

	// 建物 point を n 個、お城の予定地の上の段に出来上がった形で建て (ゲームの SimKentiku)、入居などの知らせを閉じる
	private static void Build(Runner runner, int point, int n)
	{
		int x = GameForm.PointX;
		// Buildings go in the row three above the cursor, on every other column centred on it.
		// With n = 4, the x values are x-4, x-2, x and x+2.
		int y = GameForm.PointY - 3;
		for (int i = 0; i < n; i++)
		{
			GameForm.IzyuZyuminIndex = point == 38 ? 1 + i : -1;	// 長屋には与作、お花 ... (農民)
			// A negative result from SimKentiku fails the setup at once.
			Assert.True(GameForm.SimKentiku(point, x - n + 2 * i, y, 0, 1, 0) >= 0);
		}
		GameForm.IzyuZyuminIndex = -1;
		runner.Wait(2);
		Start.Settle(runner);
	}

	// メニュー → ｼｽﾃﾑ → ハイスコア
	private static void OpenSystemHighScore(Runner runner)
	{
		Start.Press(runner, "SOFT2");
		// Four DOWN presses reach the system menu (mode 6), and three more inside it reach the
		// high scores.
		Start.Press(runner, "DOWN", 4);
		Start.Press(runner, "SELECT");
		Assert.Equal(6, GameForm.ModeForm);
		Start.Press(runner, "DOWN", 3);
		Start.Press(runner, "SELECT");
	}

	private static int Sum(int[] values)
	{
		int sum = 0;
		foreach (int v in values)
		{
			sum += v;
		}
		return sum;
	}
}
