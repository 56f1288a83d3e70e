// 標準入力のコマンド (key NAME [N] / tap X Y / type [TEXT] / button NAME / answer YES|CANCEL / wait N / screen / quit)
// でゲームを動かす.
// フレームのあとにフォームが1つも残っていなければ終わる (フレームワークのアプリケーションと同じ).
public static class Program
{
	public static void Main()
	{
		Runner runner = new Runner();
		runner.Start();
		string line;
		while ((line = System.Console.ReadLine()) != null)
		{
			string[] w = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
			{
				continue;
			}
			switch (w[0])
			{
			case "key":
				runner.Key(w[1], (w.Length > 2) ? int.Parse(w[2]) : 1);
				break;
			case "tap":
				runner.Tap(int.Parse(w[1]), int.Parse(w[2]));
				break;
			case "type":
				runner.Type(line.TrimStart().Substring(4).Trim());
				break;
			case "button":
				runner.Button(w[1]);
				break;
			case "answer":
				runner.Answer(w[1]);
				break;
			case "wait":
				runner.Wait(int.Parse(w[1]));
				break;
			case "screen":
				System.Console.Write(runner.Screen());
				break;
			case "quit":
				return;
			}
			if (runner.Ended)
			{
				return;
			}
		}
	}
}
