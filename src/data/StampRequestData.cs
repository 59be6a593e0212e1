using System;
using game;

namespace data
{
	public class StampRequestData : BaseData
	{
		public const int DEF_STAMPREQ_STATE_FINISHED = 2;

		public const int STAMPREQFLAG_MERCHANT = 1;

		public const int REFTYPE_ACHIVE = 0;
		public const int REFTYPE_DAILY = 1;
		public const int REFTYPE_CHARASTAMP = 2;
		public const int REFTYPE_MERCHANT = 3;

		public const int REQTYPE_TENANT_BUILD = 0;
		public const int REQTYPE_TENANT_OBJNUM = 1;
		public const int REQTYPE_TENANT_SCORE = 2;
		public const int REQTYPE_RENEWAL_POINT = 3;
		public const int REQTYPE_CRAFT_SELL = 4;
		public const int REQTYPE_SUIT_EQUIP = 5;
		public const int REQTYPE_CUSTOMER_BIZOFFER = 6;
		// the work of clerks and customers (UserData.stampParam_[request_tenant_]: 0 greetings, 1 gum, 2 amazement)
		public const int REQTYPE_STAMPPARAM = 13;

		public static readonly string[] REQUEST_NAME = new string[] {"実績の依頼", "日替わりの依頼", "お客さんの依頼", "商会の依頼"};

		public static readonly int[] MERCHANT_REQUESTTYPES = new int[]
		{
			REQTYPE_TENANT_BUILD, REQTYPE_TENANT_OBJNUM, REQTYPE_TENANT_SCORE, REQTYPE_RENEWAL_POINT, REQTYPE_CRAFT_SELL, REQTYPE_SUIT_EQUIP
		};
		public static readonly int[] MECHANT_REQUEST_STAMPICON = new int[] {0, 1, 2, 3, 4, 5};
		public static readonly string[] MERCHANT_ACHIVENAME_TEMP = new string[]
		{
			"<0>を<1>軒建てる", "<0>を<1>軒にする", "<0>の評価を<1>にする", "ﾘﾆｭｰｱﾙﾎﾟｲﾝﾄを<0>ためる", "<0>を<1>個納品する", "<0>を<1>個納品する"
		};
		public static readonly int[] MERCHANT_REQUEST_NUM = new int[6];
		// weights: {MERCHANT_REQUESTTYPES index, weight}
		public static readonly int[][] MERCHANT_REQUEST_RATE = new int[][]
		{
			new int[] {0, 20}, new int[] {1, 20}, new int[] {2, 15}, new int[] {3, 20}, new int[] {4, 15}, new int[] {5, 10}
		};
		public static readonly string[][] MERCHANT_EXPLAIN = new string[][]
		{
			new string[] {"<0>をもっと建ててほしいのです。", "町に<0>が足りません。建ててください!"},
			new string[] {"<0>をたくさん並べてほしいのです。", "<0>が増えると商会も助かります。"},
			new string[] {"<0>の評判を上げてほしいのです。", "<0>をもっと繁盛させてください。"},
			new string[] {"ﾘﾆｭｰｱﾙﾎﾟｲﾝﾄを<0>ためてほしいのです。", "ﾘﾆｭｰｱﾙﾎﾟｲﾝﾄが<0>必要です。"},
			new string[] {"<0>を仕入れたいのです。", "<0>を売ってもらえませんか?"},
			new string[] {"<0>を装備品として納めてほしいのです。", "<0>を集めています。"}
		};
		public static readonly string[][] MERCHANT_NAME = new string[][]
		{
			new string[] {"<0>建設商会", "<0>不動産", "<0>組合"},
			new string[] {"石材商会", "ピラミッド組合", "石切り問屋"},
			new string[] {"<0>問屋", "<0>商店", "<0>貿易"}
		};

