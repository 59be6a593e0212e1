namespace form
{
	using bririlin.unity.ui;
	using main;

	public class RankForm : MyFormBase
	{
		public RankForm() : base(0)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[3], null, null);
			return true;
		}

		public override bool Update()
		{
			base.Update();
			if (apdat_.IsPushSoftLabel(3, 1048576))
			{
				return Pop();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.DrawString("ハイスコア", 120f, 30f, 2);
			g.DrawString("最高ｽｺｱ", 30f, 70f);
			g.DrawString(AppData.CommaSeparate(apdat_.GetHighScore()), 210f, 90f, 4);
			g.DrawString("ﾈｯﾄ最高ｽｺｱ", 30f, 110f);
			g.DrawString(AppData.CommaSeparate(apdat_.GetNetHighScore()), 210f, 130f, 4);
			g.DrawString("最高所持金", 30f, 150f);
			g.DrawString(AppData.CommaSeparate(apdat_.GetMoneyHighScore()), 210f, 170f, 4);
			g.DrawString("ﾈｯﾄ最高所持金", 30f, 190f);
			g.DrawString(AppData.CommaSeparate(apdat_.GettMoneyNetHighScore()), 210f, 210f, 4);
		}
	}
}
