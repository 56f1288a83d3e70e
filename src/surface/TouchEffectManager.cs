/*
 * Keeps the shown effects in a lazily created singleton list. GameView.AddEffect appends each new
 * effect, and RemoveSurface drops every effect whose surface_ is the given view, matched by
 * reference.
 */
using System.Collections.Generic;

namespace surface
{
	//==========================================================
	/**
	 * 表示中のタッチエフェクト.
	 */
	//==========================================================
	public class TouchEffectManager
	{
		private static TouchEffectManager instance_ = null;

		/*表示中のエフェクト*/
		public readonly List<TouchEffect> effects_ = new List<TouchEffect>();

		public static TouchEffectManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new TouchEffectManager();
			}
			return instance_;
		}

		public void Add(TouchEffect effect)
		{
			effects_.Add(effect);
		}

		/**
		 * サーフェイスのエフェクトをすべて消す.
		 */
		public void RemoveSurface(GameView surface)
		{
			// Removes all matches, not only the first one.
			effects_.RemoveAll(e => e.surface_ == surface);
		}
	}
}
