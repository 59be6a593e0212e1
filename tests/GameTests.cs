using java.util;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	// A game started, played and saved from the title, as a player does with the keys.
	public class GameTests : SaveFolder
	{
		// no people come (the debug switch), so that nothing but the test's keys changes the game
		private static host.Host NewGame(string name)
		{
			UserData.HUMAN_APPEAR = 0;
			host.Host h = new host.Host();
			WaitFor(h, "ﾃﾞｰﾀ1");
			Run(h, "SEL", "SEL", "text " + name, "DOWN", "DOWN", "SEL", "wait");
			return h;
		}

		// the status lines and the cursor's line of the game screen (popups are not saved)
		private static string Status(string screen)
		{
			return string.Join("\n", System.Array.FindAll(screen.Split('\n'), l => l.StartsWith("2 ") || l.StartsWith("18 ") || l.StartsWith("208 ")));
		}

		[Fact]
		public void NewGameStartsWithTheTypedName()
		{
			string screen = Run(NewGame("黄金の国"), "screen");
			Assert.IsType<GameForm>(FormManager.GetInstance().GetCurrentForm());
			Assert.Contains("1年 1月 1週", screen);
			Assert.Contains("5,000币", screen);
			Assert.Contains("黄金の国 王", screen);
			Assert.Contains("(13,1) 入口", screen);
		}

		[Fact]
		public void BanWordNameStartsNothing()
		{
			string screen = Run(NewGame("死ねの国"), "screen");
			Assert.Contains("不可使用禁用词，请重试", screen);
			Assert.IsType<TitleForm>(FormManager.GetInstance().GetCurrentForm());
		}

		[Fact]
		public void MonthsAndYearsPass()
		{
			host.Host h = NewGame("黄金の国");
			Assert.Contains("1年 1月 3週", Run(h, "wait " + UserData.MONTH_CNT / 2, "screen"));
			Assert.Contains("1年 2月 1週", Run(h, "wait " + UserData.MONTH_CNT / 2, "screen"));
			CloseAll(h);
			Assert.Equal(4 * UserData.TRUCK_STONE, UserData.GetInstance().truckStoneNum_);
			AppData.GetInstance().save_.ints[2] = 11;
			Assert.Contains("2年 1月 1週", Run(h, "wait " + UserData.MONTH_CNT, "screen"));
		}

		[Fact]
		public void SavedGameContinuesFromTheTitle()
		{
			host.Host h = NewGame("黄金の国");
			Run(h, "wait " + UserData.MONTH_CNT);
			CloseAll(h);
			AppData.GetInstance().AddMoney(1234, AppData.MONEY_DEFAULT);
			data.TenantData.Build(new int[] { 14, 0 }, 20, 0);
			string before = Run(h, "SOFT1", "UP", "SEL", "SEL", "wait 2", "screen");
			Assert.Contains("ゲームセーブ完了", before);
			before = Run(h, "SEL", "screen");

			h = new host.Host();
			Assert.Contains("ﾃﾞｰﾀ1 黄金の国", WaitFor(h, "ﾃﾞｰﾀ1"));
			string after = Run(h, "SEL", "SEL", "wait", "screen");
			Assert.Equal(Status(before), Status(after));
			Assert.Contains("1年 2月", after);
			Assert.Contains("6,234币", after);
			Vector tenants = UserData.GetInstance().tenantList_;
			Assert.Equal(2 + AppData.NEWGAME_ROCKS.Length, tenants.Size());
			Assert.Equal("ﾊﾟﾝ屋", Mapchip.GetMapchip(14, 0).GetTenant().GetTenantData().name_);
		}

		[Fact]
		public void SlotChoiceRefusedThenLeftKeepsTheSlot()
		{
			Run(NewGame("黄金の国"), "SOFT1", "UP", "SEL", "SEL", "wait 2", "SEL");
			host.Host h = new host.Host();
			WaitFor(h, "ﾃﾞｰﾀ1");
			string screen = Run(h, "SEL", "DOWN", "DOWN", "SEL", "SEL", "SOFT2", "SEL", "DOWN", "SEL", "SEL", "SOFT2", "wait 2", "screen");
			Assert.Contains("ﾃﾞｰﾀ1 黄金の国", screen);
			Assert.IsType<TitleForm>(FormManager.GetInstance().GetTopForm());
		}

		[Fact]
		public void ConfigSurvivesARestart()
		{
			host.Host h = NewGame("黄金の国");
			Assert.Contains("▶BGM音量 4", Run(h, "SOFT1", "UP", "SEL", "DOWN", "SEL", "RIGHT", "screen"));
			Run(h, "SOFT2");
			WaitFor(new host.Host(), "ﾃﾞｰﾀ1");
			Assert.Equal(4, AppData.GetInstance().sysSave_.ints[3]);
		}
	}
}
