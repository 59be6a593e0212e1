// Stand-in for the framework's SoundPlayer: keeps channel volume and mute, plays silently.
namespace bririlin.unity.util
{
	public class SoundPlayer
	{
		private static readonly SoundPlayer instance_ = new SoundPlayer();

		private readonly int[] volume_ = { 100, 100 };
		private readonly bool[] mute_ = new bool[2];

		public static SoundPlayer GetInstance()
		{
			return instance_;
		}

		public void Play(Sound sound)
		{
			sound.Play();
		}

		public void SetMute(int channel, bool mute)
		{
			mute_[channel] = mute;
		}

		public void SetVolume(int channel, int volume)
		{
			volume_[channel] = volume;
		}
	}
}
