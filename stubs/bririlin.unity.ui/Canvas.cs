// Stand-in for the framework's Canvas: key state per frame (held, pulse, repeat) set by the host's SetKeys, shared by every Canvas object;
// the device's text entry, typed into by the host.
namespace bririlin.unity.ui
{
	public class Canvas
	{
		private static Canvas instance_;

		private static readonly int[] held_ = new int[32];
		private static volatile int state_;
		private static volatile int pulse_;
		private static volatile int repeat_;
		private static int last_;
		private static int repeatInterval_ = 10;
		private static int doubleInterval_ = 4;

		public Canvas()
		{
			instance_ = this;
		}

		public static Canvas GetInstance()
		{
			return instance_ ?? new Canvas();
		}

		// The host calls this once a frame, before Update, with the mask of the keys held in this frame.
		public void SetKeys(int mask)
		{
			int pulse = mask & ~last_;
			int repeat = pulse;
			for (int i = 0; i < 32; i++)
			{
				held_[i] = (mask & (1 << i)) != 0 ? held_[i] + 1 : 0;
				if (held_[i] > repeatInterval_)
				{
					repeat |= 1 << i;
				}
			}
			last_ = mask;
			state_ = mask;
			pulse_ = pulse;
			repeat_ = repeat;
		}

		public bool CheckKeyState(int mask)
		{
			return (state_ & mask) != 0;
		}

		public bool CheckKeyPulse(int mask)
		{
			return (pulse_ & mask) != 0;
		}

		public bool CheckKeyRepeat(int mask)
		{
			return (repeat_ & mask) != 0;
		}

		public int GetKeypadState()
		{
			return state_;
		}

		// The keys of this frame are used up: no more pulse or repeat until the next frame.
		public void DecideKeyState()
		{
			pulse_ = 0;
			repeat_ = 0;
		}

		public void ClearKeyBuffer()
		{
			DecideKeyState();
			state_ = 0;
			System.Array.Clear(held_);
		}

		public void SetKeyRepeatInterval(int frames)
		{
			repeatInterval_ = frames;
		}

		public void SetKeyDoubleInterval(int frames)
		{
			doubleInterval_ = frames;
		}

		private static System.Action<string> textEntry_;
		private static string typedText_;

		// The device's text entry: the game opens it with a caption and the current text; what is typed goes to done.
		public static void OpenTextEntry(string caption, string text, System.Action<string> done)
		{
			textEntry_ = done;
			DeliverText();
		}

		// The host types into the text entry; the text waits there until the game has one open.
		public static void TypeText(string text)
		{
			typedText_ = text;
			DeliverText();
		}

		private static void DeliverText()
		{
			if (textEntry_ != null && typedText_ != null)
			{
				System.Action<string> done = textEntry_;
				string text = typedText_;
				textEntry_ = null;
				typedText_ = null;
				done(text);
			}
		}

		public static void OpenBrowser(string url)
		{
			System.Console.Error.WriteLine("OpenBrowser: " + url);
		}
	}
}
