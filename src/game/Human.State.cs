using System;
using bririlin.unity.m3d4.util3d;
using bririlin.unity.ui;
using bririlin.unity.util;
using java.util;
using data;
using main;

namespace game
{
	public partial class Human
	{
		public const int OBJ_TYPE_CLERK = 0;
		public const int OBJ_TYPE_CUSTOMER = 1;

		public const int SCR_WAIT = 0;
		public const int SCR_CHANGE_STATE = 1;
		public const int SCR_CHANGE_SEB = 2;
		public const int SCR_CHANGE_DIRECT = 3;
		public const int SCR_FLAG = 4;
		public const int SCR_FLAG_ON = 5;
		public const int SCR_FLAG_OFF = 6;
		public const int SCR_REGIST_FUKIDASHI = 7;
		public const int SCR_GO_TENANT = 8;
		public const int SCR_GO_MAPCHIP = 9;
		public const int SCR_GO_HOME = 10;
		public const int SCR_GO_HOME_WAIT = 11;
		// 12 = evacuate by air, 13 = delete
		public const int SCR_MOVE_ROUTE = 14;
		public const int SCR_MOVE_MATH = 15;
		public const int SCR_MOVE_MATH_RAND = 16;
		public const int SCR_MOVE_Z = 17;
		public const int SCR_MOVE_GOALPOS = 18;
		public const int SCR_ENTRANCE_IN = 19;
		public const int SCR_ENTRANCE_OUT = 20;
		public const int SCR_MAGIC_CARPET_FALL = 21;
		public const int SCR_ELEVATOR_IN = 22;
		public const int SCR_ELEVATOR_OUT = 23;
		public const int SCR_TENANT_LINE = 24;
		public const int SCR_TENANT_TERMINAL = 25;
		public const int SCR_TENANT_BUY = 26;
		public const int SCR_TENANT_MEAL = 27;
		public const int SCR_TENANT_PLANT = 28;
		public const int SCR_TENANT_SEE = 29;
		public const int SCR_TENANT_REGI = 30;
		public const int SCR_CLERK_ROOM0 = 31;
		public const int SCR_CLERK_ROOM1 = 32;
		public const int SCR_CLERK_ROOM2 = 33;
		public const int SCR_CLERK_ROOM3 = 34;
		public const int SCR_CLERK_ROOM4 = 35;
		public const int SCR_SLEEP = 36;
		public const int SCR_DIG = 37;
		public const int SCR_DIG_GOORE = 38;
		public const int SCR_CRAFT = 39;
		public const int SCR_GREETING = 40;
		public const int SCR_CHEW = 41;
		public const int SCR_DECIDE_WORK = 42;
		public const int SCR_HAVE_ITEM = 43;
		public const int SCR_RELEASE_ITEM = 44;
		public const int SCR_CARRY_STONE = 45;
		public const int SCR_ADD_STAMPPARAM = 46;
		public const int SCR_AMAZE = 48;
		public const int SCR_CHECK_PUTSTONE = 49;

		// human flag_
		public const int FLAG_STOP = 2;
		public const int FLAG_DISP_OFF = 64;
		public const int FLAG_GOHOME_AIR = 16384;
		// tenant data flag_: a stock room for stones
		public const int FLAG_TENANT_TYPE_STOCK_STONE = 512;

		public const int TENANT_HOME = 1;
		public const int ITEM_ORE = 100;
		public const int ITEM_WALL_MT = 1;
		public const int DECIDE_SALETENANT_RATE = 50;
		public const int SLEEPTIME_MIN = 180;
		public const int DIGVALUE_MAX = 50;
		public const int CONFET = 8;
		public const int FUKIDASHI_TIME = 60;
		// 挨拶、ガム、驚きの長さ
		public const int GREETING_TIME = 60;
		public const int CHEW_TIME = 90;
		public const int AMAZE_TIME = 45;

