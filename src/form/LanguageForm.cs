/*
 * OnTouchEvent ignores the event and always returns true, so the form goes on to handle every
 * touch.
 */
namespace form
{
	using TouchEvent = bririlin.unity.surface.TouchEvent;

	//==========================================================
	/**
	 * 言語選択のタッチ処理.
	 * 言語はシステムの設定に従うので、タッチはすべてフォームへ渡す.
	 */
	//==========================================================
	public static class LanguageForm
	{
		/**
		 * @return true:フォームの処理を続ける
		 */
		public static bool OnTouchEvent(TouchEvent e)
		{
			return true;
		}
	}
}
