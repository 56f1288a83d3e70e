/*
 * Holds the on-screen pad flag; GetInstance returns the pad SurfaceManager.Setup creates, and null
 * before Setup.
 */
namespace surface
{
	//==========================================================
	/**
	 * 画面上のパッド.
	 */
	//==========================================================
	public class GamePad
	{
		/*タッチ範囲を表示するか*/
		public bool visibleTouchRange_ = false;

		public static GamePad GetInstance()
		{
			return SurfaceManager.gpad_;
		}
	}
}
