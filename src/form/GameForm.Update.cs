/*
 * Runs the game form's per-frame work. Update decides how many passes to run: usually one, two
 * when a save flag is set and no form or menu mode is active, and larger debug bursts. Each
 * _update pass refreshes the view size, answers a closed dialog, runs MainProcess with errors
 * logged, and refreshes the soft labels. The two static helpers keep the pointer and camera in
 * step.
 */
using System;
using bririlin.common.cfg;
using bririlin.unity.ui;
using bririlin.unity.util;
using main;

namespace form {
public partial class GameForm : MyFormBase {
	//	----------------	----------------	
	override public bool Update() {

		base.Update();

		if (Config.TRIAL_VERSION && apdat_.sysSave_.ints[12] != 1) {
			apdat_.sysSave_.ints[12] = 1;
		}

		int frameCount = 1;
		if (ModeForm == 0 && ModeMenu == 0 && apdat_.save_.ints[1] == 1) {
			frameCount = 2;
		}

		if (Config.DEBUG) {
			if (canvas_.CheckKeyState(16)) {
				ModeFormZenkai = -1;
				frameCount = 4 * 15;
				if (canvas_.CheckKeyState(32)) {
					frameCount = 20 * 20;
				}
			}
		}

		// A pending touch skip is consumed once and forces a single pass, overriding both the
		// doubled count and the debug counts.
		bool keySkip = touchSkip_;
		touchSkip_ = false;
		if (keySkip) {
			frameCount = 1;
		}

		for (int f = 0; f < frameCount; f++) {
			_update(f);
		}

		//	----------------	----------------	'autoSave'時
		if (autoSave_) {
			apdat_.SaveGame(true);
			autoSave_ = false;
		}

		return true;
	}

	//	----------------	----------------	
	bool _update(int frameCount) {
		VIEW_W = view_.GetGameWidth();
		VIEW_H = view_.GetGameHeight();

		if (dialog_ != null) {
			int result = dialog_.result_;
			// Clearing dialog_ before pushing means its result is handled only once, and that pass
			// returns without running MainProcess.
			dialog_ = null;
			if (result == 0) {
				return Push(SubForm.MakeDialog("『はい』が選ばれました"));
			}
			else {
				return Push(SubForm.MakeDialog("『いいえ』が選ばれました"));
			}
		}

		apdat_.PlayBgm(SoundBGM);

		// Wraps to 0 instead of reaching int.MaxValue.
		frame_ = (frame_ + 1) % int.MaxValue;

		try {
			MainProcess(frameCount);
		}
		catch (System.Exception error) {
			if (Config.PRINT)
				Log.Info($"GameForm_update \n{errorFunc_} {error.ToString()}", null);
		}

		SoftKeyChange();

		//	----------------	----------------	
		//	'Label'の切り替え
		SetSoftLabel(SoftLabelTemp1, SoftLabelTemp2, null, null);
		canvas_.UpdateSoftLabel();

		if (ModeForm != 0 || ModeMenu != 0) {
			SoftLabelTemp1 = " ";
			SoftLabelTemp2 = " ";

			return Push(new SubForm(9));
		}
		return true;
	}

	//	----------------	----------------	
	//	マウスカーソルの位置をカメラに合わせる
	public static void SetCursorCamera() {
		// Puts the pointer half a screen right of and below the camera; for example, CameraX 100
		// with GameWidth 640 gives PointerX 420.
		if (CameraX != PointerX - GameWidth / 2) {
			PointerX = CameraX + GameWidth / 2;
		}
		if (CameraY != PointerY - GameHeight / 2) {
			PointerY = CameraY + GameHeight / 2;
		}
	}

	//	----------------	----------------	
	//	マウスカーソルの位置をカメラにリンク
	public static void CameraControl() {
		DebugCode = 10005;

		// Inverse of SetCursorCamera: the camera follows the pointer, so PointerX 420 with
		// GameWidth 640 gives CameraX 100.
		CameraX = PointerX - GameWidth / 2;
		CameraY = PointerY - GameHeight / 2;
	}
}

}
