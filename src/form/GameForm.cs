namespace form
{
	using System;
	using bririlin.common.cfg;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using data;
	using game;
	using main;

	public class GameForm : GameFormBase
	{
		public const int VIEW_W = 240;

		// the map view below the 22-pixel status bar and above the soft-key bar
		public const int VIEW_H = 196;

		public static int SHOW_DEBUGDRAW = 0;

		public static int SHOW_DEBUGDRAW2 = 0;

		public static int SHOW_FPS = 0;

		public static int SHOW_MEMORY = 0;

		public static int SHOW_PROCTIME = 0;

		public static int SHOW_PDTIME = 0;

		public static int SHOW_DRAWNUM = 0;

		// soft labels per state: {left, right} as indexes of AppData.softLabels_ (menu; build and picking: decide/cancel; others: back)
		public static readonly int[][] softLabels_ = new int[][]
		{
			new int[] { 2, 0 },
			new int[] { 1, 4 },
			new int[] { 0, 3 },
			new int[] { 0, 3 },
			new int[] { 0, 3 },
			new int[] { 0, 3 },
			new int[] { 1, 4 },
			new int[] { 1, 4 }
		};

		// AddPopupMessage's messages show one after another, each POPUP_TIME frames, with the name of their kind (MESSAGE_KIND_*)
		public const int POPUP_TIME = 90;

		public static readonly string[] POPUP_KIND_NAME = { "建物", "従業員", "お客さん", "アイテム", "ビジネス", "ビジネス", "冠石", "ハート", "景品", "国", "交易", "ピラミッド", "改装", "新しい力", "特殊フロア", "UFO", "フィーバー", "乗り物", "", "", "", "製作", "", "新しい機能", "", "", "アイテム" };

		private int popupCnt_;

		public int state_;

		public bool allDraw_;

		public bool drawsNewSpaceRect_;

		// the camera has caught the human that 見る named (SubForm 89) and follows him until a cursor key
		public bool trackingFocus_;

		public long chProcTime_;

		private long chProcStart_;

		// the cursor's mapchip address {x, floor}
		public int[] cursor_ = new int[2];

		private UserData udat_;

		private TenantData buildTenantData_;

		private string buildRefusal_;

		// the magic door's start door {x, floor}, set by the first SEL of mode 3; null until then
		private int[] elevatorStart_;

		private CustomerData pickedCustomer_;

		public GameForm() : base(0)
		{
		}

		// the state that NewGame/LoadGame or the build list set stays; its soft labels are put up
		public override bool Init()
		{
			base.Init();
			udat_ = UserData.GetInstance();
			ChangeState(state_);
			PlayMainBGM();
			return true;
		}

		public override bool Update()
		{
			base.Update();
			frameStart_ = Environment.TickCount64;
			try
			{
				if (apdat_.popupMessages_.Size() > 0 && ++popupCnt_ >= POPUP_TIME)
				{
					apdat_.popupMessages_.RemoveElementAt(0);
					popupCnt_ = 0;
				}
				udat_.Update();
				Camera camera = apdat_.camera;
				if (camera.state_ == Camera.CAMERASTATE_MOVE_PTYPE && (canvas_.CheckKeyRepeat(65536 | 131072 | 262144 | 524288) || udat_.humans_.IndexOf(camera.subHuman_) < 0))
				{
					// a cursor key (or the human gone) gives the camera back to the player
					camera.ChangeState(0);
					trackingFocus_ = false;
				}
				else if (camera.state_ == Camera.CAMERASTATE_MOVE_PTYPE && !trackingFocus_)
				{
					// 見る: the camera glides to the human (SubForm 89 catching him), then follows him (trackingFocus_)
					camera.ChangeState(0);
					camera.isCatching_ = true;
					SubForm glide = new SubForm(SubForm.TYPE_CAMERACURSOR_MOVE);
					Camera.ConvertGlobalToScreen(camera.subHuman_.pos_, glide.cameraMovePos);
					return Push(glide);
				}
				else if (camera.state_ == Camera.CAMERASTATE_MOVE_PTYPE)
				{
					// the camera and the cursor on the human as he walks
					int[] screen = new int[2];
					Camera.ConvertGlobalToScreen(camera.subHuman_.pos_, screen);
					Camera.ConvertScreenToGlobal(screen, Camera.cursor_pos);
					Camera.pos.Set(Camera.cursor_pos);
					camera.SetCameraRect();
					camera.cursorCnt_ = 0;
				}
				if (camera.cursorCnt_++ == 0)
				{
					// the camera has moved the cursor: its address is where it now stands
					Camera.ConvertGlobalToAddress(Camera.cursor_pos, cursor_);
				}
				if (canvas_.CheckKeyRepeat(65536))
				{
					MoveCursor(-1, 0);
				}
				else if (canvas_.CheckKeyRepeat(262144))
				{
					MoveCursor(1, 0);
				}
				else if (canvas_.CheckKeyRepeat(131072))
				{
					MoveCursor(0, 1);
				}
				else if (canvas_.CheckKeyRepeat(524288))
				{
					MoveCursor(0, -1);
				}
				if (state_ == STATE_BUILDMODE && buildTenantData_ == null && TenantData.tenantBuildMode == 5)
				{
					SetBuildTenantRect(TenantData.tenantData_empty);
				}
				if (state_ == STATE_BUILDMODE && buildTenantData_ != null)
				{
					if (canvas_.CheckKeyPulse(2048))
					{
						TenantData.tenantBuildInversion = 1 - TenantData.tenantBuildInversion;
					}
					if (canvas_.CheckKeyPulse(1048576))
					{
						int[] rect = GetBuildRect();
						buildRefusal_ = GetBuildRefusal(rect);
						if (buildRefusal_ == null && TenantData.tenantBuildMode == 5)
						{
							// ground: a block of the pyramid's body, free, one after another
							Mapchip.GetMapchip(rect[0], rect[1]).isExistObj_ = true;
							Tenant.Update_outTriangle();
							SetAllDraw();
						}
						else if (buildRefusal_ == null && TenantData.tenantBuildMode == 13)
						{
							PlaceCapStone(rect);
							return true;
						}
						else if (buildRefusal_ == null && TenantData.tenantBuildMode == 3 && elevatorStart_ == null)
						{
							elevatorStart_ = new int[] { rect[0], rect[1] };
						}
						else if (buildRefusal_ == null)
						{
							TenantData.tenantBuildAddress[0] = rect[0];
							TenantData.tenantBuildAddress[1] = rect[1];
							TenantData.tenantBuildNum = rect[3] / buildTenantData_.sizeH_;
							SubForm info = new SubForm(SubForm.TYPE_TENANT_BUILDINFO);
							info.tenantData_ = buildTenantData_;
							return Push(info);
						}
					}
				}
				if ((state_ == STATE_BUILDMODE || state_ == 7) && TenantData.tenantBuildMode == TenantData.TBMODE_COM_TRADE1_CLERK && udat_.tradeData_[0] != 0
					&& canvas_.CheckKeyPulse(1048576) && ChActBusiness(1, cursor_, true))
				{
					// a trade is away: its clerk, country and months left, as the staff menu tells it; nothing starts
					CountryData country = apdat_.countryData_[udat_.tradeData_[2]];
					apdat_.ExecEvent(87, apdat_.clerkData_[udat_.tradeData_[5]].name_ + "\t" + country.name_ + "\t" + (country.moveTime_ - udat_.tradeData_[1] / UserData.MONTH_CNT));
					return true;
				}
				if ((state_ == STATE_BUILDMODE || state_ == 7) && (TenantData.tenantBuildMode == TenantData.TBMODE_COM_TRADE1_CLERK || TenantData.tenantBuildMode == TenantData.TBMODE_COM_TRADE2_CUSTOMER)
					&& canvas_.CheckKeyPulse(1048576) && ChActBusiness(TenantData.tenantBuildMode == TenantData.TBMODE_COM_TRADE1_CLERK ? 1 : 2, cursor_, false))
				{
					// a clerk to send on a trade: the countries; a customer: the items to offer her
					SubForm next = new SubForm(TenantData.tenantBuildMode == TenantData.TBMODE_COM_TRADE1_CLERK ? SubForm.TYPE_BUSINESS_COUNTRYSELECT3 : SubForm.TYPE_BUSINESS_TRADE_ITEM);
					next.customerData_ = pickedCustomer_;
					next.countryData_ = pickedCustomer_ == null ? null : apdat_.countryData_[pickedCustomer_.fromCountry_];
					ChangeState(STATE_MOVE);
					return Push(next);
				}
				if (state_ != STATE_MOVE)
				{
					if (apdat_.IsPushSoftLabel(softLabels_[state_][1]))
					{
						if (state_ == STATE_BUILDMODE)
						{
							ClearTenantRect();
						}
						ChangeState(STATE_MOVE);
					}
					return true;
				}
				if (canvas_.CheckKeyPulse(1048576))
				{
					Tenant tenant = Mapchip.GetMapchip(cursor_[0], cursor_[1]).GetTenant();
					if (tenant != null && tenant.state_ != Tenant.TENANT_STATE_BUILD)
					{
						SubForm info = new SubForm(tenant.GetTenantData().storeType_ == 3 ? SubForm.TYPE_TENANT_INFO_CLERKROOM : SubForm.TYPE_TENANT_INFO);
						info.tenant_ = tenant;
						info.tenantData_ = tenant.GetTenantData();
						return Push(info);
					}
					// a placed capstone: whether to take it down
					for (int i = 0; i < udat_.capStoneList_.Size(); i++)
					{
						int[] cap = (int[])udat_.capStoneList_.ElementAt(i);
						if (cap[0] == cursor_[0] && cap[1] == cursor_[1])
						{
							SubForm remove = new SubForm(23);
							remove.value1_ = i;
							return Push(remove);
						}
					}
				}
				else if (apdat_.IsPushSoftLabel(2))
				{
					return Push(new SubForm(2));
				}
				else if (Config.DEBUG_CMD && canvas_.CheckKeyPulse(1024))
				{
					return Push(new DebugForm());
				}
			}
			catch (Exception e)
			{
				Log.Info(e);
			}
			return true;
		}

		// the cursor on an address, the camera on the cursor
		public void SetCursor(int[] address)
		{
			cursor_[0] = AppData.Clamp(address[0], 0, Map.MAP_W - 1);
			cursor_[1] = AppData.Clamp(address[1], 0, Map.MAP_H - 1);
			Camera.ConvertAddressToGlobal(cursor_, Camera.cursor_pos);
			Camera.cursor_pos.x_ += Camera.T_W / 2;
			Camera.pos.Set(Camera.cursor_pos);
			Camera.GetInstance().SetCameraRect();
		}

		private void MoveCursor(int dx, int dy)
		{
			SetCursor(new int[] { cursor_[0] + dx, cursor_[1] + dy });
		}

		// the rectangle {x, y, w, h} of the tenant being placed: its base on the cursor, or to the left of it when turned;
		// the magic door's column from its start door to the cursor's floor
		private int[] GetBuildRect()
		{
			if (TenantData.tenantBuildMode == 3 && elevatorStart_ != null)
			{
				return new int[] { elevatorStart_[0], Math.Min(elevatorStart_[1], cursor_[1]), 1, Math.Abs(cursor_[1] - elevatorStart_[1]) + 1 };
			}
			int w = buildTenantData_.sizeW_;
			return new int[] { cursor_[0] - (TenantData.tenantBuildInversion == 1 ? w - 1 : 0), cursor_[1], w, buildTenantData_.sizeH_ };
		}

		// the capstone chosen in SubForm 98 on the top of the pyramid, over the width of the top floor under it
		private void PlaceCapStone(int[] rect)
		{
			int id = udat_.capStoneSelectId_;
			int left = rect[0];
			int right = rect[0];
			while (left > 0 && Tenant.IsPyramidBody(Mapchip.GetMapchip(left - 1, rect[1] - 1)))
			{
				left--;
			}
			while (right + 1 < Map.MAP_W && Tenant.IsPyramidBody(Mapchip.GetMapchip(right + 1, rect[1] - 1)))
			{
				right++;
			}
			udat_.capStoneList_.AddElement(new int[] { rect[0], rect[1], right - left + 1, id });
			udat_.capstoneHaveNum_[id]--;
			udat_.UpdateCapstoneSetableNum();
			Tenant.Update_outTriangle();
			apdat_.AddPopupMessage(AppData.MESSAGE_KIND_CAPSTONE, UserData.CAPSTONE_POPUP_NAME[id]);
			ClearTenantRect();
			ChangeState(STATE_MOVE);
		}

		// why the rectangle cannot be built on, or null: inside the map, on free mapchips, on the ground, a tenant or the pyramid's body;
		// a capstone only on the top, ground only where there is none
		private string GetBuildRefusal(int[] rect)
		{
			if (TenantData.tenantBuildMode == 13)
			{
				return Mapchip.GetMapchip(rect[0], rect[1]).flg_build_ ? null : "冠石は一番上に置きます";
			}
			if (rect[0] < 0 || rect[0] + rect[2] > Map.MAP_W || rect[1] + rect[3] > Map.MAP_H)
			{
				return "ﾏｯﾌﾟの外です";
			}
			for (int y = rect[1]; y < rect[1] + rect[3]; y++)
			{
				for (int x = rect[0]; x < rect[0] + rect[2]; x++)
				{
					Mapchip mapchip = Mapchip.GetMapchip(x, y);
					if (mapchip.GetTenant() != null || mapchip.GetStair() != null || (mapchip.isExistObj_ && TenantData.tenantBuildMode == 5))
					{
						return "ほかの建物があります";
					}
				}
			}
			Stair.apdat_ = apdat_;
			for (int x = rect[0]; x < rect[0] + rect[2] && rect[1] > 0; x++)
			{
				if (Mapchip.GetMapchip(x, rect[1] - 1).isExistObj_)
				{
					return null;
				}
			}
			return Stair.IsBuildable(buildTenantData_, new int[] { rect[0], rect[1] }) ? null : "下に建物がありません";
		}

		private long fpsTime_;

		private int fpsCount_;

		private int fps_;

		// DebugForm's SHOW_* switches: frames a second, memory, the route search's time, the frame's time, what was drawn, the people and tenants
		private void DrawDebug(Graphics g)
		{
			long now = Environment.TickCount64;
			fpsCount_++;
			if (now - fpsTime_ >= 1000)
			{
				fps_ = fpsCount_;
				fpsCount_ = 0;
				fpsTime_ = now;
			}
			string[] lines =
			{
				SHOW_FPS != 0 ? "FPS " + fps_ : null,
				SHOW_MEMORY != 0 ? "MEM " + GC.GetTotalMemory(false) / 1024 + "KB" : null,
				SHOW_PROCTIME != 0 ? "PROC " + chProcTime_ + "ms" : null,
				SHOW_PDTIME != 0 ? "FRAME " + (now - frameStart_) + "ms" : null,
				SHOW_DRAWNUM != 0 ? "DRAW " + apdat_.GetZSortNum() : null,
				SHOW_DEBUGDRAW != 0 ? LT("HUMAN <0> TENANT <1>", udat_.humans_.Size(), udat_.tenantList_.Size()) : null,
			};
			int y = 40;
			foreach (string line in lines)
			{
				if (line != null)
				{
					g.DrawString(line, 4f, (float)y);
					y += 14;
				}
			}
		}

		private long frameStart_;

		public override void Draw(Graphics g)
		{
			apdat_.ClearZSortObjects(3);
			for (int i = 0; i < udat_.tenantList_.Size(); i++)
			{
				((Tenant)udat_.tenantList_.ElementAt(i)).Draw(g, i);
			}
			for (int i = 0; i < udat_.stairList_.Size(); i++)
			{
				((Stair)udat_.stairList_.ElementAt(i)).Draw(g, i);
			}
			for (int i = 0; i < udat_.humans_.Size(); i++)
			{
				((Human)udat_.humans_.ElementAt(i)).Draw(g, i);
			}
			VehicleManager.GetInstance().Draw(g);
			apdat_.Zsort(3);
			apdat_.DrawZSortObjects(g, 3u);
			for (int i = 0; i < udat_.humans_.Size(); i++)
			{
				Human human = (Human)udat_.humans_.ElementAt(i);
				if (!BitUtil.Check(human.flag_, Human.FLAG_DISP_OFF))
				{
					human.DrawEffect(g, human.camera_pos[0], human.camera_pos[1]);
				}
			}
			int[] date = apdat_.save_.ints;
			g.DrawString(LT("<0>年 <1>月 <2>週", date[1] + 1, date[2] + 1, date[3] + 1), 4f, 2f);
			g.DrawString(AppData.CommaSeparate(apdat_.save_.lngs[0]) + (GameDefines.IsForeign == 0 ? "币" : "G"), 236f, 2f, 4);
			g.DrawString(apdat_.save_.strs[0] + " " + udat_.GetUserName(), 4f, 18f);
			g.DrawString("♥" + udat_.heartPoint_, 236f, 18f, 4);
			Mapchip cursor = Mapchip.GetMapchip(cursor_[0], cursor_[1]);
			Tenant tenant = cursor.GetTenant();
			Stair stair = cursor.GetStair();
			g.DrawString(LT("(<0>,<1>) <2>", cursor_[0], cursor_[1] + 1, tenant != null ? tenant.GetTenantData().name_ : stair != null ? stair.GetTenantData().name_ : cursor.isExistObj_ ? "地面" : string.Empty), 4f, 208f);
			if (state_ == STATE_BUILDMODE && buildTenantData_ != null)
			{
				string refusal = GetBuildRefusal(GetBuildRect());
				string column = elevatorStart_ == null ? string.Empty : LT("<0>-<1>F ", Math.Min(elevatorStart_[1], cursor_[1]) + 1, Math.Max(elevatorStart_[1], cursor_[1]) + 1);
				g.DrawString(buildTenantData_.name_ + " " + column + (refusal == null ? "建設できます" : refusal), 4f, 190f);
				if (buildRefusal_ != null)
				{
					g.DrawString(LT("ここには建てられません: <0>", buildRefusal_), 4f, 174f);
				}
			}
			DrawDebug(g);
			if (apdat_.popupMessages_.Size() > 0)
			{
				object[] popup = (object[])apdat_.popupMessages_.ElementAt(0);
				g.DrawString(LT("【<0>】<1>", POPUP_KIND_NAME[(int)popup[0]], popup[1] ?? string.Empty), 120f, 40f, 2);
			}
			if (udat_.rbWindowList_.Size() > 0)
			{
				g.DrawString(UserData.RBWIN_TYPE_NAME[((int[])udat_.rbWindowList_.ElementAt(0))[1]], 236f, 190f, 4);
			}
			base.Draw(g);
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
			// the first BGM is the main theme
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

		// the tenant's rectangle follows the cursor until SEL places it
		public void SetBuildTenantRect(TenantData td)
		{
			buildTenantData_ = td;
			buildRefusal_ = null;
			elevatorStart_ = null;
		}

		public void ClearTenantRect()
		{
			buildTenantData_ = null;
			buildRefusal_ = null;
			elevatorStart_ = null;
		}

		// the paid tenant on its place, under construction until its stones are in
		public game.Tenant ProcBuild(int[] address, int inversion, int stoneNum)
		{
			if (TenantData.tenantBuildMode == 1)
			{
				TenantData.BuildStair(address, TenantData.tenantBuildId, inversion, false, false);
				udat_.Update_nodeEdge();
				SetAllDraw();
				return null;
			}
			Tenant tenant = TenantData.Build(address, TenantData.tenantBuildId, inversion);
			tenant.ChangeState(Tenant.TENANT_STATE_BUILD);
			tenant.buildStoneNum_ = stoneNum;
			// the magic door's column: the doors above the bottom one open with it, which carries the column's stones
			for (int i = 1; TenantData.tenantBuildMode == 3 && i < TenantData.tenantBuildNum; i++)
			{
				TenantData.Build(new int[] { address[0], address[1] + i }, TenantData.tenantBuildId, inversion).ChangeState(Tenant.TENANT_STATE_BUILD);
			}
			Tenant.Update_outTriangle();
			udat_.Update_nodeEdge();
			SetAllDraw();
			return tenant;
		}

		// while a business picks its people (states 1, 6, 7): whether a clerk (mode 1) or a customer (else) stands at the address;
		// unless check, that one is taken: the clerk goes on the trade, the customer gets the offer
		public bool ChActBusiness(int mode, int[] address, bool check)
		{
			if (state_ != STATE_BUILDMODE && state_ != 6 && state_ != 7)
			{
				return false;
			}
			for (int i = 0; i < udat_.humans_.Size(); i++)
			{
				Human human = (Human)udat_.humans_.ElementAt(i);
				if (human.objType_ == (mode == 1 ? Human.OBJ_TYPE_CLERK : Human.OBJ_TYPE_CUSTOMER) && human.address_[0] == address[0] && human.address_[1] == address[1])
				{
					if (!check && mode == 1)
					{
						udat_.tradeData_[5] = human.dataId_;
					}
					if (!check)
					{
						pickedCustomer_ = mode == 1 ? null : human.GetCustomerData();
					}
					return true;
				}
			}
			return false;
		}
	}
}
