// 町の暮らし: 研究、住民、工芸品、旅人.
using System.Linq;
using Xunit;
using form;

public class LifeTests
{
	// 町の時間を進める (最大 n フレーム、done になったら止める): 途中で出た知らせや会話は決定キーで読み進める
	private static void Live(Runner runner, int n, System.Func<bool> done = null)
	{
		for (int i = 0; i < n && (done == null || !done()); i++)
		{
			if (GameForm.ModeForm != 0)
			{
				Start.Press(runner, "SELECT");
			}
			else
			{
				runner.Frame();
			}
		}
		if (done != null)
		{
			Assert.True(done(), "ModeForm " + GameForm.ModeForm);
		}
	}

	[Fact]
	public void ResearchMakesTheBuildingBuildable()
	{
		Runner runner = Start.InTown();
		Live(runner, 60);	// 週の 20% で研究できる建物が見つかる
		GameForm.KenkyuPoint[0] = 50;	// 前提: 研究ポイント (住民の集まりで貯まるまでは長い)
		// メニュー → 研究 → 2番目 (魚屋)
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		Assert.Equal(3, GameForm.ModeForm);
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		Assert.Equal(26, GameForm.ModeForm);
		int k = GameForm.KentikuIndex;
		Assert.Equal("魚屋", GameForm.KentikuName[k]);
		long shikin = GameForm.Shikin;
		Start.Press(runner, "SELECT");

		Assert.Equal(0, GameForm.ModeForm);
		Assert.Equal(30, GameForm.KenkyuPoint[0]);
		Assert.Equal(shikin - 300, GameForm.Shikin);
		Assert.True(GameForm.KentikuTimeKenkyu[k] > 0);
		Assert.Equal(2, GameForm.KentikuEnabled[k]);

		// 研究が進み (10 フレームに 1)、終わると建てられるようになる (DoEvent 5)
		Live(runner, 1200, () => GameForm.ModeForm == 25 && GameForm.KentikuEnabled[k] == 3);
		runner.Wait(20);
		Assert.Contains("研究が完了し、魚屋が", runner.Screen());
		Assert.Contains("建築できるようになりました!!", runner.Screen());
		Assert.Equal(1, GameForm.TownKenMax);
		Assert.Equal(3, GameForm.KentikuEnabled[k]);
	}

	// メニュー → 建築 → 『入居募集』を選んでカーソルの場所に建てる
	private static void BuildSign(Runner runner)
	{
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "SELECT");
		Live(runner, 100, () => GameForm.ModeForm == 1);
		int idx = Enumerable.Range(0, GameForm.ListMax).First(i => GameForm.KentikuPoint[GameForm.List[i]] == 47);
		Start.Press(runner, "DOWN", idx / 2);
		Start.Press(runner, "RIGHT", idx % 2);
		Start.Press(runner, "SELECT");
		Live(runner, 100, () => GameForm.ModeForm == 0);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SOFT2");
	}

	[Fact]
	public void ResidentMovesInWhereTheSignStood()
	{
		Runner runner = Start.InTown();
		BuildSign(runner);
		int sign = Enumerable.Range(0, GameForm.BillMax).Single(i => GameForm.BillEnabled[i] > 0 && GameForm.KentikuPoint[GameForm.BillKentiku[i]] == 47);
		int x = GameForm.BillPointX[sign];
		int y = GameForm.BillPointY[sign];

		Live(runner, 1500, () => GameForm.ModeForm == 25 && GameForm.EventActionMode == 1);
		runner.Wait(20);
		int home = GameForm.MapData[x][y];
		Assert.Equal("長屋", GameForm.KentikuName[GameForm.BillKentiku[home]]);
		int human = GameForm.HumanIndex;
		Assert.Equal(home, GameForm.HumanHome[human]);
		string name = GameForm.ZyuminName[GameForm.HumanZyumin[human]];
		Assert.Contains(name + "さんが入居", runner.Screen());
		Assert.Contains("住民数が 1人になりました", runner.Screen());
		long shikin = GameForm.Shikin;
		Start.Press(runner, "SELECT");
		Assert.Equal(shikin + GameForm.CallBillKokudaka(home) * 4, GameForm.Shikin);
	}

	[Fact]
	public void ResearchIsRefusedWhenPointsAreShort()
	{
		Runner runner = Start.InTown();
		Live(runner, 60);
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");

		Assert.Equal(3, GameForm.ModeForm);
		Assert.Equal(0, GameForm.KenkyuNoIndex);	// 「食」が足りない
		Assert.Equal(2000, GameForm.Shikin);
		Assert.Equal(0, GameForm.KentikuTimeKenkyu[GameForm.KentikuIndex]);
	}

	[Fact]
	public void TravellerRosterOpensFromTheMenu()
	{
		Runner runner = Start.InTown();
		// メニュー → 経済 → 旅人
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "SELECT");
		Assert.Equal(19, GameForm.ModeForm);
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");

		Assert.Equal(14, GameForm.ModeForm);	// 初めて開いた時の説明
		Live(runner, 100, () => GameForm.ModeForm == 33);
		Assert.Equal(1, GameForm.HelpTalk[7]);
	}
}
