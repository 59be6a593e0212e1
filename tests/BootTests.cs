using System;
using System.IO;
using main;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
	// Each test runs the game in a temporary save folder, with unpaced frames.
	public class SaveFolder : IDisposable
	{
		private readonly string save_ = Path.Combine(Path.GetTempPath(), "pyramid-test-" + Guid.NewGuid().ToString("N"));

		public SaveFolder()
		{
			Environment.SetEnvironmentVariable("PYRAMID_SAVE", save_);
			Environment.SetEnvironmentVariable("PYRAMID_FAST", "1");
		}

		public void Dispose()
		{
			game.UserData.HUMAN_APPEAR = 1;
			if (Directory.Exists(save_))
			{
				Directory.Delete(save_, true);
			}
		}

		public static string WaitFor(host.Host h, string text, int frames = 300)
		{
			for (int i = 0; i < frames && h.Running; i++)
			{
				h.Frame(0);
				string screen = h.Screen();
				if (screen.Contains(text))
				{
					return screen;
				}
			}
			throw new Xunit.Sdk.XunitException("never drawn: " + text + "\n" + h.Screen());
		}

		// the host started, and a new game in the first slot with its default name, as a player starts one
		public static host.Host StartGame()
		{
			host.Host h = new host.Host();
			WaitFor(h, "ﾃﾞｰﾀ1");
			Run(h, "SEL", "SEL", "DOWN", "DOWN", "SEL", "wait");
			return h;
		}

		// SEL until the game screen is on top again: the screens and talks that the game opened are read through
		public static void CloseAll(host.Host h)
		{
			for (int i = 0; i < 100 && !(form.FormManager.GetInstance().GetTopForm() is form.GameForm); i++)
			{
				Run(h, "SEL", "wait 30");
			}
		}

		// SEL while a talk is on top: the hints that came over a screen are read
		public static void ReadTalks(host.Host h)
		{
			for (int i = 0; i < 20 && form.FormManager.GetInstance().GetTopForm() is form.SubForm talk && talk.type_ == 0; i++)
			{
				Run(h, "SEL");
			}
		}

		// runs frames until done answers true (at most frames of them), reading with SEL the talks and screens that the game opens meanwhile
		public static bool Play(host.Host h, System.Func<bool> done, int frames)
		{
			for (int i = 0; i < frames && !done(); i++)
			{
				h.Frame(form.FormManager.GetInstance().GetTopForm() is form.GameForm || i % 2 == 1 ? 0 : host.Host.KEYS["SEL"]);
			}
			return done();
		}

		// runs the lines of a key script, as the host's start does
		public static string Run(host.Host h, params string[] lines)
		{
			string screen = null;
			foreach (string line in lines)
			{
				screen = h.Command(line) ?? screen;
			}
			return screen;
		}
	}

	// Boots the game as the host does.
	public class BootTests : SaveFolder
	{
		[Fact]
		public void BootReachesTitle()
		{
			host.Host h = new host.Host();
			WaitFor(h, "ｱﾌﾟﾘ起動中");
			string screen = WaitFor(h, "ﾃﾞｰﾀ1");
			Assert.Contains("ピラミッド王国", screen);
			Assert.IsType<form.TitleForm>(form.FormManager.GetInstance().GetCurrentForm());
			Assert.NotEmpty(AppData.GetInstance().tenantData_);
		}

		[Fact]
		public void SecondBootReadsTheFirstSystemSave()
		{
			WaitFor(new host.Host(), "ﾃﾞｰﾀ1");
			Assert.Equal(29, AppData.GetInstance().sysSave_.ints[5]);
			WaitFor(new host.Host(), "ﾃﾞｰﾀ1");
			Assert.Equal(28, AppData.GetInstance().sysSave_.ints[5]);
		}

		// a resource pack (1) or a data table (8, without its events) that fails to load ends the boot in the error state
		[Theory]
		[InlineData(1)]
		[InlineData(8)]
		public void BrokenRecordEndsInTheErrorState(int rec)
		{
			string path = Path.Combine(Environment.GetEnvironmentVariable("PYRAMID_SAVE"), "1", rec.ToString());
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.Copy(Path.Combine(AppContext.BaseDirectory, "res", "records", "1", rec.ToString()), path);
			if (rec == 1)
			{
				File.WriteAllText(path, "img x 16 16");
			}
			else
			{
				using (System.IO.Compression.ZipArchive jar = System.IO.Compression.ZipFile.Open(path, System.IO.Compression.ZipArchiveMode.Update))
				{
					jar.GetEntry("events.txt").Delete();
				}
			}
			WaitFor(new host.Host(), "読み込みに失敗しました。");
		}

		[Fact]
		public void DueRegistrationEndsInTheErrorState()
		{
			WaitFor(new host.Host(), "ﾃﾞｰﾀ1");
			AppData.GetInstance().sysSave_.ints[5] = 1;
			AppData.GetInstance().SaveSystem();
			host.Host h = new host.Host();
			WaitFor(h, "ｻｰﾊﾞｰに接続できません");
			h.Command("SEL");
			h.Command("wait 5");
			Assert.False(h.Running);
		}
	}
}
