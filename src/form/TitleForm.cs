namespace form
{
	using System;
	using bririlin.unity.io;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;

	public class TitleForm : MyFormBase
	{
		public static readonly string CAPTION1 = "ピラミッドの名前を入力して下さい";

		// store 0: record 1 is the system save, records 2-5 (InitApp) are the game slots 0-3
		public const int SAVE_NUM = 4;

		public const int SAVE_RECORD_TOP = 2;

		private const string DEFAULT_NAME = "ピラミッド王国";

		public ResourceManager resTitle_;

		public string newGameName_ = DEFAULT_NAME;

		private readonly string[] saveNames_ = new string[SAVE_NUM];

		private int select_;

		private SubForm subForm_;

		public TitleForm() : base(0)
		{
		}

		public override bool Init()
		{
			base.Init();
			SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[8], null, null);
			select_ = 0;
			ReadSaves();
			return true;
		}

		public override bool Update()
		{
			base.Update();
			if (canvas_.CheckKeyRepeat(131072))
			{
				select_ = (select_ - 1 + SAVE_NUM) % SAVE_NUM;
			}
			else if (canvas_.CheckKeyRepeat(524288))
			{
				select_ = (select_ + 1) % SAVE_NUM;
			}
			else if (canvas_.CheckKeyPulse(1048576))
			{
				if (saveNames_[select_] == null)
				{
					return PushNewGame();
				}
				subForm_ = new SubForm(19);
				return Push(subForm_);
			}
			else if (apdat_.IsPushSoftLabel(8))
			{
				return formMan_.RemoveAllForms();
			}
			return true;
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			g.DrawString("ピラミッド王国", 120f, 40f, 2);
			for (int i = 0; i < SAVE_NUM; i++)
			{
				int y = 100 + i * 24;
				if (i == select_)
				{
					g.DrawString("▶", 30f, (float)y);
				}
				g.DrawString(LT("ﾃﾞｰﾀ<0> <1>", i + 1, saveNames_[i] ?? "ﾃﾞｰﾀなし"), 46f, (float)y);
			}
		}

		public override bool Resume()
		{
			base.Resume();
			SubForm sub = subForm_;
			subForm_ = null;
			if (sub != null && sub.type_ == 19)
			{
				if (sub.result_ == 0)
				{
					try
					{
						apdat_.LoadGame(select_);
					}
					catch (Exception e)
					{
						Log.Info(e);
						apdat_.save_ = null;
						return Push(SubForm.MakeDialog("データの読み込みに失敗しました"));
					}
					return formMan_.ChangeCurrentForm(apdat_.frmGame_, false);
				}
				if (sub.result_ == 1)
				{
					return PushNewGame();
				}
				if (sub.result_ == 2)
				{
					RecordStore.OpenRecordStore(0).SetRecord(SAVE_RECORD_TOP + select_, new byte[0]);
				}
			}
			ReadSaves();
			return true;
		}

		// opens the device's text entry on the name; what is typed (at most maxLength characters) becomes the name, nothing typed keeps it
		public void SetName(string caption, string name, int maxLength)
		{
			Canvas.OpenTextEntry(caption, name, text =>
			{
				if (text.Length > 0)
				{
					newGameName_ = text.Length > maxLength ? text.Substring(0, maxLength) : text;
				}
			});
		}

		public int GetSelectSave()
		{
			return select_;
		}

		private bool PushNewGame()
		{
			newGameName_ = DEFAULT_NAME;
			subForm_ = new SubForm(20);
			return Push(subForm_);
		}

		private void ReadSaves()
		{
			for (int i = 0; i < SAVE_NUM; i++)
			{
				saveNames_[i] = null;
				AppData.SaveData save = new AppData.SaveData(0, 0, 1);
				try
				{
					if (save.FromBytes(RecordStore.ReadRecord(0, SAVE_RECORD_TOP + i)))
					{
						saveNames_[i] = save.strs[0];
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
