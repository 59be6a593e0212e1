// Stand-in for the framework's bririlin.unity.form.FormBase: a screen that the form manager runs.
namespace bririlin.unity.form
{
	using bririlin.unity.ui;

	public class FormBase
	{
		public virtual bool Init()
		{
			return true;
		}

		public virtual bool Update()
		{
			return true;
		}

		public virtual void Draw(Graphics g)
		{
		}

		public virtual bool Resume()
		{
			return true;
		}

		public virtual bool Finish()
		{
			return true;
		}
	}
}
