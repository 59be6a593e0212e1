namespace form
{
	using System;
	using bririlin.unity.ui;
	using data;
	using main;

	public class GameForm : GameFormBase
	{
		public const int VIEW_W = 240;

		// guess: the map view below the 22-pixel status bar and above the soft-key bar
		public const int VIEW_H = 196;

		public static int SHOW_DEBUGDRAW = 0;

		public static int SHOW_DEBUGDRAW2 = 0;

		public static int SHOW_FPS = 0;

		public static int SHOW_MEMORY = 0;

		public static int SHOW_PROCTIME = 0;

		public static int SHOW_PDTIME = 0;

		public static int SHOW_DRAWNUM = 0;

		// soft labels per state: {left, right} as indexes of AppData.softLabels_ (guesses: menu/info, build: decide/cancel)
		public static readonly int[][] softLabels_ = new int[][]
		{
			new int[] { 2, 12 },
			new int[] { 1, 10 },
			new int[] { 2, 12 },
			new int[] { 0, 3 },
			new int[] { 0, 3 },
			new int[] { 0, 3 },
			new int[] { 1, 10 },
			new int[] { 1, 10 }
		};

		public int state_;

		public bool allDraw_;

		public bool drawsNewSpaceRect_;

		public bool trackingFocus_;

		public long chProcTime_;

		private long chProcStart_;

		public GameForm() : base(0)
		{
		}

		public override bool Init()
		{
			throw new NotImplementedException();
		}

		public override bool Update()
		{
			throw new NotImplementedException();
		}

		public override void Draw(Graphics g)
		{
			throw new NotImplementedException();
		}

		public void ChangeState(int state)
		{
			state_ = state;
			SetSoftLabel(AppData.softLabels_[softLabels_[state][0]], AppData.softLabels_[softLabels_[state][1]], null, null);
			SetAllDraw();
		}

		public void SetAllDraw()
		{
			allDraw_ = true;
		}

		public void PlayMainBGM()
		{
			// guess: the first BGM is the main theme
			apdat_.PlayBgm(AppData.BGM[0]);
		}

		public void Start_chProcTime()
		{
			chProcStart_ = Environment.TickCount64;
		}

		public void End_chProcTime()
		{
			chProcTime_ += Environment.TickCount64 - chProcStart_;
		}

		public void SetBuildTenantRect(TenantData td)
		{
			throw new NotImplementedException();
		}

		public void ClearTenantRect()
		{
			throw new NotImplementedException();
		}

		public game.Tenant ProcBuild(int[] address, int inversion, int stoneNum)
		{
			throw new NotImplementedException();
		}

		public bool ChActBusiness(int mode, int[] address, bool check)
		{
			throw new NotImplementedException();
		}
	}
}
