namespace game
{
	using System;
	using java.util;
	using bririlin.unity.ui;
	using bririlin.unity.util;
	using main;
	using data;

	// プレイヤーのゲームデータ（シングルトン）
	public class UserData
	{
		// イベントフラグ
		public const int EF_NEW2 = 4;
		public const int EF_SELECTCOUNTRY = 16;
		public const int EF_SPECIALEVENT1 = 65536;
		public const int EF_SPECIALEVENT2 = 131072;
		public const int EF_VEHICLE_FORKLIFT = 262144;
		public const long EF_CAMEL = 1L << 40;
		// ﾋﾟﾗﾐｯﾄﾞ通信: news.txt の行 n を発行した印 EF_NEWS << n
		public const long EF_NEWS = 1L << 41;

		// 1月のフレーム数、1週
		public const int MONTH_CNT = 10800;
		public const int WEEK_CNT = MONTH_CNT / 4;

		// 回収トラックが石を運んでくる間隔と数
		public const int TRUCK_CYCLE = MONTH_CNT / 3;
		public const int TRUCK_STONE = 10;

		// 経路のコスト: 床1マス、階段、エレベーター1階分
		public const int EDGE_COST_FLOOR = 10;
		public const int EDGE_COST_STAIR = 30;
		public const int EDGE_COST_ELEVATOR = 15;

		// ゲームの終わり: 16年3月の月末
		public const int GAME_END_MONTH = 15 * 12 + 3;

		// クリアポイント: お金、ハート、テナント、ランクの重み
		public const int CLEARPOINT_HEART = 100;
		public const int CLEARPOINT_TENANT = 1000;
		public const int CLEARPOINT_RANK = 10000;

		// ツアーの人数と来る間隔
		public const int TOUR_NUM = 10;
		public const int TOUR_INTERVAL = 60;

		// 月末のイベントが始まるランク: 満月(ランク2で知らされる)、コンテスト(ランク3で)、ラクダ(6); ミイラが店員になるまでに好きな建物へ来る回数
		public const int FULLMOON_RANK = 2;
		public const int CONTEST_RANK = 3;
		public const int MUMMY_USE_NUM = 3;
		public const int CAMEL_RANK = 6;
		// 満月の魅力、UFO と墜落の確率(1/n)、店員が来る確率、ハートで来るお客に要るハート
		public const int FULLMOON_CHARM = 10;
		public const int UFO_RATE = 6;
		public const int UFO_FALL_RATE = 12;
		public const int CLERK_APPEAR_RATE = 3;
		public const int AP_HEART_NUM = 100;

		// 同時に出ている商会の依頼の数
		public const int MERCHANT_REQUEST_MAX = 2;

		// 帰った店員がまた来るまで
		public const int CLERK_APPEAR_CYCLE = 600;

		// 毎月のお客の人数: 最低、魅力この値ごとに1人、最大
		public const int CUSTOMER_NUM_MIN = 2;
		public const int CUSTOMER_CHARM_UNIT = 100;
		public const int CUSTOMER_NUM_MAX = 20;

		// 右下の簡易獲得画面の表示時間
		public const int RBWIN_TIME = 90;

		// 月内カウント(1月 = 10800)の時刻
		public const int CUSTOMER_TIME_STOPUSETENANT = 8100;
		public const int CUSTOMER_TIME_RETURN = 8640;
		public const int CLERK_TIME_STOP_WORK = 9180;

		public const int HEART_MAX = 1000;
		public const int PYRAMID_RANK_MAX = 6;

		public const bool ISACT_TENANTMOOVE = false;

		// 新着マーク
		public const int NEW_CLERK = 0x01;
		public const int NEW_COUNTRY = 0x02;
		public const int NEW_ITEM = 0x04;
		public const int NEW_POWERSPOT = 0x08;
		public const int NEW_REQUEST = 0x10;
		public const int NEW_BUILD = 0x20;

		public static int HUMAN_APPEAR = 1;
		public static int DEBUG_CALNEED_MAX = 0;
		public static int DEBUG_CHECK_LOAD = 0;
		public static int DEBUG_CRAFTCREATE_CUT = 0;
		public static int DEBUG_DISP_ADDRESSLINE = 0;
		public static int DEBUG_DISP_CAMERAADDRESS = 0;
		public static int DEBUG_EFCS_WAIT_CAPSTONE = 30;
		public static int DEBUG_EFCS_WAIT_TENANT_ADD = 20;
		public static int DEBUG_NOT_STAMP = 0;
		public static int DEBUG_RANKUP_OK = 0;
		public static int DEBUG_REQUEST_OK = 0;
		public static int DEBUG_TENANTBUILD_CUT = 0;
		public static int DEBUG_TRADEFINISH = 0;

		public static readonly string[] USER_NAME = { "王", "女王", "ファラオ", "王子", "姫" };
		public static readonly string[] PRANK_NAME = { "見習い", "ブロンズ", "シルバー", "ゴールド", "プラチナ", "ダイヤモンド", "ロイヤル" };

