// 町の暮らし: 研究、住民、工芸品、旅人.
using System.Linq;
using Xunit;
using form;

/// <summary>
/// Runs the town simulation through Runner and the static GameForm state to check research,
/// residents moving in, travellers, shopping, farming, shop districts, rebuilding, crafts and
/// meetings. Most tests start from Start.InTown and set preconditions by writing GameForm fields
/// directly. They then advance frames with Live until a condition holds. Street lays out buildings
/// and a road around the cursor, and Travellers builds on it by putting the inn first. Values such
/// as Shikin, KenkyuPoint and TownKokudakaKiso are captured before an action and compared
/// afterwards, because every check reads shared static fields.
/// </summary>
public class LifeTests
{
	// 町の時間を進める (最大 n フレーム、done になったら止める): 途中で出た知らせや会話は決定キーで読み進める
	private static void Live(Runner runner, int n, System.Func<bool> done = null)
	{
		// Stops early once done returns true. A nonzero ModeForm means a screen is open, so it is
		// advanced with SELECT instead of a frame. Either way, each iteration uses one of the n
		// steps.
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
			// With a condition, running out of the n steps fails the test and reports the ModeForm
			// that was left open.
			Assert.True(done(), "ModeForm " + GameForm.ModeForm);
		}
	}

	// メニュー → 研究 → name を選ぶ
	private static void Research(Runner runner, string name)
	{
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		Assert.Equal(3, GameForm.ModeForm);
		// The row is found by name. The index of the first List entry whose KentikuName matches is
		// the number of DOWN presses, so index 2 means two presses. First throws if the name is
		// absent.
		Start.Press(runner, "DOWN", Enumerable.Range(0, GameForm.ListMax).First(i => GameForm.KentikuName[GameForm.List[i]] == name));
		Start.Press(runner, "SELECT");
	}

	[Fact]
	public void ResearchMakesTheBuildingBuildable()
	{
		Runner runner = Start.InTown();
		Live(runner, 60);	// 週の 20% で研究できる建物が見つかる
		GameForm.KenkyuPoint[3] = 50;	// 前提: 研究ポイント (住民の集まりで貯まるまでは長い)
		Research(runner, "魚屋");
		Assert.Equal(26, GameForm.ModeForm);
		int k = GameForm.KentikuIndex;
		Assert.Equal("魚屋", GameForm.KentikuName[k]);
		// Shikin is captured before confirming, so the 300 cost can be checked as a difference.
		long shikin = GameForm.Shikin;
		Start.Press(runner, "SELECT");

		Assert.Equal(0, GameForm.ModeForm);
		// Starting from the 50 set above, confirming takes 20 points of category 3: 50 − 20 = 30.
		Assert.Equal(30, GameForm.KenkyuPoint[3]);	// 魚屋 (分類 3) は「学問」
		Assert.Equal(shikin - 300, GameForm.Shikin);
		Assert.True(GameForm.KentikuTimeKenkyu[k] > 0);
		// KentikuEnabled is 2 while research runs and becomes 3 once it completes, as checked
		// below.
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
		Start.BuildTab(runner, "入居募集");
		// Rows hold two entries each, so list index idx maps to idx/2 DOWN and idx%2 RIGHT
		// presses. For example, idx 5 is three down and one right.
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
		// Single requires exactly one enabled building with KentikuPoint 47. Its map coordinates
		// are kept so the cell can be read again after the resident arrives.
		int sign = Enumerable.Range(0, GameForm.BillMax).Single(i => GameForm.BillEnabled[i] > 0 && GameForm.KentikuPoint[GameForm.BillKentiku[i]] == 47);
		int x = GameForm.BillPointX[sign];
		int y = GameForm.BillPointY[sign];

		Live(runner, 1500, () => GameForm.ModeForm == 25 && GameForm.EventActionMode == 1);
		runner.Wait(20);
		// The cell where the sign stood now holds the index of the new home, whose building is a
		// 長屋.
		int home = GameForm.MapData[x][y];
		Assert.Equal("長屋", GameForm.KentikuName[GameForm.BillKentiku[home]]);
		int human = GameForm.HumanIndex;
		Assert.Equal(home, GameForm.HumanHome[human]);
		Assert.Equal(0, GameForm.HumanZyumin[human]);	// 最初はニューゲームで決めた領主 (殿)
		Assert.Contains("殿さんが入居", runner.Screen());
		Assert.Contains("住民数が 1人になりました", runner.Screen());
		long shikin = GameForm.Shikin;
		Start.Press(runner, "SELECT");
		// Confirming the move-in message adds four times the home's CallBillKokudaka to Shikin.
		Assert.Equal(shikin + GameForm.CallBillKokudaka(home) * 4, GameForm.Shikin);
	}

	// 2年目 (TimeDay 45) からの入居は、まだ商人がいなければ商人
	[Fact]
	public void MerchantMovesInFromTheSecondYear()
	{
		Runner runner = Start.InTown();
		GameForm.ZyuminEnabled[0] = 3;	// 前提: 領主はもう入居した
		GameForm.TimeDay = 45;
		BuildSign(runner);

		Live(runner, 1500, () => GameForm.ModeForm == 25 && GameForm.EventActionMode == 1);
		// Under these preconditions the new resident's HumanJobIndex must be 2.
		Assert.Equal(2, GameForm.HumanJobIndex[GameForm.HumanIndex]);
		int zyumin = GameForm.HumanZyumin[GameForm.HumanIndex];	// 顔も体も本人の性別のもの
		Assert.Contains((int)GameForm.HumanFace[GameForm.HumanIndex], GameForm.ZyuminNewFace[GameForm.ZyuminSeibetu[zyumin]]);
		Assert.Equal(GameForm.ZyuminSeibetu[zyumin], GameForm.BodySeibetu[GameForm.HumanBody(GameForm.HumanIndex)]);
	}

	[Fact]
	public void ResearchIsRefusedWhenPointsAreShort()
	{
		Runner runner = Start.InTown();
		Live(runner, 60);
		Research(runner, "魚屋");

		Assert.Equal(3, GameForm.ModeForm);
		Assert.Equal(3, GameForm.KenkyuNoIndex);	// 「学問」が足りない
		// A refused request leaves Shikin at the starting 2000 and sets no research time.
		Assert.Equal(2000, GameForm.Shikin);
		Assert.Equal(0, GameForm.KentikuTimeKenkyu[GameForm.KentikuIndex]);
	}

	// 前提の町並み (建てる仕事は建築の受け持ち): 建物 (番号, カーソルからのずれ x, y) と、その前の通り (y+1 の x-3〜x+3)。
	// 長屋には入居待ちの住民 (与作、お花 ...) を順に入れる。建物の番号を返す
	private static int[] Street(Runner runner, params (int point, int dx, int dy)[] bills)
	{
		// The cursor position is read once, so all buildings and the road share one origin.
		int x = GameForm.PointX;
		int y = GameForm.PointY;
		int zyumin = 1;
		foreach ((int point, int dx, int dy) b in bills)
		{
			// Only point 38 buildings take a waiting resident. The counter starts at 1, so the
			// first such building gets 1 and the second gets 2, while every other building gets
			// −1.
			GameForm.IzyuZyuminIndex = b.point == 38 ? zyumin++ : -1;
			GameForm.SimKentiku(b.point, x + b.dx, y + b.dy, 0, 1, 0);
		}
		// Resetting here keeps later construction from attaching a resident.
		GameForm.IzyuZyuminIndex = -1;
		for (int i = x - 3; i <= x + 3; i++)
		{
			GameForm.SimMyRoad(i, y + 1, 1, 0);	// 町の道 (121)
		}
		runner.Wait(2);
		// Building indices are read back from MapData in argument order, so callers index the
		// result by argument position.
		return bills.Select(b => (int)GameForm.MapData[x + b.dx][y + b.dy]).ToArray();
	}

	// 旅籠 (と通りの建物 more) のある町に旅行会社の一行が泊まりに来る (週の 20% の時刻に 3分の1)
	private static int Travellers(Runner runner, params (int point, int dx, int dy)[] more)
	{
		// Prepend puts the inn at offset (3, 0) first, so element 0 of Street's result is always
		// the inn whatever extra buildings are passed.
		int inn = Street(runner, more.Prepend((41, 3, 0)).ToArray())[0];
		Live(runner, 4000, () => GameForm.GyoretuEnabled[0] > 0 && GameForm.ModeForm == 14);
		runner.Wait(20);
		// The first member of procession slot 0 is treated as the leader, and that member's home
		// must be the inn.
		int leader = GameForm.GyoretuHuman[0][0];
		Assert.Equal(inn, GameForm.HumanHome[leader]);
		return leader;
	}

	[Fact]
	public void TravellersStayAtTheInnAndShowInTheRoster()
	{
		Runner runner = Start.InTown();
		int leader = Travellers(runner);
		Assert.Contains("旅行組合から新しい旅人が紹介", runner.Screen());
		Assert.Equal("旅行会社の代表\b", GameForm.ZyuminName[GameForm.HumanZyumin[leader]]);
		Assert.Equal(100, GameForm.HumanChokin[leader]);	// 一行の財布
		Assert.Equal(1, GameForm.RyokoVisit[0]);
		// Returns to field mode before the menu is opened.
		Live(runner, 50, () => GameForm.ModeForm == 0);

		// メニュー → 経済 → 旅人 (説明のあと旅客名簿) → 決定で一行のところへ
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "DOWN");
		Start.Press(runner, "SELECT");
		Assert.Contains("旅人の情報が見れます", string.Join("", GameForm.KaiwaLine));
		Assert.DoesNotContain("旅人の宿", string.Join("", GameForm.KaiwaLine));	// 宿 (41) が建っている
		Live(runner, 100, () => GameForm.ModeForm == 33);
		runner.Wait(1);
		Assert.Contains("旅行会社", runner.Screen());
		Assert.Contains("決定で旅行者に移動します", runner.Screen());
		Start.Press(runner, "SELECT");

		Assert.Equal(0, GameForm.ModeForm);
		// After SELECT, PointerMode 2 and a PointerObjec equal to the leader's HumanObjec show
		// that the cursor has moved to the party.
		Assert.Equal(2, GameForm.PointerMode);
		Assert.Equal(GameForm.HumanObjec[leader], GameForm.PointerObjec);
	}

	[Fact]
	public void TravellersLeaveAfterSixWeeks()
	{
		Runner runner = Start.InTown();
		int leader = Travellers(runner);
		int zyumin = GameForm.HumanZyumin[leader];

		Live(runner, 2000, () => GameForm.GyoretuEnabled[0] == 0);
		// The slot empties only after TimeDay has advanced at least 6 past RyokoDay.
		Assert.True(GameForm.TimeDay - GameForm.RyokoDay[0] >= 6);
		Assert.Equal(0, GameForm.HumanEnabled[leader]);
		Assert.Equal(2, GameForm.ZyuminEnabled[zyumin]);	// また来られる
		// Only the range of RyokoWait is checked: 20 to 24 inclusive.
		Assert.InRange(GameForm.RyokoWait[0], 20, 24);
		Assert.Equal("旅行会社 が旅立ちました", GameForm.MessageText);
	}

	// 一行が店で払った分だけ満足度が上がり、最大になると旅の目的を達成: お礼に石高を献上して旅立つ
	[Fact]
	public void SatisfiedTravellersLeaveWithTheirReward()
	{
		Runner runner = Start.InTown();
		GameForm.RyokoManzokuNow[0] = 95;	// 前提: これまでの旅で満足度 95%
		// Adds a point 27 shop at (−3, 0) where the party can spend, starting from 95%
		// satisfaction.
		int leader = Travellers(runner, (27, -3, 0));
		long kiso = GameForm.TownKokudakaKiso;

		Live(runner, 2000, () => GameForm.GyoretuEnabled[0] == 0 && GameForm.ModeForm == 14);
		runner.Wait(20);
		Assert.Contains("ついに私達の旅の目的が達成さ", runner.Screen());
		// Spending raises satisfaction from 95 to exactly 100.
		Assert.Equal(100, GameForm.RyokoManzokuNow[0]);
		Assert.Equal(kiso + 100, GameForm.TownKokudakaKiso);	// RyokoAddKokudaka
		Assert.Equal(0, GameForm.HumanEnabled[leader]);
		Assert.InRange(GameForm.RyokoWait[0], 20, 24);
	}

	[Fact]
	public void NoTravellersComeWithoutAnInn()
	{
		Runner runner = Start.InTown();
		Live(runner, 3000);
		// Without an inn, 3000 frames pass without any procession slot or visit count being set.
		Assert.All(GameForm.GyoretuEnabled, g => Assert.Equal(0, g));
		Assert.Equal(0, GameForm.RyokoVisit[0]);
	}

	[Fact]
	public void ResidentWalksToTheShopAndPays()
	{
		Runner runner = Start.InTown();
		int[] b = Street(runner, (38, 3, 0), (27, -3, 0));
		long shikin = 0;
		// Shikin is recorded on every frame before the first customer. The captured value is
		// therefore the one just before the sale, and the difference is exactly the payment.
		Live(runner, 3000, () =>
		{
			if (GameForm.BillRaikyaku[b[1]] == 0)
			{
				shikin = GameForm.Shikin;
			}
			return GameForm.BillRaikyaku[b[1]] > 0;
		});
		int paid = 15 - GameForm.HumanChokin[0];	// 入居した時の財布は 15
		Assert.True(paid > 0);
		Assert.Equal(shikin + paid, GameForm.Shikin);	// 店の売り上げは藩の収入
		// The visit is also counted once per building type in KentikuRaikyaku.
		Assert.Equal(1, GameForm.KentikuRaikyaku[GameForm.BillKentiku[b[1]]]);
	}

	// 農民は財布が空でも田んぼで働いて給金を得る (耕地に代金はない)。経験を積むと職業Lv 5 (極めた) まで上がる
	[Fact]
	public void FarmerWorksTheFieldWithAnEmptyPurseUpToTheLastLevel()
	{
		Runner runner = Start.InTown();
		Street(runner, (38, 3, 0), (21, -3, 0));
		GameForm.HumanChokin[0] = 0;
		GameForm.ZyuminJobLevel[GameForm.HumanZyumin[0]][0] = 4;	// 前提: Lv 4 で次の段階まであと 1回
		// One short of the JobLevelKeiken[0][3] threshold at level 4, so a single completed job
		// reaches level 5.
		GameForm.HumanJobKeiken[0] = (short)(GameForm.JobLevelKeiken[0][3] - 1);
		// With an empty purse, HumanChokin can turn positive only through wages, which makes it
		// the stop condition.
		Live(runner, 3000, () => GameForm.HumanChokin[0] > 0);
		Assert.Equal(5, GameForm.ZyuminJobLevel[GameForm.HumanZyumin[0]][0]);
	}

	// お店が並ぶと横丁ができ、その番号 (食べ物横丁は 15) で数えられる
	[Fact]
	public void ShopsSideBySideFormTheFoodDistrict()
	{
		Runner runner = Start.InTown();
		Street(runner, (27, -3, 0), (28, -2, 0), (40, -1, 0));	// 蕎麦屋・団子屋・八百屋
		GameForm.SenmonMode = 1;	// 工事が終わったときと同じ: 週の処理で横丁を探し直す
		Live(runner, 600, () => GameForm.SenmonPointList[15] > 0);
		// The EventCall slot at 200 plus the district number flags the first appearance of
		// district 15.
		Assert.Equal(1, GameForm.EventCall[200 + 15]);
		// The announcement may still be on screen or held in MessageText, so both are searched.
		Assert.Contains("『食べ物横丁』が初誕生しました!!", runner.Screen() + GameForm.MessageText);
		Assert.Equal(1, GameForm.SenmonPointList.Count(n => n > 0));	// ほかの横丁にはならない
	}

	[Fact]
	public void HouseIsRebuiltWhenTheResidentHasSaved()
	{
		Runner runner = Start.InTown();
		int[] b = Street(runner, (38, 3, 0), (27, -3, 0));
		GameForm.HumanChokin[0] = 25;	// 前提: 働いて貯めた
		// Stops once the home's building type is no longer point 38, which means it was replaced.
		Live(runner, 1000, () => GameForm.KentikuPoint[GameForm.BillKentiku[b[0]]] != 38);
		Assert.Equal("町屋", GameForm.KentikuName[GameForm.BillKentiku[b[0]]]);
		// The building index stays the resident's home while it is rebuilt.
		Assert.Equal(b[0], GameForm.HumanHome[0]);
		Assert.True(GameForm.BillKouzi[b[0]] > 0);	// 建て替えの工事中
	}

	// 職人は問屋で一仕事終えると、能力と研究ポイントで工芸品を考案する (工芸品6: 研究ポイント計 120、能力 16 以上)
	[Fact]
	public void ArtisanDevisesACraftAtTheWholesaler()
	{
		Runner runner = Start.InTown();
		Street(runner, (38, 3, 0), (50, -3, 0));
		GameForm.HumanJobIndex[0] = 1;	// 前提: 職人 (転職は住民情報の受け持ち: 職業Lv 1 から)
		GameForm.ZyuminJobLevel[GameForm.HumanZyumin[0]][1] = 1;
		GameForm.KenkyuPoint[0] = 120;	// 前提: 研究ポイント
		// KougeiPointIndex maps craft number 6 to its slot. KougeiEnabled 2 at that slot marks it
		// as devised.
		int k = GameForm.KougeiPointIndex[6];
		Live(runner, 3000, () => GameForm.KougeiEnabled[k] == 2);
		Assert.Equal(1, GameForm.NewsTalk[15]);	// 初めての考案はニュースに
		Live(runner, 200, () => GameForm.ModeForm == 0);

		// メニュー → 経済 → 工芸品: 考案した品が並ぶ
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN", 2);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		runner.Wait(2);
		Assert.Equal(22, GameForm.ModeForm);
		Assert.Contains("工芸品6", runner.Screen());
	}

	[Fact]
	public void MeetingAtTheTeahouseGivesResearchPoints()
	{
		Runner runner = Start.InTown();
		// Two point 38 houses get residents 1 and 2. A point 34 building sits at (−3, 2), on the
		// far side of the road row at y+1.
		int[] b = Street(runner, (38, 3, 0), (38, 1, 0), (34, -3, 2));
		Live(runner, 8000, () => GameForm.KenkyuPoint.Sum() > 0);
		// FindIndex returns −1 when no meeting is active, and the next assert rejects that.
		int meet = System.Array.FindIndex(GameForm.MeetEnabled, m => m > 0);
		Assert.True(meet >= 0);
		Assert.Equal(b[2], GameForm.MeetBill[meet]);
		Assert.All(new[] { 0, 1 }, h => Assert.Equal(4, GameForm.HumanMode[h]));	// 二人とも集まっている
	}
}
