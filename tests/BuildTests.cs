using form;
using game;
using main;
using Xunit;

namespace tests
{
	// Building from the main menu's build list, placing on the map and paying, as a player does.
	public class BuildTests : SaveFolder
	{
		// a new game, its build list on the shops' page with the bakery chosen: the game screen in build mode
		private static host.Host PlaceBakery()
		{
			UserData.HUMAN_APPEAR = 0;
			host.Host h = new host.Host();
			WaitFor(h, "ﾃﾞｰﾀ1");
			Run(h, "SEL", "SEL", "DOWN", "DOWN", "SEL", "wait", "SOFT1", "SEL", "wait 4");
			ReadTalks(h);
			Run(h, "wait 4", "RIGHT", "RIGHT", "RIGHT", "SEL");
			return h;
		}

		[Fact]
		public void ShopIsPaidBuiltAndOpens()
		{
			host.Host h = PlaceBakery();
			Assert.Contains("ﾊﾟﾝ屋 建設できます", Run(h, "RIGHT", "RIGHT", "screen"));
			Assert.Contains("費用 200", Run(h, "SEL", "screen"));
			Assert.Contains("4,800币", Run(h, "SEL", "screen"));
			Tenant bakery = Mapchip.GetMapchip(15, 0).GetTenant();
			Assert.Equal(Tenant.TENANT_STATE_BUILD, bakery.state_);
			Assert.Equal(SubForm.STONE_PER_CELL, bakery.buildStoneNum_);
			Run(h, "SEL", "SEL", "SEL");
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
			Run(h, "wait " + bakery.GetTenantData().buildTime_);
			Assert.Equal(Tenant.TENANT_STATE_BUILD, bakery.state_);
			bakery.stoneNum_ = bakery.buildStoneNum_;
			Assert.Contains("ﾊﾟﾝ屋が完成しました!", Run(h, "wait 2", "screen"));
			Assert.Equal(1, bakery.state_);
		}

		// the route from the entrance to an upper floor, after GameForm.ProcBuild put a stair or elevators there
		private static int ArrivalOnFloor1(int x)
		{
			RouteSearch.GetInstance().RouteSearchMain(Mapchip.GetMapchip(13, 0), RouteSearch.SEARCHMODE_MAPCHIP);
			return Mapchip.GetMapchip(x, 1).cost == int.MaxValue ? -1 : Mapchip.GetMapchip(x, 1).type;
		}

		[Fact]
		public void StairsAndElevatorsJoinTheRoutes()
		{
			host.Host h = PlaceBakery();
			Run(h, "SOFT2");
			GameForm game = AppData.GetInstance().frmGame_;
			data.TenantData.Build(new int[] { 15, 1 }, 0, 0);
			Assert.Equal(-1, ArrivalOnFloor1(15));
			data.TenantData.ChangeTBMode(1);
			data.TenantData.tenantBuildId = data.TenantData.tenantData_stair.id_;
			game.ProcBuild(new int[] { 15, 0 }, 0, 0);
			Assert.Equal(8, ArrivalOnFloor1(15));

			data.TenantData.ChangeTBMode(0);
			data.TenantData.tenantBuildId = data.TenantData.tenantData_elevator.id_;
			Tenant[] doors = { game.ProcBuild(new int[] { 17, 0 }, 0, 1), game.ProcBuild(new int[] { 17, 1 }, 0, 1) };
			Assert.Equal(-1, ArrivalOnFloor1(17));
			foreach (Tenant door in doors)
			{
				door.stoneNum_ = door.buildStoneNum_;
			}
			Run(h, "wait " + data.TenantData.tenantData_elevator.buildTime_, "SEL", "SEL", "SEL", "SEL");
			Assert.NotNull(doors[0].elevator_);
			Assert.Equal(1, ArrivalOnFloor1(17));
		}

		[Fact]
		public void CapstoneGoesOnTheTop()
		{
			host.Host h = PlaceBakery();
			UserData udat = UserData.GetInstance();
			udat.AddCapstone(0);
			Run(h, "SOFT2", "SOFT1", "SEL", "wait 4", "SOFT2", "SOFT1", "SEL", "wait 4", "LEFT", "LEFT", "SEL", "SEL", "SEL", "SEL");
			Assert.Contains("冠石は一番上に置きます", Run(h, "SEL", "screen"));
			Run(h, "UP", "SEL");
			Assert.Equal(1, udat.capStoneList_.Size());
			Assert.Equal(0, udat.capstoneHaveNum_[0]);
			Assert.Equal(80, Mapchip.GetMapchip(13, 1).outTriangle_[0]);
		}

		[Fact]
		public void GroundIsLaidBlockOnBlock()
		{
			host.Host h = PlaceBakery();
			Run(h, "SOFT2", "SOFT1", "SEL", "wait 4", "RIGHT", "SEL", "LEFT", "SEL", "UP", "SEL");
			Assert.Contains("下に建物がありません", Run(h, "LEFT", "SEL", "screen"));
			Run(h, "SOFT2");
			Assert.True(Mapchip.GetMapchip(12, 0).isExistObj_ && Mapchip.GetMapchip(12, 1).isExistObj_);
			Assert.False(Mapchip.GetMapchip(11, 1).isExistObj_);
			Assert.Equal(AppData.MONEY_START, AppData.GetInstance().save_.lngs[0]);
		}

		[Fact]
		public void RefusedPlaceBuildsNothing()
		{
			host.Host h = PlaceBakery();
			int tenants = UserData.GetInstance().tenantList_.Size();
			Assert.Contains("ここには建てられません: ほかの建物があります", Run(h, "SEL", "screen"));
			Assert.Contains("下に建物がありません", Run(h, "RIGHT", "RIGHT", "UP", "SEL", "screen"));
			Assert.Contains("ﾒﾆｭｰ", Run(h, "SOFT2", "screen"));
			Assert.Equal(tenants, UserData.GetInstance().tenantList_.Size());
			Assert.Equal(AppData.MONEY_START, AppData.GetInstance().save_.lngs[0]);
		}
	}
}
