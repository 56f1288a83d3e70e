// テスト用の起動: プログラムの状態はすべて static (GameForm, AppData, FormManager, Canvas ...) なので、
// 起動のたびにゲームとスタンドインの static なフィールドを起動前の値に戻してから main.Main を起動する.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the program for tests from a known state. Every mutable static field of the game and
/// framework assemblies is captured when Start is first used, then written back before each boot,
/// because all program state lives in statics. Fresh points the data folder at a new temporary
/// directory. Again restores the statics and starts a Runner. AtTitle, NewTown and InTown build on
/// one another to reach the title, a new game and the town screen. The assembly attribute runs
/// tests one at a time, since they share these statics.
/// </summary>
internal static class Start
{
	// 起動前の static なフィールドの値 (readonly と定数は変わらないので除く)
	private static readonly Dictionary<FieldInfo, object> initial_ = Snapshot();

	// 初回起動: 空のデータフォルダ
	public static Runner Fresh()
	{
		// The GUID-named folder gives each Fresh boot empty data. PROGRAM_DATA is set for the
		// whole process, so later Again calls reuse the same folder.
		string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ooedo-test-" + Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("PROGRAM_DATA", dir);
		return Again();
	}

	// 同じデータフォルダでもう一度起動する
	public static Runner Again()
	{
		foreach (KeyValuePair<FieldInfo, object> f in initial_)
		{
			// The snapshot value is copied again on every restore, so a test writing into an array
			// never changes what initial_ holds.
			f.Key.SetValue(null, Copy(f.Value));
		}
		Runner runner = new Runner();
		runner.Start();
		return runner;
	}

	// 認証が通った後の起動でタイトルまで: 初回起動 (認証は断られる) のあと、認証が通ったときに
	// BootForm が残すシステムセーブ (ints[4] = 8) を書いて、もう一度起動する
	public static Runner AtTitle()
	{
		Runner runner = Fresh();
		// The first run ends on its own because authorization is refused; the system save is then
		// written before the second boot.
		Until(runner, () => runner.Ended);
		main.AppData.GetInstance().sysSave_.ints[4] = 8;
		main.AppData.GetInstance().SaveSystem();
		runner = Again();
		Until(runner, () => FormManager.GetInstance().GetTopForm() is form.TitleForm);
		// Reseeding after the title appears makes the random outcomes that follow repeat from run
		// to run.
		form.GameForm.Rnd = new java.util.JRandom(1);	// ここから先の乱数はいつも同じ
		return runner;
	}

	// 認証が通った後の起動で新しい町を始める:
	// スタート → 空きスロット → マップ → 藩の名前・領主はそのまま → ゲームを開始する
	public static Runner NewTown()
	{
		Runner runner = AtTitle();
		Press(runner, "SELECT", 3);
		Press(runner, "DOWN", 4);
		Press(runner, "SELECT");
		return runner;
	}

	// 新しい町のおひしょの最初の会話を読み終えたところまで
	public static Runner InTown()
	{
		Runner runner = NewTown();
		Until(runner, () => form.GameForm.ModeForm == 14);
		// Reads through the greeting with up to 50 SELECT presses, 10 frames apart, and asserts
		// that the town screen is reached.
		for (int i = 0; i < 50 && form.GameForm.ModeForm != 0; i++)
		{
			Press(runner, "SELECT");
			runner.Wait(10);
		}
		Assert.Equal(0, form.GameForm.ModeForm);
		return runner;
	}

	// 会話や知らせを読み終えて町の画面に戻る
	public static void Settle(Runner runner)
	{
		for (int i = 0; i < 60 && form.GameForm.ModeForm != 0; i++)
		{
			Press(runner, "SELECT");
			runner.Wait(10);
		}
		Assert.Equal(0, form.GameForm.ModeForm);
	}

	// 建築メニューで name のタブ (0 環境・1 生活・2 施設) を押す
	public static void BuildTab(Runner runner, string name)
	{
		int tab = form.GameForm.KentikuFormX[Array.IndexOf(form.GameForm.KentikuName, name)];
		// Picks the touch area with id 3 whose value is 0x50000 combined with the tab number; for
		// example, tab 2 gives 0x50002. Single fails if none or several match.
		bririlin.unity.surface.TouchComponent c = surface.GameView.GetInstance().touches_.Single(t => t.id == 3 && t.value == (0x50000 | tab));
		runner.Tap(c.x + c.width / 2, c.y + c.height / 2);
		// Tapping the centre of the area must leave FormX equal to that tab.
		Assert.Equal(tab, form.GameForm.FormX);
	}

	// キーを押して離す (続けて押すと押しっぱなしと見なされるので、1回ずつ離す)
	public static void Press(Runner runner, string key, int n = 1)
	{
		for (int i = 0; i < n; i++)
		{
			runner.Key(key, 1);
		}
	}

	// done になるまでフレームを回す (起動は別スレッドで読み込み、1フレーム 50 ms 待つ)
	public static void Until(Runner runner, Func<bool> done)
	{
		// Gives up after 600 frames; the failure names the top form to show where booting stopped.
		for (int i = 0; i < 600 && !done(); i++)
		{
			runner.Frame();
		}
		Assert.True(done(), "top form: " + FormManager.GetInstance().GetTopForm());
	}

	private static Dictionary<FieldInfo, object> Snapshot()
	{
		Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
		foreach (Assembly asm in new[] { typeof(main.Main).Assembly, typeof(FormManager).Assembly })
		{
			foreach (Type type in asm.GetTypes())
			{
				// Open generic types are skipped because their static fields cannot be read
				// without type arguments.
				if (type.ContainsGenericParameters)
				{
					continue;
				}
				// Static constructors run first, so the snapshot holds initialized values rather
				// than defaults that would later be restored over them.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly)
					{
						values[f] = Copy(f.GetValue(null));
					}
				}
			}
		}
		return values;
	}

	// 配列は中身ごと写す (ゲームが書き換えるので)
	private static object Copy(object value)
	{
		Array array = value as Array;
		if (array == null)
		{
			return value;
		}
		Array copy = (Array)array.Clone();
		// A one-dimensional array whose elements are arrays is copied level by level, because
		// Clone alone would share the inner arrays. Other arrays get only the shallow Clone.
		if (array.Rank == 1 && array.GetType().GetElementType().IsArray)
		{
			for (int i = 0; i < copy.Length; i++)
			{
				copy.SetValue(Copy(copy.GetValue(i)), i);
			}
		}
		return copy;
	}
}
