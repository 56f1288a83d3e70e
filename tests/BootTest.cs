// 起動: 認証 (ライセンスサーバーはここにない) と、認証済みのときのタイトルまで.
using System;
using Xunit;

public class BootTest
{
	[Fact]
	public void RefusedRegistrationEndsOnErrorDialog()
	{
		// Standard output is swapped for a StringWriter because the error dialog is checked as
		// printed text. The finally block puts the old writer back even if the run throws, so
		// later tests still write to the real console.
		System.IO.TextWriter stdout = Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		Console.SetOut(output);
		try
		{
			Runner runner = Start.Fresh();
			Start.Until(runner, () => runner.Ended);
		}
		finally
		{
			Console.SetOut(stdout);
		}

		main.AppData apdat = main.AppData.GetInstance();
		// When registration is refused, save slot ints[4] must stay at zero or below, and the
		// common resources must never be loaded, so resCom_ stays null.
		Assert.True(apdat.sysSave_.ints[4] <= 0);
		Assert.Null(apdat.resCom_);
		Assert.Contains("Dialog: ｴﾗｰ: " + apdat.GetHttpErrorText(), output.ToString());
	}

	[Fact]
	public void BehindRegistrationBootReachesTitle()
	{
		Runner runner = Start.AtTitle();
		runner.Wait(2);

		main.AppData apdat = main.AppData.GetInstance();
		// The common, touch and sound sets are checked against exact counts (101, 62, 14). The ten
		// managers in the loop below are only required to be non-empty.
		Assert.Equal(101, apdat.resCom_.img.Length);
		Assert.Equal(62, apdat.resComTouch_.img.Length);
		Assert.Equal(14, apdat.resSound_.sound.Length);
		foreach (bririlin.unity.ui.ResourceManager res in new[] { apdat.resBill_, apdat.resBird_, apdat.resBody_, apdat.resBodyOp_,
			apdat.resEvent_, apdat.resFace_, apdat.resMap_, apdat.resOther_, apdat.resSeason_, apdat.resTitle_ })
		{
			Assert.NotEmpty(res.img);
		}
		string screen = runner.Screen();
		Assert.Contains("スタート", screen);
		Assert.Contains("正式版へ", screen);
	}
}