		// 冠石 [id] = {frame, seb, img}
		public static readonly int[][] CAPSTONE_DATA = { new int[] { 0, 0, 0 }, new int[] { 1, 0, 0 }, new int[] { 2, 0, 0 } };
		public static readonly string[] CAPSTONE_NAME = { "金の冠石", "銀の冠石", "水晶の冠石" };
		public static readonly string[] CAPSTONE_POPUP_NAME = { "金の冠石", "銀の冠石", "水晶の冠石" };

		// ランクアップ条件 [rank] = {種類, 値} 種類 0:スタンプカード 1:テナント数 2:ハート 3:冠石 4:店員数 5:コンテストの金賞
		public static readonly int[][] CHRANKUPTERM_DATA =
		{
			new int[] { 0, 1 }, new int[] { 1, 10 }, new int[] { 2, 300 }, new int[] { 3, 1 },
			new int[] { 4, 8 }, new int[] { 5, 1 }, new int[] { 0, 0 },
		};
		public static readonly string[] RANKUPTERM_STR_L2 = { "加盟の条件", "ランクアップの条件", "ランクアップの条件", "ランクアップの条件", "ランクアップの条件", "ランクアップの条件", "最高ランクです" };
		public static readonly string[] RANKUPTERM_STR_L1 = { "スタンプカードを1枚完成させる", "テナントを10軒建てる", "ハートを300個集める", "冠石を1個手に入れる", "店員を8人にする", "コンテストで金賞をとる", "おめでとうございます" };
		public static readonly string[] RANKUPTERM_HEADER_STR_L1_EN = { "Stamp card", "Tenants", "Hearts", "Capstone", "Clerks", "Contest", "Top rank" };
		public static readonly string[] RANKUPTERM_STR_L1_EN = { "<0>", "<0>", "<0>", "<0>", "<0>", "Gold prize", string.Empty };

		// ランクアップ判定の結果 [0] = 足りない数
		public static int[] chRankUpTermDataAry = new int[1];

		// 右下の簡易獲得画面の種類
		public static readonly string[] RBWIN_TYPE_NAME = { "能力アップ", "鉱石獲得", "売上", "建設完了", "来店" };

		// 交易結果 評価がこの値未満なら [i]
		public static readonly int[] TRADE_RET_VALUE = { 40, 80, 101 };
		public static readonly string[] TRADE_RET_MSG = { "失敗", "成功", "大成功" };

		public static Human dispHuman_ = null;
		public static int[] dispPlayerData_ = new int[6];

		private static UserData instance_ = null;

		public Vector humans_ = new Vector();
		public Vector tenantList_ = new Vector();
		public Vector stairList_ = new Vector();
		public Vector businessList_ = new Vector();
		public Vector stampRequestList_ = new Vector();
		public Vector capStoneList_ = new Vector();
		public Vector stamp_list_ = new Vector();
		public Vector dList_ = new Vector();
		public Vector tp_trade_ = new Vector();
		public Vector tradeItemData_ = new Vector();
		public Vector tradeResultData_ = new Vector();
		public Vector rbWindowList_ = new Vector();

		public int[] truckAddress_ = { 2, 0 };
		public int truckStoneNum_;
		public int truckCnt_;
		public int monthCnt_;
		public int digItemNum_;

		public long eventFlg_;
		public int eventFlg2_;
		public int newFlg_;

		public int heartPoint_;
		public int pyramidRank_;
		public int[] spPyramidParam_ = new int[2];
		public int stamp_endCardNum_;
		public int contestTopScore_;
		public int[] contestScorePri_ = new int[3];
		public int[] capstoneHaveNum_ = new int[CAPSTONE_DATA.Length];
		public int capStoneSelectId_;
		public int chClerkRoomMonth_;
		public int[] businessClerkPupTimeWeek_ = new int[8];
		public int[] tbNeedData_ = new int[0];
		public int[] tradeData_ = new int[10];
		public int tradeFalseNum_;
		public int userNameId_;
		public int userNameIdCopy_;
		public long[] incomeMonth_ = new long[12];
		// スタンプの元になる働き(AddStampParam): 0 挨拶 1 ガム 2 驚き
		public int[] stampParam_ = new int[3];
		public long clearPoint_;
		public int pyramidCharm_;
		public int pyramidPPower_;

