using System;
using bririlin.unity.util;
using game;
using java.util;

namespace data
{
	public class TenantData : BaseData
	{
		public const int DEF_TENANTDATA_TYPE_BUILDING = 1;
		public const int DEF_TENANTDATA_TYPE_CLERKROOM = 3;
		public const int DEF_TENANTDATA_TYPE_HARDWARE = 5;
		public const int DEF_TENANTDATA_TYPE_PLAZA = 8;
		public const int DEF_TENANTDATA_TYPE_SP_BAR = 9;

		public const int DEF_TENANTDATA_FLAG_BUILD = 262144;
		public const int FLAG_UNIQUE = 524288;
		public const int FLAG_CONSIDER = 1048576;

		public const int USETYPE_ROAD = 3;

		public const int TBMODE_COM_TRADE1_CLERK = 11;
		public const int TBMODE_COM_TRADE2_CUSTOMER = 12;

		public static readonly int[][] STORETYPE_ALLMAP_COLOR = new int[][]
		{
			new int[] {0xFF9900, 0x804000},
			new int[] {0x996633, 0x4D3319},
			new int[] {0x3399FF, 0x1A4D80},
			new int[] {0xCCCCCC, 0x666666},
			new int[] {0xFFFFFF, 0x808080},
			new int[] {0x66CC33, 0x336619}
		};
		public static readonly string[] STORETYPE_ALLMAP_COLORNAME = new string[] {"お店", "岩", "従業員部屋", "通路・階段", "その他", "施設"};

		public static readonly string[][] TB_MSG = new string[][]
		{
			new string[] {"", ""},
			new string[] {"来客数が<co=FF0000><0>%</co>", "アップ"},
			new string[] {"周囲の", "が<co=FF0000>+<0></co>"},
			new string[] {"周囲の", "が<co=FF0000>+<0></co>"},
			new string[] {"売上が<co=FF0000><0>%</co>", "アップ"},
			new string[] {"ハートが<co=FF0000>+<0></co>", ""},
			new string[] {"満足度が<co=FF0000>+<0></co>", ""},
			new string[] {"従業員の", "が<co=FF0000>+<0></co>"},
			new string[] {"従業員の", "が<co=FF0000>+<0></co>"},
			new string[] {"従業員の", "が<co=FF0000>+<0></co>"},
			new string[] {"従業員の", "が<co=FF0000>+<0></co>"}
		};
		public static readonly string[][] TB_MSG_NONCOLOR = new string[][]
		{
			new string[] {"", ""},
			new string[] {"来客数が<0>%", "アップ"},
			new string[] {"周囲の", "が+<0>"},
			new string[] {"周囲の", "が+<0>"},
			new string[] {"売上が<0>%", "アップ"},
			new string[] {"ハートが+<0>", ""},
			new string[] {"満足度が+<0>", ""},
			new string[] {"従業員の", "が+<0>"},
			new string[] {"従業員の", "が+<0>"},
			new string[] {"従業員の", "が+<0>"},
			new string[] {"従業員の", "が+<0>"}
		};
		// one maximum per bonus type of TB_MSG
		public static readonly int[] TB_VALUEMAX = new int[] {0, 50, 10, 10, 50, 10, 10, 10, 10, 10, 10};

		public static TenantData tenantData_route;
		public static TenantData tenantData_empty;
		public static TenantData tenantData_stair;
		public static TenantData tenantData_elevator;
		public static TenantData tenantData_magicCarpet;
		public static TenantData tenantData_capStone;
		public static TenantData tenantData_obelisk;
		public static TenantData tenantData_sphinx;

		public static int tenantBuildMode;
		public static int tenantBuildId;
		public static int tenantBuildInversion;
		public static int[] tenantBuildAddress = new int[2];
		// how many of the tenant are built one above the other (the magic door's column), else 1
		public static int tenantBuildNum = 1;

