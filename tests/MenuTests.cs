using data;
using form;
using game;
using main;
using Xunit;

namespace tests
{
	// The menus and screens of a running game, opened from the main menu as a player does.
	public class MenuTests : SaveFolder
	{
		private readonly host.Host h_;
		private readonly AppData apdat_ = AppData.GetInstance();

		public MenuTests()
		{
			UserData.HUMAN_APPEAR = 0;
			h_ = StartGame();
		}

		[Fact]
		public void FirstBuildShowsItsEventOnce()
		{
			Assert.False(apdat_.CheckAlreadyEvent(27));
			Assert.Contains("ここでは建物を建てられます。", Run(h_, "SOFT1", "SEL", "wait 4", "SOFT2", "screen"));
			Assert.True(apdat_.CheckAlreadyEvent(27));
			for (int i = 0; i < 6 && !(FormManager.GetInstance().GetTopForm() is GameForm); i++)
			{
				Run(h_, "SEL");
			}
			Assert.IsType<GameForm>(FormManager.GetInstance().GetTopForm());
			Assert.DoesNotContain("ここでは建物を建てられます。", Run(h_, "SOFT1", "SEL", "wait 4", "SOFT2", "screen"));
		}

		[Fact]
		public void HintIsReadBeforeItsScreen()
		{
			Run(h_, "SOFT1", "SEL", "wait 4");
			Assert.Equal(0, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
			ReadTalks(h_);
			Assert.Equal(21, ((SubForm)FormManager.GetInstance().GetTopForm()).type_);
		}

		[Fact]
		public void MoneyShortageShowsItsEvent()
		{
			apdat_.SubMoney(AppData.MONEY_START - 100, AppData.MONEY_DEFAULT);
			Run(h_, "SOFT1", "SEL", "wait 4");
			ReadTalks(h_);
			Run(h_, "RIGHT", "RIGHT", "RIGHT", "SEL", "RIGHT", "RIGHT", "SEL");
			Assert.Contains("お金が足りません。", Run(h_, "SEL", "screen"));
			Assert.Equal(100, apdat_.save_.lngs[0]);
			Assert.Null(Mapchip.GetMapchip(15, 0).GetTenant());
		}

		[Fact]
		public void StatusMenuShowsThePyramid()
		{
			string screen = Run(h_, "SOFT1", "UP", "UP", "SEL", "SEL", "screen");
			Assert.Contains("ﾃﾅﾝﾄ " + UserData.GetInstance().tenantList_.Size(), screen);
			Assert.Contains("ﾗﾝｸ 見習い", screen);
			Assert.Contains("▶入口 0", Run(h_, "SOFT2", "SOFT1", "UP", "UP", "SEL", "DOWN", "DOWN", "SEL", "screen"));
		}

		[Fact]
		public void PolicyChangeReachesTheClerk()
		{
			ClerkData clerk = apdat_.clerkData_[0];
			Assert.Equal(0, clerk.policy_);
			Assert.Contains("▶ｱﾒﾝ 採掘重視", Run(h_, "SOFT1", "DOWN", "SEL", "SEL", "RIGHT", "screen"));
			Assert.Equal(1, clerk.policy_);
			// 全員採掘 with two clerks good at 建設: the one past the three quarters takes 建設重視
			clerk.goodSkill_ = apdat_.clerkData_[1].goodSkill_ = 1 << 1;
			Run(h_, "UP", "SEL", "DOWN", "DOWN", "SEL");
			Assert.Equal(1 + 2, clerk.policy_ + apdat_.clerkData_[1].policy_);
			// 全員建設 with clerks good at no listed skill: the random fallback never gives the 全員得意 row's -1
			Run(h_, "SEL", "SEL", "SEL", "SEL");
			SubForm policies = (SubForm)FormManager.GetInstance().GetTopForm();
			Assert.Equal(28, policies.type_);
			clerk.goodSkill_ = apdat_.clerkData_[1].goodSkill_ = 0;
			java.util.Vector clerks = new java.util.Vector();
			clerks.AddElement(clerk);
			clerks.AddElement(apdat_.clerkData_[1]);
			for (int i = 0; i < 100; i++)
			{
				SubForm2.SetPolicyAllClerk(2, clerks, policies.ary1);
				Assert.True(clerk.policy_ >= 0 && apdat_.clerkData_[1].policy_ >= 0);
			}
		}

		[Fact]
		public void PolicyListAfterOpeningHoldsEachPolicyOnce()
		{
			Run(h_, "SOFT1", "DOWN", "DOWN", "DOWN", "DOWN", "SEL", "SEL");
			CloseAll(h_);
			Run(h_, "SOFT1", "DOWN", "SEL", "SEL");
			ReadTalks(h_);
			string screen = Run(h_, "wait 4", "SOFT1", "SOFT1", "screen");
			for (int i = 0; i <= 3; i++)
			{
				Assert.Equal(2, screen.Split(ClerkData.POLICY_NAME[i] + " ").Length);
			}
		}

		[Fact]
		public void TrainingCostsHeartsAndRaisesTheSkill()
		{
			UserData udat = UserData.GetInstance();
			udat.OnEventFlg2(16);
			udat.AddHeartPoint(30);
			ClerkData clerk = apdat_.clerkData_[0];
			int skill = clerk.skill_[0];
			Run(h_, "SOFT1", "DOWN", "SEL", "DOWN", "SEL");
			ReadTalks(h_);
			Run(h_, "SEL", "SEL");
			Assert.Equal(10, udat.heartPoint_);
			Run(h_, "wait " + SubForm.COACH_ANIME_ALL[0], "SEL", "SEL", "SEL", "SEL", "SEL");
			Assert.True(clerk.skill_[0] > skill);
			Assert.Equal(ClerkData.DEF_CLERKDATA_CONDITION_MAX / 2 - 20, clerk.condition_value_);
			Assert.Contains("ﾊｰﾄが足りません。", Run(h_, "SOFT1", "DOWN", "SEL", "DOWN", "SEL", "SEL", "SEL", "screen"));
		}

		// bars away from the screen's edge, on the last of ten rows (four shown): the thumb still reaches the track's end
		[Fact]
		public void ScrollThumbReachesTheEndOfAnOffsetTrack()
		{
			bririlin.unity.ui.Graphics g = new bririlin.unity.ui.Graphics();
			g.DrawString("v", 0, 149);
			g.DrawString("h", 149, 0);
			apdat_.DrawVerticalScroll(g, 0, 100, 4, 50, 9, 9, 4);
			apdat_.DrawHorizontallScroll(g, 100, 0, 50, 4, 9, 9, 4);
			Assert.Empty(g.GetDrawnStrings());
		}
	}
}
