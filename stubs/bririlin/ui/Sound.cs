// Stand-in for the bririlin framework's sound resource (sound device not rebuilt): a named sound with its
// loop count, type (0 = BGM, 1 = SE) and play state. No audio is held.
namespace bririlin.unity.ui
{
	public class Sound
	{
		public const int STATE_STOP = 0;
		public const int STATE_PLAYING = 2;
		public const int STATE_END = 3;

		private readonly string name_;
		private int loop_;
		private int type_;
		internal int state_ = STATE_STOP;

		public Sound(string name)
		{
			name_ = name;
		}

		public string GetName()
		{
			return name_;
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
			type_ = type;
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
