// 情報: 住民と建物を調べる画面 (10, 11)、追跡、建物の改名、情報メニュー (住民・建物の一覧、城下町と石高の詳細、
// 収支、年間推移、ミニマップ)、転職 (27).
// 町の用意は、始めたばかりの町に長屋 (与作さんが入居) と蕎麦屋を建てる (建物を建てる仕事は建築の受け持ち).
using System.Linq;
using Xunit;
using form;

public class InfoTests
{
	// 新しい町に長屋 (与作さん) と蕎麦屋、castle なら お城も
	private static Runner Town(bool castle = false)
	{
		Runner runner = Start.InTown();
		int x = GameForm.PointX;
		int y = GameForm.PointY;
		// The 長屋 takes resident 1. The 蕎麦屋 (27), three tiles to the other side, is built with no
		// resident. The castle is optional because JobChangeNeedsACastle needs a town without one.
		GameForm.IzyuZyuminIndex = 1;
		GameForm.SimKentiku(38, x + 3, y, 0, 1, 0);
		GameForm.IzyuZyuminIndex = -1;
		GameForm.SimKentiku(27, x - 3, y, 0, 1, 0);
		if (castle)
		{
			GameForm.SimKentiku(26, x, y + 4, 0, 1, 0);
		}
		runner.Wait(2);
		Start.Settle(runner);
		return runner;
	}

	// メニュー → 情報 → item 番目 (町を始めてから最初に開くとき)
	private static void Info(Runner runner, int item)
	{
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN", 3);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "DOWN", item);
		Start.Press(runner, "SELECT");
	}

	// 住民一覧で決定すると家に移動し、そこで決定すると住民情報
	private static void ResidentScreen(Runner runner)
	{
		Info(runner, 0);
		Start.Press(runner, "SELECT");
		// 60 frames let the view travel to the house before SELECT opens the resident screen.
		runner.Wait(60);
		Start.Press(runner, "SELECT");
	}

	[Fact]
	public void ResidentScreenOpensFromTheResidentList()
	{
		Runner runner = Town();
		Info(runner, 0);
		Assert.Contains("与作", runner.Screen());
		Start.Press(runner, "SELECT");
		Assert.Contains("与作\bさんの家に移動", runner.Screen());
		runner.Wait(60);
		Start.Press(runner, "SELECT");

		Assert.Equal(10, GameForm.ModeForm);
		Assert.Equal(0, GameForm.HumanIndex);
		Assert.Contains("住民情報  与作", runner.Screen());
	}

	[Fact]
	public void FollowingAResidentKeepsTheCursorOnThem()
	{
		Runner runner = Town();
		ResidentScreen(runner);
		Start.Press(runner, "SOFT1");
		Assert.Contains("与作\bさんを追跡開始", runner.Screen());
		runner.Wait(30);

		// In follow mode (PointerMode 2) the pointer is tied to the resident's object and sits at
		// its horizontal centre, ObjecX + ObjecWX / 2.
		int o = GameForm.HumanObjec[0];
		Assert.Equal(2, GameForm.PointerMode);
		Assert.Equal(o, GameForm.PointerObjec);
		Assert.Equal(GameForm.ObjecX[o] + GameForm.ObjecWX[o] / 2, GameForm.PointerX);
	}

	// 建物一覧 → 蕎麦屋 → その 1 → 移動して決定 → 建物情報 → 改名
	private static void BuildingScreen(Runner runner)
	{
		Info(runner, 2);
		Assert.Contains("蕎麦屋", runner.Screen());
		// The DOWN count is the index of the first 蕎麦屋 in the list. The two SELECTs then pick the
		// building type and its first building, その 1.
		Start.Press(runner, "DOWN", Enumerable.Range(0, GameForm.ListMax).First(i => GameForm.KentikuName[GameForm.List[i]] == "蕎麦屋"));
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		runner.Wait(60);
		Start.Press(runner, "SELECT");
		Assert.Equal(11, GameForm.ModeForm);
		// SOFT1 on the building screen (11) opens the name panel that Type writes into.
		Start.Press(runner, "SOFT1");
	}

	[Fact]
	public void RenamingABuildingFromItsScreen()
	{
		Runner runner = Town();
		BuildingScreen(runner);
		runner.Type("そば処");
		Start.Press(runner, "SELECT");

		Assert.Equal("そば処", GameForm.BillName[GameForm.BillIndex]);
		Assert.Contains("そば処", runner.Screen());
	}

	[Fact]
	public void CancellingTheNamePanelKeepsTheName()
	{
		Runner runner = Town();
		BuildingScreen(runner);
		runner.Type("そば処");
		Start.Press(runner, "SOFT2");

		// Cancelling keeps the default name その 1 and returns to the building screen. That screen
		// shows the visitors still needed for the next level, KentikuLvUpRaikyaku[k][0] -
		// KentikuRaikyaku[k].
		Assert.Equal("その 1", GameForm.BillName[GameForm.BillIndex]);
		Assert.Equal(11, GameForm.ModeForm);
		int k = GameForm.BillKentiku[GameForm.BillIndex];
		Assert.Contains(") " + (GameForm.KentikuLvUpRaikyaku[k][0] - GameForm.KentikuRaikyaku[k]) + "人", runner.Screen());	// 次のLvまで あと
	}

