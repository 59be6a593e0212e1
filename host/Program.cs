// The start: does the engine's part only (the player loop, the keys, the screen); the game's own start code runs BootForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace host
{
	public class Host
	{
		public const int FRAME_MS = 33;

		public static readonly Dictionary<string, int> KEYS = new Dictionary<string, int>
		{
			{ "0", 1 }, { "1", 2 }, { "2", 4 }, { "3", 8 }, { "4", 16 }, { "5", 32 }, { "6", 64 }, { "7", 128 }, { "8", 256 }, { "9", 512 },
			{ "*", 1024 }, { "#", 2048 }, { "LEFT", 65536 }, { "UP", 131072 }, { "RIGHT", 262144 }, { "DOWN", 524288 },
			{ "SEL", 1048576 }, { "SOFT1", 2097152 }, { "SOFT2", 4194304 },
		};

		private readonly bririlin.unity.ui.Canvas canvas_ = new bririlin.unity.ui.Canvas();
		private readonly bririlin.unity.ui.Graphics g_ = new bririlin.unity.ui.Graphics();
		private readonly form.FormManager formMan_;

		public Host()
		{
			main.AppData.GetInstance();
			formMan_ = form.FormManager.GetInstance();
			formMan_.ChangeCurrentForm(new form.BootForm());
		}

		public bool Running
		{
			get { return !formMan_.IsEmpty(); }
		}

		// PYRAMID_FAST=1: frames run unpaced
		private readonly bool fast_ = Environment.GetEnvironmentVariable("PYRAMID_FAST") == "1";

		public void Frame(int keys)
		{
			long start = Environment.TickCount64;
			canvas_.SetKeys(keys);
			formMan_.Update();
			g_.BeginFrame();
			formMan_.Draw(g_);
			int rest = (int)(FRAME_MS - (Environment.TickCount64 - start));
			if (rest > 0 && !fast_)
			{
				Thread.Sleep(rest);
			}
		}

		public string Screen()
		{
			StringBuilder sb = new StringBuilder();
			foreach ((int y, int x, string text) in g_.GetDrawnStrings().OrderBy(s => s.y).ThenBy(s => s.x))
			{
				sb.Append(y).Append(' ').Append(x).Append(' ').Append(text.Replace("\n", " ")).Append('\n');
			}
			return sb.ToString();
		}

		// Runs one line of a key script; answers what `screen` prints, else null.
		public string Command(string line)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				return null;
			}
			if (words[0] == "screen")
			{
				return Screen();
			}
			if (words[0] == "text")
			{
				bririlin.unity.ui.Canvas.TypeText(line.Trim().Substring(4).Trim());
				return null;
			}
			if (words[0] == "wait")
			{
				int n = words.Length > 1 ? int.Parse(words[1]) : 1;
				for (int i = 0; i < n && Running; i++)
				{
					Frame(0);
				}
				return null;
			}
			if (!KEYS.TryGetValue(words[0], out int key))
			{
				throw new ArgumentException("unknown command: " + line);
			}
			Frame(key);
			Frame(0);
			return null;
		}

		public static int Main(string[] args)
		{
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			Console.OutputEncoding = Encoding.UTF8;
			Host host = new Host();
			string line;
			while (host.Running && (line = input.ReadLine()) != null)
			{
				string screen = host.Command(line);
				if (screen != null)
				{
					Console.Write(screen);
					Console.WriteLine("----");
				}
			}
			return 0;
		}
	}
}
