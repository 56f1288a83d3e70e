// Stand-in for the publisher SDK's Globals: holds the billing receiver and the signed-in player's data.
public class Globals : Singleton<Globals>
{
	public CYReceiver MCYReceiver = new CYReceiver();

	public GameDataManager MGameDataManager = new GameDataManager();
}

// プレイヤー情報 (ログインサーバーがないので未ログインのまま)
public class GameDataManager
{
	public ActorData MActorData = new ActorData();
}

public class ActorData
{
	public long PlayerID = 0;
}