		public int typeGraphic_;
		public int typeCharaId_;
		public string typeCharaName_ = string.Empty;
		public int request_type_;
		public int request_tenant_;
		public int request_craft_;
		public int request_value_;
		public int stampIcon_;
		public int stampNum_;
		public int[] reward1_ = new int[3];
		public int pubMonth_;
		public int merchant_difficult_;
		public int merchant_img_;
		public int olderParam_;
		public int appearMonth_;
		public string achiveTermName_ = string.Empty;
		public string explain_ = string.Empty;

		public StampRequestData()
		{
		}

		// id, name, flag, state, typeGraphic(REFTYPE_*), typeCharaId, typeCharaName, request_type(REQTYPE_*), request_tenant, request_craft, request_value, stampIcon, stampNum, reward1(3 comma: type, value, item id), pubMonth, merchant_difficult, merchant_img, olderParam, appearMonth, achiveTermName, explain
		public StampRequestData(string line)
		{
			ReadStart(line);
			typeGraphic_ = ReadInt();
			typeCharaId_ = ReadInt();
			typeCharaName_ = ReadStr();
			request_type_ = ReadInt();
			request_tenant_ = ReadInt();
			request_craft_ = ReadInt();
			request_value_ = ReadInt();
			stampIcon_ = ReadInt();
			stampNum_ = ReadInt();
			reward1_ = ReadInts(3);
			pubMonth_ = ReadInt();
			merchant_difficult_ = ReadInt();
			merchant_img_ = ReadInt();
			olderParam_ = ReadInt();
			appearMonth_ = ReadInt();
			achiveTermName_ = ReadStr();
			explain_ = ReadStr();
		}

		// requests past their month (pubData_) go
		public static void UpdateStampData()
		{
			main.AppData apdat = main.AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			int month = apdat.save_.ints[1] * 12 + apdat.save_.ints[2];
			for (int i = udat.stampRequestList_.Size() - 1; i >= 0; i--)
			{
				Request request = (Request)udat.stampRequestList_.ElementAt(i);
				if (request.pubData_ != -1 && month > request.pubData_)
				{
					udat.stampRequestList_.RemoveElementAt(i);
				}
			}
		}

		// whether the game's state meets the request, by its type
		public static bool ChStampAchive(Request request)
		{
			main.AppData apdat = main.AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			int value = 0;
			switch (request.request_type_)
			{
				case REQTYPE_TENANT_BUILD:
				case REQTYPE_TENANT_OBJNUM:
					value = TenantData.GetTenantNum(apdat.tenantData_[request.request_tenant_]);
					break;
				case REQTYPE_TENANT_SCORE:
				case REQTYPE_RENEWAL_POINT:
					for (int i = 0; i < udat.tenantList_.Size(); i++)
					{
						Tenant tenant = (Tenant)udat.tenantList_.ElementAt(i);
						int points = tenant.buildPoint_[0] + tenant.buildPoint_[1] + tenant.buildPoint_[2];
						if (request.request_type_ == REQTYPE_RENEWAL_POINT)
						{
							value += points;
						}
						else if (tenant.tenantDataId_ == request.request_tenant_)
						{
							value = System.Math.Max(value, points);
						}
					}
					break;
				case REQTYPE_CUSTOMER_BIZOFFER:
					value = request.businessActNum[Request.BACTNUM_TOUR];
					break;
				case Request.DEF_REQUEST_TYPE_SUPPLY_STONE:
					value = udat.truckStoneNum_;
					for (int i = 0; i < udat.tenantList_.Size(); i++)
					{
						Tenant tenant = (Tenant)udat.tenantList_.ElementAt(i);
						value += tenant.GetTenantData().storeType_ == TenantData.DEF_TENANTDATA_TYPE_HARDWARE ? tenant.stone_stockNum_ : 0;
					}
					break;
				case REQTYPE_STAMPPARAM:
					value = udat.stampParam_[request.request_tenant_];
					break;
				default:
					// the items that the player has: crafts and equipment to deliver, an item to get
					value = apdat.itemData_[request.request_craft_].haveNum_;
					break;
			}
			return value >= request.request_value_;
		}
	}
}
