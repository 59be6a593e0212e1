using form;
using game;
using main;
using Xunit;

namespace tests
{
	// Requests that arrive at the month's end, fulfilled from the request list, and the stamps they give.
	public class RequestTests : SaveFolder
	{
		private readonly host.Host h_;
		private readonly AppData apdat_ = AppData.GetInstance();
		private readonly UserData udat_;

		// a month into a new game (no people come, so that the truck's stones pile up): the first requests are out
		public RequestTests()
		{
			UserData.HUMAN_APPEAR = 0;
			h_ = StartGame();
			Run(h_, "wait " + UserData.MONTH_CNT);
			CloseAll(h_);
			udat_ = UserData.GetInstance();
		}

		private Request Find(int dataId)
		{
			for (int i = 0; i < udat_.stampRequestList_.Size(); i++)
			{
				Request request = (Request)udat_.stampRequestList_.ElementAt(i);
				if (request.stampRequestDataId_ == dataId)
				{
					return request;
				}
			}
			return null;
		}

		// the request list from the main menu, the request chosen, SEL on its screen; the screens it opens are read through
		private string Fulfil(int dataId)
		{
			string screen = Run(h_, "SOFT1", "DOWN", "SEL", "DOWN", "SEL", "screen");
			SubForm list = (SubForm)FormManager.GetInstance().GetTopForm();
			for (int i = 0; i < list.ary1.IndexOf(Find(dataId)); i++)
			{
				Run(h_, "DOWN");
			}
			Run(h_, "SEL", "SEL");
			for (int i = 0; i < 40 && FormManager.GetInstance().GetTopForm() != list; i++)
			{
				Run(h_, "SEL", "wait 30");
			}
			return screen;
		}

		[Fact]
		public void MetRequestGivesItsRewardAndStamps()
		{
			Request stones = Find(8);
			Assert.True(stones.isAchive_);
			int truck = udat_.truckStoneNum_;
			long money = apdat_.save_.lngs[0];
			Assert.Contains("★石を20個納品する", Fulfil(8));
			Assert.Equal(money + stones.reward1_[1], apdat_.save_.lngs[0]);
			Assert.Equal(truck - 20, udat_.truckStoneNum_);
			Assert.Equal(stones.stampNum_, udat_.stamp_list_.Size());
			Assert.Null(Find(8));
		}

		[Fact]
		public void StampsOfAFulfilledRequestFinishWithoutAnException()
		{
			System.IO.TextWriter stderr = System.Console.Error;
			System.IO.StringWriter log = new System.IO.StringWriter();
			System.Console.SetError(log);
			try
			{
				Fulfil(8);
			}
			finally
			{
				System.Console.SetError(stderr);
			}
			Assert.DoesNotContain("Exception", log.ToString());
		}

		[Fact]
		public void UnmetRequestGivesNothing()
		{
			Request bakery = Find(0);
			Assert.False(bakery.isAchive_);
			long money = apdat_.save_.lngs[0];
			Fulfil(0);
			Assert.Equal(money, apdat_.save_.lngs[0]);
			Assert.Equal(0, udat_.stamp_list_.Size());
			Assert.Same(bakery, Find(0));
		}

		[Fact]
		public void FullCardGrantsItsPrizeAndStartsANewCard()
		{
			for (int i = 0; i < SubForm.STAMP_CARD_NUM - 1; i++)
			{
				udat_.stamp_list_.AddElement(new java.lang.JInteger(0));
			}
			Fulfil(8);
			Assert.Equal(1, udat_.stamp_endCardNum_);
			Assert.Equal(1, udat_.stamp_list_.Size());
			Assert.True(udat_.ChEventFlg(UserData.EF_SPECIALEVENT1));
		}

		[Fact]
		public void RequestPastItsDeadlineGoes()
		{
			Request renewal = Find(1);
			Assert.NotEqual(-1, renewal.pubData_);
			apdat_.save_.ints[2] = renewal.pubData_ % 12;
			Run(h_, "wait " + UserData.MONTH_CNT);
			Assert.Null(Find(1));
			Assert.NotNull(Find(0));
		}
	}
}
