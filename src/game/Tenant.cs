namespace game
{
	using System;
	using java.util;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using data;

	public class Tenant
	{
		public static AppData apdat_ = null;

		public const int TENANT_STATE_BUILD = 0;
		public const int TENANT_STATE_DECIDED = 2;

		// flag_: 4 = 入口から行ける
		public const int DEF_TENANT_FLAG_RENEWAL = 0x0001;

		// 石倉庫の最大ストック
		public const int STOCK_STONE_MAX = 12;

		// 店の魅力の最大値（利用率計算用）
		public static int TP_USERATE_MAX = 1000;

		// 特殊移動の経路 [種類][点] = {dx, dy, dz, 速度種別}（移動先マップチップ基点から）
		// 0:階段上り 1:階段下り 2:入口入る 3:入口出る 4-8:部屋 9:エレベーター乗る 10:エレベーター降りる
		public static readonly int[][][] SPMOVE_POS = new int[][][]
		{
			new int[][] { new int[] { 6, Camera.TR_H, 7, 0 }, new int[] { 10, Camera.TR_H, 3, 1 }, new int[] { 22, 0, 3, 1 }, new int[] { 26, 0, 7, 0 } },
			new int[][] { new int[] { 26, -Camera.TR_H, 7, 0 }, new int[] { 22, -Camera.TR_H, 3, 1 }, new int[] { 10, 0, 3, 1 }, new int[] { 6, 0, 7, 0 } },
			new int[][] { new int[] { Camera.T_W / 2, 0, Camera.R_H + 4, 0 }, new int[] { Camera.T_W / 2, 0, 7, 0 } },
			new int[][] { new int[] { Camera.T_W / 2, 0, 7, 0 }, new int[] { 10, 0, Camera.R_H + 4, 0 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 7, 0 }, new int[] { Camera.R_W / 2, 0, 3, 3 }, new int[] { 8, 0, 3, 0 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 7, 0 }, new int[] { Camera.R_W / 2, 0, 3, 3 }, new int[] { 24, 0, 3, 0 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 7, 0 }, new int[] { 8, 0, 5, 4 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 7, 0 }, new int[] { 24, 0, 5, 4 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 7, 0 }, new int[] { Camera.R_W / 2, 0, 2, 3 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 7, 0 }, new int[] { Camera.R_W / 2, 0, 2, 0 } },
			new int[][] { new int[] { Camera.R_W / 2, 0, 2, 0 }, new int[] { Camera.R_W / 2, 0, 7, 0 } },
		};

		// 階段の行き先 [0:上り 1:下り] = {dx, dy}（階段の基点から）
		public static readonly int[][] STAIR_TO = new int[][] { new int[] { 0, 1 }, new int[] { 0, -1 } };

		// 階段画像のずれ [rootIndex] = {dx, dy}
		public static readonly int[][] STAIR_OFF = new int[][] { new int[] { 0, 0 }, new int[] { 0, 0 }, new int[] { -Camera.T_W / 2, 0 } };

		// 冠石設置エフェクト [コマ] = {seb, frame, 時間}
		public static readonly int[][] EF_CS_DATA = new int[][] { new int[] { 0, 0, 4 }, new int[] { 0, 1, 4 }, new int[] { 0, 2, 4 }, new int[] { 0, 3, 8 } };

		private UserData udat_ = null;

		public int uid_;
		public int tenantDataId_;
		public int state_;
		public int stateCnt_;
		public int flag_;
		public int[] baseAddress_;
		public Mapchip[] mapchips_;

		// 0:価格 1:- 2:追加購入率 3:利用の重み 4:集客
		public int[] tenantParam_;
		public int[] addTenantParam_;
		public int[] buildPoint_;
		public int saleState_;
		public int equipItemId_;
		public int sumMoney_;

		public int stoneNum_;
		public int buildStoneNum_;
		public int stone_stockNum_;

		public int digPower_;
		public int digPowerMax_;
		public int[] digHuman_;
		public Vector digList_;

		public Vector lineTenant_;
		public Vector lineGoods_;
		public Vector lineRegi_;
		public Elevator elevator_;

		public Tenant()
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			baseAddress_ = new int[2];
			mapchips_ = new Mapchip[0];
			tenantParam_ = new int[5];
			addTenantParam_ = new int[5];
			buildPoint_ = new int[3];
			equipItemId_ = -1;
			digHuman_ = new int[] { -1, -1 };
			digList_ = new Vector();
			lineTenant_ = new Vector();
			lineGoods_ = new Vector();
			lineRegi_ = new Vector();
		}

		// 基点から sizeW_ × sizeH_ のマップチップを占有する
		public void Init(int tenantDataId, int[] baseAddress)
		{
			TenantData tenantData = apdat_.tenantData_[tenantDataId];
			tenantDataId_ = tenantDataId;
			baseAddress_[0] = baseAddress[0];
			baseAddress_[1] = baseAddress[1];
			for (int i = 0; i < udat_.tenantList_.Size(); i++)
			{
				uid_ = Math.Max(uid_, ((Tenant)udat_.tenantList_.ElementAt(i)).uid_ + 1);
			}
			mapchips_ = new Mapchip[tenantData.sizeW_ * tenantData.sizeH_];
			for (int i = 0; i < mapchips_.Length; i++)
			{
				mapchips_[i] = apdat_.mapchip_[baseAddress_[1] + i / tenantData.sizeW_][baseAddress_[0] + i % tenantData.sizeW_];
			}
			UpdateTenantParam();
			digPower_ = digPowerMax_ = tenantData.param_[3];
			if (BitUtil.Check(tenantData.flag_, 16384))
			{
				elevator_ = new Elevator(this);
			}
		}

		// 値、占有マップチップ、並んでいる人(humans_ の番号)、エレベーター
		public void Serialize(java.io.OutputStream os)
		{
			AppData.WriteFields(os, this);
			StreamUtil.WriteInt(os, mapchips_.Length);
			for (int i = 0; i < mapchips_.Length; i++)
			{
				StreamUtil.WriteShort(os, mapchips_[i].address_[0]);
				StreamUtil.WriteShort(os, mapchips_[i].address_[1]);
			}
			foreach (Vector line in Queues())
			{
				StreamUtil.WriteInt(os, line.Size());
				for (int i = 0; i < line.Size(); i++)
				{
					StreamUtil.WriteInt(os, udat_.humans_.IndexOf(line.ElementAt(i)));
				}
			}
			StreamUtil.WriteInt(os, elevator_ == null ? 0 : 1);
			if (elevator_ != null)
			{
				elevator_.Serialize(os);
			}
		}

		// the people lined up at the tenant, for the shop, at the register, digging it
		private Vector[] Queues()
		{
			return new Vector[] { lineTenant_, lineGoods_, lineRegi_, digList_ };
		}

		public void Deserialize(java.io.InputStream stream)
		{
			AppData.ReadFields(stream, this);
			mapchips_ = new Mapchip[StreamUtil.ReadInt(stream)];
			for (int i = 0; i < mapchips_.Length; i++)
			{
				int x = StreamUtil.ReadShort(stream);
				mapchips_[i] = apdat_.mapchip_[StreamUtil.ReadShort(stream)][x];
			}
			foreach (Vector line in Queues())
			{
				for (int num = StreamUtil.ReadInt(stream); num > 0; num--)
				{
					line.AddElement(udat_.humans_.ElementAt(StreamUtil.ReadInt(stream)));
				}
			}
			if (StreamUtil.ReadInt(stream) == 1)
			{
				elevator_ = new Elevator();
				elevator_.Deserialize(stream);
			}
		}

		public void Draw(Graphics g, int index)
		{
			TenantData tenantData = GetTenantData();
			int[] cpos = new int[2];
			Camera.ConvertScreenToCamera(Map.MAPCHIP_SPOS[baseAddress_[1]][baseAddress_[0]], cpos);
			apdat_.InsertGameObject(3, 1, index, cpos[1] + AppData.DEPTH_OFF[4], tenantData.img_, tenantData.seb_, stateCnt_ % 4, cpos[0], cpos[1] - Camera.TR_H * tenantData.sizeH_);
		}

		public TenantData GetTenantData()
		{
			return apdat_.tenantData_[tenantDataId_];
		}

		public void ChangeState(int nextState)
		{
			state_ = nextState;
			stateCnt_ = 0;
			// building (again, a renewal) begins with no stones in
			if (nextState == TENANT_STATE_BUILD)
			{
				stoneNum_ = 0;
			}
		}

		public bool IsStockStoneTenant()
		{
			return state_ != TENANT_STATE_BUILD && GetTenantData().storeType_ == 5;
		}

		// 石を置けるか（建設中で石が足りない、または空きのある石倉庫）
		public bool IsPutStone()
		{
			if (state_ == TENANT_STATE_BUILD)
			{
				return stoneNum_ < buildStoneNum_;
			}
			return IsStockStoneTenant() && stone_stockNum_ < STOCK_STONE_MAX;
		}

		public bool IsHaveStone()
		{
			return IsStockStoneTenant() && stone_stockNum_ > 0;
		}

		public void AddStockStone(int num)
		{
			stone_stockNum_ = AppData.Clamp(stone_stockNum_ + num, 0, STOCK_STONE_MAX);
		}

		// the tenant's takings, and the month's income of the pyramid
		public void RecordAddMoney(int money)
		{
			sumMoney_ += money;
			udat_.incomeMonth_[apdat_.save_.ints[2]] += money;
		}

		public ClerkData GetUserClerk()
		{
			for (int i = 0; i < apdat_.clerkData_.Length; i++)
			{
				if (apdat_.clerkData_[i].GetClerkRoom() == this)
				{
					return apdat_.clerkData_[i];
				}
			}
			return null;
		}

		public void EquipItem(ItemData itemData)
		{
			equipItemId_ = itemData.id_;
			itemData.SubItem(1);
		}

		public void ReleaseItem()
		{
			if (equipItemId_ < 0)
			{
				return;
			}
			apdat_.itemData_[equipItemId_].AddItem(1);
			equipItemId_ = -1;
		}

		// 新築は値をそのまま、改装(DECIDED)は差分を加える
		public void SetAddTenantParam(int state, int[] param)
		{
			for (int i = 0; i < addTenantParam_.Length && i < param.Length; i++)
			{
				if (state == TENANT_STATE_DECIDED)
				{
					addTenantParam_[i] += param[i];
				}
				else
				{
					addTenantParam_[i] = param[i];
				}
			}
		}

		// the table's values and what building and renewals added
		public void UpdateTenantParam()
		{
			int[] param = GetTenantData().param_;
			for (int i = 0; i < tenantParam_.Length; i++)
			{
				tenantParam_[i] = AppData.ClampMin((i < param.Length ? param[i] : 0) + addTenantParam_[i], 0);
			}
		}

		// 建設中: 石がそろい建設時間が過ぎたら開店; 不思議な扉の列は一番下の扉と一緒に開く
		public void Update()
		{
			stateCnt_++;
			if (state_ == TENANT_STATE_BUILD && stoneNum_ >= buildStoneNum_ && stateCnt_ >= GetTenantData().buildTime_ && GetBuildDoor(-1) == null)
			{
				ChangeState(1);
				for (Tenant door = GetBuildDoor(1); door != null; door = door.GetBuildDoor(1))
				{
					door.ChangeState(1);
				}
				flag_ = BitUtil.Off(flag_, DEF_TENANT_FLAG_RENEWAL);
				udat_.Update_nodeEdge();
				udat_.Update_calNeedData();
				udat_.SetPyramidCharmAndPPower();
				udat_.RegistRBWindow(new int[] { 0, 3, 0, tenantDataId_, 0 });
				form.SubForm end = new form.SubForm(form.SubForm.TYPE_TENANT_BUILD_END);
				end.tenant_ = this;
				apdat_.Push(end);
			}
		}

		// the magic door under construction on the floor below (dy -1) or above (dy 1) in this door's column, or null
		private Tenant GetBuildDoor(int dy)
		{
			int y = baseAddress_[1] + dy;
			Tenant door = elevator_ == null || y < 0 || y >= Map.MAP_H ? null : Mapchip.GetMapchip(baseAddress_[0], y).GetTenant();
			return door != null && door.elevator_ != null && door.state_ == TENANT_STATE_BUILD ? door : null;
		}

		public static bool IsExistStockStoneTenant()
		{
			Vector list = UserData.GetInstance().tenantList_;
			for (int i = 0; i < list.Size(); i++)
			{
				Tenant tenant = (Tenant)list.ElementAt(i);
				if (tenant.IsStockStoneTenant() && tenant.stone_stockNum_ < STOCK_STONE_MAX)
				{
					return true;
				}
			}
			return false;
		}

		// 入口から行ける空き石倉庫があるか
		public static bool IsExistStockStoneTenant2()
		{
			Vector list = UserData.GetInstance().tenantList_;
			for (int i = 0; i < list.Size(); i++)
			{
				Tenant tenant = (Tenant)list.ElementAt(i);
				if (tenant.IsStockStoneTenant() && tenant.stone_stockNum_ < STOCK_STONE_MAX && BitUtil.Check(tenant.flag_, 4))
				{
					return true;
				}
			}
			return false;
		}

		public static bool IsExistCraftClerkInWorkshop(Tenant tenant, Human human)
		{
			Vector humans = UserData.GetInstance().humans_;
			for (int i = 0; i < humans.Size(); i++)
			{
				Human other = (Human)humans.ElementAt(i);
				if (other == human || other.objType_ != 0)
				{
					continue;
				}
				if (other.useTenant_[0] == tenant.baseAddress_[0] && other.useTenant_[1] == tenant.baseAddress_[1]
					&& other.GetClerkData().work_ == 5)
				{
					return true;
				}
			}
			return false;
		}

		public static void SetBrokenRock(Tenant rock, Human human)
		{
			TenantData.DestructRock(rock.baseAddress_);
			Update_outTriangle();
			UserData.GetInstance().Update_nodeEdge();
			AppData.GetInstance().frmGame_.SetAllDraw();
		}

		public static int GetUserRateTenant(int value)
		{
			return GameUtil.RateConvert(value, 0, TP_USERATE_MAX, 1, 100, true);
		}

		public static void DrawTenant(Graphics g, TenantData tenantData, int x, int y)
		{
			g.DrawImage(AppData.GetInstance().resTest_.img[tenantData.img_], x, y);
		}

		// 冠石を置く演出: EF_CS_DATA の animeIndex のコマ(冠石 type の絵)
		public static void Draw_efSetCapStone(Graphics g, int[] pos, int type, int animeIndex)
		{
			AppData apdat = AppData.GetInstance();
			int[] ef = EF_CS_DATA[AppData.Clamp(animeIndex, 0, EF_CS_DATA.Length - 1)];
			apdat.DrawSeb(g, pos[0], pos[1], apdat.resEffect_.seb[ef[0]], apdat.resComT_.img[UserData.CAPSTONE_DATA[type][2]], ef[1]);
		}

		// 建物に冠石の光: 建物の幅ぶん EF_CS_DATA の animeIndex のコマ
		public static void Draw_efSetCapStone_tenant(Graphics g, int[] pos, int animeIndex, TenantData tenantData)
		{
			AppData apdat = AppData.GetInstance();
			int[] ef = EF_CS_DATA[AppData.Clamp(animeIndex, 0, EF_CS_DATA.Length - 1)];
			for (int i = 0; i < tenantData.sizeW_; i++)
			{
				apdat.DrawSeb(g, pos[0] + i * Camera.R_W, pos[1], apdat.resEffect_.seb[ef[0]], apdat.resEffect_.img[0], ef[1]);
			}
		}

		// ピラミッドの外側: 各段の体(岩でないテナントか地面)の並びの左右の端に斜面、一番上の段の上は冠石を置ける所、置いた冠石の印
		public static void Update_outTriangle()
		{
			Mapchip[][] map = AppData.GetInstance().mapchip_;
			int top = -1;
			for (int y = 0; y < map.Length; y++)
			{
				for (int x = 0; x < map[y].Length; x++)
				{
					map[y][x].outTriangle_ = new int[] { -1, -1, -1, -1 };
					map[y][x].flg_build_ = false;
					top = IsPyramidBody(map[y][x]) ? y : top;
				}
			}
			for (int y = 0; y < map.Length; y++)
			{
				for (int x = 0; x < map[y].Length; x++)
				{
					if (!IsPyramidBody(map[y][x]))
					{
						continue;
					}
					if (x == 0 || !IsPyramidBody(map[y][x - 1]))
					{
						map[y][x].outTriangle_[3] = 0;
					}
					if (x + 1 == map[y].Length || !IsPyramidBody(map[y][x + 1]))
					{
						map[y][x].outTriangle_[1] = 0;
					}
					if (y == top && y + 1 < map.Length)
					{
						map[y + 1][x].flg_build_ = true;
					}
				}
			}
			Vector capStones = UserData.GetInstance().capStoneList_;
			for (int i = 0; i < capStones.Size(); i++)
			{
				int[] cap = (int[])capStones.ElementAt(i);
				map[cap[1]][cap[0]].outTriangle_[0] = 80 + cap[3];
				map[cap[1]][cap[0]].flg_build_ = false;
			}
		}

		public static bool IsPyramidBody(Mapchip mapchip)
		{
			Tenant tenant = mapchip.GetTenant();
			return mapchip.isExistObj_ || (tenant != null && tenant.GetTenantData().storeType_ != 2);
		}
	}
}