		public static UserData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new UserData();
			}
			return instance_;
		}

		// 新しいゲーム・ロード: まっさらなユーザーデータ
		public static UserData NewInstance()
		{
			instance_ = new UserData();
			RouteSearch.GetInstance().udat_ = instance_;
			return instance_;
		}

		// 起動時、データ読み込み後の準備
		public void Setting()
		{
			AppData apdat = AppData.GetInstance();
			if (apdat.mapchip_ == null)
			{
				apdat.mapchip_ = new Mapchip[Map.MAP_H][];
				for (int y = 0; y < Map.MAP_H; y++)
				{
					apdat.mapchip_[y] = new Mapchip[Map.MAP_W];
					for (int x = 0; x < Map.MAP_W; x++)
					{
						apdat.mapchip_[y][x] = new Mapchip(x, y);
					}
				}
			}
			ItemData.ORE_DATAS = Array.FindAll(apdat.itemData_, item => item.type_ == ItemData.TYPE_ORE);
			tbNeedData_ = new int[TenantData.TB_VALUEMAX.Length];
			if (dispHuman_ == null)
			{
				dispHuman_ = new Human();
			}
		}

		public string GetUserName()
		{
			return USER_NAME[userNameId_];
		}

		public bool ChEventFlg(long flg)
		{
			return (eventFlg_ & flg) != 0;
		}

		public void OnEventFlg(long flg)
		{
			eventFlg_ |= flg;
		}

		public void OffEventFlg(long flg)
		{
			eventFlg_ &= ~flg;
		}

		public bool ChEventFlg2(int flg)
		{
			return (eventFlg2_ & flg) != 0;
		}

		public void OnEventFlg2(int flg)
		{
			eventFlg2_ |= flg;
		}

		public void OffEventFlg2(int flg)
		{
			eventFlg2_ &= ~flg;
		}

		public void AddStone(int num)
		{
			truckStoneNum_ = AppData.ClampMin(truckStoneNum_ + num, 0);
		}

		public void AddHeartPoint(int num)
		{
			heartPoint_ = AppData.Clamp(heartPoint_ + num, 0, HEART_MAX);
		}

		public bool ChPayHeartPoint(int num)
		{
			return heartPoint_ >= num;
		}

		public void SubHeartPoint(int num)
		{
			heartPoint_ = AppData.ClampMin(heartPoint_ - num, 0);
		}

		public void AddCapstone(int id)
		{
			capstoneHaveNum_[id]++;
		}

		public void AddPyramidRank()
		{
			pyramidRank_ = AppData.ClampMax(pyramidRank_ + 1, PYRAMID_RANK_MAX);
		}

		public void AddSpPyaramidParam(int value)
		{
			AddSpPyaramidParam(value, 0);
		}

		public void AddSpPyaramidParam(int value0, int value1)
		{
			spPyramidParam_[0] += value0;
			spPyramidParam_[1] += value1;
		}

		public void RegistRBWindow(int[] data)
		{
			rbWindowList_.AddElement(data);
		}

		public void SellItem(ItemData itemData, Vector list)
		{
			AppData.GetInstance().AddMoney(itemData.price_ / 2, AppData.MONEY_DEFAULT);
			itemData.SubItem(1);
			if (itemData.haveNum_ <= 0)
			{
				list.RemoveElement(itemData);
			}
		}

		public bool ChRankUpTerm()
		{
			int[] term = CHRANKUPTERM_DATA[AppData.Clamp(pyramidRank_, 0, PYRAMID_RANK_MAX)];
			int value = 0;
			if (term[0] == 0)
			{
				value = stamp_endCardNum_;
			}
			else if (term[0] == 1)
			{
				value = tenantList_.Size();
			}
			else if (term[0] == 2)
			{
				value = heartPoint_;
			}
			else if (term[0] == 3)
			{
				for (int i = 0; i < capstoneHaveNum_.Length; i++)
				{
					value += capstoneHaveNum_[i];
				}
			}
			else if (term[0] == 4)
			{
				for (int i = 0; i < humans_.Size(); i++)
				{
					if (((Human)humans_.ElementAt(i)).objType_ == 0)
					{
						value++;
					}
				}
			}
			else if (term[0] == 5 && ChEventFlg(2097152))
			{
				value = 1;
			}
			chRankUpTermDataAry[0] = AppData.ClampMin(term[1] - value, 0);
			return pyramidRank_ < PYRAMID_RANK_MAX && (value >= term[1] || DEBUG_RANKUP_OK == 1);
		}

		public void ReleaseClerkNew()
		{
			newFlg_ &= ~NEW_CLERK;
		}

		public void ReleaseCountryNew()
		{
			newFlg_ &= ~NEW_COUNTRY;
		}

		public void ReleaseItemDataNew()
		{
			newFlg_ &= ~NEW_ITEM;
		}

		public void ReleasePowerSpotDataNew()
		{
			newFlg_ &= ~NEW_POWERSPOT;
		}

		public void ReleaseRequestNew()
		{
			newFlg_ &= ~NEW_REQUEST;
		}

		public void SetIsExistBuildNew()
		{
			TenantData[] tenantData = AppData.GetInstance().tenantData_;
			newFlg_ &= ~NEW_BUILD;
			for (int i = 0; i < tenantData.Length; i++)
			{
				if (tenantData[i].new_)
				{
					newFlg_ |= NEW_BUILD;
					return;
				}
			}
		}

		// 毎フレーム: 人、階段、エレベーター、エフェクト、右下の画面、月の経過
		public void Update()
		{
			AppData apdat = AppData.GetInstance();
			for (int i = 0; i < humans_.Size(); i++)
			{
				if (((Human)humans_.ElementAt(i)).Update())
				{
					humans_.RemoveElementAt(i--);
				}
			}
			for (int i = 0; i < stairList_.Size(); i++)
			{
				((Stair)stairList_.ElementAt(i)).Update();
			}
			for (int i = 0; i < tenantList_.Size(); i++)
			{
				Tenant tenant = (Tenant)tenantList_.ElementAt(i);
				tenant.Update();
				if (tenant.elevator_ != null)
				{
					tenant.elevator_.Update();
				}
			}
			apdat.UpdateEffect();
			UpdateTruck();
			VehicleManager.GetInstance().Update();
			for (int i = 0; i < businessList_.Size(); i++)
			{
				// a tour that the business list started: its group comes in one after another
				BusinessData tour = (BusinessData)businessList_.ElementAt(i);
				for (; tour.appearNum_ < TOUR_NUM; tour.appearNum_++)
				{
					Human human = AddHuman(Human.OBJ_TYPE_CUSTOMER, tour.dataId_, tour.appearNum_ * TOUR_INTERVAL);
					if (human != null)
					{
						human.businessState_ = 1;
						human.businessDataId_ = tour.id_;
					}
				}
			}
			if (tradeData_[0] != 0 && ++tradeData_[1] >= apdat.countryData_[tradeData_[2]].moveTime_ * MONTH_CNT)
			{
				// the trade is back: its return, result, country, clerk screens show what SetTradeResult decided
				tradeData_[0] = 0;
				apdat.Push(new form.SubForm(form.SubForm.TYPE_BUSINESS_TRADE_RETURN));
			}
			if (rbWindowList_.Size() > 0)
			{
				int[] rbWindow = (int[])rbWindowList_.ElementAt(0);
				if (++rbWindow[0] >= RBWIN_TIME)
				{
					rbWindowList_.RemoveElementAt(0);
				}
			}
			monthCnt_++;
			if (monthCnt_ % CLERK_APPEAR_CYCLE == 0 && monthCnt_ < CLERK_TIME_STOP_WORK)
			{
				ChClerkAppear();
			}
			apdat.save_.ints[3] = AppData.ClampMax(monthCnt_ / WEEK_CNT, 3);
			if (monthCnt_ >= MONTH_CNT)
			{
				Update_month();
			}
		}

		// 月末: 日付を進め(新しい月の収入は 0 から)、毎月の処理; GAME_END_MONTH でエンディング
		public void Update_month()
		{
			AppData apdat = AppData.GetInstance();
			int[] date = apdat.save_.ints;
			monthCnt_ = 0;
			date[3] = 0;
			date[2]++;
			if (date[2] >= 12)
			{
				date[2] = 0;
				date[1]++;
			}
			incomeMonth_[date[2]] = 0;
			if (date[1] * 12 + date[2] == GAME_END_MONTH)
			{
				apdat.Push(new form.SubForm(16));
			}
			Update_calNeedData();
			SetPyramidCharmAndPPower();
			ChClerkAppear();
			ChMonthEvent();
			ChCustomerAppear();
			ChCreateStampRequest(false);
			Update_requestAchive();
		}

		// セーブ: 値、人、階段、テナント、依頼、遅延イベント、その他のリスト
		public void Serialize(java.io.OutputStream os)
		{
			AppData.WriteFields(os, this);
			StreamUtil.WriteInt(os, humans_.Size());
			for (int i = 0; i < humans_.Size(); i++)
			{
				((Human)humans_.ElementAt(i)).Serialize(os);
			}
			StreamUtil.WriteInt(os, stairList_.Size());
			for (int i = 0; i < stairList_.Size(); i++)
			{
				((Stair)stairList_.ElementAt(i)).Serialize(os);
			}
			StreamUtil.WriteInt(os, tenantList_.Size());
			for (int i = 0; i < tenantList_.Size(); i++)
			{
				((Tenant)tenantList_.ElementAt(i)).Serialize(os);
			}
			StreamUtil.WriteInt(os, stampRequestList_.Size());
			for (int i = 0; i < stampRequestList_.Size(); i++)
			{
				((Request)stampRequestList_.ElementAt(i)).Serialize(os);
			}
			StreamUtil.WriteInt(os, dList_.Size());
			for (int i = 0; i < dList_.Size(); i++)
			{
				((DelayEvent)dList_.ElementAt(i)).Serialize(os);
			}
			foreach (Vector list in SavedLists())
			{
				StreamUtil.WriteInt(os, list.Size());
				for (int i = 0; i < list.Size(); i++)
				{
					object o = list.ElementAt(i);
					if (o is BusinessData)
					{
						StreamUtil.WriteInt(os, 0);
						StreamUtil.WriteInt(os, ((BusinessData)o).id_);
					}
					else if (o is java.lang.JInteger)
					{
						StreamUtil.WriteInt(os, 1);
						StreamUtil.WriteInt(os, ((java.lang.JInteger)o).IntValue());
					}
					else
					{
						int[] ints = (int[])o;
						StreamUtil.WriteInt(os, 2 + ints.Length);
						for (int j = 0; j < ints.Length; j++)
						{
							StreamUtil.WriteInt(os, ints[j]);
						}
					}
				}
			}
		}

		// the lists saved element by element: business data by id, numbers, int arrays
		private Vector[] SavedLists()
		{
			return new Vector[] { businessList_, capStoneList_, stamp_list_, tp_trade_, tradeItemData_, tradeResultData_, rbWindowList_, VehicleManager.GetInstance().vehicleList_ };
		}

		public void Deserialize(java.io.InputStream stream)
		{
			AppData apdat = AppData.GetInstance();
			AppData.ReadFields(stream, this);
			for (int n = StreamUtil.ReadInt(stream); n > 0; n--)
			{
				Human human = new Human();
				human.Deserialize(stream);
				humans_.AddElement(human);
			}
			for (int n = StreamUtil.ReadInt(stream); n > 0; n--)
			{
				Stair stair = new Stair();
				stair.Deserialize(stream);
				stairList_.AddElement(stair);
			}
			for (int n = StreamUtil.ReadInt(stream); n > 0; n--)
			{
				Tenant tenant = new Tenant();
				tenant.Deserialize(stream);
				tenantList_.AddElement(tenant);
			}
			for (int n = StreamUtil.ReadInt(stream); n > 0; n--)
			{
				Request request = new Request();
				request.Deserialize(stream);
				stampRequestList_.AddElement(request);
			}
			for (int n = StreamUtil.ReadInt(stream); n > 0; n--)
			{
				DelayEvent delayEvent = new DelayEvent();
				delayEvent.Deserialize(stream);
				dList_.AddElement(delayEvent);
			}
			foreach (Vector list in SavedLists())
			{
				for (int n = StreamUtil.ReadInt(stream); n > 0; n--)
				{
					int kind = StreamUtil.ReadInt(stream);
					if (kind == 0)
					{
						list.AddElement(apdat.businessData_[StreamUtil.ReadInt(stream)]);
					}
					else if (kind == 1)
					{
						list.AddElement(new java.lang.JInteger(StreamUtil.ReadInt(stream)));
					}
					else
					{
						int[] ints = new int[kind - 2];
						for (int j = 0; j < ints.Length; j++)
						{
							ints[j] = StreamUtil.ReadInt(stream);
						}
						list.AddElement(ints);
					}
				}
			}
			for (int i = 0; i < humans_.Size(); i++)
			{
				((Human)humans_.ElementAt(i)).Deserialize2();
			}
			for (int i = 0; i < stairList_.Size(); i++)
			{
				((Stair)stairList_.ElementAt(i)).Deserialize2();
			}
			for (int i = 0; i < tenantList_.Size(); i++)
			{
				Tenant tenant = (Tenant)tenantList_.ElementAt(i);
				if (tenant.elevator_ != null)
				{
					tenant.elevator_.DeserializeFinal();
				}
			}
		}

		public static void SetDispPlayerData(int seb, int imgId, int anime, int direct, int frame, int type)
		{
			dispPlayerData_[0] = seb;
			dispPlayerData_[1] = imgId;
			dispPlayerData_[2] = anime;
			dispPlayerData_[3] = direct;
			dispPlayerData_[4] = frame;
			dispPlayerData_[5] = type;
		}

		// SetDispPlayerData の人を描く: 体の画像、アニメのコマ
		public static void DrawDispPlayer(Graphics g, int x, int y, int anime)
		{
			AppData apdat = AppData.GetInstance();
			apdat.DrawSeb(g, x, y, apdat.resHuman_.seb[dispPlayerData_[0]], apdat.resHuman_.img[dispPlayerData_[1]], Human.GetAnimeIndex(dispPlayerData_[0], dispPlayerData_[4]) + anime);
		}

		// 店員やお客の働きがスタンプの依頼の条件になる
		public void AddStampParam(int type, int value, ClerkData clerkData)
		{
			stampParam_[type] += value;
			Update_requestAchive();
		}

		// 月末のイベントの画面を開き、その結果を与える; 先に開いたものから見える
		public void ChMonthEvent()
		{
			AppData apdat = AppData.GetInstance();
			IssueNews(0, apdat.save_.strs[0]);
			if (apdat.save_.ints[2] == 0 && pyramidRank_ >= CONTEST_RANK)
			{
				IssueNews(1, null);
				apdat.Push(new form.SubForm(form.SubForm.TYPE_PYRAMID_CONTEST));
			}
			if (pyramidRank_ >= CAMEL_RANK && !ChEventFlg(EF_CAMEL))
			{
				OnEventFlg(EF_CAMEL);
				VehicleManager.GetInstance().RegistVehicle(2, new int[] { 3, 0 });
				apdat.Push(new form.SubForm(form.SubForm.TYPE_CAMEL_GET));
			}
			foreach (CustomerData cd in apdat.customerData_)
			{
				// a mummy who has come to his favourite tenant often enough becomes a clerk
				if (cd.mummyClerkData_ >= 0 && cd.mummyUseNum_ >= MUMMY_USE_NUM && apdat.clerkData_[cd.mummyClerkData_].state_ != ClerkData.DEF_CLERKDATA_STATE_ENABLE)
				{
					form.SubForm mummy = new form.SubForm(form.SubForm.TYPE_MUMMY_CHANGE_CLERK);
					mummy.customerData_ = cd;
					mummy.clerkData_ = apdat.clerkData_[cd.mummyClerkData_];
					mummy.clerkData_.ChangeState(ClerkData.DEF_CLERKDATA_STATE_ENABLE);
					apdat.Push(mummy);
				}
			}
			if (pyramidRank_ >= FULLMOON_RANK)
			{
				IssueNews(2, null);
				// the full moon: the charm goes up; sometimes a UFO flies (its object) or falls, or a new clerk comes with the moon
				int mode = GameUtil.Random(UFO_FALL_RATE) == 0 ? 2 : GameUtil.Random(UFO_RATE) == 0 ? 1 : 0;
				ItemData[] ufoItems = Array.FindAll(apdat.itemData_, item => item.ufoItemIndex_ >= 0);
				ClerkData[] newClerks = Array.FindAll(apdat.clerkData_, c => c.state_ == ClerkData.DEF_CLERKDATA_STATE_NONE && !BitUtil.Check(c.flag_, 2) && !Array.Exists(apdat.customerData_, cd => cd.mummyClerkData_ == c.id_));
				if (mode == 1 && ufoItems.Length > 0)
				{
					form.SubForm ufo = new form.SubForm(form.SubForm.TYPE_UFO);
					ufo.value1_ = ufoItems[GameUtil.Random(ufoItems.Length)].id_;
					apdat.Push(ufo);
				}
				else if (mode == 2)
				{
					apdat.Push(new form.SubForm(form.SubForm.TYPE_UFO_FALL));
				}
				else if (newClerks.Length > 0 && GameUtil.Random(CLERK_APPEAR_RATE) == 0)
				{
					form.SubForm appear = new form.SubForm(form.SubForm.TYPE_EVENT_CLERK_APPEAR);
					appear.clerkData_ = newClerks[0];
					appear.clerkData_.ChangeState(ClerkData.DEF_CLERKDATA_STATE_ENABLE);
					apdat.Push(appear);
				}
				AddSpPyaramidParam(FULLMOON_CHARM);
				SetPyramidCharmAndPPower();
				form.SubForm moon = new form.SubForm(form.SubForm.TYPE_FULLMOON);
				moon.value1_ = mode == 1 ? 1 : 0;
				apdat.Push(moon);
			}
			// arrivals: the first customers after the pyramid opened, a known country's customers, customers who come for hearts
			if (ChEventFlg(8192) && apdat.countryData_[0].state_ == 0)
			{
				apdat.Push(new form.SubForm(form.SubForm.TYPE_CUSTOMER_AP_APPLY));
			}
			else if (Array.Exists(apdat.customerData_, cd => IsArrival(cd) && apdat.countryData_[cd.fromCountry_].state_ == CountryData.DEF_COUNTRYDATA_STATE_DISCOVER))
			{
				apdat.Push(new form.SubForm(form.SubForm.TYPE_CUSTOMER_AP_COUNTRY));
			}
			else
			{
				// a country whose hearts (raised by trades) reached AP_HEART_NUM brings its next customer
				for (int i = 0; i < apdat.customerData_.Length; i++)
				{
					CountryData country = apdat.countryData_[apdat.customerData_[i].fromCountry_];
					if (IsArrival(apdat.customerData_[i]) && country.heart_ >= AP_HEART_NUM)
					{
						country.AddHeartValue(-AP_HEART_NUM);
						form.SubForm heart = new form.SubForm(form.SubForm.TYPE_CUSTOMER_AP_HEART);
						heart.countryData_ = country;
						apdat.Push(heart);
						break;
					}
				}
			}
		}

		// news.txt の行 id を一度だけ発行する
		public void IssueNews(int id, string arg)
		{
			if (!ChEventFlg(EF_NEWS << id))
			{
				OnEventFlg(EF_NEWS << id);
				AppData.GetInstance().ShowNews(id, arg);
			}
		}

		// a customer who has not come yet (not a dummy, not a tour group)
		public static bool IsArrival(CustomerData cd)
		{
			return cd.state_ == 0 && !BitUtil.Check(cd.flag_, CustomerData.DEF_CUSTOMERDATA_FLAG_DUMMY) && cd.spType_ == 0;
		}

		// 依頼: 期限切れを除き、出る月になった決まった依頼(一度だけ)と、商会の依頼(MERCHANT_REQUEST_MAX まで)を出す; force は月も数も問わない
		public void ChCreateStampRequest(bool force)
		{
			AppData apdat = AppData.GetInstance();
			StampRequestData.UpdateStampData();
			int month = apdat.save_.ints[1] * 12 + apdat.save_.ints[2];
			int merchants = 0;
			for (int i = 0; i < stampRequestList_.Size(); i++)
			{
				merchants += BitUtil.Check(((Request)stampRequestList_.ElementAt(i)).GetRequestData().flag_, StampRequestData.STAMPREQFLAG_MERCHANT) ? 1 : 0;
			}
			foreach (StampRequestData data in apdat.stampRequestData_)
			{
				bool merchant = BitUtil.Check(data.flag_, StampRequestData.STAMPREQFLAG_MERCHANT);
				if (merchant ? (merchants >= MERCHANT_REQUEST_MAX && !force) : (data.state_ != 0 || (data.appearMonth_ > month && !force)))
				{
					continue;
				}
				Request request = Request.CreateStampRequest(data);
				if (request == null)
				{
					continue;
				}
				request.flag_ = BitUtil.On(request.flag_, Request.FLAG_NEW);
				stampRequestList_.AddElement(request);
				data.ChangeState(merchant ? data.state_ : 1);
				merchants += merchant ? 1 : 0;
				newFlg_ |= NEW_REQUEST;
				OnEventFlg(1);
			}
			Update_requestAchive();
		}

		// お客: 来店するようになったお客から、ピラミッドの魅力に応じた人数が、月の前半に少しずつ入口から来る
		public void ChCustomerAppear()
		{
			CustomerData[] customers = Array.FindAll(AppData.GetInstance().customerData_, cd => cd != null && cd.state_ == CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE && !BitUtil.Check(cd.flag_, CustomerData.DEF_CUSTOMERDATA_FLAG_DUMMY));
			if (customers.Length == 0)
			{
				return;
			}
			int num = AppData.Clamp(CUSTOMER_NUM_MIN + pyramidCharm_ / CUSTOMER_CHARM_UNIT, 0, CUSTOMER_NUM_MAX);
			for (int i = 0; i < num; i++)
			{
				AddHuman(Human.OBJ_TYPE_CUSTOMER, customers[GameUtil.Random(customers.Length)].id_, i * CUSTOMER_TIME_STOPUSETENANT / 2 / num);
			}
		}

		// エンディングのクリアポイント(お金、ハート、テナント、ランク); ハイスコアを超えたら記録
		public void SetClearPoint()
		{
			AppData apdat = AppData.GetInstance();
			clearPoint_ = apdat.save_.lngs[0] + heartPoint_ * CLEARPOINT_HEART + tenantList_.Size() * CLEARPOINT_TENANT + pyramidRank_ * CLEARPOINT_RANK;
			if (clearPoint_ > apdat.GetHighScore())
			{
				apdat.SetHighScore(clearPoint_);
				apdat.SaveSystem();
			}
		}

		// 新しいスタンプカード: その景品がまた出る
		public void SetCreateNewStampCard()
		{
			foreach (StampPrizeData prize in AppData.GetInstance().stampPrizeData_)
			{
				prize.ChangeState(0);
			}
		}

		// ピラミッドの魅力: 開店しているお店の魅力(利用の重み)の合計、パワー: 階数×10、それぞれに特別な加算
		public void SetPyramidCharmAndPPower()
		{
			int charm = 0;
			int floor = 0;
			for (int i = 0; i < tenantList_.Size(); i++)
			{
				Tenant tenant = (Tenant)tenantList_.ElementAt(i);
				if (tenant.state_ == 0)
				{
					continue;
				}
				if (tenant.GetTenantData().storeType_ == 1)
				{
					charm += tenant.tenantParam_[3];
				}
				floor = Math.Max(floor, tenant.baseAddress_[1] + 1);
			}
			pyramidCharm_ = charm + spPyramidParam_[0];
			pyramidPPower_ = floor * 10 + spPyramidParam_[1];
		}

		// 冠石のテナントを置ける数 = 持っている冠石の数
		public void UpdateCapstoneSetableNum()
		{
			TenantData capStone = TenantData.tenantData_capStone;
			capStone.haveNum_ = 0;
			for (int i = 0; i < capstoneHaveNum_.Length; i++)
			{
				capStone.haveNum_ += capstoneHaveNum_[i];
			}
			if (capStone.haveNum_ > 0)
			{
				TenantData.DiscoverTenant(capStone);
			}
		}

		// 回収トラック(毎フレーム、スペースを知らせる間も): TRUCK_CYCLE ごとに石を運んでくる
		public void UpdateTruck()
		{
			if (truckCnt_++ % TRUCK_CYCLE == 0)
			{
				AddStone(TRUCK_STONE);
			}
		}

		// 開店しているテナントのボーナス(tbType_, tbValue_)を種類ごとに合計、上限 TB_VALUEMAX
		public void Update_calNeedData()
		{
			for (int i = 0; i < tbNeedData_.Length; i++)
			{
				tbNeedData_[i] = 0;
			}
			for (int i = 0; i < tenantList_.Size(); i++)
			{
				Tenant tenant = (Tenant)tenantList_.ElementAt(i);
				TenantData tenantData = tenant.GetTenantData();
				if (tenant.state_ != 0 && tenantData.tbType_ > 0)
				{
					tbNeedData_[tenantData.tbType_] += tenantData.tbValue_;
				}
			}
			for (int i = 0; i < tbNeedData_.Length; i++)
			{
				tbNeedData_[i] = DEBUG_CALNEED_MAX == 1 ? TenantData.TB_VALUEMAX[i] : Math.Min(tbNeedData_[i], TenantData.TB_VALUEMAX[i]);
			}
		}

		// 経路: 床(1階はどこでも、上の階はテナントか階段のある所)の左右、階段の上下、エレベーターの上下; 入口から行けるテナントの印
		public void Update_nodeEdge()
		{
			Mapchip[][] map = AppData.GetInstance().mapchip_;
			for (int y = 0; y < map.Length; y++)
			{
				for (int x = 0; x < map[y].Length; x++)
				{
					Mapchip mapchip = map[y][x];
					mapchip.node_ = new MoveNode(x, y);
					mapchip.isRoute_ = y == 0 || mapchip.GetTenant() != null || mapchip.GetStair() != null;
				}
			}
			for (int y = 0; y < map.Length; y++)
			{
				for (int x = 0; x < map[y].Length; x++)
				{
					Mapchip mapchip = map[y][x];
					if (!mapchip.isRoute_)
					{
						continue;
					}
					if (x + 1 < map[y].Length && map[y][x + 1].isRoute_)
					{
						AddEdge(mapchip, map[y][x + 1], 65536, EDGE_COST_FLOOR);
						AddEdge(map[y][x + 1], mapchip, 65536, EDGE_COST_FLOOR);
					}
					if (y + 1 < map.Length && IsElevator(mapchip) && IsElevator(map[y + 1][x]))
					{
						AddEdge(mapchip, map[y + 1][x], 1, EDGE_COST_ELEVATOR);
						AddEdge(map[y + 1][x], mapchip, 1, EDGE_COST_ELEVATOR);
					}
				}
			}
			for (int i = 0; i < stairList_.Size(); i++)
			{
				int[] b = ((Stair)stairList_.ElementAt(i)).baseAddress_;
				if (b[1] + 1 < map.Length && map[b[1] + 1][b[0]].isRoute_)
				{
					AddEdge(map[b[1]][b[0]], map[b[1] + 1][b[0]], 8, EDGE_COST_STAIR);
					AddEdge(map[b[1] + 1][b[0]], map[b[1]][b[0]], 16, EDGE_COST_STAIR);
				}
			}
			RouteSearch.GetInstance().SetTenantRoute();
		}

		private static bool IsElevator(Mapchip mapchip)
		{
			Tenant tenant = mapchip.GetTenant();
			return tenant != null && BitUtil.Check(tenant.GetTenantData().flag_, 16384);
		}

		private static void AddEdge(Mapchip from, Mapchip to, int type, int cost)
		{
			from.node_.edgesTo_.AddElement(to.node_);
			from.node_.edgesType_.AddElement(new java.lang.JInteger(type));
			from.node_.edgesCost_.AddElement(new java.lang.JInteger(cost));
		}

		// 入口(建設済み)から人が入る (HUMAN_APPEAR の間): 店員は仕事を決め、お客はお店へ; wait の間は入口の前で見えない
		public Human AddHuman(int objType, int dataId, int wait)
		{
			if (HUMAN_APPEAR == 0)
			{
				return null;
			}
			Tenant entrance = null;
			int uid = 0;
			for (int i = 0; i < tenantList_.Size(); i++)
			{
				Tenant tenant = (Tenant)tenantList_.ElementAt(i);
				if (entrance == null && tenant.state_ != 0 && BitUtil.Check(tenant.GetTenantData().flag_, 256))
				{
					entrance = tenant;
				}
			}
			if (entrance == null)
			{
				return null;
			}
			for (int i = 0; i < humans_.Size(); i++)
			{
				uid = Math.Max(uid, ((Human)humans_.ElementAt(i)).uid_ + 1);
			}
			AppData apdat = AppData.GetInstance();
			Human human = new Human();
			human.objType_ = objType;
			human.dataId_ = dataId;
			human.uid_ = uid;
			human.bodyImg_ = objType == Human.OBJ_TYPE_CLERK ? apdat.clerkData_[dataId].imgId_ : apdat.customerData_[dataId].imgId_;
			human.address_[0] = entrance.baseAddress_[0];
			human.address_[1] = entrance.baseAddress_[1];
			Camera.ConvertAddressToGlobal(human.address_, human.pos_);
			human.pos_.x_ += Camera.T_W / 2;
			human.pos_.z_ = Tenant.SPMOVE_POS[2][0][2];
			if (wait > 0)
			{
				human.AddCommandWait(wait, true);
			}
			human.AddCommandEntranceIn();
			if (objType == Human.OBJ_TYPE_CLERK)
			{
				human.AddCommandDecideWork();
			}
			else
			{
				human.AddCommandGoTenant(0);
			}
			humans_.AddElement(human);
			return human;
		}

		// 雇っている店員(state 2)でまだピラミッドにいない人(貿易に出ている人は除く)が入口から来る
		public void ChClerkAppear()
		{
			ClerkData[] clerks = AppData.GetInstance().clerkData_;
			for (int i = 0; i < clerks.Length; i++)
			{
				if (clerks[i].state_ != 2 || (tradeData_[0] != 0 && tradeData_[5] == clerks[i].id_))
				{
					continue;
				}
				bool exist = false;
				for (int j = 0; j < humans_.Size(); j++)
				{
					Human human = (Human)humans_.ElementAt(j);
					exist |= human.objType_ == Human.OBJ_TYPE_CLERK && human.dataId_ == clerks[i].id_;
				}
				if (!exist)
				{
					AddHuman(Human.OBJ_TYPE_CLERK, clerks[i].id_, i * 30);
				}
			}
		}

		// 依頼の達成を今のゲームの状態で決める; 初めて達成した依頼はお知らせ
		public void Update_requestAchive()
		{
			for (int i = 0; i < stampRequestList_.Size(); i++)
			{
				Request request = (Request)stampRequestList_.ElementAt(i);
				request.isAchive_ = StampRequestData.ChStampAchive(request);
				if (request.isAchive_ && !BitUtil.Check(request.flag_, Request.FLAG_REQUESTOK))
				{
					request.flag_ = BitUtil.On(request.flag_, Request.FLAG_REQUESTOK);
					AppData.GetInstance().AddPopupMessage(AppData.MESSAGE_KIND_PRIZEGET, request.GetAchiveTermName());
				}
			}
		}
	}
}
