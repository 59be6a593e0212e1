namespace form
{
	using bririlin.unity.ui;

	public class MyFormBase : bririlin.unity.form.FormBase
	{
		public MyFormBase(int id)
		{
		}

		public override bool Init()
		{
			return true;
		}

		public override bool Update()
		{
			return true;
		}

		public override void Draw(Graphics g)
		{
		}

		public override bool Resume()
		{
			return true;
		}

		public override bool Finish()
		{
			return true;
		}
	}
}
