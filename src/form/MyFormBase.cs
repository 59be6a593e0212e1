namespace form
{
	using bririlin.unity.form;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;

	public class MyFormBase : bririlin.unity.form.FormBase
	{
		public static readonly string[] BUTTONSTR_HAI_IIE = new string[] { "はい", "いいえ" };

		public AppData apdat_;

		public Canvas canvas_;

		public FormManager formMan_;

		public surface.GameView view_;

		public Main app_;

		public string leftSoftLabel_ = string.Empty;

		public string rightSoftLabel_ = string.Empty;

		public MyFormBase(int id)
		{
			canvas_ = Canvas.GetInstance();
			formMan_ = FormManager.GetInstance();
			view_ = surface.GameView.GetInstance();
			app_ = Main.GetInstance();
			apdat_ = AppData.GetInstance();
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
			if (formMan_.GetTopForm() != this)
			{
				return;
			}
			if (leftSoftLabel_.Length > 0)
			{
				g.DrawString(leftSoftLabel_, 0f, 226f, 1);
			}
			if (rightSoftLabel_.Length > 0)
			{
				g.DrawString(rightSoftLabel_, 240f, 226f, 4);
			}
		}

		public override bool Resume()
		{
			return true;
		}

		public override bool Finish()
		{
			return true;
		}

		public void SetSoftLabel(string left, string right, object leftOption, object rightOption)
		{
			leftSoftLabel_ = left ?? string.Empty;
			rightSoftLabel_ = right ?? string.Empty;
		}

		public void SetSoftLabel(string left, string right)
		{
			SetSoftLabel(left, right, null, null);
		}

		public string GetLeftSoftLabel()
		{
			return leftSoftLabel_;
		}

		public bool Push(FormBase form)
		{
			return formMan_.Push(this, form);
		}

		// the form takes itself off the stack, also when it has just pushed another over itself
		public bool Pop()
		{
			return formMan_.Pop(this);
		}

		public static string LT(string text, params object[] args)
		{
			return Language.LT(text, args);
		}

		public static string LF(string layout)
		{
			return layout;
		}

		public static bool Jp()
		{
			return Language.GetLanguageCode() == "ja";
		}
	}
}