	[Fact]
	public void TownTopListsRankResidentsAndShops()
	{
		Runner runner = Town();
		Info(runner, 1);
		Assert.Contains("(88,184) 1人", runner.Screen());	// 農民の数
		Assert.Contains("(208,260) 0", runner.Screen());	// 工芸品の数
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		// The second entry opens page 3, the resident list. SOFT2 goes back to the list menu (13),
		// where the entry after it opens page 4 with the buildings.
		Assert.Equal(3, GameForm.FormPageNow);
		Assert.Contains("与作", runner.Screen());
		Start.Press(runner, "SOFT2");
		Assert.Equal(13, GameForm.ModeForm);
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");

		Assert.Equal(4, GameForm.FormPageNow);
		Assert.Equal(2, GameForm.ListMax);	// お城の予定地と蕎麦屋
		Assert.Contains("その 1", runner.Screen());
	}

	[Fact]
	public void KokudakaDetailAddsUpToTheTownKokudaka()
	{
		Runner runner = Town();
		Info(runner, 1);
		Start.Press(runner, "SELECT");

		Assert.Contains("石高の詳細", runner.Screen());
		Assert.True(GameForm.TownKokudaka > 0);
		// The detail lines must add up exactly to TownKokudaka, and the total must be above zero
		// so the check is not empty.
		Assert.Equal(GameForm.TownKokudaka, GameForm.TownListKokudaka.Sum());
	}

	[Fact]
	public void YearlyTrendPagesThroughItsFifteenYearsBothWays()
	{
		Runner runner = Town();
		Info(runner, 1);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		Assert.Equal(32, GameForm.ModeForm);
		Assert.Contains("年間推移", runner.Screen());
		Assert.Contains("現在の総石高", runner.Screen());
		// Each LEFT goes back a year: 去年, 2年前, then 12 more to 14年前. One more LEFT wraps to 現在,
		// and RIGHT from 現在 wraps back to 14年前, making 15 pages in a ring.
		Start.Press(runner, "LEFT");
		Assert.Contains("去年の総石高", runner.Screen());
		Start.Press(runner, "LEFT");
		Assert.Contains("2年前の総石高", runner.Screen());
		Start.Press(runner, "LEFT", 12);
		Assert.Contains("14年前の総石高", runner.Screen());
		Start.Press(runner, "LEFT");
		Assert.Contains("現在の総石高", runner.Screen());
		Start.Press(runner, "RIGHT");

		Assert.Contains("14年前の総石高", runner.Screen());
	}

	[Fact]
	public void IncomeAndExpenseShowsTheMoveInIncome()
	{
		Runner runner = Town();
		Info(runner, 3);

		Assert.Equal(40, GameForm.SyusiList.Sum(p => p[0][0]));	// 入居: 長屋の石高 10 の 4倍
		Assert.Contains("(148,290) 40両", runner.Screen());
		Start.Press(runner, "RIGHT");
		// RIGHT moves to page 2 of the three income pages.
		Assert.Contains("収支情報(月間) 2/3", runner.Screen());
	}

	[Fact]
	public void MiniMapScrollsWithTheKeys()
	{
		Runner runner = Town();
		Info(runner, 4);
		Assert.Equal(16, GameForm.ModeForm);
		Assert.Contains("領地", runner.Screen());
		int x = GameForm.PointerX;
		Start.Press(runner, "RIGHT");
		// One RIGHT moves the mini-map pointer 30 pixels, and SELECT returns to the town screen.
		Assert.Equal(x + 30, GameForm.PointerX);
		Start.Press(runner, "SELECT");

		Assert.Equal(0, GameForm.ModeForm);
	}

	// 住民一覧の 2ページ目 (職業) で決定 → 転職先の 2番目 (職人) → 決定
	private static void ChangeToSecondJob(Runner runner)
	{
		Info(runner, 0);
		// RIGHT switches the resident list to its job page, where SELECT opens the job-change
		// screen (27).
		Start.Press(runner, "RIGHT");
		Start.Press(runner, "SELECT");
		Assert.Equal(27, GameForm.ModeForm);
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
	}

	[Fact]
	public void JobChangeFromTheListPaysTheCost()
	{
		Runner runner = Town(true);
		long shikin = GameForm.Shikin;
		ChangeToSecondJob(runner);

		Assert.Equal(1, GameForm.HumanJobIndex[0]);
		// The fee is JobHiyou[1]. Resident 1, moved in by IzyuZyuminIndex = 1 in Town, gets level
		// 1 in job 1.
		Assert.Equal(shikin - GameForm.JobHiyou[1], GameForm.Shikin);
		Assert.Equal(1, GameForm.ZyuminJobLevel[1][1]);
	}

	[Fact]
	public void JobChangeIsRefusedWhenMoneyIsShort()
	{
		Runner runner = Town(true);
		// Money is exactly one short of the fee. The job and the money must both stay unchanged.
		GameForm.Shikin = GameForm.JobHiyou[1] - 1;
		ChangeToSecondJob(runner);

		Assert.Contains("資金が足りません", runner.Screen());
		Assert.Equal(0, GameForm.HumanJobIndex[0]);
		Assert.Equal(GameForm.JobHiyou[1] - 1, GameForm.Shikin);
	}

	[Fact]
	public void JobChangeNeedsACastle()
	{
		Runner runner = Town();
		ResidentScreen(runner);
		// LEFT moves off the entry selected on opening. Without a castle, SELECT gives the refusal
		// as a talk (mode 14) instead of the job screen.
		Start.Press(runner, "LEFT");
		Start.Press(runner, "SELECT");
		runner.Wait(30);

		Assert.Contains("まだお城がないため", runner.Screen());
		Assert.Equal(14, GameForm.ModeForm);
	}
}
