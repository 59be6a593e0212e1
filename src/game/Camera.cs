namespace game
{
	using bririlin.unity.m3d4.util3d;

	// 座標系: アドレス(マップチップ x, 階 y) / グローバル(x 横, y 床の高さ(上が負), z 奥行 0..R_H)
	// スクリーン(マップ全体のドット: x, y+z) / カメラ(画面上のドット)
	public class Camera
	{
		// テナント1マスの幅・壁の高さ、部屋の幅・奥行、1段の高さ
		public const int T_W = 32;
		public const int T_H = 32;
		public const int R_W = T_W;
		public const int R_H = 16;
		public const int TR_H = T_H + R_H;

		public const int CAMERASTATE_MOVE_PTYPE = 1;

		public static bool CAMERA_LIMIT = true;

		// 画面中心のスクリーン座標
		public static Vector3D pos = new Vector3D();
		public static Vector3D cursor_pos = new Vector3D();

		private static Camera instance_ = null;

		public int state_;
		public int stateCnt_;
		// frames since the camera last moved the cursor (0: the game screen takes the cursor's address from cursor_pos)
		public int cursorCnt_;
		// gliding to subHuman_ (SubForm 89): on arrival the camera follows him (state CAMERASTATE_MOVE_PTYPE)
		public bool isCatching_;
		public Human subHuman_;
		public Human lastHuman_;
		public Vector3D v = new Vector3D();

		public static Camera GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Camera();
			}
			return instance_;
		}

		public Camera()
		{
			int[] spos = Map.MAPCHIP_SPOS[0][13];
			pos.x_ = spos[0] + T_W / 2;
			pos.y_ = spos[1];
			PlaceCursorToCenter();
			SetCameraRect();
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		public void SetCameraRect()
		{
			if (!CAMERA_LIMIT)
			{
				return;
			}
			int hw = form.GameForm.VIEW_W / 2;
			int hh = form.GameForm.VIEW_H / 2;
			pos.x_ = main.AppData.Clamp((int)pos.x_, hw, Map.WIDTH - hw);
			pos.y_ = main.AppData.Clamp((int)pos.y_, hh, Map.HEIGHT - hh);
		}

		public static void PlaceCursorToCenter()
		{
			cursor_pos.Set(pos);
		}

		public static void ConvertAddressToGlobal(int[] address, Vector3D global)
		{
			int[] spos = Map.MAPCHIP_SPOS[address[1]][address[0]];
			ConvertScreenToGlobal(spos, global);
		}

		public static void ConvertGlobalToAddress(Vector3D global, int[] address)
		{
			int x = (int)System.Math.Floor((double)global.x_ / T_W);
			int y = (int)System.Math.Floor((double)(Map.GetFloorY(0) - global.y_ + TR_H / 2) / TR_H);
			address[0] = main.AppData.Clamp(x, 0, Map.MAP_W - 1);
			address[1] = main.AppData.Clamp(y, 0, Map.MAP_H - 1);
		}

		public static void ConvertGlobalToScreen(Vector3D global, int[] screen)
		{
			screen[0] = (int)global.x_;
			screen[1] = (int)(global.y_ + global.z_);
		}

		public static void ConvertScreenToGlobal(int[] screen, Vector3D global)
		{
			global.x_ = screen[0];
			global.y_ = screen[1];
			global.z_ = 0;
		}

		public static void ConvertScreenToCamera(int[] screen, int[] camera)
		{
			ConvertScreenToCamera(screen[0], screen[1], camera);
		}

		public static void ConvertScreenToCamera(int x, int y, int[] camera)
		{
			camera[0] = x - (int)pos.x_ + form.GameForm.VIEW_W / 2;
			camera[1] = y - (int)pos.y_ + form.GameForm.VIEW_H / 2;
		}
	}
}
