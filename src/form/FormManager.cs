namespace form
{
	public class FormManager : bririlin.unity.form.FormManager
	{
		private static FormManager instance_;

		public static FormManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new FormManager();
			}
			return instance_;
		}

		// a form leaves the stack; the form under it resumes when it was the top one
		public bool Pop(bririlin.unity.form.FormBase form)
		{
			if (GetTopForm() == form)
			{
				return Pop();
			}
			if (forms_.Remove(form))
			{
				form.Finish();
			}
			return true;
		}

		public bool RemoveForms(System.Predicate<bririlin.unity.form.FormBase> match)
		{
			foreach (bririlin.unity.form.FormBase form in forms_.FindAll(match))
			{
				forms_.Remove(form);
				form.Finish();
			}
			return true;
		}

		// Draw already draws every form each frame, so a waiting form has nothing more to ask for.
		public void DrawAllForms()
		{
		}
	}
}