		public static readonly string[] OBJTYPE_NAME = new string[] { "従業員", "お客" };
		public static readonly string[] SEB_NAME = new string[] { "歩き", "購入", "挨拶", "作業", "睡眠", "採掘", "驚き", "ガム", "製作", "手を振る", "喜び", "落ち込み", "食事" };
		public static readonly int[][] HUMAN_ANIME = new int[][]
		{
			new int[] { 8, 16, 24, 32 },
			new int[] { 10, 20, 30, 40 },
			new int[] { 10, 30, 40 },
			new int[] { 10, 20, 30, 40 },
			new int[] { 30, 60 },
			new int[] { 6, 12, 18, 24 },
			new int[] { 8, 16, 24, 32 },
			new int[] { 10, 20, 30, 40 },
			new int[] { 8, 16, 24, 32 },
			new int[] { 8, 16, 24, 32 },
			new int[] { 8, 16, 24, 32 },
			new int[] { 15, 30 },
			new int[] { 10, 20, 30, 40 },
		};
		public static readonly float[] SPPED_DATA = new float[] { 1.0f, 0.6f, 1.5f, 0.8f, 0.5f, 0.3f };
		public static readonly int OUTSTAIR_PL = Camera.T_W / 16;
		public static readonly int OUTSTAIR_PR = Camera.T_W / 4;
		public static readonly int OUTSTAIR_PL2 = Camera.T_W * 5 / 16;
		public static readonly int OUTSTAIR_PR2 = Camera.T_W / 2;
		public static readonly int[][] NEXTUSE_RATE = new int[][]
		{
			new int[] { 70, 100 }, new int[] { 40, 90 }, new int[] { 20, 70 }, new int[] { 10, 50 }, new int[] { 0, 30 },
		};
		public static readonly int[] RANDADD_VALUE = new int[] { 10, 30, 70, 90, 100 };
		public static readonly int[] BUYMOVE_RANDADD_VALUE = new int[] { 10, 30, 70, 90, 100 };
		public static readonly int[][] TUSE_GETPOS_RATE = new int[][]
		{
			new int[] { 40, 90 }, new int[] { 30, 92 }, new int[] { 25, 94 }, new int[] { 20, 95 }, new int[] { 18, 96 }, new int[] { 15, 96 },
		};
		public static readonly int[] TUSE_REGIPOS_RATE = new int[] { 15, 12, 10, 8, 7, 6 };
		public static int[][] TUSE_GETPOS;
		public static int[] TUSE_REGIPOS;
		public static readonly int[] ORE_APPEARADDRESS = new int[2];
		public static readonly int[] EVA_DIGDAMAGE = new int[4];
		public static readonly int[] W_DIGDAMAGE = new int[] { 2, 1, 3, 2 };
		public static readonly int[] EVA_DIGWEAPON = new int[] { 0, 300, 600, 1000 };
		public static readonly int[] EVA_GREETING = new int[4];
		public static readonly int[] W_GREETING = new int[] { 3, 1, 1, 3 };
		public static readonly int[] EVA_CRAFTDIF = new int[3];
		public static readonly int[] W_CRAFTDIF = new int[] { 3, 1, 3 };
		public static readonly int[] EVA_CRAFTSPD = new int[3];
		public static readonly int[] W_CRAFTSPD = new int[] { 2, 1, 3 };
		// fukidashi texts by id (0, 32, 33 are drawn red)
		public static readonly string[][] CF_STR = new string[][]
		{
			new string[] { "こまったなぁ…", "どうしよう…" },
			new string[] { "ただいま！" },
			new string[] { "ふぅ、ひと休み" },
			new string[] { "よし！" },
			new string[] { "ふう、今日はここまで", "つかれた～" },
			new string[] { "えいっ！", "それっ！" },
			new string[] { "よいしょ！", "どりゃー！" },
			new string[] { "ここに置こう" },
			new string[] { "積み上げるぞ！" },
			new string[] { "よいしょっと" },
			new string[] { "重い…", "石は重いなぁ" },
			new string[] { "よいしょ、よいしょ", "もうすこし…" },
			new string[] { "うまくいかないなぁ" },
			new string[] { "ふぁ～あ" },
			new string[] { "いらっしゃいませ！" },
			new string[] { "ありがとうございます！" },
			new string[] { "おっ！" },
			new string[] { "やったー！" },
			new string[] { "楽しいな" },
			new string[] { "すごい！" },
			new string[] { "なるほど" },
			new string[] { "うーん…" },
			new string[] { "はぁ…" },
			new string[] { "どれにしようかな", "これください" },
			new string[] { "きれいな花だね", "いい香り" },
			new string[] { "こわい～！", "ひゃあ！" },
			new string[] { "おいしい！", "もぐもぐ" },
			new string[] { "いい買い物した！", "また来よう" },
			new string[] { "よっこらしょ" },
			new string[] { "わーい" },
			new string[] { "くちゃくちゃ" },
			new string[] { "ぷくー" },
			new string[] { "お金が足りない…" },
			new string[] { "混んでるなぁ…" },
			new string[] { "びっくり！" },
			new string[] { "くちゃくちゃ♪" },
			new string[] { "ピラミッドだ！", "わくわく" },
			new string[] { "おはようございます！" },
		};

