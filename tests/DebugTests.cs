using bririlin.common.cfg;
using bririlin.unity.util;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	// The debug screen, the sound and the scores in a game started from the title.
	public class DebugTests : SaveFolder
	{
		private readonly host.Host h_;
		private readonly AppData apdat_ = AppData.GetInstance();

		public DebugTests()
		{
			UserData.HUMAN_APPEAR = 0;
			h_ = StartGame();
		}

		[Fact]
		public void DebugScreenChangesMoneyAndBuilds()
		{
			Config.DEBUG_CMD = true;
			try
			{
				Run(h_, "*");
				Assert.IsType<DebugForm>(FormManager.GetInstance().GetTopForm());
				Run(h_, "0", "DOWN", "DOWN", "DOWN", "DOWN", "RIGHT");
				Assert.Equal(AppData.MONEY_START + 10000, apdat_.save_.lngs[0]);
				int tenants = UserData.GetInstance().tenantList_.Size();
				Run(h_, "0", "0");
				for (int i = 0; i < 14; i++)
				{
					Run(h_, "DOWN");
				}
				Run(h_, "SEL");
				Assert.True(UserData.GetInstance().tenantList_.Size() > tenants + 10);
				Run(h_, "SOFT2");
				Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
			}
			finally
			{
				Config.DEBUG_CMD = false;
			}
		}

		[Fact]
		public void StarOpensNothingWithoutTheDebugSetting()
		{
			Run(h_, "*");
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
		}

		[Fact]
		public void GameBgmPlaysAtTheConfiguredVolume()
		{
			Sound bgm = SoundPlayer.GetInstance().GetPlaying(0);
			Assert.Same(apdat_.resSound_.sound[AppData.BGM[0]], bgm);
			Assert.Equal(2, bgm.GetState());
			Assert.Equal(apdat_.sysSave_.ints[3] * 51, bgm.GetVolume());
			Run(h_, "SOFT1", "UP", "SEL", "DOWN", "SEL", "LEFT", "LEFT", "LEFT");
			Assert.Equal(0, apdat_.sysSave_.ints[3]);
			Assert.Equal(0, bgm.GetVolume());
		}

		[Fact]
		public void HighScoreStaysBehindTheTrial()
		{
			string screen = Run(h_, "SOFT1", "UP", "SEL", "DOWN", "DOWN", "DOWN", "SEL", "screen");
			Assert.Contains("正式版でご利用頂けます!!", screen);
			Assert.False(FormManager.GetInstance().GetTopForm() is RankForm);
		}

		[Fact]
		public void MoneyHighScoreSurvivesARestart()
		{
			apdat_.AddMoney(100000, AppData.MONEY_DEFAULT);
			Run(h_, "SOFT1", "UP", "SEL", "SEL", "wait 2", "SEL");
			WaitFor(new host.Host(), "ﾃﾞｰﾀ1");
			Assert.Equal(AppData.MONEY_START + 100000, AppData.GetInstance().GetMoneyHighScore());
		}
	}
}
