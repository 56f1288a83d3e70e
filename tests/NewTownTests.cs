// 新しい町: ニューゲーム画面から町を始め、時間が進み、セーブしてロードすると同じ町に戻る.
using System.Linq;
using Xunit;
using form;

/// <summary>
/// Checks a new game's starting state and the advance of one week. It also checks that both a
/// manual save and a month-start auto save reload into a town whose serialized bytes equal the
/// saved bytes. The reload tests call Start.Again, which restores the static state before the saved
/// data is read back from the same data folder.
/// </summary>
public class NewTownTests
{
	[Fact]
	public void NewTownStartsWithItsBuildingsAndMoney()
	{
		Runner runner = Start.NewTown();

		Assert.True(FormManager.GetInstance().GetFormIndex(main.AppData.GetInstance().frmGame_) >= 0);
		Assert.Equal(2000, GameForm.Shikin);
		Assert.Equal(12, GameForm.TimeDay);	// 1年 4月 1週
		Assert.Contains("2,000両", runner.Screen());
		Assert.Equal(240, GameForm.DisplayX);	// マップを描いた (RenderGameScreen)
		Assert.Equal(28, GameForm.MapMaxX);	// 川のある平地
		Assert.Equal(2, GameForm.MapIndex[4][10]);	// 川
		// 最初の建物: お城の予定地
		int castle = Enumerable.Range(0, GameForm.BillMax).Single(i => GameForm.BillEnabled[i] > 0 && GameForm.KentikuMode[GameForm.BillKentiku[i]] == 9);
		// The map index 3 must lie under the castle site found above.
		Assert.Equal(3, GameForm.MapIndex[GameForm.BillPointX[castle]][GameForm.BillPointY[castle]]);

		// おひしょのあいさつ
		Start.Until(runner, () => GameForm.ModeForm == 14);
		runner.Wait(1);
		Assert.Contains("事情通の おひしょ", runner.Screen());
	}

	[Fact]
	public void TimeAdvancesAWeek()
	{
		Runner runner = Start.InTown();
		int day = GameForm.TimeDay;

		// TimeDayWidth frames make one week, plus ten frames of margin; exactly one increase is
		// expected.
		runner.Wait(GameForm.TimeDayWidth + 10);

		Assert.Equal(day + 1, GameForm.TimeDay);
	}

	[Fact]
	public void SaveThenLoadGivesBackTheTown()
	{
		Runner runner = Start.InTown();
		runner.Wait(GameForm.TimeDayWidth + 10);
		// メニュー → ｼｽﾃﾑ → セーブ
		Start.Press(runner, "SOFT2");
		Start.Press(runner, "DOWN", 4);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		main.AppData apdat = main.AppData.GetInstance();
		// The saved bytes are later compared byte for byte with a fresh Serialize of the loaded
		// state, so any field that does not survive the round trip fails the test.
		byte[] saved = apdat.save_.bins[main.AppData.SAVEB_GAMEDATA];
		int day = GameForm.TimeDay;
		long shikin = GameForm.Shikin;
		string name = GameForm.TownName;
		// The date is packed as year * 10000 + month * 100 + week, so year 1, month 4, week 2
		// gives 10402.
		Assert.Equal(10402, apdat.sysSave_.ints[main.AppData.SYSSAVEI_SAVE1_DATE]);	// 1年 4月 2週

		// 新しく起動して、スタート → スロット1 → 続きから
		runner = Start.Again();
		Start.Until(runner, () => FormManager.GetInstance().GetTopForm() is TitleForm);
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");
		Start.Press(runner, "SELECT");	// 「続きから」: 次のフレームでロードして描いたところ

		Assert.True(FormManager.GetInstance().GetFormIndex(main.AppData.GetInstance().frmGame_) >= 0);
		Assert.Equal(day, GameForm.TimeDay);
		Assert.Equal(shikin, GameForm.Shikin);
		Assert.Equal(name, GameForm.TownName);
		java.io.ByteArrayOutputStream now = new java.io.ByteArrayOutputStream();
		GameForm.Serialize(now);
		Assert.Equal(saved, now.ToByteArray());
	}

	[Fact]
	public void MonthAutoSaveContinues()
	{
		Runner runner = Start.InTown();
		// 5月1週まで (出来事の会話は読み進める)
		for (int i = 0; i < 2000 && GameForm.TimeDay < 16; i++)
		{
			if (GameForm.ModeForm != 0)
			{
				Start.Press(runner, "SELECT");
			}
			runner.Wait(10);
		}
		main.AppData apdat = main.AppData.GetInstance();
		Assert.Equal(10501, apdat.sysSave_.ints[main.AppData.SYSSAVEI_AUTO1_DATE]);	// 1年 5月 1週
		byte[] saved = apdat.save_.bins[main.AppData.SAVEB_GAMEDATA];

		// 新しく起動して、スタート → 中断データ
		runner = Start.Again();
		Start.Until(runner, () => FormManager.GetInstance().GetTopForm() is TitleForm);
		Start.Press(runner, "SELECT");
		// UP moves to the suspend-data entry, and KeyClick with KEY_OK selects it.
		Start.Press(runner, "UP");
		bririlin.unity.ui.Canvas.GetInstance().KeyClick(bririlin.unity.ui.Canvas.KEY_OK);
		// Only one frame runs, so TimeDay and the serialized state must still match the auto save.
		runner.Frame();	// ロードして1フレーム描いたところ (時間はまだ進まない)

		Assert.Equal(16, GameForm.TimeDay);
		java.io.ByteArrayOutputStream now = new java.io.ByteArrayOutputStream();
		GameForm.Serialize(now);
		Assert.Equal(saved, now.ToByteArray());
	}
}
