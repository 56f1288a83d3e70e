// 工芸品 (職人が問屋で考案するのは LifeTests): 工芸品の制作 (メニュー → 経済 → 工芸品 (22) → 職人を選ぶ (10) → 挑戦 (20))、
// 工芸品を使う (住民情報 → 22 → 28)、横丁図鑑 (21).
// 町の用意は、始めたばかりの町に長屋 (住民1人) とお城を建てる (SimKentiku で直接建てる. 建てる操作は BuildTests).
// 職人 (職業 1) と材料の研究ポイントは、遊んで揃えると長いのでゲームの状態に直接置く.
using Xunit;
using form;

public class CraftTests
{
	// 新しい町に長屋 (住民 0) とお城. artisan なら住民を職人にする
	private static Runner Town(bool artisan)
	{
		Runner runner = Start.InTown();
		int x = GameForm.PointX;
		int y = GameForm.PointY;
		// IzyuZyuminIndex is set to 1 only around the 長屋 (38) call so that house gets a resident.
		// It is reset to -1 before building 26 so the castle gets none.
		GameForm.IzyuZyuminIndex = 1;
		GameForm.SimKentiku(38, x + 3, y, 0, 1, 0);
		GameForm.IzyuZyuminIndex = -1;
		GameForm.SimKentiku(26, x, y + 4, 0, 1, 0);
		if (artisan)
		{
			// The job is stored in two places: the human's job index and the resident's level per
			// job. Both are set, so the resident counts as a level-1 artisan.
			GameForm.HumanJobIndex[0] = 1;
			GameForm.ZyuminJobLevel[GameForm.HumanZyumin[0]][1] = 1;
		}
		// The waited frames and Settle let the game take in the placed buildings before the test
		// starts pressing keys.
		runner.Wait(2);
		Start.Settle(runner);
		return runner;
	}

	// 手ぬぐい (工芸の番号 1、材料は「食」)
	private static int Tenugui()
	{
		return GameForm.KougeiPointIndex[1];
	}

