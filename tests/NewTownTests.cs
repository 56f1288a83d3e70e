using System;
using Xunit;
using Xunit.Abstractions;

public class NewTownTests
{
	private readonly ITestOutputHelper out_;
	public NewTownTests(ITestOutputHelper o) { out_ = o; }

	void Show(Runner r, string what) { out_.WriteLine("---- " + what + " top=" + FormManager.GetInstance().GetTopForm() + " n=" + FormManager.GetInstance().GetFormsNum() + " ModeForm=" + form.GameForm.ModeForm + "\n" + r.Screen()); }

	[Fact]
	public void Explore()
	{
		Runner runner = Start.Fresh();
		Start.Until(runner, () => FormManager.GetInstance().GetFormsNum() == 0);
		main.AppData.GetInstance().sysSave_.ints[4] = 8;
		main.AppData.GetInstance().SaveSystem();
		runner = Start.Again();
		Start.Until(runner, () => FormManager.GetInstance().GetTopForm() is form.TitleForm);
		runner.Wait(2);
		Show(runner, "title");
		runner.Key("SELECT", 1);
		runner.Wait(5);
		Show(runner, "after start");
		runner.Key("SELECT", 1);
		runner.Wait(5);
		Show(runner, "after slot");
		runner.Key("SELECT", 1);
		runner.Wait(5);
		Show(runner, "after map");
		runner.Key("DOWN", 4);
		runner.Key("SELECT", 1);
		runner.Wait(5);
		Show(runner, "after gamestart");
		out_.WriteLine("TimeDay=" + form.GameForm.TimeDay + " Shikin=" + form.GameForm.Shikin + " BillMax=" + form.GameForm.BillMax + " TimeHour=" + form.GameForm.TimeHour + " EventMax=" + form.GameForm.EventMax);
		runner.Wait(250);
		Show(runner, "after 250");
		for (int i = 0; i < 40 && form.GameForm.ModeForm != 0; i++) { runner.Key("SELECT", 1); runner.Wait(20); }
		Show(runner, "after talk");
		runner.Wait(210);
		out_.WriteLine("TimeDay=" + form.GameForm.TimeDay + " TimeHour=" + form.GameForm.TimeHour + " ModeForm=" + form.GameForm.ModeForm);
		runner.Key("SOFT2", 1); runner.Wait(3);
		Show(runner, "menu");
		runner.Key("DOWN", 4); runner.Key("SELECT", 1); runner.Wait(3);
		Show(runner, "system");
		runner.Key("SELECT", 1); runner.Wait(3);
		Show(runner, "saved");
		out_.WriteLine("sys6=" + main.AppData.GetInstance().sysSave_.ints[6] + " money=" + main.AppData.GetInstance().sysSave_.strs[4]);
		out_.WriteLine("TimeDay=" + form.GameForm.TimeDay + " Shikin=" + form.GameForm.Shikin + " BillMax=" + form.GameForm.BillMax + " TimeHour=" + form.GameForm.TimeHour + " EventMax=" + form.GameForm.EventMax + " HelpTalk0=" + form.GameForm.HelpTalk[0]);
	}
}
