/*
 * Collects the touch ranges that forms register while drawing and answers lookups on them. Every
 * AddTouch overload appends to the singleton's touches_ list, and the short ones fill in
 * VALUE_SELECT. Runner reads the list for hit tests and sets firstTouch_ while it delivers a tap.
 * The game sizes scale the window so that its shorter side becomes 240.
 */
using System.Collections.Generic;

namespace surface
{
	using Graphics = bririlin.unity.ui.Graphics;
	using IApplication = bririlin.unity.ui.IApplication;
	using Seb = bririlin.unity.ui.Seb;
	using TouchComponent = bririlin.unity.surface.TouchComponent;
	using TouchOption = bririlin.unity.surface.TouchOption;

	//==========================================================
	/**
	 * ゲーム画面のサーフェイス.
	 * フォームが描画中に登録したタッチ範囲を画面座標で持つ(後に登録したものほど上).
	 * 範囲は ClearTouchComponent() で消す(毎フレームの描画の前).
	 * タッチは TouchComponent.HitTest(touches_, x, y) で範囲に当てる.
	 */
	//==========================================================
	public class GameView
	{
		/*画面の基準の大きさ(短い辺)*/
		private const int BASE_SIZE = 240;
		/*全画面のタッチ範囲*/
		private const int FULL_POS = -1000;
		/// <summary>
		/// Starting at -1000 with size 2000, the full-screen range covers -1000 to 1000 on both
		/// axes.
		/// </summary>
		private const int FULL_SIZE = 2000;
		/*値を指定しないタッチの値(0x10000:キー 1<<20 決定 を押す)*/
		private const int VALUE_SELECT = 0x10000 | 20;

		/*登録されたタッチ範囲*/
		public readonly List<TouchComponent> touches_ = new List<TouchComponent>();
		/*今のタッチが始まった範囲(null:タッチしていない)*/
		public TouchComponent firstTouch_ = null;
		/*最後にタッチした位置*/
		public int lastTouchX;
		public int lastTouchY;

		public static GameView GetInstance()
		{
			return SurfaceManager.view_;
		}

		public int GetGameWidth()
		{
			IApplication app = IApplication.GetCurrentApp();
			// Scales the window so its shorter side becomes 240: a 480x800 window gives
			// 480*240/480 = 240 wide and 800*240/480 = 400 high, with integer division truncating.
			return app.GetWidth() * BASE_SIZE / System.Math.Min(app.GetWidth(), app.GetHeight());
		}

		public int GetGameHeight()
		{
			IApplication app = IApplication.GetCurrentApp();
			return app.GetHeight() * BASE_SIZE / System.Math.Min(app.GetWidth(), app.GetHeight());
		}

		/**
		 * 横画面で左右に出るソフトキーの幅.
		 */
		public int GetSideSoftWidth()
		{
			int w = GetGameWidth();
			int h = GetGameHeight();
			// Only landscape gets side keys: a 320x240 game leaves (320-240)/2 = 40 on each side,
			// while portrait or square gives 0.
			return (w > h) ? (w - h) / 2 : 0;
		}

		//----------------------------------------------------------
		// タッチ範囲
		//----------------------------------------------------------

		public static void AddTouch(int type)
		{
			AddTouch(type, VALUE_SELECT, null);
		}

		public static void AddTouch(int type, TouchOption option)
		{
			AddTouch(type, VALUE_SELECT, option);
		}

		/**
		 * 全画面のタッチ範囲.
		 */
		public static void AddTouch(int type, int value, TouchOption option)
		{
			GetInstance().touches_.Add(new TouchComponent(type, FULL_POS, FULL_POS, FULL_SIZE, FULL_SIZE, value, option));
		}

		public static void AddTouch(Graphics g, int type, int x, int y, int width, int height, int value)
		{
			AddTouch(g, type, x, y, width, height, value, null);
		}

		public static void AddTouch(Graphics g, int type, int x, int y, int width, int height, int value, TouchOption option)
		{
			// Adds the Graphics origin to get screen coordinates, e.g. origin (10, 20) with x, y =
			// 5, 5 gives (15, 25).
			GetInstance().touches_.Add(new TouchComponent(type, g.GetOriginX() + x, g.GetOriginY() + y, width, height, value, option));
		}

		public static void AddTouch(Graphics g, int type, int x, int y, Seb seb, int frame, int value)
		{
			AddTouch(g, type, x, y, seb, frame, value, null);
		}

		/**
		 * スプライトの範囲.
		 */
		public static void AddTouch(Graphics g, int type, int x, int y, Seb seb, int frame, int value, TouchOption option)
		{
			int px = g.GetOriginX() + x;
			int py = g.GetOriginY() + y;
			int left = px;
			int top = py;
			int right = px;
			int bottom = py;
			bool first = true;
			// A sprite whose [1] is negative is skipped, [6] and [7] are its offset and [4] and
			// [5] its size. The first kept sprite seeds the box and each later one widens it to
			// the union. If no sprite is kept, the range is 0x0 at the origin point.
			foreach (int[] spr in seb.GetSprites(frame))
			{
				if (spr[1] < 0)
				{
					continue;
				}
				if (first)
				{
					left = right = px + spr[6];
					top = bottom = py + spr[7];
					first = false;
				}
				left = System.Math.Min(left, px + spr[6]);
				top = System.Math.Min(top, py + spr[7]);
				right = System.Math.Max(right, px + spr[6] + spr[4]);
				bottom = System.Math.Max(bottom, py + spr[7] + spr[5]);
			}
			GetInstance().touches_.Add(new TouchComponent(type, left, top, right - left, bottom - top, value, option));
		}

		/**
		 * 登録されたタッチ範囲をすべて消す.
		 */
		public void ClearTouchComponent()
		{
			touches_.Clear();
		}

		/**
		 * 登録された範囲(なければ null).
		 */
		public TouchComponent GetComponent(int id, int value)
		{
			// Searches from the end so the most recently registered match, the topmost, wins;
			// gives null if none matches.
			for (int i = touches_.Count - 1; i >= 0; i--)
			{
				if (touches_[i].id == id && touches_[i].value == value)
				{
					return touches_[i];
				}
			}
			return null;
		}

		/**
		 * 今のタッチが範囲 id の上で始まったか.
		 */
		public bool CheckFirstTouch(int id)
		{
			// Compares ids only, so any range sharing the id counts; false while firstTouch_ is
			// null.
			return firstTouch_ != null && firstTouch_.id == id;
		}

		//----------------------------------------------------------
		// エフェクト
		//----------------------------------------------------------

		public TouchEffect AddEffect(int type, int x, int y, int index, TouchComponent component)
		{
			// The effect is bound to this view so that TouchEffectManager.RemoveSurface can find
			// it later.
			TouchEffect effect = new TouchEffect(this);
			TouchEffectManager.GetInstance().Add(effect);
			return effect;
		}
	}
}
