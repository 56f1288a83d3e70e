// Stand-in for the bririlin framework's sound resource (sound device not rebuilt): a sound's loop count and
// play state. No audio is held.
namespace bririlin.unity.ui
{
	public class Sound
	{
		public const int STATE_STOP = 0;
		public const int STATE_PLAYING = 2;
		public const int STATE_END = 3;

		private int loop_;
		internal int state_ = STATE_STOP;

		public Sound(string name)
		{
		}

		// -1 = 無限ループ
		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		public int GetLoop()
		{
			return loop_;
		}

		public void SetSoundType(int type)
		{
		}

		public int GetState()
		{
			return state_;
		}

		public void Stop()
		{
			state_ = STATE_STOP;
		}
	}
}