		public int dataId_;
		public int uid_;
		public int objType_;
		public int bodyImg_;
		public int animeIndex_;
		public int direct_;
		public int seb_;
		public int sebCnt_;
		public int sebValue_;
		public Vector script_ = new Vector();
		public Vector3D pos_ = new Vector3D();
		public Vector3D posOff_ = new Vector3D();
		public Vector3D goalPos_ = new Vector3D();
		public Vector3D goalPos2_ = new Vector3D();
		public Vector3D v_ = new Vector3D();
		public int[] address_ = new int[2];
		public int[] screen_pos_ = new int[2];
		public int[] old_screen_pos_ = new int[2];
		public int flag_;
		public int state_;
		public int stateCnt_;
		// {x, y, tenantDataId, uid, isUse}
		public int[] useTenant_ = new int[5];
		public Vector routeAddress_ = new Vector();
		public Vector routeConnectFlg_ = new Vector();
		public int routeIndex_;
		public int spRouteIndex_;
		public int wait_elevatorOut;
		public int randParam_;
		public int[] buy_ = new int[6];
		public Vector buyList_ = new Vector();
		public Vector buyListOnce_ = new Vector();
		public Vector useTenantList_ = new Vector();
		public int useTenantCommonFloor_;
		public int[] dig_ = new int[4];
		public int[] work_ = new int[2];
		public int item_;
		public int[] magicCarpetOff_ = new int[2];
		public int magicCarpetFallCnt_;
		public int motive_;
		public int businessState_;
		public int businessDataId_;
		public Vector effect_ = new Vector();
		public int[] ef_cpos = new int[2];
		public int[] camera_pos = new int[2];
		public int insertScriptIndex_ = -1;
		public AppData apdat_;
		public UserData udat_;

		public Vector goStoreList = new Vector();
		public Vector goSaleStoreList = new Vector();
		public Vector goEntranceList = new Vector();
		public Vector goRockList = new Vector();
		public Vector goClerkRoomList = new Vector();
		public Vector goStateBuildingList = new Vector();
		public Vector goStocStonekList = new Vector();
		public Vector goWorkshopList = new Vector();
		public Vector goCafeteriaList = new Vector();

		static Human()
		{
			SetTenantUsePosData();
		}

		public Human()
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
			randParam_ = GameUtil.Random(100);
		}

		public bool Update()
		{
			old_screen_pos_[0] = screen_pos_[0];
			old_screen_pos_[1] = screen_pos_[1];
			flag_ = BitUtil.Off(flag_, FLAG_DISP_OFF);
			stateCnt_++;
			sebCnt_++;
			Camera.ConvertGlobalToScreen(pos_, screen_pos_);
			// the floor follows the position also when a stair or an elevator moved it up or down
			Camera.ConvertGlobalToAddress(pos_, address_);
			bool remove = Script();
			animeIndex_ = GetAnimeIndex(seb_, sebCnt_);
			UpdateEffect();
			return remove;
		}

