using bririlin.unity.util;
using data;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	// The people in a game started from the title: customers shop, clerks carry stones and dig.
	public class PeopleTests : SaveFolder
	{
		private readonly host.Host h_;
		private readonly AppData apdat_ = AppData.GetInstance();

		public PeopleTests()
		{
			h_ = StartGame();
		}

		private bool Play(System.Func<bool> done, int months)
		{
			return Play(h_, done, months * UserData.MONTH_CNT);
		}

		private static UserData U
		{
			get { return UserData.GetInstance(); }
		}

		// the shop opened where the code's own builders put it, the route graph redone as after a build
		private Tenant Open(int x, int y, int tenantDataId)
		{
			Tenant tenant = TenantData.Build(new int[] { x, y }, tenantDataId, 0);
			U.Update_nodeEdge();
			return tenant;
		}

		// a customer who has come to like the pyramid (full heart: she always goes to a first shop)
		private Human Customer()
		{
			apdat_.customerData_[0].state_ = CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE;
			apdat_.customerData_[0].heart_ = CustomerData.HEART_MAX;
			return U.AddHuman(Human.OBJ_TYPE_CUSTOMER, 0, 0);
		}

		[Fact]
		public void CustomerShopsPaysAndLeaves()
		{
			Tenant bakery = Open(15, 0, 20);
			long money = apdat_.save_.lngs[0];
			Human customer = Customer();
			Assert.True(Play(() => U.humans_.IndexOf(customer) < 0, 1));
			Assert.True(bakery.sumMoney_ > 0);
			Assert.True(apdat_.save_.lngs[0] >= money + bakery.sumMoney_ - 1);
			Assert.Equal(13, customer.address_[0]);
		}

		[Fact]
		public void CustomersRideStairsAndElevators()
		{
			Open(14, 1, 0);
			Tenant upstairs = Open(15, 1, 20);
			TenantData.BuildStair(new int[] { 14, 0 }, TenantData.tenantData_stair.id_, 0, true, true);
			U.Update_nodeEdge();
			Assert.True(BitUtil.Check(upstairs.flag_, 4));
			Human customer = Customer();
			Assert.True(Play(() => upstairs.sumMoney_ > 0, 1));
			Assert.True(Play(() => U.humans_.IndexOf(customer) < 0, 1));

			U.stairList_.RemoveAllElements();
			Open(16, 0, 3);
			Open(16, 1, 3);
			Tenant beside = Open(17, 1, 29);
			Assert.True(BitUtil.Check(beside.flag_, 4));
			Customer();
			Assert.True(Play(() => beside.sumMoney_ > 0, 1));
		}

		[Fact]
		public void ClerksCarryStonesUntilTheBuildingOpens()
		{
			TenantData.tenantBuildId = 20;
			TenantData.ChangeTBMode(0);
			Tenant bakery = apdat_.frmGame_.ProcBuild(new int[] { 15, 0 }, 0, 3);
			Assert.True(Play(() => bakery.state_ != Tenant.TENANT_STATE_BUILD, 4));
			Assert.Equal(3, bakery.stoneNum_);
		}

		[Fact]
		public void WatchPutsTheCameraOnTheClerkAsHeMoves()
		{
			Run(h_, "wait 300", "SOFT1", "DOWN", "SEL", "wait 2", "SEL", "wait 2", "SEL", "wait 2", "SOFT1", "wait 60");
			Human clerk = apdat_.camera.subHuman_;
			Assert.Equal(apdat_.clerkData_[0].id_, clerk.GetClerkData().id_);
			float x = clerk.pos_.x_;
			Assert.True(Play(h_, () => clerk.pos_.x_ != x, 600));
			Assert.Equal((int)clerk.pos_.x_, (int)Camera.cursor_pos.x_);
			Run(h_, "LEFT");
			Assert.Equal(0, apdat_.camera.state_);
			x = clerk.pos_.x_;
			float cursorX = Camera.cursor_pos.x_;
			Assert.True(Play(h_, () => clerk.pos_.x_ != x, 600));
			Assert.Equal(cursorX, Camera.cursor_pos.x_);
		}

		[Fact]
		public void ClerksDigARockAway()
		{
			Tenant rock = Mapchip.GetMapchip(8, 0).GetTenant();
			Assert.True(Play(() => U.tenantList_.IndexOf(rock) < 0, 4));
			Assert.Null(Mapchip.GetMapchip(8, 0).GetTenant());
		}
	}
}
