/*
 * Rebuilds the map offscreen on every Init, setting the scale only on first entry;
 * GetGameScreenSpec gives that image's size, ARGB32 format and filter mode.
 */
using main;
using bririlin.unity.ui;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		// ゲーム画面に入るたびにマップのオフスクリーンを作り直す (拡大率は最初だけ等倍に)
		public override bool Init()
		{
			base.Init();
			if (scale_ == 0) {
				scale_ = 100;
			}
			ResetOffscreenImage();
			return false;
		}

		// マップのオフスクリーンの大きさ (拡大率の掛かったゲーム画面の大きさ)
		void GetGameScreenSpec(out int width, out int height, out Image.Format format, out Image.Filter filterMode)
		{
			width = GetGameWidth();
			height = GetGameHeight();
			format = Image.Format.ARGB32;
			// With no save data loaded, the quality setting cannot be read, so point filtering is
			// used.
			if (apdat_.save_ != null && apdat_.save_.ints[AppData.SAVEI_QUALITY2] == 1) {
				filterMode = Image.Filter.Bilinear;
			} else {
				filterMode = Image.Filter.Point;
			}
		}
	}
}
