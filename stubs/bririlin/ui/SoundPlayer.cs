// Stand-in for the bririlin framework's SoundPlayer (sound device not rebuilt): keeps volume and mute per
// sound type (0 = BGM, 1 = SE) and records what was played. A looping sound stays "playing" until stopped;
// any other sound ends at once.
using System.Collections.Generic;

namespace bririlin.unity.ui
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

		private readonly int[] volume_ = { 255, 255 };
		private readonly bool[] mute_ = new bool[2];
		private readonly int[] appliedVolume_ = { 255, 255 };
		private readonly bool[] appliedMute_ = new bool[2];
		private readonly List<string> played_ = new List<string>();

		public static SoundPlayer GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		public void SetVolume(int type, int volume)
		{
			volume_[type] = volume;
		}

		public void SetMute(int type, bool mute)
		{
			mute_[type] = mute;
		}

		// 設定した音量・ミュートを再生中の音に反映する
		public void ReflectVolumeAndMute()
		{
			for (int i = 0; i < volume_.Length; i++)
			{
				appliedVolume_[i] = volume_[i];
				appliedMute_[i] = mute_[i];
			}
		}

		public void Play(Sound sound)
		{
			played_.Add(sound.GetName());
			sound.state_ = (sound.GetLoop() == 0) ? Sound.STATE_END : Sound.STATE_PLAYING;
		}

		// 再生した音の名前 (古い順)
		public List<string> GetPlayed()
		{
			return played_;
		}
	}
}
