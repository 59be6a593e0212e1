// Stand-in for the framework's application object: screen orientation and the jingle.
namespace bririlin.unity.util
{
	public class Main
	{
		private static readonly Main instance_ = new Main();
		private static Sound jingle_;
		private int orientation_;

		public static Main GetInstance()
		{
			return instance_;
		}

		public static void SetJingle(Sound sound, int frames)
		{
			jingle_ = sound;
		}

		public void ResetOrientation()
		{
			orientation_ = 0;
		}

		public int GetOrientation()
		{
			return orientation_;
		}
	}
}
