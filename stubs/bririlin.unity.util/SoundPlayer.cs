// Stand-in for the framework's SoundPlayer: keeps channel volume and mute and what each channel (0 BGM, 1 SE) plays last; plays silently.
namespace bririlin.unity.util
{
	public class SoundPlayer
	{
		private static readonly SoundPlayer instance_ = new SoundPlayer();

		private readonly int[] volume_ = { 100, 100 };
		private readonly bool[] mute_ = new bool[2];
		private readonly Sound[] playing_ = new Sound[2];

		public static SoundPlayer GetInstance()
		{
			return instance_;
		}

		// a sound plays on the channel of its type, at the channel's volume (0 when muted)
		public void Play(Sound sound)
		{
			int channel = sound.GetSoundType() == 0 ? 0 : 1;
			playing_[channel] = sound;
			sound.Play(mute_[channel] ? 0 : volume_[channel]);
		}

		public Sound GetPlaying(int channel)
		{
			return playing_[channel];
		}

		// volume and mute reach what the channel plays now
		public void SetMute(int channel, bool mute)
		{
			mute_[channel] = mute;
			playing_[channel]?.SetVolume(mute ? 0 : volume_[channel]);
		}

		public void SetVolume(int channel, int volume)
		{
			volume_[channel] = volume;
			playing_[channel]?.SetVolume(mute_[channel] ? 0 : volume);
		}
	}
}
