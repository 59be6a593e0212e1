// Stand-in for the framework's form manager: the stack of forms; the top one is updated, all are drawn bottom to top.
namespace bririlin.unity.form
{
	using System.Collections.Generic;
	using bririlin.unity.ui;

	public class FormManager
	{
		protected readonly List<FormBase> forms_ = new List<FormBase>();
		// the stack as this frame's update began: its top is the form being updated
		private FormBase[] updating_ = new FormBase[0];

		public bool Push(FormBase form)
		{
			forms_.Add(form);
			form.Init();
			return true;
		}

		// the form goes just over its parent: what the parent opened over itself before (a talk) is read first
		public bool Push(FormBase parent, FormBase form)
		{
			int index = forms_.IndexOf(parent);
			if (index < 0)
			{
				return Push(form);
			}
			forms_.Insert(index + 1, form);
			form.Init();
			return true;
		}

		public bool Pop()
		{
			if (forms_.Count > 0)
			{
				FormBase top = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				top.Finish();
				if (forms_.Count > 0)
				{
					forms_[forms_.Count - 1].Resume();
				}
			}
			return true;
		}

		public bool ChangeCurrentForm(FormBase form, bool flag = true)
		{
			RemoveAllForms();
			return Push(form);
		}

		public bool RemoveAllForms()
		{
			while (forms_.Count > 0)
			{
				FormBase top = forms_[forms_.Count - 1];
				forms_.RemoveAt(forms_.Count - 1);
				top.Finish();
			}
			return true;
		}

		public FormBase GetTopForm()
		{
			return forms_.Count > 0 ? forms_[forms_.Count - 1] : null;
		}

		// the form being updated, or when it has left the stack the one under it; between updates the bottom form
		public FormBase GetCurrentForm()
		{
			for (int i = updating_.Length - 1; i >= 0; i--)
			{
				if (forms_.Contains(updating_[i]))
				{
					return updating_[i];
				}
			}
			return forms_.Count > 0 ? forms_[0] : null;
		}

		public bool IsEmpty()
		{
			return forms_.Count == 0;
		}

		public virtual bool Update()
		{
			FormBase top = GetTopForm();
			if (top != null)
			{
				updating_ = forms_.ToArray();
				top.Update();
				updating_ = new FormBase[0];
			}
			return true;
		}

		public virtual void Draw(Graphics g)
		{
			foreach (FormBase form in forms_.ToArray())
			{
				form.Draw(g);
			}
		}
	}
}
