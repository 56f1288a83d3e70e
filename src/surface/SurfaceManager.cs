/*
 * Setup creates a GameView and a GamePad in static fields, which stay null until Setup is called.
 */
namespace surface
{
	//==========================================================
	/**
	 * サーフェイス(ゲーム画面とパッド)の作成.
	 */
	//==========================================================
	public class SurfaceManager
	{
		public static GameView view_ = null;
		public static GamePad gpad_ = null;

		public static void Setup()
		{
			view_ = new GameView();
			gpad_ = new GamePad();
		}
	}
}