		public static int GetAnimeIndex(int seb, int cnt)
		{
			int[] anime = HUMAN_ANIME[seb];
			int t = cnt % anime[anime.Length - 1];
			for (int i = 0; i < anime.Length; i++)
			{
				if (t < anime[i])
				{
					return i;
				}
			}
			return 0;
		}

		// thirds of the heart scale
		public static int GetCustomerBagIndex(int heart)
		{
			return heart * 3 / (CustomerData.HEART_MAX + 1);
		}

		public void AddCommand(int[] sc)
		{
			script_.AddElement(sc);
		}

		public void AddCommand2(int[] sc)
		{
			if (insertScriptIndex_ == -1)
			{
				script_.AddElement(sc);
				return;
			}
			script_.InsertElementAt(sc, Math.Min(insertScriptIndex_, script_.Size()));
			insertScriptIndex_++;
		}

		public bool SetGoTenant(int goMode)
		{
			return SetGoTenant(goMode, null);
		}

		public void AddCommandTenantBuy()
		{
			AddCommand(new int[] { SCR_TENANT_BUY });
		}
		public void AddCommandTenantMeal()
		{
			AddCommand(new int[] { SCR_TENANT_MEAL });
		}
		public void AddCommandTenantPlant()
		{
			AddCommand(new int[] { SCR_TENANT_PLANT });
		}
		public void AddCommandTenantSee()
		{
			AddCommand(new int[] { SCR_TENANT_SEE });
		}
		public void AddCommandTenantRegi()
		{
			AddCommand(new int[] { SCR_TENANT_REGI });
		}
		// door -> room -> bed (Tenant.SPMOVE_POS[4], [5])
		public void AddCommandClerkRoomIn()
		{
			AddCommand(new int[] { SCR_CLERK_ROOM0 });
			AddCommand(new int[] { SCR_CLERK_ROOM1 });
		}
		// door -> room -> workbench (SPMOVE_POS[6], [7])
		public void AddCommandClerkCraftPosIn2()
		{
			AddCommand2(new int[] { SCR_CLERK_ROOM2 });
			AddCommand2(new int[] { SCR_CLERK_ROOM3 });
		}
		// workbench -> bed (SPMOVE_POS[8])
		public void AddCommandClerkCraftPosOut()
		{
			AddCommand(new int[] { SCR_CLERK_ROOM4 });
		}
		public void AddCommandSleep()
		{
			AddCommand(new int[] { SCR_SLEEP });
		}
		public void AddCommandDig()
		{
			AddCommand(new int[] { SCR_DIG });
		}
		public void AddCommandDigGoOre()
		{
			AddCommand(new int[] { SCR_DIG_GOORE });
		}
		public void AddCommandCraft()
		{
			AddCommand(new int[] { SCR_CRAFT });
		}
		public void AddCommandGreeting()
		{
			AddCommand(new int[] { SCR_GREETING });
		}
		public void AddCommandChew()
		{
			AddCommand(new int[] { SCR_CHEW });
		}
		public void AddCommandDecideWork()
		{
			AddCommand(new int[] { SCR_DECIDE_WORK });
		}
		public void AddCommandReleaseItem()
		{
			AddCommand(new int[] { SCR_RELEASE_ITEM });
		}
		public void AddCommandCarryStone()
		{
			AddCommand(new int[] { SCR_CARRY_STONE });
		}
		public void AddCommandCheckTenantStone()
		{
			AddCommand(new int[] { SCR_CHECK_PUTSTONE });
		}

		public void ChangeState(int state)
		{
			state_ = state;
			stateCnt_ = 0;
		}

		public void ChangeSeb(int seb)
		{
			ChangeSeb(seb, 0);
		}

		public void ChangeSeb(int seb, int value)
		{
			seb_ = seb;
			sebValue_ = value;
			sebCnt_ = 0;
			animeIndex_ = 0;
		}

		public void RegistFukidashi(int id)
		{
			RegistFukidashi(id, 0);
		}

		public void RegistFukidashi(int id, int wait)
		{
			AddEffectFukidashi(FUKIDASHI_TIME, id, GameUtil.Random(CF_STR[id].Length), wait);
		}

