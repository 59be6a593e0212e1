// Stand-in for the framework's sound element (ResourceManager.sound[]): keeps loop, type, play state and volume, makes no noise.
namespace bririlin.unity.util
{
	public class Sound
	{
		private const int STATE_STOP = 0;
		private const int STATE_PLAY = 2;

		private int loop_;
		private int type_;
		private volatile int state_ = STATE_STOP;
		private int volume_;

		public void SetLoop(int loop)
		{
			loop_ = loop;
		}

		public void SetSoundType(int type)
		{
			type_ = type;
		}

		public int GetState()
		{
			return state_;
		}

		public int GetSoundType()
		{
			return type_;
		}

		public int GetVolume()
		{
			return volume_;
		}

		public void SetVolume(int volume)
		{
			volume_ = volume;
		}

		// a looping sound keeps playing, another one is over at once
		public void Play(int volume)
		{
			volume_ = volume;
			state_ = loop_ != 0 ? STATE_PLAY : STATE_STOP;
		}

		public void Stop()
		{
			state_ = STATE_STOP;
		}
	}
}
