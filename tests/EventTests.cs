using data;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	// The association, the month end's events and arrivals in a game started from the title.
	public class EventTests : SaveFolder
	{
		private readonly host.Host h_;
		private readonly AppData apdat_ = AppData.GetInstance();
		private readonly UserData udat_;

		public EventTests()
		{
			UserData.HUMAN_APPEAR = 0;
			h_ = StartGame();
			udat_ = UserData.GetInstance();
		}

		private bool Opened(int type)
		{
			return FormManager.GetInstance().GetTopForm() is SubForm sub && sub.type_ == type;
		}

		// frames up to the month's end, reading the talks that the people's work opens meanwhile
		private void MonthEnd()
		{
			int month = apdat_.save_.ints[2];
			for (int i = 0; i < 3 * UserData.MONTH_CNT && apdat_.save_.ints[2] == month; i++)
			{
				h_.Frame(i % 2 == 0 && FormManager.GetInstance().GetTopForm() is SubForm talk && talk.type_ == 0 ? host.Host.KEYS["SEL"] : 0);
			}
		}

		[Fact]
		public void AssociationRanksUpWhenItsTermIsMet()
		{
			udat_.pyramidRank_ = 3;
			udat_.AddCapstone(0);
			Assert.Contains("冠石を1個手に入れる", Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "SEL", "screen"));
			Run(h_, "wait 60", "SEL");
			Assert.Equal(4, udat_.pyramidRank_);
			CloseAll(h_);
			Assert.Equal(1, TenantData.tenantData_magicCarpet.state_);
		}

		[Fact]
		public void JoiningTheAssociationOpensTraining()
		{
			udat_.stamp_endCardNum_ = 1;
			Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "SEL");
			ReadTalks(h_);
			Assert.Contains("加盟が認められました", Run(h_, "wait 60", "SEL", "screen"));
			Assert.Equal(1, udat_.pyramidRank_);
			CloseAll(h_);
			Assert.Contains("【新しい機能】", Run(h_, "screen"));
			Assert.Contains("訓練", Run(h_, "SOFT1", "DOWN", "SEL", "screen"));
		}

		[Fact]
		public void LastRankUpWaitsForTheContestsGoldPrize()
		{
			udat_.pyramidRank_ = 5;
			Assert.Contains("コンテストで金賞をとる", Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "SEL", "screen"));
			ReadTalks(h_);
			Run(h_, "wait 60", "SEL");
			Assert.Equal(5, udat_.pyramidRank_);
			CloseAll(h_);
			udat_.OnEventFlg(2097152);
			Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "SEL", "wait 60", "SEL");
			Assert.Equal(6, udat_.pyramidRank_);
		}

		[Fact]
		public void AssociationGivesAHintWhenItsTermIsNotMet()
		{
			Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "SEL");
			ReadTalks(h_);
			Run(h_, "wait 60", "SEL");
			Assert.Contains("ｽﾀﾝﾌﾟｶｰﾄﾞをあと1枚完成させてください。", Run(h_, "screen"));
			Assert.Equal(0, udat_.pyramidRank_);
		}

		[Fact]
		public void FullMoonComesAtTheMonthEndAndRaisesTheCharm()
		{
			udat_.pyramidRank_ = UserData.FULLMOON_RANK;
			MonthEnd();
			Assert.True(FormManager.GetInstance().GetTopForm() is SubForm);
			Assert.Equal(UserData.FULLMOON_CHARM, udat_.spPyramidParam_[0]);
			Assert.Equal(UserData.FULLMOON_CHARM, udat_.pyramidCharm_);
			CloseAll(h_);
		}

		[Fact]
		public void OpenedPyramidBringsItsFirstCustomers()
		{
			Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "DOWN", "SEL", "SEL");
			Assert.True(udat_.ChEventFlg(8192));
			CloseAll(h_);
			MonthEnd();
			for (int i = 0; i < 10 && !Opened(SubForm.TYPE_CUSTOMER_AP_APPLY); i++)
			{
				Run(h_, "SEL", "wait 30");
			}
			Assert.True(Opened(SubForm.TYPE_CUSTOMER_AP_APPLY));
			CloseAll(h_);
			Assert.Equal(CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE, apdat_.customerData_[apdat_.countryData_[0].firstAppearData_[0]].state_);
			UserData.HUMAN_APPEAR = 1;
			MonthEnd();
			bool customer = false;
			for (int i = 0; i < udat_.humans_.Size(); i++)
			{
				customer |= ((Human)udat_.humans_.ElementAt(i)).objType_ == Human.OBJ_TYPE_CUSTOMER;
			}
			Assert.True(customer);
		}

		[Fact]
		public void ContestRanksThePyramidEachNewYear()
		{
			udat_.pyramidRank_ = UserData.CONTEST_RANK;
			apdat_.save_.ints[2] = 11;
			MonthEnd();
			SubForm contest = null;
			for (int i = 0; i < 40 && contest == null; i++)
			{
				contest = FormManager.GetInstance().GetTopForm() as SubForm;
				if (contest != null && contest.type_ != SubForm.TYPE_PYRAMID_CONTEST)
				{
					contest = null;
					Run(h_, "SEL", "wait 40");
				}
			}
			Assert.NotNull(contest);
			int score = contest.pyramidP_[11] + contest.pyramidP_[12] + contest.pyramidP_[13];
			CloseAll(h_);
			Assert.True(udat_.ChEventFlg(33554432));
			Assert.Equal(score, udat_.contestTopScore_);
			Assert.True(udat_.ChEventFlg(16777216 >> (3 - SubForm.GetContestMedalId(score))));
		}
	}
}
