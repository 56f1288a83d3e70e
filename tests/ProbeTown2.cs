using System.Linq;
using Xunit;
using Xunit.Abstractions;
using form;
public class ProbeTown2
{
	private readonly ITestOutputHelper out_;
	public ProbeTown2(ITestOutputHelper o) { out_ = o; }
	[Fact]
	public void Probe()
	{
		Runner runner = Start.InTown();
		int x = GameForm.PointX;
		int y = GameForm.PointY;
		GameForm.IzyuZyuminIndex = 1;
		GameForm.SimKentiku(38, x + 3, y, 0, 1, 0);
		GameForm.IzyuZyuminIndex = -1;
		GameForm.SimKentiku(27, x - 3, y, 0, 1, 0);
		runner.Wait(2);
		for (int i = 0; i < 60 && GameForm.ModeForm != 0; i++) { out_.WriteLine("mf " + GameForm.ModeForm + runner.Screen()); Start.Press(runner, "SELECT"); runner.Wait(10); }
		out_.WriteLine("bills " + string.Join(",", Enumerable.Range(0, GameForm.BillMax).Select(i => GameForm.KentikuName[GameForm.BillKentiku[i]] + GameForm.BillEnabled[i])));
	}
}