		public int category_;
		public int storeType_;
		public int useType_;
		public int sizeW_ = 1;
		public int sizeH_ = 1;
		public int img_;
		public int seb_;
		public int icon_tenantUse_;
		public int rootIndex_;
		public int allMapIndex_ = 4;
		public int buildTime_;
		public int buildCost_;
		public int tbType_;
		public int tbValue_;
		public int haveNum_;
		public int[] param_ = new int[5];

		public TenantData()
		{
		}

		// id, name, flag, state, category, storeType, useType, sizeW, sizeH, img, seb, icon_tenantUse, rootIndex, allMapIndex, buildTime, buildCost, tbType, tbValue, haveNum, param(comma list: price, -, deed rate, weight / dig power, 集客)
		public TenantData(string line)
		{
			ReadStart(line);
			category_ = ReadInt();
			storeType_ = ReadInt();
			useType_ = ReadInt();
			sizeW_ = ReadInt();
			sizeH_ = ReadInt();
			img_ = ReadInt();
			seb_ = ReadInt();
			icon_tenantUse_ = ReadInt();
			rootIndex_ = ReadInt();
			allMapIndex_ = ReadInt();
			buildTime_ = ReadInt();
			buildCost_ = ReadInt();
			tbType_ = ReadInt();
			tbValue_ = ReadInt();
			haveNum_ = ReadInt();
			param_ = ReadInts(5);
			switch (id_)
			{
				case 0: tenantData_route = this; break;
				case 1: tenantData_empty = this; break;
				case 2: tenantData_stair = this; break;
				case 3: tenantData_elevator = this; break;
				case 4: tenantData_magicCarpet = this; break;
				case 6: tenantData_capStone = this; break;
				case 7: tenantData_obelisk = this; break;
				case 8: tenantData_sphinx = this; break;
			}
		}

		public void AddHaveNum()
		{
			haveNum_++;
		}

		public int GetSetNum()
		{
			return Math.Max(haveNum_ - GetTenantNum(this), 0);
		}

		public static int GetTenantNum(TenantData tenantData)
		{
			Vector list = UserData.GetInstance().tenantList_;
			int num = 0;
			for (int i = 0; i < list.Size(); i++)
			{
				Tenant tenant = (Tenant)list.ElementAt(i);
				if (tenant.tenantDataId_ == tenantData.id_)
				{
					num++;
				}
			}
			return num;
		}

		public static void DiscoverTenant(TenantData tenantData)
		{
			if (tenantData.state_ == 0)
			{
				tenantData.ChangeState(1);
				tenantData.new_ = true;
			}
		}

		public static void ChangeTBMode(int mode)
		{
			tenantBuildMode = mode;
		}

		// 建設済み(開店)のテナントをすぐに置く
		public static Tenant Build(int[] address, int tenantDataId, int inversion)
		{
			Tenant tenant = new Tenant();
			tenant.Init(tenantDataId, address);
			tenant.ChangeState(1);
			UserData.GetInstance().tenantList_.AddElement(tenant);
			return tenant;
		}

		// 階段: free なら出来上がり、そうでなければ建設時間のあと使える
		public static void BuildStair(int[] address, int tenantDataId, int inversion, bool free, bool noEffect)
		{
			Stair stair = new Stair();
			stair.Init(tenantDataId, address);
			stair.mapchips_ = new Mapchip[] { Mapchip.GetMapchip(address[0], address[1]) };
			if (!free)
			{
				stair.ChangeState(Stair.STATE_BUILD);
			}
			UserData.GetInstance().stairList_.AddElement(stair);
		}

		// 掘り終えた岩がなくなる
		public static void DestructRock(int[] address)
		{
			Tenant rock = Mapchip.GetMapchip(address[0], address[1]).GetTenant();
			if (rock != null && BitUtil.Check(rock.GetTenantData().flag_, 2048))
			{
				UserData.GetInstance().tenantList_.RemoveElement(rock);
			}
		}
	}
}