	// メニュー → 経済 (19) → item 番目 (0: 工芸品、2: 横丁図鑑)
	private static void Economy(Runner runner, int item)
	{
		Start.Press(runner, "SOFT2");
		// Two DOWN presses pick the third menu entry, which the next assertion expects to be the
		// economy menu (19).
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "SELECT");
		Assert.Equal(19, GameForm.ModeForm);
		Start.Press(runner, "DOWN", item);
		Start.Press(runner, "SELECT");
	}

	private static void CraftList(Runner runner)
	{
		Economy(runner, 0);
	}

	// 工芸品の一覧で先頭の品 → 職人を選ぶ → 研究ポイント 20 で挑戦 → 結果を読んで閉じる
	private static void Challenge(Runner runner)
	{
		CraftList(runner);
		Assert.Equal(22, GameForm.ModeForm);
		Start.Press(runner, "SELECT");
		Assert.Equal(10, GameForm.ModeForm);
		Start.Press(runner, "SELECT");
		Assert.Equal(20, GameForm.ModeForm);
		Start.Press(runner, "SELECT");
		// 140 frames pass for the result to finish showing before the closing SELECT.
		runner.Wait(140);
		Start.Press(runner, "SELECT");
	}

	[Fact]
	public void FirstCreationFromTheCraftList()
	{
		Runner runner = Town(true);
		int k = Tenugui();
		// The challenge spends 20 of these 50 points, leaving the 30 asserted afterwards.
		GameForm.KenkyuPoint[0] = 50;
		runner.Wait(2);

		Challenge(runner);

		Assert.Equal(0, GameForm.ModeForm);
		// Before the first creation the craft stands at KougeiEnabled 2, as
		// ChallengeIsRefusedWithoutMaterial shows. A first creation moves it to 3, at level 1,
		// with 3 made.
		Assert.Equal(3, GameForm.KougeiEnabled[k]);
		Assert.Equal(1, GameForm.KougeiLevel[k]);
		Assert.Equal(3, GameForm.KougeiHave[k]);
		Assert.Equal(30, GameForm.KenkyuPoint[0]);
		Assert.Equal("1個", GameForm.MessageText);	// 作った工芸品の数
	}

	// 2回目からは判定あり: 成功ならレベルとパワー、失敗なら問屋が買い取る (初めての失敗で EventCall[14])
	[Fact]
	public void LevelUpChallengeSpendsTheMaterial()
	{
		Runner runner = Town(true);
		int k = Tenugui();
		// The craft is preset as already made at level 1, so this challenge takes the judged path.
		// The assertion accepts either outcome of the judgement, but the 20 points are spent both
		// ways.
		GameForm.KougeiEnabled[k] = 3;
		GameForm.KougeiLevel[k] = 1;
		GameForm.EventCall[13] = 1;
		GameForm.KenkyuPoint[0] = 50;
		runner.Wait(2);

		Challenge(runner);

		Assert.Equal(30, GameForm.KenkyuPoint[0]);
		Assert.True((GameForm.KougeiLevel[k] == 2 && GameForm.KougeiHave[k] == 3) || (GameForm.KougeiLevel[k] == 1 && GameForm.EventCall[14] == 1));
	}

	[Fact]
	public void CraftMenuNeedsAnArtisanInTown()
	{
		Runner runner = Town(false);
		CraftList(runner);
		runner.Wait(5);

		Assert.Contains("職人がいないため", runner.Screen());
		// The refusal message is shown, and EventCall[10] must stay unset.
		Assert.Equal(0, GameForm.EventCall[10]);
	}

	[Fact]
	public void ChallengeIsRefusedWithoutMaterial()
	{
		Runner runner = Town(true);
		GameForm.KenkyuPoint[0] = 0;
		CraftList(runner);
		Start.Press(runner, "SELECT");
		runner.Wait(5);

		Assert.Contains("材料の「食」ポイント", runner.Screen());
		Assert.Equal(2, GameForm.KougeiEnabled[Tenugui()]);
	}

	// 住民情報 (開くと「工芸品を使う」が選ばれている) → 一覧で決定 → 使用料を払って結果 (28) → 一覧へ
	[Fact]
	public void UseCraftOnAResidentPaysTheFee()
	{
		Runner runner = Town(true);
		int k = Tenugui();
		GameForm.KougeiEnabled[k] = 3;
		GameForm.KougeiLevel[k] = 1;
		GameForm.KougeiHave[k] = 3;
		ResidentScreen(runner);
		Assert.Equal(10, GameForm.ModeForm);
		long shikin = GameForm.Shikin;
		// The fee is read before the purchase so the money change can be checked exactly. It uses
		// level 1, the level set above.
		int fee = GameForm.CallKougeiHiyou(k, 1);
		Start.Press(runner, "SELECT");
		Assert.Equal(22, GameForm.ModeForm);
		Start.Press(runner, "SELECT");
		Assert.Equal(28, GameForm.ModeForm);
		Assert.Equal(shikin - fee, GameForm.Shikin);
		// 住民の財布が上限 (販売の上限 12両 の 4倍) より少ないので、財布が増える
		Assert.True(GameForm.KougeiUseHanbai > 0);
		Assert.Equal(2, GameForm.KougeiHave[k]);
		runner.Wait(100);
		Start.Press(runner, "SELECT");
		Assert.Equal(22, GameForm.ModeForm);
	}

	[Fact]
	public void UseCraftIsRefusedWhenMoneyIsShort()
	{
		Runner runner = Town(true);
		int k = Tenugui();
		GameForm.KougeiEnabled[k] = 3;
		GameForm.KougeiHave[k] = 3;
		ResidentScreen(runner);
		// Money is set to one below the fee after the resident screen is open, so the refusal
		// comes down to exactly one ryō. The stock must stay at 3.
		GameForm.Shikin = GameForm.CallKougeiHiyou(k, 1) - 1;
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		runner.Wait(5);

		Assert.Contains("資金が足りません", runner.Screen());
		Assert.Equal(3, GameForm.KougeiHave[k]);
	}

	// メニュー → 経済 → 横丁図鑑: できたことのある横丁 (SenmonEnabled はシステムのセーブに残る) を見る
	[Fact]
	public void DistrictGuideShowsTheDistrictsSeen()
	{
		Runner runner = Town(false);
		// SenmonPointIndex[15] maps district 15 to its slot in SenmonEnabled, marking that
		// district as seen.
		GameForm.SenmonEnabled[GameForm.SenmonPointIndex[15]] = 1;
		Economy(runner, 2);
		runner.Wait(2);

		Assert.Equal(21, GameForm.ModeForm);
		Assert.Contains("食べ物横丁", runner.Screen());
	}

	[Fact]
	public void DistrictGuideIsEmptyBeforeAnyDistrict()
	{
		Runner runner = Town(false);
		Economy(runner, 2);
		runner.Wait(5);

		Assert.Contains("見れる図鑑がありません", runner.Screen());
	}

	// メニュー → 情報 → 住民一覧 → 家 → 住民情報 (10)
	private static void ResidentScreen(Runner runner)
	{
		Start.Press(runner, "SOFT2");
		// Three DOWN presses reach the information entry. The SELECTs then go through the resident
		// list and its first entry.
		Start.Press(runner, "DOWN", 3);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		// 60 frames let the view travel to the house before the final SELECT opens the resident
		// screen.
		runner.Wait(60);
		Start.Press(runner, "SELECT");
	}
}
