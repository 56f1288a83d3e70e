// 建築: メニューの「建築」から建物を選んでカーソルの場所に建て、道・池・土地・破壊はその費用を払う.
using System;
using System.Linq;
using Xunit;
using form;

public class BuildTests
{
	// おひしょの会話を読み終える
	private static void EndTalk(Runner runner)
	{
		// Presses SELECT while the talk mode 14 is up, waiting 10 frames after each press, for at
		// most 30 presses. If no talk is showing, it returns at once without pressing anything.
		for (int i = 0; i < 30 && GameForm.ModeForm == 14; i++)
		{
			Start.Press(runner, "SELECT");
			runner.Wait(10);
		}
	}

	// メニュー → 建築 → 建築メニュー (ModeForm 1) で name のタブ (環境・生活・施設) を押し、name の枠へ動く
	private static void BuildMenu(Runner runner, string name)
	{
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "SELECT");
		EndTalk(runner);
		Assert.Equal(1, GameForm.ModeForm);
		runner.Wait(1);
		Start.BuildTab(runner, name);
		// The list is laid out two items per row, so index t becomes t / 2 DOWN presses and t % 2
		// RIGHT presses. For example, t = 3 gives one DOWN and one RIGHT, the right cell of the
		// second row, which is the (1, 1) status that TappingTheScrollBarKeepsTheChosenBuilding
		// expects for 長屋. Single throws unless the name occurs exactly once among the first
		// ListMax entries.
		int t = Enumerable.Range(0, GameForm.ListMax).Single(i => GameForm.KentikuName[GameForm.List[i]] == name);
		Start.Press(runner, "DOWN", t / 2);
		Start.Press(runner, "RIGHT", t % 2);
	}

	// 建築メニューで name を選び、カーソルを (x, y) へ動かす
	private static void Pick(Runner runner, string name, int x, int y)
	{
		BuildMenu(runner, name);
		Start.Press(runner, "SELECT");
		EndTalk(runner);
		// PointerMode 1 confirms that the chosen item is now attached to the cursor before the
		// cursor is moved.
		Assert.Equal(1, GameForm.PointerMode);
		MoveTo(runner, x, y);
	}

	// カーソルキーで (x, y) のマスへ (高い土地ほどカーソルは上: 1段 15 のうち 10 だけ上げて、マスの中に入れる)
	private static void MoveTo(Runner runner, int x, int y)
	{
		// Tiles are laid out as a diamond: each step in x moves 30 right and 15 down, and each
		// step in y moves 30 left and 15 down. For (10, 10) at height 0: px = 300 - 300 + 30 = 30
		// and py = 150 + 150 + 15 = 315. At height 20 (one level), py is 315 - 10 = 305. Integer
		// division means slope heights 1 to 4 do not shift the target.
		int px = x * 30 - y * 30 + 30;
		int py = x * 15 + y * 15 + 15 - GameForm.MapTakasa[x][y] / 20 * 10;
		// X is settled before Y, each within 2 pixels and at most 300 presses. The final assertion
		// checks the tile the game reports, not the pixels, so a near miss onto a neighbouring
		// tile still fails.
		for (int i = 0; i < 300 && Math.Abs(GameForm.PointerX - px) > 2; i++)
		{
			Start.Press(runner, GameForm.PointerX < px ? "RIGHT" : "LEFT");
		}
		for (int i = 0; i < 300 && Math.Abs(GameForm.PointerY - py) > 2; i++)
		{
			Start.Press(runner, GameForm.PointerY < py ? "DOWN" : "UP");
		}
		Assert.Equal((x, y), (GameForm.PointX, GameForm.PointY));
	}

	// 時間を進める (入居などの知らせは SELECT で閉じる)
	private static void Pass(Runner runner, Func<bool> done)
	{
		// Any screen other than the town (mode 0) is dismissed with SELECT. Each round waits 10
		// frames, up to 100 rounds. The closing assertion makes a timeout fail the test instead of
		// passing silently.
		for (int i = 0; i < 100 && !done(); i++)
		{
			if (GameForm.ModeForm != 0)
			{
				Start.Press(runner, "SELECT");
			}
			runner.Wait(10);
		}
		Assert.True(done());
	}

	private static int BillAt(int x, int y)
	{
		// Only a tile whose MapIndex is 3 is read as a building, and its MapData holds the
		// building number. Any other tile gives -1.
		return GameForm.MapIndex[x][y] == 3 ? GameForm.MapData[x][y] : -1;
	}

	// 画面の「費用 N両」「計 N両」の N
	private static int Cost(Runner runner, string label)
	{
		// Takes the one screen line that holds the label followed by a space, keeps the text after
		// it, and strips 両 and thousands commas. For example, "計 1,200両" gives 1200. Single throws
		// if no line, or more than one line, matches.
		string line = runner.Screen().Split('\n').Single(l => l.Contains(label + " "));
		return int.Parse(line.Substring(line.IndexOf(label + " ") + label.Length + 1).Replace("両", "").Replace(",", ""));
	}

	[Fact]
	public void BuildingStandsAfterItsConstruction()
	{
		Runner runner = Start.InTown();
		long shikin = GameForm.Shikin;
		Pick(runner, "長屋", 10, 10);
		int cost = Cost(runner, "計");

		Start.Press(runner, "SELECT");

		int bill = BillAt(10, 10);
		Assert.Equal("長屋", GameForm.KentikuName[GameForm.BillKentiku[bill]]);
		Assert.Equal(100, cost);
		Assert.Equal(shikin - cost, GameForm.Shikin);
		Assert.Equal(3, GameForm.BillKouzi[bill]);	// 工事中
		// After placing, the test waits until the game is back on the town screen before leaving
		// build mode.
		Pass(runner, () => GameForm.ModeForm == 0);
		Start.Press(runner, "SOFT2");	// 中止: 建築モードを出ると時間が進む
		Pass(runner, () => GameForm.BillKouzi[bill] == 0);
		Assert.Equal(1, GameForm.BillEnabled[bill]);
		Assert.Equal(1, GameForm.ObjecSyurui[GameForm.BillObjec[bill]]);	// 完成した建物
	}

	[Fact]
	public void BuildMenuShowsTheBuildingsInfo()
	{
		Runner runner = Start.InTown();
		BuildMenu(runner, "蕎麦屋");

		Start.Press(runner, "SOFT1");	// 説明

		// SOFT1 on the build menu opens the info screen (mode 34) for the highlighted building, so
		// KentikuIndex must name the same building the cursor was moved to.
		Assert.Equal(34, GameForm.ModeForm);
		Assert.Equal("蕎麦屋", GameForm.KentikuName[GameForm.KentikuIndex]);
		Assert.Contains("蕎麦屋", runner.Screen());
	}

	[Fact]
	public void TappingTheScrollBarKeepsTheChosenBuilding()
	{
		Runner runner = Start.InTown();
		BuildMenu(runner, "長屋");	// 2段目の右
		Assert.Equal((1, 1), (GameForm.StatusX, GameForm.StatusY));

		// Touch id 14 is tapped at its centre. The status cell must still be (1, 1) afterwards, so
		// the tap must not change the selection.
		bririlin.unity.surface.TouchComponent bar = surface.GameView.GetInstance().touches_.Single(t => t.id == 14);
		runner.Tap(bar.x + bar.width / 2, bar.y + bar.height / 2);

		Assert.Equal((1, 1), (GameForm.StatusX, GameForm.StatusY));
		Assert.Contains("長屋", runner.Screen());
	}

	[Fact]
	public void BuildingOnAnOccupiedTileIsRefused()
	{
		Runner runner = Start.InTown();
		Pick(runner, "長屋", 10, 10);
		Start.Press(runner, "SELECT");
		Pass(runner, () => GameForm.ModeForm == 0);
		long shikin = GameForm.Shikin;
		int bill = BillAt(10, 10);

		// Build mode is still active here, so this second SELECT tries to place another 長屋 on the
		// same tile. It must leave both the money and the building unchanged.
		Start.Press(runner, "SELECT");

		Assert.Equal(shikin, GameForm.Shikin);
		Assert.Equal(bill, BillAt(10, 10));
		Assert.Equal("下に障害物があります", GameForm.MessageText);
	}

	[Fact]
	public void RoadIsLaidInTwoStepsAndDemolishedByDrag()
	{
		Runner runner = Start.InTown();
		long shikin = GameForm.Shikin;
		Pick(runner, "道", 10, 10);
		Start.Press(runner, "SELECT");	// ここから
		MoveTo(runner, 10, 13);
		int cost = Cost(runner, "費用");
		Start.Press(runner, "SELECT");	// ここまで

		// From (10,10) to (10,13) inclusive is four tiles, at 20 each, giving 80.
		Assert.Equal(4 * 20, cost);
		Assert.Equal(shikin - cost, GameForm.Shikin);
		Assert.All(new[] { 10, 11, 12, 13 }, y => Assert.Equal(1, GameForm.MapIndex[10][y]));
		Assert.Equal(60, GameForm.MapData[10][10]);	// 町の道 (121) の絵

		// SOFT2 leaves road mode so that the next Pick starts again from the menu.
		Start.Press(runner, "SOFT2");
		shikin = GameForm.Shikin;
		Pick(runner, "破壊", 10, 10);
		Start.Press(runner, "SELECT");
		MoveTo(runner, 10, 12);
		cost = Cost(runner, "費用");
		Start.Press(runner, "SELECT");

		// Demolishing from (10,10) to (10,12) covers three tiles at 5 each, giving 15. Tile
		// (10,13) is outside the drag and must stay road.
		Assert.Equal(3 * 5, cost);
		Assert.Equal(shikin - cost, GameForm.Shikin);
		Assert.All(new[] { 10, 11, 12 }, y => Assert.Equal(0, GameForm.MapIndex[10][y]));
		Assert.Equal(1, GameForm.MapIndex[10][13]);
	}

	// 建物は1マスで壊せる (田んぼなどの耕地も。壊せないのはお城と予定地)
	[Fact]
	public void BuildingIsDemolishedByItsTile()
	{
		Runner runner = Start.InTown();
		Pick(runner, "田んぼ", 10, 10);
		Start.Press(runner, "SELECT");
		Pass(runner, () => GameForm.ModeForm == 0);
		Start.Press(runner, "SOFT2");
		int bill = BillAt(10, 10);
		long shikin = GameForm.Shikin;

		Pick(runner, "破壊", 10, 10);
		int cost = Cost(runner, "費用");
		Start.Press(runner, "SELECT");

		Assert.Equal(0, GameForm.BillEnabled[bill]);
		Assert.NotEqual(3, GameForm.MapIndex[10][10]);
		Assert.Equal(shikin - cost, GameForm.Shikin);
	}

	[Fact]
	public void CastleSiteCannotBeDemolished()
	{
		Runner runner = Start.InTown();
		// The castle site is taken as the single enabled building whose KentikuMode is 9. Single
		// fails if there is none, or more than one.
		int castle = Enumerable.Range(0, GameForm.BillMax).Single(i => GameForm.BillEnabled[i] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[i]] == 9);
		long shikin = GameForm.Shikin;

		Pick(runner, "破壊", GameForm.BillPointX[castle], GameForm.BillPointY[castle]);
		Start.Press(runner, "SELECT");

		Assert.Equal(1, GameForm.BillEnabled[castle]);
		Assert.Equal(shikin, GameForm.Shikin);
		Assert.EndsWith("は破壊できません", GameForm.MessageText);
	}

	[Fact]
	public void PondIsDugAndCharged()
	{
		Runner runner = Start.InTown();
		long shikin = GameForm.Shikin;
		Pick(runner, "池", 12, 12);

		Start.Press(runner, "SELECT");

		// Digging turns the tile into MapIndex 2 for a fixed price of 20, read from money rather
		// than from a cost line on the screen.
		Assert.Equal(2, GameForm.MapIndex[12][12]);
		Assert.Equal(shikin - 20, GameForm.Shikin);
	}

	[Fact]
	public void LandIsRaisedAndLoweredForItsCost()
	{
		Runner runner = Start.InTown();
		long shikin = GameForm.Shikin;
		Pick(runner, "土地上昇", 12, 12);
		int cost = Cost(runner, "計");

		Start.Press(runner, "SELECT");

		Assert.Equal(100, cost);
		Assert.Equal(shikin - cost, GameForm.Shikin);
		Assert.Equal(20, GameForm.MapTakasa[12][12]);	// 1段
		Assert.Equal(1, GameForm.MapTakasa[12][13]);	// 上下左右は上る坂
		Assert.Equal(2, GameForm.MapTakasa[13][12]);
		Assert.Equal(3, GameForm.MapTakasa[12][11]);
		Assert.Equal(4, GameForm.MapTakasa[11][12]);

		Start.Press(runner, "SOFT2");
		Pick(runner, "土地下降", 12, 12);
		Start.Press(runner, "SELECT");

		// Lowering costs the same as raising, so the money is down by 2 * cost. The centre tile
		// and all four slopes must return to height 0.
		Assert.Equal(shikin - 2 * cost, GameForm.Shikin);
		Assert.All(new[] { GameForm.MapTakasa[12][12], GameForm.MapTakasa[12][13], GameForm.MapTakasa[13][12], GameForm.MapTakasa[12][11], GameForm.MapTakasa[11][12] }, t => Assert.Equal(0, t));
	}

	[Fact]
	public void LandCannotRiseTwoStepsAboveItsNeighbours()
	{
		Runner runner = Start.InTown();
		Pick(runner, "土地上昇", 12, 12);
		Start.Press(runner, "SELECT");
		long shikin = GameForm.Shikin;

		// Build mode is still 土地上昇, and the neighbours are only slopes, so a second raise on
		// (12,12) must be refused. The height stays 20 and no money is taken.
		MoveTo(runner, 12, 12);
		Start.Press(runner, "SELECT");

		Assert.Equal(20, GameForm.MapTakasa[12][12]);
		Assert.Equal(shikin, GameForm.Shikin);
	}
}