		public void RegistFukidashiIcon(int typeIndex, int value, int wait)
		{
			AddEffectFukidashiIcon(FUKIDASHI_TIME, typeIndex, value, wait);
		}

		public int GetItem()
		{
			return item_;
		}

		public void SetItem(int itemId)
		{
			item_ = itemId;
		}

		public int GetStoneNumFromItemId(int itemId)
		{
			if (itemId >= ITEM_WALL_MT && itemId < ITEM_ORE)
			{
				return itemId - ITEM_WALL_MT + 1;
			}
			return 0;
		}

		public int GetHaveStoneNum()
		{
			return GetStoneNumFromItemId(item_);
		}

		// weights: WORK_RATE[0] per work, +[1] for the policy's work, [2] for shopping
		public bool DecideWork()
		{
			if (objType_ != OBJ_TYPE_CLERK)
			{
				AddCommandGoTenant(0);
				return true;
			}
			if (udat_.monthCnt_ >= UserData.CLERK_TIME_STOP_WORK)
			{
				SetGoHome();
				return false;
			}
			ClerkData clerk = GetClerkData();
			int policySkill = ClerkData.GetSkillIdFromPolicy(clerk.policy_);
			bool rock = false;
			bool stone = udat_.truckStoneNum_ > 0;
			for (int i = 0; i < udat_.tenantList_.Size(); i++)
			{
				Tenant tenant = (Tenant)udat_.tenantList_.ElementAt(i);
				if (tenant.state_ == 1 && BitUtil.Check(tenant.GetTenantData().flag_, 2048))
				{
					rock = true;
				}
				if (tenant.IsHaveStone())
				{
					stone = true;
				}
			}
			Tenant room = clerk.GetClerkRoom();
			bool[] possible = new bool[] { rock, stone, true, room != null && room.state_ != 0 && clerk.craft_[0] >= 0, true };
			int[] rate = new int[possible.Length];
			int total = 0;
			for (int i = 0; i < rate.Length; i++)
			{
				if (!possible[i])
				{
					continue;
				}
				if (i == rate.Length - 1)
				{
					rate[i] = ClerkData.WORK_RATE[2];
				}
				else
				{
					rate[i] = ClerkData.WORK_RATE[0] + (i == policySkill ? ClerkData.WORK_RATE[1] : 0);
				}
				total += rate[i];
			}
			int r = GameUtil.Random(total);
			int select = rate.Length - 1;
			for (int i = 0; i < rate.Length; i++)
			{
				if (r < rate[i])
				{
					select = i;
					break;
				}
				r -= rate[i];
			}
			// skill 0 dig, 1 build (carry stones), 2 greeting, 3 craft in the own room, 4 shopping
			int[] works = new int[] { 2, 1, 4, 5, 0 };
			int[] goModes = new int[] { 2, 6, 4, 3, 0 };
			clerk.ChangeWork(works[select]);
			AddCommandGoTenant(goModes[select]);
			return true;
		}

		// 挨拶: 挨拶の絵で GREETING_TIME、終わりに同じマスのお客が店員の挨拶の値の分ハートを得る; 店員は次の仕事、お客は次のお店へ
		public bool Proc_greeting()
		{
			if (seb_ != 2)
			{
				ChangeSeb(2);
				RegistFukidashi(objType_ == OBJ_TYPE_CLERK ? 14 : 29);
			}
			if (sebCnt_ < GREETING_TIME)
			{
				return false;
			}
			if (objType_ == OBJ_TYPE_CLERK)
			{
				int value = GetGreetingValue();
				for (int i = 0; i < udat_.humans_.Size(); i++)
				{
					Human other = (Human)udat_.humans_.ElementAt(i);
					if (other.objType_ == OBJ_TYPE_CUSTOMER && other.address_[0] == address_[0] && other.address_[1] == address_[1])
					{
						other.GetCustomerData().AddHeart(value / 10);
						other.RegistFukidashi(18);
					}
				}
				udat_.AddStampParam(0, 1, GetClerkData());
			}
			return EndAct();
		}

