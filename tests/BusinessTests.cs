using data;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	// Business and trade from the main menu's business list, as a player does.
	public class BusinessTests : SaveFolder
	{
		private readonly host.Host h_;
		private readonly AppData apdat_ = AppData.GetInstance();

		// a new game where, as the game's own rules would later, country selection is on the business list, Egypt is known and there are papyrus sheets
		public BusinessTests()
		{
			UserData.HUMAN_APPEAR = 0;
			h_ = StartGame();
			apdat_.businessData_[5].state_ = BusinessData.DEF_BUSINESSDATA_STATE_ENABLE;
			apdat_.countryData_[0].state_ = CountryData.DEF_COUNTRYDATA_STATE_DISCOVER;
			apdat_.itemData_[0].AddItem(3);
		}

		// the keys, each after the talks that the game opened have been read
		private string Keys(params string[] keys)
		{
			string screen = null;
			foreach (string key in keys)
			{
				for (int i = 0; i < 10 && FormManager.GetInstance().GetTopForm() is SubForm talk && talk.type_ == 0; i++)
				{
					Run(h_, "SEL");
				}
				screen = Run(h_, key) ?? screen;
			}
			return screen;
		}

		[Fact]
		public void TradeComesBackWithRewards()
		{
			Keys("SOFT1", "DOWN", "DOWN", "SEL", "DOWN", "DOWN", "DOWN", "SEL", "SEL", "DOWN", "SEL", "SEL", "SEL", "SOFT2", "DOWN", "SEL", "SEL", "SEL", "wait 40");
			UserData udat = UserData.GetInstance();
			Assert.Equal(1, udat.tradeData_[0]);
			Assert.Equal(AppData.MONEY_START - apdat_.countryData_[0].tradeCost_, apdat_.save_.lngs[0]);
			Assert.Equal(2, apdat_.itemData_[0].haveNum_);
			CloseAll(h_);
			long money = apdat_.save_.lngs[0];
			// the months of the trade, reading through what the month ends open meanwhile
			Play(h_, () => udat.tradeData_[0] == 0, 3 * apdat_.countryData_[0].moveTime_ * UserData.MONTH_CNT);
			Assert.Contains("ｴｼﾞﾌﾟﾄから帰ってきました", Run(h_, "screen"));
			int gram = 0;
			int items = 0;
			foreach (int[] reward in new System.Collections.Generic.List<object>(Enumerate(udat.tradeResultData_)).ConvertAll(o => (int[])o))
			{
				gram += reward[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_GRAM ? reward[2] : 0;
				items += reward[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_ITEM ? 1 : 0;
			}
			int haveItems = TotalItems();
			CloseAll(h_);
			Assert.Equal(money + gram, apdat_.save_.lngs[0]);
			Assert.Equal(haveItems + items, TotalItems());
			Assert.Equal(1, apdat_.clerkData_[udat.tradeData_[5]].tradeNum_);
		}

		private static System.Collections.Generic.IEnumerable<object> Enumerate(java.util.Vector v)
		{
			for (int i = 0; i < v.Size(); i++)
			{
				yield return v.ElementAt(i);
			}
		}

		private int TotalItems()
		{
			int n = 0;
			foreach (ItemData item in apdat_.itemData_)
			{
				n += item.haveNum_;
			}
			return n;
		}

		[Fact]
		public void TradeThatCannotBePaidIsRefused()
		{
			apdat_.SubMoney(AppData.MONEY_START - 100, AppData.MONEY_DEFAULT);
			Keys("SOFT1", "DOWN", "DOWN", "SEL", "DOWN", "DOWN", "DOWN", "SEL", "SEL");
			Assert.Contains("お金が足りません。", Run(h_, "screen"));
			Assert.Equal(0, UserData.GetInstance().tradeData_[0]);
			Assert.Equal(100, apdat_.save_.lngs[0]);
		}

		[Fact]
		public void SecondTradeIsRefusedWhileOneIsAway()
		{
			Keys("SOFT1", "DOWN", "DOWN", "SEL", "DOWN", "DOWN", "DOWN", "SEL", "SEL", "DOWN", "SEL", "SEL", "SEL", "SOFT2", "DOWN", "SEL", "SEL", "SEL", "wait 40");
			CloseAll(h_);
			UserData udat = UserData.GetInstance();
			int away = udat.tradeData_[5];
			UserData.HUMAN_APPEAR = 1;
			udat.AddHuman(Human.OBJ_TYPE_CLERK, 1 - away, 0);
			UserData.HUMAN_APPEAR = 0;
			// ビジネス → 貿易(従業員), then the clerk at the entrance under the cursor
			Keys("SOFT1", "DOWN", "DOWN", "SEL", "SEL", "SEL");
			Assert.Contains(apdat_.clerkData_[away].name_ + "はｴｼﾞﾌﾟﾄへ貿易に出かけています。", Run(h_, "wait 5", "screen"));
			Assert.Equal(away, udat.tradeData_[5]);
			CloseAll(h_);
			Assert.Equal(1, udat.tradeData_[0]);
		}

		[Fact]
		public void SellingPaysHalfThePrice()
		{
			apdat_.businessData_[6].state_ = BusinessData.DEF_BUSINESSDATA_STATE_ENABLE;
			// ビジネス → 品物の売り込み, the papyrus sheets (price 50) sold
			Keys("SOFT1", "DOWN", "DOWN", "SEL", "DOWN", "DOWN", "DOWN", "DOWN", "SEL", "SEL");
			Assert.Equal(2, apdat_.itemData_[0].haveNum_);
			Assert.Equal(AppData.MONEY_START + apdat_.itemData_[0].price_ / 2, apdat_.save_.lngs[0]);
			Assert.Contains("25で売れました!", Run(h_, "screen"));
		}

		[Fact]
		public void TourCustomersShopIntoItsIncome()
		{
			UserData.HUMAN_APPEAR = 1;
			Tenant bakery = TenantData.Build(new int[] { 15, 0 }, 20, 0);
			UserData.GetInstance().Update_nodeEdge();
			BusinessData tour = apdat_.businessData_[46];
			tour.state_ = BusinessData.DEF_BUSINESSDATA_STATE_ENABLE;
			tour.haveNum_ = 1;
			apdat_.customerData_[tour.dataId_].heart_ = CustomerData.HEART_MAX;
			Assert.Contains("ﾊｻﾝのﾂｱｰがやってきました!", Keys("SOFT1", "DOWN", "DOWN", "SEL", "DOWN", "DOWN", "DOWN", "DOWN", "SEL", "screen"));
			Run(h_, "wait " + SubForm.MANYHUMAN_ANIME[SubForm.MANYHUMAN_ANIME.Length - 1], "SEL", "SOFT2");
			Play(h_, () => UserData.GetInstance().businessList_.IndexOf(tour) < 0, UserData.MONTH_CNT);
			Assert.True(tour.sumIncome_ > 0);
			Assert.True(bakery.sumMoney_ >= tour.sumIncome_);
			Assert.Equal(-1, UserData.GetInstance().businessList_.IndexOf(tour));
		}
	}
}
