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
		public void DoorColumnIsBuiltAsOneAndCarriesPeopleUp()
		{
			host.Host h = StartGame();
			Run(h, "SOFT1", "SEL", "wait 4");
			ReadTalks(h);
			Assert.DoesNotContain("不思議な扉", Run(h, "wait 4", "screen"));
			Run(h, "SOFT2");
			SubForm award = new SubForm(SubForm.TYPE_GET_OBJ_FROM_AWARD);
			award.getObjType_ = 2;
			award.getObjValue_ = data.TenantData.tenantData_elevator.id_;
			AppData.GetInstance().Push(award);
			Run(h, "wait 40", "SEL");
			CloseAll(h);
			Assert.Contains("▶不思議な扉", Run(h, "SOFT1", "SEL", "wait 4", "DOWN", "RIGHT", "screen"));
			Run(h, "SEL", "wait 30");
			CloseAll(h);
			Assert.Contains("不思議な扉 1-2F 建設できます", Run(h, "RIGHT", "SEL", "UP", "screen"));
			Assert.Contains("石 10個", Run(h, "SEL", "screen"));
			Run(h, "SEL");
			CloseAll(h);
			Tenant bottom = Mapchip.GetMapchip(14, 0).GetTenant();
			Tenant top = Mapchip.GetMapchip(14, 1).GetTenant();
			Assert.Equal(2 * SubForm.STONE_PER_CELL, bottom.buildStoneNum_);
			Assert.Equal(Tenant.TENANT_STATE_BUILD, top.state_);
			Tenant bakery = data.TenantData.Build(new int[] { 13, 1 }, 20, 0);
			UserData.GetInstance().Update_nodeEdge();
			Assert.True(Play(h, () => bottom.state_ != Tenant.TENANT_STATE_BUILD, 4 * UserData.MONTH_CNT));
			Assert.Equal(bottom.buildStoneNum_, bottom.stoneNum_);
			Assert.Equal(1, top.state_);
			AppData.GetInstance().customerData_[0].state_ = data.CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE;
			AppData.GetInstance().customerData_[0].heart_ = data.CustomerData.HEART_MAX;
			UserData.GetInstance().AddHuman(Human.OBJ_TYPE_CUSTOMER, 0, 0);
			Assert.True(Play(h, () => bakery.sumMoney_ > 0, UserData.MONTH_CNT));
		}

		[Fact]
		public void RenewalOpensOnlyAfterStonesAreCarried()
		{
			host.Host h = PlaceBakery();
			Run(h, "RIGHT", "RIGHT", "SEL", "SEL");
			CloseAll(h);
			Tenant bakery = Mapchip.GetMapchip(15, 0).GetTenant();
			bakery.stoneNum_ = bakery.buildStoneNum_;
			Run(h, "wait " + (bakery.GetTenantData().buildTime_ + 2));
			CloseAll(h);
			Assert.Equal(1, bakery.state_);
			Assert.Contains("石 5個", Run(h, "SEL", "wait 4", "SOFT1", "wait 30", "SEL", "wait 4", "screen"));
			Run(h, "SEL");
			CloseAll(h);
			Assert.Equal(Tenant.TENANT_STATE_BUILD, bakery.state_);
			Assert.Equal(0, bakery.stoneNum_);
			Run(h, "wait " + (bakery.GetTenantData().buildTime_ + 2));
			Assert.Equal(Tenant.TENANT_STATE_BUILD, bakery.state_);
			bakery.stoneNum_ = bakery.buildStoneNum_;
			Assert.Contains("ﾊﾟﾝ屋が完成しました!", Run(h, "wait 2", "screen"));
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
