// Stand-in for the bririlin framework's SoundPlayer (sound device not rebuilt): volume and mute go nowhere.
// A looping sound stays "playing" until stopped; any other sound ends at once.
namespace bririlin.unity.ui
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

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
		}

		public void SetMute(int type, bool mute)
		{
		}

		public void ReflectVolumeAndMute()
		{
		}

		public void Play(Sound sound)
		{
			sound.state_ = (sound.GetLoop() == 0) ? Sound.STATE_END : Sound.STATE_PLAYING;
		}
	}
}