		// ガムを噛む(お客): ガムの絵で CHEW_TIME、次のお店へ
		public bool Proc_chew()
		{
			if (seb_ != 7)
			{
				ChangeSeb(7);
				RegistFukidashi(30 + GameUtil.Random(2));
			}
			if (sebCnt_ == CHEW_TIME)
			{
				udat_.AddStampParam(1, 1, null);
			}
			return sebCnt_ >= CHEW_TIME && EndAct();
		}

		// 驚く: 驚きの絵で AMAZE_TIME
		public bool Proc_amaze()
		{
			if (seb_ != 6)
			{
				ChangeSeb(6);
				RegistFukidashi(34);
			}
			if (sebCnt_ == AMAZE_TIME)
			{
				udat_.AddStampParam(2, 1, null);
			}
			return sebCnt_ >= AMAZE_TIME && EndAct();
		}

		private bool EndAct()
		{
			ChangeSeb(0);
			if (objType_ == OBJ_TYPE_CLERK)
			{
				AddCommandDecideWork();
			}
			else
			{
				AddCommandGoTenant(0);
			}
			return true;
		}

		// お客の買い物の気分: 0 買えた(+value)、1 買えなかった(-value)、2 帰る時に気分がハートになる
		public void AddBuyMotive(int type, int value)
		{
			if (type == 0)
			{
				motive_ += value;
			}
			else if (type == 1)
			{
				motive_ -= value;
			}
			else
			{
				GetCustomerData().AddHeart(Math.Sign(motive_));
				motive_ = 0;
			}
		}

		// customers by their heart, clerks in the middle
		public int GetBuyEva()
		{
			if (objType_ == OBJ_TYPE_CUSTOMER)
			{
				return GetCustomerData().GetHeartEva();
			}
			return 50;
		}

		public int GetGoNextEva()
		{
			return GetBuyEva();
		}

		// permille per hit, by the digging skill
		public int GetGetOreRate()
		{
			if (objType_ != OBJ_TYPE_CLERK)
			{
				return 0;
			}
			return GameUtil.RateConvert(GetClerkData().GetSkillEva(0), 0, 1000, 20, 80, true);
		}

		// the nearest ore lying on the human's mapchip
		public ItemObj GetNearestOreObject(Human human)
		{
			ItemObj nearest = null;
			float minDis = float.MaxValue;
			int[] address = new int[2];
			for (int i = 0; i < ItemObj.itemList_.Size(); i++)
			{
				ItemObj obj = (ItemObj)ItemObj.itemList_.ElementAt(i);
				Camera.ConvertGlobalToAddress(obj.pos_, address);
				if (address[0] != human.address_[0] || address[1] != human.address_[1])
				{
					continue;
				}
				float dx = obj.pos_.x_ - human.pos_.x_;
				float dz = obj.pos_.z_ - human.pos_.z_;
				if (dx * dx + dz * dz < minDis)
				{
					minDis = dx * dx + dz * dz;
					nearest = obj;
				}
			}
			return nearest;
		}

		// 人の絵(体の画像、アニメのコマ)を奥行き順の描画に入れる
		public void Draw(Graphics g, int index)
		{
			if (BitUtil.Check(flag_, FLAG_DISP_OFF))
			{
				return;
			}
			Camera.ConvertScreenToCamera(screen_pos_, camera_pos);
			apdat_.InsertGameObject(3, 2, index, camera_pos[1] + AppData.DEPTH_OFF[6], bodyImg_, seb_, animeIndex_, camera_pos[0], camera_pos[1]);
		}

		public void Draw_fukidashiIcon(Graphics g, int x, int y, int typeIndex, int value)
		{
			Balloon b = new Balloon(ClerkData.BP_NAME[typeIndex] + "+" + value, -15972869);
			b.Draw(g, x, y);
		}

		public void Draw_skillLvUpEff(Graphics g, int x, int y, int skill, int frame)
		{
			g.DrawString(ClerkData.SKILL_NAME[skill] + "LvUP!", x, y - 40 - frame);
		}
	}
}
