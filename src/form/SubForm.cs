/*
 * One form class serves every sub-screen of the game, with type_ choosing which: menus, yes/no and
 * OK dialogs, talk pages, information and list screens, stamp cards, business and trade steps,
 * training and event scenes. Init hands off to _init, which falls back to Init2 for the remaining
 * types. Both fill the shared fields (ary1 to ary3, textLay_, select_, page_, the data references)
 * that Draw then reads in one branch per type_; types from TYPE_PYRAMID_ASSOCIATION upward with no
 * branch of their own go to _draw3. The static tables give type numbers, labels, names and
 * animation key frames, and factory methods build preset dialog, news and talk forms. The
 * remaining helpers compute build costs, contest scores, config values and short-lived effects.
 */
using System;
using bririlin.unity.ui;
using bririlin.unity.util;
using bririlin.common.cfg;
using java.lang;
using java.util;
using data;
using game;
using main;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// These are named type_ values. Types without a name here (2 main menu, 21 build, 27 staff
		/// list and others) appear as bare numbers in Init and Draw, so any new name must keep the
		/// same number.
		/// </summary>
		public const int TYPE_STAMP_REQUEST = 42;
		public const int TYPE_STAMP_ACHIVE = 44;
		public const int TYPE_STAMP_PRIZELIST = 45;
		public const int TYPE_BUSINESS_PROJECT = 46;
		public const int TYPE_BUSINESS_COUNTRYSELECT3 = 47;
		public const int TYPE_BUSINESS_TOUR = 48;
		public const int TYPE_BUSINESS_TRADE_CUSTOMERSELECT = 49;
		public const int TYPE_BUSINESS_TRADE_CLERK = 50;
		public const int TYPE_BUSINESS_TRADE_ITEM = 51;
		public const int TYPE_BUSINESS_TRADE_ITEMADD = 52;
		public const int TYPE_BUSINESS_TRADE_START = 53;
		public const int TYPE_BUSINESS_TRADE_RETURN = 54;
		public const int TYPE_BUSINESS_TRADE_RESULT = 55;
		public const int TYPE_BUSINESS_TRADE_COUNTRY_UP = 56;
		public const int TYPE_BUSINESS_TRADE_SP_PRESENT = 57;
		public const int TYPE_BUSINESS_TRADE_PUP = 58;
		public const int TYPE_AS_EVENT_INFO = 59;
		public const int TYPE_AS_EVENT_ANIME = 60;
		public const int TYPE_AS_EVENT_AFTER = 61;
		public const int TYPE_SHOPPING_ITEMSELECT = 62;
		public const int TYPE_TENANT_INFO = 63;
		public const int TYPE_TENANT_INFO_CLERKROOM = 64;
		public const int TYPE_TENANT_CHANGE_CLERK = 65;
		public const int TYPE_TENANT_SELECT_EQUIPITEM = 66;
		public const int TYPE_TENANT_BUILDINFO = 67;
		public const int TYPE_TENANT_BUILDINFO_RENEWAL = 68;
		public const int TYPE_TENANT_BUILD_START = 69;
		public const int TYPE_TENANT_BUILD_END = 70;
		public const int TYPE_SPFLOOR_DICTIONARY = 71;
		public const int TYPE_INFO_PYRAMID = 72;
		public const int TYPE_INFO_INCOME = 73;
		public const int TYPE_INFO_COUNTRY = 74;
		public const int TYPE_INFO_CUSTOMER_GROUP = 75;
		public const int TYPE_INFO_CUSTOMER = 76;
		public const int TYPE_INFO_CLERK = 77;
		public const int TYPE_INFO_ITEM = 78;
		public const int TYPE_INFO_ALLMAP = 79;
		public const int TYPE_INFO_TENANTBONUS = 81;
		public const int TYPE_EVENT_CLERK_APPEAR = 82;
		public const int TYPE_GET_OBJ = 83;
		public const int TYPE_GET_OBJ_FROM_CHARA = 84;
		public const int TYPE_GET_OBJ_FROM_AWARD = 85;
		public const int TYPE_GET_OBJ_FROM_STAMP = 86;
		public const int TYPE_GET_VEHICLE = 87;
		public const int TYPE_CAMERA_MOVE = 88;
		public const int TYPE_CAMERACURSOR_MOVE = 89;
		public const int TYPE_FULLMOON = 90;
		public const int TYPE_PYRAMID_CONTEST = 91;
		public const int TYPE_INFORM_SPACE = 92;
		public const int TYPE_PYRAMID_ASSOCIATION = 93;
		public const int TYPE_CUSTOMER_AP_PY = 94;
		public const int TYPE_CUSTOMER_AP_APPLY = 95;
		public const int TYPE_CUSTOMER_AP_COUNTRY = 96;
		public const int TYPE_CUSTOMER_AP_HEART = 97;
		public const int TYPE_CAPSTONE_LIST = 98;
		public const int TYPE_MUMMY_CHANGE_CLERK = 99;
		public const int TYPE_CAMEL_GET = 100;
		public const int TYPE_UFO = 101;
		public const int TYPE_UFO_FALL = 102;

		public const int DEF_WSIZE_H1 = 168;
		/// <summary>
		/// LEFT_X is the all-map's x origin, used by GetPCBOutObjPos.
		/// </summary>
		public const int LEFT_X = -12;
		/// <summary>
		/// Menu rows are MENU_SCALE × 23 pixels apart, which is 23 at a scale of 1.
		/// </summary>
		public const float MENU_SCALE = 1f;
		/// <summary>
		/// Only in this mode does SetHelpMsg keep a sale message for HELPMSG_TIME updates.
		/// </summary>
		public const int TBMODE_HELPMSG_ALLWAYS = 1;

		// build info (67/68): points a row, money and hearts a point, stones a mapchip
		public const int BUILDPOINT_MAX = 10;
		/// <summary>
		/// Each point added in the build info costs 20 money, 2 hearts and one stone, so 3 points
		/// add 60 money, 6 hearts and 3 stones.
		/// </summary>
		public const int BUILDPOINT_COST = 20;
		public const int BUILDPOINT_HEART = 2;
		/// <summary>
		/// Stones are STONE_PER_CELL per mapchip of the tenant's size, so a 2×3 tenant needs 30
		/// before any points.
		/// </summary>
		public const int STONE_PER_CELL = 5;

		// the build info rows: the tenantParam_ index each row raises, and its name
		public static readonly int[] BUILDINFO_PARAM = new int[] { 0, 4, 2 };
		/// <summary>
		/// BUILDINFO_NAME is parallel to BUILDINFO_PARAM and to Init2's rows, which Draw labels by
		/// row index.
		/// </summary>
		public static readonly string[] BUILDINFO_NAME = new string[] { "値段", "集客", "追加購入" };
		// a trade's clerk: base parameters up by the result (failed, success, great success)
		public static readonly int[] TRADE_PUP_VALUE = new int[] { 2, 5, 10 };
		/// <summary>
		/// HELPMSG_TIME is counted in UpdateHelpMsg calls.
		/// </summary>
		public const int HELPMSG_TIME = 60;
		// stamps on a card (SubForm 40: a full card of 30)
		public const int STAMP_CARD_NUM = 30;
		/// <summary>
		/// helpMsg_ is the shopping list's title, and it switches between the prompt and the last
		/// sale.
		/// </summary>
		public string helpMsg_ = string.Empty;
		/// <summary>
		/// These are the column names for type 80, chosen by page_. Draw's values array for each
		/// tenant follows the same order.
		/// </summary>
		public static readonly string[] TENANTLIST_COLUMN = new string[] { "値段", "集客", "追加購入", "売上", "階" };
		/// <summary>
		/// These are indexes into the CONFIG_ tables. CONFIG_VALUES[CONFIG_ORIENTATION] is 13, the
		/// value whose change resets orientation in SetTouchValue.
		/// </summary>
		public const int CONFIG_SPEED = 2;
		public const int CONFIG_ORIENTATION = 3;

		/// <summary>
		/// These are the window colors: the fill behind rows, and black for the text drawn on it.
		/// </summary>
		public static readonly int SC_WINDOW_BLACK = Graphics.GetColorOfRGB(37, 35, 54);
		public static readonly int SC_WINDOW_SELECT = Graphics.GetColorOfRGB(255, 236, 160);
		public static readonly int SC_WINDOW_GRAY = Graphics.GetColorOfRGB(128, 128, 128);

		/// <summary>
		/// CONFIG_NAMES, CONFIG_VALUES, CONFIG_VALUE_MAX and CONFIG_VALUE_REVERSE are parallel,
		/// with one entry per config row of type 11.
		/// </summary>
		public static readonly string[] CONFIG_NAMES = new string[] { "BGM音量", "効果音量", "ゲーム速度", "画面の向き固定" };
		// indices of sysSave_.ints (3 and 4 are the volumes, as in DebugForm)
		public static readonly int[] CONFIG_VALUES = new int[] { 3, 4, 12, 13 };
		/// <summary>
		/// Volumes run from 0 to 6, and SetTouchValue sends value × 51 to the player, so 6 gives
		/// 306. Speed and orientation run to 2.
		/// </summary>
		public static readonly int[] CONFIG_VALUE_MAX = new int[] { 6, 6, 2, 2 };
		public static readonly bool[] CONFIG_VALUE_REVERSE = new bool[] { false, false, false, false };

		/// <summary>
		/// This is parallel to GetObjName's cases 0 to 8, which are chosen by getObjType_.
		/// </summary>
		public static readonly string[] ITEMGETTYPE_NAME = new string[] { "お金", "ハート", "テナント", "キャップストーン", "従業員", "お客さん", "乗り物", "アイテム", "ビジネス" };
		public static readonly int[] ITEMGETTYPE_VALUE = new int[] { 10000, 10, 0, 0, 0, 0, 0, 0, 0 };
		public static readonly string[] FULLMOON_MODE_NAME = new string[] { "満月", "UFO", "UFO墜落" };
		public static readonly string[] CONTEST_MEDAL_NAME = new string[] { "金賞", "銀賞", "銅賞", "参加賞" };
		public static readonly string[] PYRAMID_RATESUB_MSG = new string[] { "すばらしい形!", "いい形だね", "まあまあかな", "もう少し", "いびつだなぁ" };
		public static readonly string[] PYRAMID_TENANT_MSG = new string[] { "大人気!", "にぎやかだね", "まあまあかな", "さみしいな", "がらがらだ" };
		public static readonly string[] PYRAMID_BEAUTIFUL_MSG = new string[] { string.Empty, "きれいだね", "まあまあかな", "もう少し", "散らかってる" };
		/// <summary>
		/// These are two groups of coach lines; _init stores one random index per group in
		/// coachFukidashi_.
		/// </summary>
		public static readonly string[][] COACH_FUKIDASHI = new string[][]
		{
			new string[] { "がんばれ!", "その調子!", "いいぞ!" },
			new string[] { "よくやった!", "成長したな!", "さすがだ!" }
		};
		/// <summary>
		/// Draw indexes this with the first value of each menus_ entry; some indexes hold the empty
		/// string.
		/// </summary>
		private static readonly string[] MENU_NAME = new string[]
		{
			"建設", "ﾋﾟﾗﾐｯﾄﾞ協会", "ﾋﾟﾗﾐｯﾄﾞ協会", "ﾋﾟﾗﾐｯﾄﾞOPEN", "お客さん", "依頼", "お店・スタッフ", "チェックポイント", "ビジネス", "ステータス",
			"設定", "スタッフ", "依頼", "貿易", "訓練", string.Empty, string.Empty, "依頼", "スタンプカード", string.Empty,
			"スタンプ景品", "スタッフ", "貿易スタッフ", "ビジネス", "建設モード", "ピラミッド情報", "収入", "国情報", "お客さん情報", "従業員情報",
			"特殊フロア図鑑", "全体マップ", "テナント一覧", "セーブ", "設定", "マニュアル", "ハイスコア", "ゲーム終了", "つづきから", "はじめから",
			"データ削除", "タイトルへ"
		};

		// animation key frames
		public static readonly int[] ASEVENT_ANIME_TIME = new int[] { 10, 20, 60 };
		public static readonly int[][][] CAMEL_OBJ_POS = new int[][][] { new int[][] { new int[] { -12, -6 }, new int[] { 12, -6 } } };
		public static readonly int[] CLERK_BPUP_ANIME = new int[] { 0, 20, 40, 70 };
		public static readonly int[] COUNTRY_PUP_ANIME = new int[] { 0, 20, 40, 70 };
		public static readonly int[] PYRAMID_CHARMUP_ANIME = new int[] { 0, 20, 40, 70 };
		public static readonly int[] COACH_ANIME_ALL = new int[] { 40, 60, 90 };
		/// <summary>
		/// These two frames bound the skill animation in ChCoachSkillLvUp: the old value shows at
		/// frame 10 and the new one at frame 40.
		/// </summary>
		public static readonly int[] COACH_ANIME_SKILLUP = new int[] { 10, 40 };
		public static readonly int[] COACH_ANIME_BPUP = new int[] { 10, 20, 40, 70 };
		public static readonly int[] CUSTOMER_APHEART_ALL = new int[] { 60, 80 };
		public static readonly int[] CUSTOMER_APHEART_ANIME1 = new int[] { 10, 30, 40, 60 };
		public static readonly int[] EF_UFOFALL00_TIME = new int[] { 4, 8, 12, 16 };
		public static readonly int[] EF_UFOFALL00_OX = new int[] { 0, 2, -2, 0 };
		public static readonly int[] EF_UFOFALL00_OY = new int[] { 0, -2, -4, -6 };
		public static readonly int[] FULLMOON_ANIME = new int[] { 10, 30, 50, 70, 90, 120 };
		public static readonly int[] FULLMOON_PYRAMIDCHARM = new int[] { 0, 20, 40, 70, 90, 100 };
		public static readonly int[] FULLMOON_ANIME_UFO = new int[] { 10, 30, 50, 70, 90, 110, 130 };
		public static readonly int[] FULLMOON_ANIME_UFO_BODY = new int[] { 10, 30, 50, 70 };
		public static readonly int[] FULLMOON_ANIME_UFO_BODY_FALL = new int[] { 10, 30, 50, 70 };
		public static readonly int[] FULLMOON_ANIME_UFO_FALL = new int[] { 10, 40, 70, 100, 110, 130 };
		public static readonly int[] GETOBJ_STAMP_ANIME = new int[] { 10, 40 };
		public static readonly int[] INFORM_SPACE_ANIME = new int[] { 20, 60, 90 };
		public static readonly int[] MANYHUMAN_ANIME = new int[] { 10, 30, 60 };
		public static readonly int[] MANYHUMAN_TOUR_RETURN_ANIME = new int[] { 10, 40, 70 };
		public static readonly int[][] MOON_POS_DATA = new int[][]
		{
			new int[] { -20, -10, 0, 1, 2, -1 },
			new int[] { 15, -18, -1, 0, 1, 2 },
			new int[] { 5, 12, 2, -1, 0, 1 }
		};
		public static readonly int[] MUMMYCLERK_ANIME = new int[] { 10, 20, 30, 40, 50, 60 };
		public static readonly int[] MUMMYCLERK_ANIME_ALL = new int[] { 60, 40 };
		public static readonly int[] PC_ALL = new int[] { 60, 40, 120, 120, 120, 40, 60, 40 };
		public static readonly int[] PC_CYCLE3 = new int[] { 20, 30, 40, 60, 70, 80 };
		public static readonly int[] PC_LAST = new int[] { 30 };
		public static readonly int[] PC_TITLE = new int[] { 10, 20 };
		public static readonly int[] STAMP_ACHIVE_ANIME = new int[] { 40, 40, 40 };
		public static readonly int[] STAMP_GETPRIZE_ANIME1 = new int[] { 10, 30, 50, 70 };
		/// <summary>
		/// The last value, 16, is the per-stamp time that Init2 uses for type 40.
		/// </summary>
		public static readonly int[] STAMP_TIME = new int[] { 4, 6, 8, 10, 16 };
		/// <summary>
		/// static readonly fixes only the reference. Init2 rewrites entries 1 and 2 for each stamp
		/// screen, so they reflect the last request opened.
		/// </summary>
		public static readonly int[] STAMP_TIME_ALL = new int[] { 20, 200, 240 };
		public static readonly int[] STAMPASSOCIATION_ANIME = new int[] { 20, 60 };
		public static readonly int[] TENANT_BUILDEND_ANIME = new int[] { 40, 100 };
		public static readonly int[] TRADE_RETURN_ANIME = new int[] { 40, 90 };
		public static readonly int[] TRADE_SPGET_ANIME = new int[] { 20, 40 };
		public static readonly int[] TRADESTART_ANIME = new int[] { 10, 20, 30, 40, 50, 80 };
		public static readonly int[] TWINKLE_TIME = new int[] { 4, 8, 12 };
		public static readonly int[][][] TWINKLE_CONTEST_OFF = new int[][][]
		{
			new int[][] { new int[] { -10, -4 }, new int[] { 10, 2 } },
			new int[][] { new int[] { -6, 4 }, new int[] { 12, -6 } },
			new int[][] { new int[] { 0, -8 }, new int[] { -12, 6 } }
		};

		// {left, right} indices of AppData.softLabels_ for each type
		public static readonly int[][] softLabels_ = MakeSoftLabels();

		/// <summary>
		/// Effects added with vstop 0 are removed after EFFECT_TIME UpdateEffect calls, and the
		/// ending waits this many frames before accepting the key.
		/// </summary>
		private const int EFFECT_TIME = 30;

		/// <summary>
		/// type_ picks the branch in _init, Init2 and Draw, and the row of softLabels_.
		/// </summary>
		public int type_;
		/// <summary>
		/// select_ is the marked row. FrameMenu wraps it, and RefreshBusinessList resets it when
		/// the list shrinks.
		/// </summary>
		public int select_;
		/// <summary>
		/// page_ picks a page within a screen, such as a manual text, a request, a country or a tab
		/// of columns.
		/// </summary>
		public int page_;
		public int frame_;
		public int frame2_;
		/// <summary>
		/// scrollValue_ is the first visible row in DrawRows lists; type 21 counts it in lines of
		/// two.
		/// </summary>
		public int scrollValue_;
		/// <summary>
		/// value1_ carries a per-type argument: the skill for training, sell or buy for shopping,
		/// or the vehicle or full-moon mode.
		/// </summary>
		public int value1_;
		public int value2_;
		public int value3_;
		/// <summary>
		/// result_ stays -1 when the menu is left with the back label.
		/// </summary>
		public int result_ = -1;
		/// <summary>
		/// x_ and y_ place a menu column; Draw derives the column's left edge and top from them.
		/// </summary>
		public int x_;
		public int y_;
		public int wait_;
		public int jingle_;
		public int loopCounter_;
		public int textIdx_;
		/// <summary>
		/// nextIndex_ is set only by MakeTalkForm.
		/// </summary>
		public int nextIndex_ = -1;
		public int saveState_;
		public int pagesNum_;
		public int dialogId_;
		public int getObjType_;
		public int getObjValue_;
		public int getObjFromDataId_;
		public int humanCharaType_;
		public int humanCharaIndex_;
		/// <summary>
		/// This counts down to restoring the shopping prompt; at 0 the current message stays.
		/// </summary>
		public int shopMode_helpMsgCnt;
		public long clearPoint_highScore;
		public string err_method;
		public string text_;
		public string talkArg_;
		public string humanCharaName_;
		public bool untilActiveHide_;
		public bool isFromMainWindow_;
		public bool isTenantConfirm_;
		public bool isConfirm_;
		/// <summary>
		/// This holds one picture number per page for type 10.
		/// </summary>
		public int[] eventIds_;
		public int[] coachFukidashi_;
		/// <summary>
		/// pyramidP_ holds the contest figures listed at SetContestScore.
		/// </summary>
		public int[] pyramidP_ = new int[16];
		public int[] cameraMovePos = new int[2];
		/// <summary>
		/// Each menus_ entry is a row whose first value indexes MENU_NAME, and FrameMenu returns
		/// the chosen row.
		/// </summary>
		public int[][] menus_;
		public string[] selectButtons_;
		public string[] textAry_;
		/// <summary>
		/// The meaning of ary1, ary2 and ary3 depends on type_. Often ary1 is the list of rows and
		/// ary2 or ary3 run parallel to it.
		/// </summary>
		public Vector ary1;
		public Vector ary2;
		public Vector ary3;
		public Vector dispClerkList_;
		public Vector prizeList_;
		/// <summary>
		/// These are the pages of tenant ids for type 21, padded with -99.
		/// </summary>
		public Vector[] buildList_;
		public SubForm dialog_;
		public SubForm subForm_;
		public TextLayout textLay_;
		public UserData udat_;
		public CustomerData customerData_;
		public CountryData countryData_;
		public ClerkData clerkData_;
		public TenantData tenantData_;
		public ItemData itemData_;
		public BusinessData businessData_;
		public StampRequestData stampRequestData_;
		public Request request_;
		public Tenant tenant_;
		/// <summary>
		/// For type 41 this is a prize row in CreateStampPrizeListAry's shape: [1] is the int[]
		/// whose [0] indexes apdat_.stampPrizeData_.
		/// </summary>
		public object[] stampPrizeData_;

		// 9 = the form id of SubForm (BootForm 0, DebugForm 5, SubForm2 10)
		public SubForm() : this(0)
		{
		}

		/// <summary>
		/// The type only selects behaviour; nothing else is prepared until Init runs.
		/// </summary>
		public SubForm(int type) : base(9)
		{
			type_ = type;
		}

		/// <summary>
		/// Menus built this way are drawn from x_ and y_.
		/// </summary>
		public SubForm(int type, int x, int y) : this(type)
		{
			x_ = x;
			y_ = y;
		}

		/// <summary>
		/// Builds one {left, right} label pair for each type from 0 to 102, defaulting to {0, 3}.
		/// All types in noneTypes share one {0, 0} array instance, so a write to one of those rows
		/// shows in all of them. The later assignments override the default for single types, and
		/// type 42's left label is computed from AppData and SoftLabel constants.
		/// </summary>
		private static int[][] MakeSoftLabels()
		{
			int[][] t = new int[103][];
			for (int i = 0; i < t.Length; i++)
			{
				t[i] = new int[] { 0, 3 };
			}
			int[] none = new int[] { 0, 0 };
			int[] noneTypes = new int[] { 0, 1, 15, 16, 18, 34, 36, 39, 40, 41, 44, 54, 56, 57, 58, 60, 69, 70, 82, 83, 84, 85, 86, 87, 88, 89, 90, 91, 92, 95, 96, 97, 99, 100, 101, 102 };
			for (int i = 0; i < noneTypes.Length; i++)
			{
				t[noneTypes[i]] = none;
			}
			t[2] = new int[] { 7, 3 };
			t[21] = new int[] { 21, 3 };
			t[25] = new int[] { 22, 3 };
			t[27] = new int[] { 18, 3 };
			t[33] = new int[] { 18, 3 };
			t[35] = new int[] { 45, 3 };
			t[37] = new int[] { 47, 3 };
			t[42] = new int[] { AppData.SOFTLABEL_TYPE_BACK + SoftLabel.SLID_CUSTOM0, 3 };
			t[51] = new int[] { 23, 3 };
			t[63] = new int[] { 50, 3 };
			t[64] = new int[] { 22, 3 };
			t[67] = new int[] { 52, 3 };
			t[80] = new int[] { 16, 3 };
			return t;
		}

		/// <summary>
		/// Init delegates to _init, which falls back to Init2.
		/// </summary>
		public override bool Init()
		{
			return _init();
		}

		/// <summary>
		/// Fills the state for the types _init does not handle. A type not matched here keeps its
		/// fields as they were, and the method always returns true.
		/// </summary>
		private bool Init2()
		{
			// A talk form made by MakeTalkForm already has its pages. A plain type-0 form gets
			// text_ as its only page, or an empty page when text_ is null.
			if (type_ == 0)
			{
				if (textAry_ == null)
				{
					textAry_ = new string[] { text_ == null ? string.Empty : text_ };
				}
				textIdx_ = 0;
				textLay_ = new TextLayout();
				textLay_.SetSize(200, 48);
				textLay_.SetLineSpace(4);
				textLay_.SetColor(SC_WINDOW_BLACK);
				textLay_.SetText(textAry_[0]);
			}
			else if (type_ == 40)
			{
				// the stamping lasts one STAMP_TIME cycle for each stamp that the request gives
				STAMP_TIME_ALL[1] = STAMP_TIME_ALL[0] + STAMP_TIME[STAMP_TIME.Length - 1] * request_.stampNum_;
				STAMP_TIME_ALL[2] = STAMP_TIME_ALL[1] + 40;
				CreateStampPrizeListAry();
				// value2_ and ary1 snapshot the card number and the stamps before the new ones
				// land, and Draw's type 40 counts from them rather than from udat_. ary2 has one
				// icon per new stamp, and ary3 starts empty.
				value2_ = udat_.stamp_endCardNum_;
				ary1 = new Vector();
				for (int i = 0; i < udat_.stamp_list_.Size(); i++)
				{
					ary1.AddElement(udat_.stamp_list_.ElementAt(i));
				}
				ary2 = new Vector();
				for (int i = 0; i < request_.stampNum_; i++)
				{
					ary2.AddElement(new JInteger(request_.stampIcon_));
				}
				ary3 = new Vector();
			}
			else if (type_ == TYPE_BUSINESS_COUNTRYSELECT3 || type_ == TYPE_INFO_COUNTRY)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.countryData_.Length; i++)
				{
					// Each country is wrapped in a one-element object[], which Draw unwraps at
					// element 0.
					ary1.AddElement(new object[] { apdat_.countryData_[i] });
				}
			}
			else if (type_ == TYPE_AS_EVENT_AFTER || type_ == TYPE_TENANT_CHANGE_CLERK || type_ == TYPE_INFO_CLERK)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.clerkData_.Length; i++)
				{
					if (apdat_.clerkData_[i].state_ == 2)
					{
						ary1.AddElement(apdat_.clerkData_[i]);
					}
				}
			}
			else if (type_ == TYPE_SPFLOOR_DICTIONARY)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.powerSpotData_.Length; i++)
				{
					ary1.AddElement(apdat_.powerSpotData_[i]);
				}
			}
			else if (type_ == TYPE_INFO_CUSTOMER_GROUP || type_ == TYPE_INFO_CUSTOMER)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.customerData_.Length; i++)
				{
					CustomerData cd = apdat_.customerData_[i];
					// Dummy-flagged customers are never listed. The group screen keeps every
					// customer from countryData_, whatever their state, so countryData_ must be
					// set; the customer screen keeps only the enabled ones.
					if (BitUtil.Check(cd.flag_, CustomerData.DEF_CUSTOMERDATA_FLAG_DUMMY))
					{
						continue;
					}
					if (type_ == TYPE_INFO_CUSTOMER_GROUP ? cd.fromCountry_ == countryData_.id_ : cd.state_ == CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE)
					{
						ary1.AddElement(cd);
					}
				}
			}
			else if (type_ == TYPE_INFO_ITEM)
			{
				ary1 = new Vector();
				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					if (apdat_.itemData_[i].state_ == 1)
					{
						ary1.AddElement(apdat_.itemData_[i]);
					}
				}
			}
			else if (type_ == 80)
			{
				// ary1 is a copy of the tenant list, so its rows hold the tenants present when the
				// screen opened.
				ary1 = new Vector();
				for (int i = 0; i < udat_.tenantList_.Size(); i++)
				{
					ary1.AddElement(udat_.tenantList_.ElementAt(i));
				}
			}
			else if (type_ == TYPE_CUSTOMER_AP_APPLY)
			{
				ary1 = new Vector();
				// These are the first-appearing customers of country 0, looked up by customerData_
				// index.
				int[] ids = apdat_.countryData_[0].firstAppearData_;
				for (int i = 0; i < ids.Length; i++)
				{
					ary1.AddElement(apdat_.customerData_[ids[i]]);
				}
				SetDispClerkList();
			}
			else if (type_ == TYPE_CAPSTONE_LIST)
			{
				ary1 = new Vector();
				// One {capstone index, count} row is made per capstone kind, including counts of
				// 0.
				for (int i = 0; i < udat_.capstoneHaveNum_.Length; i++)
				{
					ary1.AddElement(new int[] { i, udat_.capstoneHaveNum_[i] });
				}
			}
			else if (type_ == TYPE_INFO_ALLMAP || type_ == TYPE_UFO || type_ == TYPE_UFO_FALL)
			{
				SetDispClerkList();
			}
			else if ((type_ == TYPE_TENANT_INFO || type_ == TYPE_TENANT_INFO_CLERKROOM) && !isTenantConfirm_)
			{
				// one page: the tenant on the map
				tenantData_ = tenant_.GetTenantData();
				ary1 = new Vector();
				ary1.AddElement(tenant_);
			}
			else if (type_ == TYPE_TENANT_SELECT_EQUIPITEM)
			{
				// the row that takes the equipment off (-1), then the equipment that the player has
				ary1 = new Vector();
				ary1.AddElement(new JInteger(-1));
				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					if (apdat_.itemData_[i].type_ == 1 && apdat_.itemData_[i].haveNum_ > 0)
					{
						ary1.AddElement(new JInteger(apdat_.itemData_[i].id_));
					}
				}
			}
			else if (type_ == TYPE_TENANT_BUILDINFO || type_ == TYPE_TENANT_BUILDINFO_RENEWAL)
			{
				// rows {cur, min, max, bonus, base, outMin, outMax}: the points of each row give the tenant's value between its table value and twice that
				if (tenantData_ == null)
				{
					// A new build with no tenant uses tenantBuildId, while a renewal uses the
					// tenant's own data.
					tenantData_ = tenant_ == null ? apdat_.tenantData_[TenantData.tenantBuildId] : tenant_.GetTenantData();
				}
				ary1 = new Vector();
				for (int i = 0; i < BUILDINFO_PARAM.Length; i++)
				{
					int p = BUILDINFO_PARAM[i];
					int value = p < tenantData_.param_.Length ? tenantData_.param_[p] : 0;
					int cur = tenant_ == null ? 0 : tenant_.buildPoint_[i];
					// Each row is {cur, min, max, bonus, base, outMin, outMax}. cur and min both
					// start at the points already spent (0 for a new build), so GetBuildInfoEva
					// charges only the points added here. Draw maps cur from 0..max onto the range
					// from the table value to twice that value: a value of 30 with 5 of 10 points
					// shows 45. A param index past the end of param_ gives 0.
					ary1.AddElement(new int[] { cur, cur, BUILDPOINT_MAX, 0, tenant_ == null ? value : tenant_.tenantParam_[p], value, value * 2 });
				}
			}
			else if (type_ == TYPE_INFO_TENANTBONUS)
			{
				// {bonus type, value} of the bonuses that the open tenants give (Update_calNeedData)
				ary1 = new Vector();
				// Index 0 is never listed, and only bonus types with a positive value become rows.
				for (int i = 1; i < udat_.tbNeedData_.Length; i++)
				{
					if (udat_.tbNeedData_[i] > 0)
					{
						ary1.AddElement(new int[] { i, udat_.tbNeedData_[i] });
					}
				}
			}
			else if (type_ == TYPE_BUSINESS_TRADE_COUNTRY_UP)
			{
				// the country's relations and hearts go up by what SetTradeResult gave: rows {idx, before, after, diff}
				CountryData country = apdat_.countryData_[udat_.tradeData_[2]];
				// tradeData_[2] is the country, and [3] and [4] are the gains in relations and
				// hearts. The country is updated here, when the screen is built, so each Init of
				// this type adds the gains once more.
				int[][] rows = new int[][] { new int[] { 0, country.country_, country.country_ + udat_.tradeData_[3], udat_.tradeData_[3] }, new int[] { 1, country.heart_, country.heart_ + udat_.tradeData_[4], udat_.tradeData_[4] } };
				country.country_ = rows[0][2];
				country.heart_ = rows[1][2];
				ary1 = new Vector();
				ary1.AddElement(rows);
			}
			else if (type_ == TYPE_BUSINESS_TRADE_PUP)
			{
				// the clerk's base parameters go up by the trade's result: rows {idx, before, after, diff}, added when the screen closes
				int[][] rows = new int[4][];
				for (int i = 0; i < rows.Length; i++)
				{
					// The rise is cut so the new value stays at or below BASEPARAM_MAX. A great
					// success gives 10, but a parameter 4 below the maximum only gets 4.
					int up = System.Math.Min(TRADE_PUP_VALUE[udat_.tradeData_[6]], ClerkData.BASEPARAM_MAX - clerkData_.GetBaseParam(i));
					rows[i] = new int[] { i, clerkData_.GetBaseParam(i), clerkData_.GetBaseParam(i) + up, up };
				}
				ary1 = new Vector();
				ary1.AddElement(rows);
			}
			else if (type_ == TYPE_SHOPPING_ITEMSELECT)
			{
				// selling (value1_ 1): the items that the player has; buying (0): the items that can be made
				ary1 = new Vector();
				for (int i = 0; i < apdat_.itemData_.Length; i++)
				{
					ItemData item = apdat_.itemData_[i];
					if (value1_ == 1 ? item.haveNum_ > 0 : item.state_ == 1 && item.type_ == 0)
					{
						ary1.AddElement(item);
					}
				}
				// Sets the title prompt for the mode, selling or buying.
				SetHelpMsgInit(value1_);
			}
			else if (type_ == TYPE_CUSTOMER_AP_COUNTRY || type_ == TYPE_CUSTOMER_AP_HEART)
			{
				// the customers who start coming: a known country's (enabled when the screen closes), or the next of the country whose hearts brought him (enabled now)
				ary1 = new Vector();
				foreach (CustomerData cd in apdat_.customerData_)
				{
					CountryData country = apdat_.countryData_[cd.fromCountry_];
					// The first customer passing the tests fixes countryData_ when it was null, so
					// every later match must come from that country. For TYPE_CUSTOMER_AP_HEART
					// the size test stops after one match; for TYPE_CUSTOMER_AP_COUNTRY the
					// country must be discovered. customerData_ ends as the last customer added.
					if (UserData.IsArrival(cd) && (countryData_ == null || countryData_ == country) && (type_ == TYPE_CUSTOMER_AP_HEART ? ary1.Size() == 0 : country.state_ == CountryData.DEF_COUNTRYDATA_STATE_DISCOVER))
					{
						countryData_ = country;
						customerData_ = cd;
						ary1.AddElement(cd);
					}
				}
				if (type_ == TYPE_CUSTOMER_AP_HEART)
				{
					// Only in the heart case is the customer enabled here.
					customerData_.ChangeState(CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE);
				}
				SetDispClerkList();
			}
			else if (type_ == TYPE_PYRAMID_CONTEST)
			{
				// Fills pyramidP_ before the contest is drawn.
				SetContestScore();
			}
			return true;
		}

		/// <summary>
		/// Paints the backdrop for the window kind first, then the text for type_ in black, and
		/// finally the menu rows so they sit on top.
		/// </summary>
		public override void Draw(Graphics g)
		{
			base.Draw(g);
			// the window paints over the forms under it: a menu its column, a talk or a dialog its box, a screen the whole view
			int dy = (int)(MENU_SCALE * 23);
			// The menu column starts 40 below y_ but is pulled up so its last row ends by 220.
			// With 7 rows and y_ 100, min(140, 220 − 161) gives 59.
			int top = menus_ == null ? 0 : System.Math.Min(y_ + 40, 220 - dy * menus_.Length);
			g.SetColor(SC_WINDOW_SELECT);
			if (IsMenu() && menus_ != null)
			{
				// The backdrop reaches 4 pixels above the first row and 4 below the last.
				g.FillRect(x_ + 8, top - 4, 120, dy * menus_.Length + 8);
			}
			else if (type_ == 0)
			{
				g.FillRect(16, 150, 208, 74);
			}
			else if (type_ == 1 || type_ == 13 || type_ == 15 || type_ == 18 || type_ == 22 || type_ == 23 || type_ == TYPE_TENANT_BUILD_START || type_ == TYPE_TENANT_BUILD_END || type_ == TYPE_INFORM_SPACE)
			{
				g.FillRect(16, 72, 208, 120);
			}
			else if (type_ < TYPE_PYRAMID_ASSOCIATION && type_ != TYPE_CAMERA_MOVE && type_ != TYPE_CAMERACURSOR_MOVE)
			{
				// The remaining types below TYPE_PYRAMID_ASSOCIATION, apart from the two camera
				// moves, get a backdrop covering the whole view; types from it upward get no
				// backdrop here.
				g.FillRect(0, 20, 240, 204);
			}
			g.SetColor(SC_WINDOW_BLACK);
			if (type_ == 0)
			{
				// A textIdx_ past the last page draws nothing rather than throwing.
				if (textIdx_ < textAry_.Length)
				{
					DrawText(g, textAry_[textIdx_], 24, 160);
				}
			}
			else if (type_ == 1 || type_ == 18 || type_ == 13 || type_ == 15)
			{
				int y = DrawText(g, text_, 24, 80);
				if (selectButtons_ != null)
				{
					for (int i = 0; i < selectButtons_.Length; i++)
					{
						// Buttons are centred on x 120 and spaced 80 apart: one button sits at
						// 120, two at 80 and 160, three at 40, 120 and 200.
						Draw_btmMsg(g, selectButtons_[i], 120 + (2 * i - selectButtons_.Length + 1) * 40, y + 16, i == select_, false, i);
					}
				}
			}
			else if (type_ == 22 || type_ == 23)
			{
				// Type 23 names the capstone at row value1_ of capStoneList_ (its kind is in [3]),
				// or 冠石 when value1_ is past the list; type 22 shows text_.
				int y = DrawText(g, type_ == 23 ? LT("<0>を取り外しますか?", value1_ < udat_.capStoneList_.Size() ? UserData.CAPSTONE_NAME[((int[])udat_.capStoneList_.ElementAt(value1_))[3]] : "冠石") : text_, 24, 80);
				Draw_btmMsg(g, "はい", 80, y + 16, select_ == 0, false, 0);
				Draw_btmMsg(g, "いいえ", 160, y + 16, select_ == 1, false, 1);
			}
			else if (type_ == 11)
			{
				for (int i = 0; i < CONFIG_NAMES.Length; i++)
				{
					// Each setting shows its current value from the system save, or 0 when the
					// save has no such index.
					Draw_btmMsg(g, CONFIG_NAMES[i] + " " + GetTouchValue(CONFIG_VALUES[i], 0), 24, 60 + 20 * i, i == select_, false, i);
				}
			}
			else if (type_ == 12)
			{
				if (page_ < apdat_.manualTexts_.Length)
				{
					textLay_.Draw(g, 24, 40);
				}
			}
			else if (type_ == 14)
			{
				if (textAry_ != null && page_ < textAry_.Length)
				{
					DrawText(g, textAry_[page_], 24, 40);
				}
			}
			else if (type_ == 20)
			{
				g.DrawString("新しいゲーム", 24, 40);
				Draw_btmMsg(g, "ピラミッド名 " + apdat_.frmTitle_.newGameName_, 24, 80, select_ == 0, false, 0);
				Draw_btmMsg(g, "称号 " + UserData.USER_NAME[udat_.userNameId_], 24, 100, select_ == 1, false, 1);
				Draw_btmMsg(g, "ゲーム開始", 24, 120, select_ == 2, false, 2);
			}
			else if (type_ == 21)
			{
				g.DrawString(LT("建設 <0>/<1>", page_ + 1, buildList_.Length), 24, 24);
				Vector list = buildList_[page_];
				// Rows go two per line with three lines in view. With scrollValue_ 1, rows 2 to 7
				// show, and odd rows go in the right column at x 128.
				for (int i = scrollValue_ * 2; i < list.Size() && i < (scrollValue_ + 3) * 2; i++)
				{
					int id = ((JInteger)list.ElementAt(i)).IntValue();
					// Ids 0 and up are tenants, shown with their cost. -1, -2 and -3 are the fixed
					// ground, moving-ground and add-item rows, and anything else, such as the -99
					// padding, shows as "-".
					string name = id >= 0 ? apdat_.tenantData_[id].name_ + " " + apdat_.tenantData_[id].buildCost_ : id == -1 ? "地面" : id == -2 ? "移動用地面 " + 100 : id == -3 ? "品物の追加" : "-";
					Draw_btmMsg(g, name, 16 + (i % 2) * 112, 48 + (i / 2 - scrollValue_) * 24, i == select_, false, i);
				}
				// Only a real tenant under the cursor gets the explanation panel; an out-of-range
				// select_ counts as padding.
				int chosen = select_ < list.Size() ? ((JInteger)list.ElementAt(select_)).IntValue() : -99;
				if (chosen >= 0)
				{
					SubForm2.Draw_tenantExplain(g, 128, apdat_.tenantData_[chosen]);
				}
			}
			else if (type_ == TYPE_TENANT_BUILDINFO || type_ == TYPE_TENANT_BUILDINFO_RENEWAL)
			{
				g.DrawString(tenantData_.name_ + (type_ == TYPE_TENANT_BUILDINFO ? " 建設" : " 改装"), 24, 24);
				for (int i = 0; i < ary1.Size(); i++)
				{
					int[] row = (int[])ary1.ElementAt(i);
					// The bracket shows the tenant's value for the current points, mapped from
					// 0..max onto the row's outMin..outMax.
					Draw_btmMsg(g, LT("<0> <1>/<2> (<3>)", BUILDINFO_NAME[i], row[0], row[2], GameUtil.RateConvert(row[0], 0, row[2], row[5], row[6], true)), 24, 48 + 20 * i, i == select_, false, i);
				}
				// A new build shows its money cost and a renewal its hearts; both show the stones.
				if (type_ == TYPE_TENANT_BUILDINFO)
				{
					g.DrawString(LT("費用 <0>", AppData.CommaSeparate(GetBuildInfoEva(0, false, false))), 24, 120);
				}
				else
				{
					g.DrawString(LT("ﾊｰﾄ <0>", GetBuildInfoEva(1, false, true)), 24, 120);
				}
				g.DrawString(LT("石 <0>個", GetBuildInfoEva(2, false, false)), 24, 140);
			}
			else if (type_ == TYPE_TENANT_INFO || type_ == TYPE_TENANT_INFO_CLERKROOM)
			{
				g.DrawString(tenantData_.name_, 24, 24);
				// While confirming, no tenant_ exists yet, so the table data is shown; otherwise
				// the live tenant's values are shown.
				if (isTenantConfirm_)
				{
					DrawText(g, LT("建設費 <0>\n大きさ <1>×<2>\n建設時間 <3>", tenantData_.buildCost_, tenantData_.sizeW_, tenantData_.sizeH_, tenantData_.buildTime_), 24, 48);
				}
				else
				{
					ClerkData clerk = tenant_.GetUserClerk();
					DrawText(g, LT("<0>\n値段 <1>  集客 <2>  追加購入 <3>\n売上 <4>", "営業中",
						tenant_.tenantParam_[0], tenant_.tenantParam_[4], tenant_.tenantParam_[2], AppData.CommaSeparate(tenant_.sumMoney_)), 24, 48);
					g.DrawString(type_ == TYPE_TENANT_INFO_CLERKROOM ? "ｽﾀｯﾌ " + (clerk == null ? "なし" : clerk.name_) : "装備 " + (tenant_.equipItemId_ < 0 ? "なし" : apdat_.itemData_[tenant_.equipItemId_].name_), 24, 112);
				}
			}
			else if (type_ == TYPE_TENANT_CHANGE_CLERK || type_ == TYPE_TENANT_SELECT_EQUIPITEM)
			{
				g.DrawString(type_ == TYPE_TENANT_CHANGE_CLERK ? "ｽﾀｯﾌ選択" : "装備選択", 24, 24);
				for (int i = scrollValue_; i < ary1.Size() && i < scrollValue_ + 5; i++)
				{
					object o = ary1.ElementAt(i);
					string name = o is ClerkData ? ((ClerkData)o).name_ : ((JInteger)o).IntValue() == -1 ? "外す" : apdat_.itemData_[((JInteger)o).IntValue()].name_ + " " + apdat_.itemData_[((JInteger)o).IntValue()].haveNum_;
					Draw_btmMsg(g, name, 24, 48 + 20 * (i - scrollValue_), i == select_, false, i);
				}
			}
			else if (type_ == TYPE_TENANT_BUILD_START)
			{
				// value2_: the stones the build needs (none for a stair, built by time alone)
				DrawText(g, value2_ > 0 ? "建設を開始しました\nｽﾀｯﾌが石を運んで建てます" : "建設を開始しました", 24, 80);
			}
			else if (type_ == TYPE_TENANT_BUILD_END)
			{
				DrawText(g, page_ == 0 ? LT("<0>が完成しました!", (tenant_ == null ? tenantData_ : tenant_.GetTenantData()).name_) : LT("ﾋﾟﾗﾐｯﾄﾞの魅力 <0>", udat_.pyramidCharm_), 24, 80);
			}
			else if (type_ == 10)
			{
				g.DrawString(LT("［絵 <0>］", eventIds_[page_]), 120, 80, 2);
			}
			else if (type_ == 16)
			{
				DrawText(g, LT("ｴﾝﾃﾞｨﾝｸﾞ\n<0>の<1>年\nｸﾘｱﾎﾟｲﾝﾄ <2>\nﾊｲｽｺｱ <3>", apdat_.save_.strs[0], apdat_.save_.ints[1], AppData.CommaSeparate(udat_.clearPoint_), AppData.CommaSeparate(clearPoint_highScore)), 24, 48);
			}
			else if (type_ == 24)
			{
				CustomerData cd = customerData_;
				DrawText(g, LT("<0>\nﾊｰﾄ <1>/<2>\n満足度 <3>\n<4>から", cd.name_, cd.heart_, CustomerData.HEART_MAX, cd.satisfactPoint_, apdat_.countryData_[cd.fromCountry_].name_), 24, 24);
				textLay_.Draw(g, 24, 120);
			}
			else if ((type_ == 25 || type_ == 26) && clerkData_ != null)
			{
				ClerkData cd = clerkData_;
				Tenant room = cd.GetClerkRoom();
				g.DrawString(LT("<0> (<1>)", cd.name_, ClerkData.POLICY_NAME[cd.policy_]), 24, 24);
				for (int i = 0; i < 4; i++)
				{
					// Page 0 lists base parameters, and any other page lists skill levels.
					g.DrawString(page_ == 0 ? LT("<0> <1>", ClerkData.BP_NAME[i], cd.GetBaseParam(i)) : LT("<0> Lv<1>", ClerkData.SKILL_NAME[i], cd.GetSkillLv(i, cd.skill_[i])), 24, 48 + 20 * i);
				}
				g.DrawString(LT("部屋 <0>  製作 <1>", room == null ? "なし" : room.GetTenantData().name_, cd.craft_[0] < 0 ? "なし" : apdat_.itemData_[cd.craft_[0]].name_), 24, 136);
			}
			else if (type_ == 27)
			{
				// Page 2 lists the policies from ary2 with their clerk counts from ary3, in six
				// rows and with no cursor. The other pages list ary1's clerks with their policy
				// (page 0) or their level in skill 0.
				Vector list = page_ == 2 ? ary2 : ary1;
				string[] rows = new string[list.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					int id = ((JInteger)list.ElementAt(i)).IntValue();
					rows[i] = page_ == 2 ? LT("<0> <1>人", ClerkData.POLICY_NAME[id], ((Vector)ary3.ElementAt(i)).Size())
						: id == -1 ? "全員の方針" : LT("<0> <1>", apdat_.clerkData_[id].name_, page_ == 0 ? ClerkData.POLICY_NAME[apdat_.clerkData_[id].policy_] : "Lv" + apdat_.clerkData_[id].GetSkillLv(0, apdat_.clerkData_[id].skill_[0]));
				}
				DrawRows(g, "スタッフ", rows, page_ == 2 ? -1 : select_, scrollValue_, page_ == 2 ? 6 : 5);
			}
			else if (type_ == 28 || type_ == 29)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					int ip = ((JInteger)ary1.ElementAt(i)).IntValue();
					// Type 28 is a choice with a cursor, while type 29 only shows counts, so it
					// gets select -1.
					rows[i] = ip == -1 ? "全員得意" : type_ == 28 ? ClerkData.POLICYALL_NAME[ip] : LT("<0> <1>人", ClerkData.POLICY_NAME[ip], ((Vector)ary3.ElementAt(i)).Size());
				}
				DrawRows(g, type_ == 28 ? "全員の方針" : "方針ごとの人数", rows, type_ == 28 ? select_ : -1, scrollValue_, 5);
			}
			else if (type_ == TYPE_STAMP_REQUEST)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					Request request = (Request)ary1.ElementAt(i);
					// ★ marks an achieved request, and "new " marks one with the new flag.
					rows[i] = (request.isAchive_ ? "★" : BitUtil.Check(request.flag_, Request.FLAG_NEW) ? "new " : string.Empty) + request.GetAchiveTermName();
				}
				DrawRows(g, "依頼", rows, select_, scrollValue_, 5);
			}
			else if (type_ == 43)
			{
				Request request = (Request)ary1.ElementAt(page_);
				int[] reward = request.reward1_;
				// pubData_ counts months from zero, so 14 shows year 2, month 3. No deadline is
				// shown for achieved requests or when pubData_ is -1.
				DrawText(g, LT("<0>\n<1>\n<2>\nｽﾀﾝﾌﾟ <3>個  報酬 <4>\n<5>", request.GetRequestName(), request.GetAchiveTermName(), request.GetRequestExplain(), request.stampNum_,
					reward[0] == Request.DEF_REWARD_TYPE_MONEY ? AppData.CommaSeparate(reward[1]) + "币" : reward[0] == Request.DEF_REWARD_TYPE_HEART ? "ﾊｰﾄ" + reward[1] : apdat_.itemData_[reward[2]].name_,
					request.isAchive_ ? "達成!" : request.pubData_ == -1 ? string.Empty : LT("期限 <0>年<1>月", request.pubData_ / 12 + 1, request.pubData_ % 12 + 1)), 24, 24);
			}
			else if (type_ == TYPE_STAMP_ACHIVE)
			{
				DrawText(g, LT("依頼達成!\n<0>", request_.GetRequestName()), 24, 80);
			}
			else if (type_ == 35 || type_ == 36 || type_ == 37 || type_ == 40)
			{
				// Type 40 reads the snapshot taken in Init2, while the other stamp pages read the
				// live user data.
				int stamps = type_ == 40 ? ary1.Size() : udat_.stamp_list_.Size();
				int card = type_ == 40 ? value2_ : udat_.stamp_endCardNum_;
				g.DrawString(LT("スタンプカード <0>枚目  <1>/<2>", card + 1, stamps, STAMP_CARD_NUM), 24, 24);
				string line = string.Empty;
				// Thirty marks are drawn ten to a line, with each line flushed at every tenth
				// mark, at y 48, 64 and 80.
				for (int i = 0; i < STAMP_CARD_NUM; i++)
				{
					line += i < stamps ? "●" : "○";
					if (i % 10 == 9)
					{
						g.DrawString(line, 24, 48 + 16 * (i / 10));
						line = string.Empty;
					}
				}
				for (int i = 0, y = 104; prizeList_ != null && i < prizeList_.Size() && y < 200; i++)
				{
					int[] p = (int[])((object[])prizeList_.ElementAt(i))[1];
					// Prize stamp numbers count over all cards, so only the prizes on the shown
					// card are listed, by their place on it. On card 1 (the second card), stamp 40
					// shows as 10.
					if (p[1] > card * STAMP_CARD_NUM && p[1] <= (card + 1) * STAMP_CARD_NUM)
					{
						g.DrawString(LT("<0>個目 <1>", p[1] - card * STAMP_CARD_NUM, apdat_.stampPrizeData_[p[0]].name_), 24, y);
						y += 16;
					}
				}
			}
			else if (type_ == 41)
			{
				int[] p = (int[])stampPrizeData_[1];
				DrawText(g, LT("景品 <0>を手に入れた!", apdat_.stampPrizeData_[p[0]].name_), 24, 80);
			}
			else if (type_ == TYPE_STAMP_PRIZELIST || type_ == 38)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					object o = ary1.ElementAt(i);
					// Type 38's rows are int[] pairs, and the prize list's rows are object[]
					// {prize, int[]}; both are named by their numbers.
					rows[i] = o is int[] ? LT("種類 <0> <1>", ((int[])o)[0], ((int[])o)[1]) : LT("<0>個目 <1>", ((int[])((object[])o)[1])[1], apdat_.stampPrizeData_[((int[])((object[])o)[1])[0]].name_);
				}
				DrawRows(g, "スタンプ景品", rows, select_, scrollValue_, 5);
			}
			else if (type_ >= TYPE_GET_OBJ && type_ <= TYPE_GET_VEHICLE)
			{
				// This covers TYPE_GET_OBJ through TYPE_GET_VEHICLE, 83 to 87.
				DrawText(g, LT("<0>を手に入れた!", type_ == TYPE_GET_VEHICLE ? VehicleManager.VEHICLE_NAME[value1_] : GetObjName()), 24, 80);
			}
			else if (type_ == TYPE_EVENT_CLERK_APPEAR || type_ == TYPE_FULLMOON)
			{
				DrawText(g, type_ == TYPE_FULLMOON ? LT("<0>の夜\n<1>", FULLMOON_MODE_NAME[value1_], page_ == 0 ? string.Empty : LT("ﾋﾟﾗﾐｯﾄﾞの魅力 <0>", udat_.pyramidCharm_))
					: LT("満月の夜に\n<0>がやってきた!", clerkData_.name_), 24, 80);
			}
			else if (type_ == TYPE_INFORM_SPACE)
			{
				DrawText(g, "新しいスペースができました!", 24, 80);
			}
			else if (type_ == TYPE_BUSINESS_PROJECT)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					BusinessData bd = (BusinessData)ary1.ElementAt(i);
					rows[i] = bd.GetName() + (bd.haveMode_ == BusinessData.DEF_BUSINESSDATA_TYPE_NUM ? " ×" + bd.haveNum_ : string.Empty) + (bd.cost_ > 0 ? " ﾊｰﾄ" + bd.cost_ : string.Empty);
				}
				DrawRows(g, "ビジネス", rows, select_, scrollValue_, 5);
			}
			else if (type_ == TYPE_BUSINESS_TOUR)
			{
				DrawText(g, value1_ == 0 || businessData_ == null ? LT("<0>のﾂｱｰがやってきました!", customerData_.name_) : LT("<0>が帰ります\n売上 <1>", businessData_.GetName(), AppData.CommaSeparate(businessData_.sumIncome_)), 24, 48);
			}
			else if (type_ == TYPE_BUSINESS_TRADE_ITEM || type_ == TYPE_BUSINESS_TRADE_ITEMADD)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					object o = ary1.ElementAt(i);
					// The -1 row at the end of the trade list has no item and is drawn as 品物を追加.
					ItemData item = o is ItemData ? (ItemData)o : ((JInteger)o).IntValue() < 0 ? null : apdat_.itemData_[((JInteger)o).IntValue()];
					rows[i] = item == null ? "品物を追加" : LT("<0> <1>", item.name_, AppData.CommaSeparate(item.price_));
				}
				DrawRows(g, type_ == TYPE_BUSINESS_TRADE_ITEM ? LT("送る品物 <0>/<1>", udat_.tradeItemData_.Size(), countryData_ == null ? 0 : countryData_.GetCargMax()) : "品物を選ぶ", rows, select_, scrollValue_, 5);
			}
			else if (type_ == TYPE_BUSINESS_TRADE_START && countryData_ != null)
			{
				// tradeData_[5] indexes the trade clerk.
				ClerkData clerk = apdat_.clerkData_[udat_.tradeData_[5]];
				g.DrawString(LT("<0>へ 費用 <1>", countryData_.name_, AppData.CommaSeparate(countryData_.tradeCost_)), 24, 24);
				if (page_ == 0)
				{
					string[] rows = new string[] { "スタッフ " + clerk.name_, LT("品物 <0>個", udat_.tradeItemData_.Size()), "出発" };
					for (int i = 0; i < rows.Length; i++)
					{
						Draw_btmMsg(g, rows[i], 24, 48 + 20 * i, i == select_, false, i);
					}
				}
				else
				{
					g.DrawString(LT("<0>が出発しました!", clerk.name_), 24, 48);
				}
			}
			else if (type_ == TYPE_BUSINESS_TRADE_RETURN)
			{
				// tradeData_[6] indexes the trade's result message.
				DrawText(g, page_ == 0 ? LT("<0>から帰ってきました", apdat_.countryData_[udat_.tradeData_[2]].name_) : "貿易 " + UserData.TRADE_RET_MSG[udat_.tradeData_[6]], 24, 48);
			}
			else if (type_ == TYPE_BUSINESS_TRADE_RESULT)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					int[] reward = (int[])ary1.ElementAt(i);
					rows[i] = reward[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_GRAM ? AppData.CommaSeparate(reward[2]) + "币"
						: reward[0] == TradeResultData.DEF_TRADERESULTDATA_TYPE_ITEM ? apdat_.itemData_[reward[2]].name_ : apdat_.businessData_[reward[2]].GetName();
				}
				DrawRows(g, "貿易の成果", rows, -1, scrollValue_, 5);
			}
			else if (type_ == TYPE_BUSINESS_TRADE_COUNTRY_UP || type_ == TYPE_BUSINESS_TRADE_PUP)
			{
				int[][] rows = (int[][])ary1.ElementAt(0);
				// Rows are {index, before, after, diff}, as built in Init2.
				g.DrawString(type_ == TYPE_BUSINESS_TRADE_PUP ? clerkData_.name_ : apdat_.countryData_[udat_.tradeData_[2]].name_, 24, 24);
				for (int i = 0; i < rows.Length; i++)
				{
					string name = type_ == TYPE_BUSINESS_TRADE_PUP ? ClerkData.BP_NAME[i] : i == 0 ? "国交" : "ﾊｰﾄ";
					g.DrawString(LT("<0> <1>→<2> (+<3>)", name, rows[i][1], rows[i][2], rows[i][3]), 24, 48 + 20 * i);
				}
			}
			else if (type_ == TYPE_BUSINESS_TRADE_SP_PRESENT)
			{
				DrawText(g, LT("<0>からの贈り物\n<1>", customerData_ == null ? string.Empty : customerData_.name_, itemData_ != null ? itemData_.name_ : businessData_ != null ? businessData_.GetName() : string.Empty), 24, 48);
			}
			else if (type_ == TYPE_AS_EVENT_INFO || type_ == TYPE_AS_EVENT_ANIME)
			{
				DrawText(g, type_ == TYPE_AS_EVENT_ANIME ? LT("<0>を行いました!", businessData_.GetName()) : LT("<0>\nﾊｰﾄ <1>", businessData_.GetName(), businessData_.cost_), 24, 48);
				if (type_ == TYPE_AS_EVENT_INFO)
				{
					Draw_btmMsg(g, "はい", 80, 100, select_ == 0, false, 0);
					Draw_btmMsg(g, "いいえ", 160, 100, select_ == 1, false, 1);
				}
			}
			else if (type_ == TYPE_SHOPPING_ITEMSELECT)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					rows[i] = LT("<0> ×<1> <2>", item.name_, item.haveNum_, AppData.CommaSeparate(item.price_));
				}
				DrawRows(g, helpMsg_, rows, select_, scrollValue_, 5);
			}
			else if (type_ == 30 || type_ == 32 || type_ == TYPE_INFO_CLERK || type_ == TYPE_AS_EVENT_AFTER || type_ == TYPE_BUSINESS_TRADE_CLERK)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					ClerkData cd = (ClerkData)ary1.ElementAt(i);
					// page_ cycles the shown base parameter every four pages.
					int p = page_ % 4;
					rows[i] = LT("<0> <1>", cd.name_, type_ == 32 ? "調子 " + cd.condition_value_ : ClerkData.BP_NAME[p] + " " + cd.GetBaseParam(p));
				}
				DrawRows(g, type_ == 32 ? "訓練するスタッフ" : "スタッフ", rows, select_, scrollValue_, 5);
			}
			else if (type_ == 31)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					rows[i] = page_ == 0 ? LT("<0> 知識<1>", item.name_, ItemData.NEED_KNOWLEDGE[item.needLv_]) : LT("<0> <1>人", item.name_, ((Vector)ary2.ElementAt(i)).Size());
				}
				DrawRows(g, LT("<0>の製作", clerkData_.name_), rows, select_, scrollValue_, 5);
			}
			else if (type_ == 33)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					int skill = ((JInteger)ary1.ElementAt(i)).IntValue();
					rows[i] = LT("<0> Lv<1>", ClerkData.SKILL_NAME[skill], clerkData_.GetSkillLv(skill, clerkData_.skill_[skill]));
				}
				DrawRows(g, LT("<0>の訓練 ﾊｰﾄ20", clerkData_.name_), rows, select_, scrollValue_, 5);
			}
			else if (type_ == 34)
			{
				int[][] skill = (int[][])ary1.ElementAt(0);
				int[][] bp = (int[][])ary2.ElementAt(0);
				// The first bubble group shows on page 0 and the second afterwards; the
				// base-parameter rows show only on page 2.
				g.DrawString(COACH_FUKIDASHI[page_ == 0 ? 0 : 1][coachFukidashi_[page_ == 0 ? 0 : 1]], 24, 24);
				g.DrawString(LT("<0> <1>→<2> (+<3>)", ClerkData.SKILL_NAME[value1_], skill[0][1], skill[0][2], skill[0][3]), 24, 48);
				for (int i = 0; page_ == 2 && i < bp.Length; i++)
				{
					g.DrawString(LT("<0> <1>→<2> (+<3>)", ClerkData.BP_NAME[i], bp[i][1], bp[i][2], bp[i][3]), 24, 72 + 20 * i);
				}
			}
			else if (type_ == TYPE_SPFLOOR_DICTIONARY)
			{
				BaseData spot = (BaseData)ary1.ElementAt(page_);
				// Undiscovered spots (state_ 0) keep their name hidden.
				DrawText(g, LT("特殊ﾌﾛｱ図鑑 <0>/<1>\n<2>", page_ + 1, ary1.Size(), spot.state_ == 0 ? "？？？" : spot.name_), 24, 24);
			}
			else if (type_ == TYPE_INFO_PYRAMID)
			{
				// the floors: up to the top row of the map that has the pyramid's body
				int floors = 0;
				for (int y = 0; y < apdat_.mapchip_.Length; y++)
				{
					for (int x = 0; x < apdat_.mapchip_[y].Length; x++)
					{
						// floors ends as one more than the highest row index holding pyramid body,
						// or 0 when there is none.
						floors = Tenant.IsPyramidBody(apdat_.mapchip_[y][x]) ? y + 1 : floors;
					}
				}
				DrawText(g, LT("<0> <1>\nﾗﾝｸ <2>\n魅力 <3>  ﾊﾟﾜｰ <4>\n<5>階  ﾃﾅﾝﾄ <6>", apdat_.save_.strs[0], udat_.GetUserName(), UserData.PRANK_NAME[udat_.pyramidRank_],
					udat_.pyramidCharm_, udat_.pyramidPPower_, floors, udat_.tenantList_.Size()), 24, 24);
				string[] rows = new string[] { "スタンプカード", "アイテム", "全体マップ" };
				for (int i = 0; i < rows.Length; i++)
				{
					Draw_btmMsg(g, rows[i], 24, 112 + 20 * i, i == select_, false, i);
				}
			}
			else if (type_ == TYPE_INFO_INCOME)
			{
				g.DrawString(LT("収入 <0>/2", page_ + 1), 24, 24);
				for (int i = 0; i < 6; i++)
				{
					// There are two pages of six months: page 1 shows months 7 to 12 from
					// incomeMonth_ indexes 6 to 11.
					g.DrawString(LT("<0>月 <1>", page_ * 6 + i + 1, AppData.CommaSeparate(udat_.incomeMonth_[page_ * 6 + i])), 24, 48 + 20 * i);
				}
			}
			else if (type_ == TYPE_BUSINESS_COUNTRYSELECT3 || type_ == TYPE_INFO_COUNTRY)
			{
				CountryData country = (CountryData)((object[])ary1.ElementAt(page_))[0];
				// An undiscovered country shows ？？？ for its name, but its numbers are still drawn.
				DrawText(g, LT("<0> <1>/<2>\n国交 <3>  ﾊｰﾄ <4>\n移動 <5>か月  費用 <6>", country.state_ == CountryData.DEF_COUNTRYDATA_STATE_DISCOVER ? country.name_ : "？？？",
					page_ + 1, ary1.Size(), country.country_, country.heart_, country.moveTime_, country.tradeCost_), 24, 24);
			}
			else if (type_ == TYPE_INFO_CUSTOMER_GROUP || type_ == TYPE_INFO_CUSTOMER || type_ == TYPE_BUSINESS_TRADE_CUSTOMERSELECT)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					CustomerData cd = (CustomerData)ary1.ElementAt(i);
					// Customers not yet enabled show as ？？？.
					rows[i] = cd.state_ == CustomerData.DEF_CUSTOMERDATA_STATE_ENABLE ? LT("<0> ﾊｰﾄ<1>", cd.name_, cd.heart_) : "？？？";
				}
				DrawRows(g, type_ != TYPE_INFO_CUSTOMER_GROUP ? "お客さん" : countryData_.name_ + "のお客さん", rows, select_, scrollValue_, type_ == TYPE_INFO_CUSTOMER ? 4 : 5);
			}
			else if (type_ == TYPE_INFO_ITEM)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					ItemData item = (ItemData)ary1.ElementAt(i);
					rows[i] = LT("<0> <1>個", item.name_, item.haveNum_);
				}
				DrawRows(g, "アイテム", rows, select_, scrollValue_, 5);
			}
			else if (type_ == 80)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					Tenant t = (Tenant)ary1.ElementAt(i);
					// The order matches TENANTLIST_COLUMN, and the floor is shown one-based.
					int[] values = { t.tenantParam_[0], t.tenantParam_[4], t.tenantParam_[2], t.sumMoney_, t.baseAddress_[1] + 1 };
					rows[i] = LT("<0> <1>", t.GetTenantData().name_, values[page_]);
				}
				DrawRows(g, LT("テナント一覧 <0>", TENANTLIST_COLUMN[page_]), rows, select_, scrollValue_, 5);
			}
			else if (type_ == TYPE_INFO_TENANTBONUS)
			{
				string[] rows = new string[ary1.Size()];
				for (int i = 0; i < rows.Length; i++)
				{
					int[] bonus = (int[])ary1.ElementAt(i);
					// The bonus message is its two text parts joined, then filled in with the
					// value.
					rows[i] = LT(TenantData.TB_MSG_NONCOLOR[bonus[0]][0] + TenantData.TB_MSG_NONCOLOR[bonus[0]][1], bonus[1]);
				}
				DrawRows(g, rows.Length == 0 ? "ボーナスはありません" : "テナントボーナス", rows, select_, scrollValue_, 5);
			}
			else if (type_ == TYPE_INFO_ALLMAP || type_ == TYPE_PYRAMID_CONTEST)
			{
				DrawCommonAllMap(g, type_);
			}
			else if (type_ >= TYPE_PYRAMID_ASSOCIATION)
			{
				// Types from TYPE_PYRAMID_ASSOCIATION up that no earlier branch took, such as
				// TYPE_CAPSTONE_LIST, are drawn by _draw3.
				_draw3(g);
			}
			if (IsMenu() && menus_ != null)
			{
				for (int i = 0; i < menus_.Length; i++)
				{
					// The menu rows are drawn last so they sit on the backdrop painted first.
					Draw_btmMsg(g, MENU_NAME[menus_[i][0]], x_ + 16, top + dy * i, i == select_, false, i);
				}
			}
		}

		// what a get-object screen gives (getObjType_: ITEMGETTYPE_NAME), by its value
		private string GetObjName()
		{
			// The cases follow ITEMGETTYPE_NAME, and any other type is read as a business.
			int v = getObjValue_;
			switch (getObjType_)
			{
				case 0: return AppData.CommaSeparate(v) + "币";
				case 1: return "ﾊｰﾄ" + v;
				case 2: return apdat_.tenantData_[v].name_;
				case 3: return UserData.CAPSTONE_NAME[v];
				case 4: return apdat_.clerkData_[v].name_;
				case 5: return apdat_.customerData_[v].name_;
				case 6: return VehicleManager.VEHICLE_NAME[v];
				case 7: return apdat_.itemData_[v].name_;
				default: return apdat_.businessData_[v].GetName();
			}
		}

		// a screen of rows: the title, view rows from scroll, the selected one marked
		private static void DrawRows(Graphics g, string title, string[] rows, int select, int scroll, int view)
		{
			g.DrawString(title, 24, 24);
			// Shows at most view rows, starting at scroll. Row i is marked when it equals select,
			// so a select of -1 marks none.
			for (int i = scroll; i < rows.Length && i < scroll + view; i++)
			{
				Draw_btmMsg(g, rows[i], 24, 48 + 20 * (i - scroll), i == select, false, i);
			}
		}

		/// <summary>
		/// Draws the text split at newlines and "&lt;br&gt;", 16 pixels per line, and returns the y
		/// below the last line. Three lines from 80 return 128, and callers place buttons at that y
		/// + 16. Null text draws nothing and returns y unchanged.
		/// </summary>
		private static int DrawText(Graphics g, string text, int x, int y)
		{
			if (text == null)
			{
				return y;
			}
			string[] lines = text.Replace("<br>", "\n").Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				g.DrawString(lines[i], x, y);
				y += 16;
			}
			return y;
		}

		/// <summary>
		/// Makes a type-1 form with one OK button and select_ 0.
		/// </summary>
		public static SubForm MakeDialog(string text)
		{
			SubForm form = new SubForm(1);
			form.text_ = text;
			form.selectButtons_ = new string[] { "OK" };
			return form;
		}

		/// <summary>
		/// Works like the static form, but with its own buttons and a starting selection.
		/// </summary>
		public SubForm MakeDialog(string text, string[] buttons = null, int select = 0)
		{
			SubForm form = MakeDialog(text);
			if (buttons != null)
			{
				form.selectButtons_ = buttons;
			}
			form.select_ = select;
			return form;
		}

		/// <summary>
		/// Adds the error title line in front of the text.
		/// </summary>
		public static SubForm MakeNoMymenu(string text)
		{
			return MakeDialog("ｴﾗｰ\n" + text);
		}

		public static SubForm MakeNews(int id)
		{
			return MakeNews(id, null);
		}

		/// <summary>
		/// The title and the text, with arg replaced into it, make the only page of a type-14 form,
		/// so pagesNum_ is 1.
		/// </summary>
		public static SubForm MakeNews(int id, string arg)
		{
			AppData ad = AppData.GetInstance();
			string text = ad.newsTexts_[id];
			if (arg != null)
			{
				text = StringUtil.Replace(text, arg);
			}
			SubForm form = new SubForm(14);
			form.textAry_ = new string[] { ad.newsTitles_[id] + "\n" + text };
			form.pagesNum_ = form.textAry_.Length;
			return form;
		}

		/// <summary>
		/// Each tab in the text starts a new talk page. arg is replaced in before the split and
		/// kept in talkArg_.
		/// </summary>
		public SubForm MakeTalkForm(int nextIndex, string text, string arg)
		{
			SubForm form = new SubForm(0);
			form.nextIndex_ = nextIndex;
			if (arg != null && arg.Length > 0)
			{
				form.talkArg_ = arg;
				text = StringUtil.Replace(text, arg);
			}
			form.textAry_ = StringUtil.Split(text, "\t");
			return form;
		}

		public bool Push(string text)
		{
			return Push(MakeDialog(text));
		}

		/// <summary>
		/// Types 2 to 9 and 19 are menus; _init and Draw both test this.
		/// </summary>
		public bool IsMenu()
		{
			return (type_ >= 2 && type_ <= 9) || type_ == 19;
		}

		/// <summary>
		/// A null or empty text leaves the title alone, without a trailing newline.
		/// </summary>
		public void InitDialog(string title, string text)
		{
			text_ = (text == null || text.Length == 0) ? title : title + "\n" + text;
		}

		public int[] FrameMenu()
		{
			if (menus_ != null && menus_.Length > 0)
			{
				int n = menus_.Length;
				// One key code moves select_ back and wraps: with 5 rows, 0 goes to 4. The other
				// moves it forward, so 4 goes to 0.
				if (canvas_.CheckKeyRepeat(131072))
				{
					select_ = (select_ - 1 + n) % n;
				}
				if (canvas_.CheckKeyRepeat(524288))
				{
					select_ = (select_ + 1) % n;
				}
				// Returns the chosen menus_ row on the same pulse key that Update_clearPoint uses,
				// or, with DEBUG_CMD, while key state 64 is held.
				if (canvas_.CheckKeyPulse(1048576) || (Config.DEBUG_CMD && canvas_.CheckKeyState(64)))
				{
					return menus_[select_];
				}
			}
			// Menus with no rows can still be left this way, and the method returns null whenever
			// nothing was chosen.
			if (apdat_.IsPushSoftLabel(3))
			{
				// left with 戻る: no choice (a choice refused in its dialog does not run)
				result_ = -1;
				Pop();
			}
			return null;
		}

		/// <summary>
		/// Lists the enabled businesses, and select_ falls back to 0 when it no longer names a row.
		/// </summary>
		public void RefreshBusinessList()
		{
			ary1 = new Vector();
			for (int i = 0; i < apdat_.businessData_.Length; i++)
			{
				BusinessData bd = apdat_.businessData_[i];
				if (bd.state_ == BusinessData.DEF_BUSINESSDATA_STATE_ENABLE)
				{
					ary1.AddElement(bd);
				}
			}
			if (select_ >= ary1.Size())
			{
				select_ = 0;
			}
		}

		// the prizes of this card and the next: {the prize, {id, the stamp (counted over all cards) that gives it, type, type, data id, number}}
		public void CreateStampPrizeListAry()
		{
			prizeList_ = new Vector();
			for (int card = udat_.stamp_endCardNum_; card <= udat_.stamp_endCardNum_ + 1; card++)
			{
				foreach (StampPrizeData prize in apdat_.stampPrizeData_)
				{
					// A prize's stamp number is card × STAMP_CARD_NUM + cost, so a cost of 10
					// gives 10 on card 0 and 40 on card 1. Every prize is listed once for each of
					// the two cards.
					prizeList_.AddElement(new object[] { prize, new int[] { prize.id_, card * STAMP_CARD_NUM + prize.cost_, prize.type_, prize.type_, prize.dataId_, prize.num_ } });
				}
			}
		}

		/// <summary>
		/// Modes 1 and 2 pick the UFO timelines, and any other mode picks the plain full moon.
		/// </summary>
		public int[] GetFullMoonAnimeAry(int mode)
		{
			if (mode == 1)
			{
				return FULLMOON_ANIME_UFO;
			}
			if (mode == 2)
			{
				return FULLMOON_ANIME_UFO_FALL;
			}
			return FULLMOON_ANIME;
		}

		// training (34, page 1): the skill rises from its old to its new value over COACH_ANIME_SKILLUP; a level passed between the frames shows
		public void ChCoachSkillLvUp(int fromFrame, int toFrame)
		{
			int[][] skill = (int[][])ary1.ElementAt(0);
			int from = GameUtil.RateConvert(fromFrame, COACH_ANIME_SKILLUP[0], COACH_ANIME_SKILLUP[1], skill[0][1], skill[0][2], true);
			int to = GameUtil.RateConvert(toFrame, COACH_ANIME_SKILLUP[0], COACH_ANIME_SKILLUP[1], skill[0][1], skill[0][2], true);
			// from and to are the skill's values at two frames, mapped over COACH_ANIME_SKILLUP. A
			// level crossed between them starts an effect showing the new level and plays the
			// jingle, once for each crossing between the frames passed in.
			if (clerkData_.GetSkillLv(value1_, to) > clerkData_.GetSkillLv(value1_, from))
			{
				AddEffectAnime(0, 120, 60, clerkData_.GetSkillLv(value1_, to), 0);
				apdat_.PlaySe(AppData.SE_JINGLE2);
			}
		}

		// the ending: SEL after the clear point is shown ends the game and goes back to the title
		public void Update_clearPoint()
		{
			// Nothing happens before EFFECT_TIME frames have passed, so a key pulse in the first
			// 30 frames is ignored.
			if (frame_ > EFFECT_TIME && canvas_.CheckKeyPulse(1048576))
			{
				formMan_.ChangeCurrentForm(apdat_.frmTitle_, false);
			}
		}

		/// <summary>
		/// Each effect is {id, x, y, param1, param2, age, vstop}. Every call ages all of them, and
		/// those with vstop 0 are removed once their age reaches EFFECT_TIME. Walking backwards
		/// keeps the indexes valid while removing.
		/// </summary>
		public void UpdateEffect()
		{
			if (effect_ == null)
			{
				return;
			}
			for (int i = effect_.Size() - 1; i >= 0; i--)
			{
				int[] e = (int[])effect_.ElementAt(i);
				e[5]++;
				if (e[6] == 0 && e[5] >= EFFECT_TIME)
				{
					effect_.RemoveElementAt(i);
				}
			}
		}

		/// <summary>
		/// With vstop 0, the effect expires after EFFECT_TIME.
		/// </summary>
		public void AddEffectAnime(int id, int x, int y, int param1, int param2)
		{
			AddEffect(id, x, y, param1, param2, 0);
		}

		/// <summary>
		/// With vstop 1, UpdateEffect never removes the effect.
		/// </summary>
		public void AddEffectVStop(int id, int x, int y, int param1, int param2)
		{
			AddEffect(id, x, y, param1, param2, 1);
		}

		/// <summary>
		/// effect_ is used from this static method, so it is one list shared by all forms, created
		/// on the first add.
		/// </summary>
		private static void AddEffect(int id, int x, int y, int param1, int param2, int vstop)
		{
			if (effect_ == null)
			{
				effect_ = new Vector();
			}
			effect_.AddElement(new int[] { id, x, y, param1, param2, 0, vstop });
		}

		/// <summary>
		/// An out-of-range index returns defaultValue instead of throwing.
		/// </summary>
		public int GetTouchValue(int index, int defaultValue)
		{
			int[] ints = apdat_.sysSave_.ints;
			return index < ints.Length ? ints[index] : defaultValue;
		}

		/// <summary>
		/// Out-of-range indexes are ignored. Indexes 3 and 4 also set channel 0 or 1 of the player
		/// to value × 51 and mute it at 0, and the orientation index calls ResetOrientation.
		/// </summary>
		public void SetTouchValue(int index, int value)
		{
			int[] ints = apdat_.sysSave_.ints;
			if (index >= ints.Length)
			{
				return;
			}
			ints[index] = value;
			if (index == 3 || index == 4)
			{
				SoundPlayer sp = SoundPlayer.GetInstance();
				sp.SetVolume(index - 3, value * 51);
				sp.SetMute(index - 3, value == 0);
			}
			else if (index == CONFIG_VALUES[CONFIG_ORIENTATION])
			{
				app_.ResetOrientation();
			}
		}

		// the build info's 0: money (the tenant's cost and the points), 1: hearts of a renewal, 2: stones to bring (the mapchips and the points)
		public int GetBuildInfoEva(int kind, bool isDecide, bool isNotChInversion)
		{
			int points = 0;
			for (int i = 0; i < ary1.Size(); i++)
			{
				int[] row = (int[])ary1.ElementAt(i);
				// Only the points added in this screen count: each row's cur minus the min it
				// started at.
				points += row[0] - row[1];
			}
			// a build of several (the magic door's column) pays and carries for each
			int num = type_ == TYPE_TENANT_BUILDINFO ? TenantData.tenantBuildNum : 1;
			if (kind == 0)
			{
				// For example, a cost of 500 for one tenant with 3 added points gives 560 money, 6
				// hearts, and, for a 2×2 tenant, 20 + 3 = 23 stones.
				return tenantData_.buildCost_ * num + points * BUILDPOINT_COST;
			}
			if (kind == 1)
			{
				return points * BUILDPOINT_HEART;
			}
			// a stair is built by time alone
			if (BitUtil.Check(tenantData_.flag_, 2))
			{
				return 0;
			}
			// num multiplies the mapchip stones but not the points.
			return tenantData_.sizeW_ * tenantData_.sizeH_ * STONE_PER_CELL * num + points;
		}

		// the shop's help line goes back to its first words after HELPMSG_TIME
		public void UpdateHelpMsg(int mode)
		{
			// The count goes down only while it is positive. Reaching 0 restores the prompt, and a
			// count that is already 0 leaves the current message as it is.
			if (shopMode_helpMsgCnt > 0 && --shopMode_helpMsgCnt == 0)
			{
				SetHelpMsgInit(mode);
			}
		}

		public void SetHelpMsg(int mode, int value)
		{
			helpMsg_ = LT("<0>で売れました!", AppData.CommaSeparate(value));
			// In other modes the count is 0, so the sale line stays until SetHelpMsgInit runs.
			shopMode_helpMsgCnt = mode == TBMODE_HELPMSG_ALLWAYS ? HELPMSG_TIME : 0;
		}

		public void SetHelpMsgInit(int mode)
		{
			// Mode 1 is selling and anything else is buying; the countdown is also cleared.
			helpMsg_ = mode == 1 ? "売る品物を選んでください" : "買う品物を選んでください";
			shopMode_helpMsgCnt = 0;
		}

		public int GetContestMedalId()
		{
			// Sums the three contest scores, each from 0 to 100.
			return GetContestMedalId(pyramidP_[11] + pyramidP_[12] + pyramidP_[13]);
		}

		// thresholds of the three scores of up to 100 each
		public static int GetContestMedalId(int score)
		{
			// A sum of 250 gets medal 0, 200 gets medal 1, 150 gets medal 2 and 100 gets medal 3,
			// as indexes into CONTEST_MEDAL_NAME.
			if (score >= 240)
			{
				return 0;
			}
			if (score >= 180)
			{
				return 1;
			}
			if (score >= 120)
			{
				return 2;
			}
			return 3;
		}

		/// <summary>
		/// Counts decimal digits, ignoring the sign: 0 gives 1, 123 gives 3 and −45 gives 2.
		/// Math.Abs throws OverflowException for int.MinValue.
		/// </summary>
		public int GetFig(int value)
		{
			int n = 1;
			for (value = System.Math.Abs(value) / 10; value > 0; value /= 10)
			{
				n++;
			}
			return n;
		}

		public void PyramidContestMedal(Graphics g, int medalId, int x, int y)
		{
			g.DrawString(CONTEST_MEDAL_NAME[medalId], x, y);
		}

		// the pyramid judged by the contest (pyramidP_): [0] top floor, [1] base floor, [2]/[3] the top's left and right, [4] width, [5] height,
		// [6]-[8] shape, shops and beauty (0-100), [9] tenants, [10] customers, [11]-[13] the scores, [14]/[15] the base's left and width
		private void SetContestScore()
		{
			// Scans the map for the leftmost and rightmost body cell of each row, with -1 as the
			// left edge of an empty row, and takes the last row index holding body as top.
			Mapchip[][] map = apdat_.mapchip_;
			int[] left = new int[map.Length];
			int[] right = new int[map.Length];
			int top = -1;
			for (int y = 0; y < map.Length; y++)
			{
				left[y] = -1;
				for (int x = 0; x < map[y].Length; x++)
				{
					if (Tenant.IsPyramidBody(map[y][x]))
					{
						left[y] = left[y] < 0 ? x : left[y];
						right[y] = x;
						top = y;
					}
				}
			}
			// The width is taken from row 0, the base, and an empty base gives 0.
			int width = left[0] < 0 ? 0 : right[0] - left[0] + 1;
			int shops = 0;
			int steps = 0;
			for (int i = 0; i < udat_.tenantList_.Size(); i++)
			{
				Tenant t = (Tenant)udat_.tenantList_.ElementAt(i);
				// Shops counts the finished tenants of store type 1.
				shops += t.state_ != Tenant.TENANT_STATE_BUILD && t.GetTenantData().storeType_ == 1 ? 1 : 0;
			}
			for (int y = 1; y <= top; y++)
			{
				// A row counts as a step when it has body and lies within the row below it on both
				// sides: row 0 spanning 2..8 with row 1 spanning 3..7 counts.
				steps += left[y] >= left[y - 1] && left[y] >= 0 && right[y] <= right[y - 1] ? 1 : 0;
			}
			// The ideal height is half the base, rounded up and at least 1, so a width of 9 gives
			// 5.
			int ideal = System.Math.Max((width + 1) / 2, 1);
			pyramidP_[0] = System.Math.Max(top, 0);
			pyramidP_[1] = 0;
			pyramidP_[2] = top < 0 ? 0 : left[top];
			pyramidP_[3] = top < 0 ? 0 : right[top];
			pyramidP_[4] = width;
			pyramidP_[5] = top + 1;
			// The shape score falls by the height's distance from the ideal as a share of the
			// ideal, so a height of 4 against 5 gives 80. Shops give 10 each up to 100, and beauty
			// is the share of rows above the base that are steps.
			pyramidP_[6] = AppData.Clamp(100 - System.Math.Abs(top + 1 - ideal) * 100 / ideal, 0, 100);
			pyramidP_[7] = AppData.ClampMax(shops * 10, 100);
			pyramidP_[8] = top <= 0 ? 0 : steps * 100 / top;
			pyramidP_[9] = udat_.tenantList_.Size();
			pyramidP_[10] = 0;
			for (int i = 0; i < udat_.humans_.Size(); i++)
			{
				pyramidP_[10] += ((Human)udat_.humans_.ElementAt(i)).objType_ == Human.OBJ_TYPE_CUSTOMER ? 1 : 0;
			}
			// The three scores are the shape, shop and beauty figures, which GetContestMedalId
			// sums.
			pyramidP_[11] = pyramidP_[6];
			pyramidP_[12] = pyramidP_[7];
			pyramidP_[13] = pyramidP_[8];
			// The base's left edge falls back to 0 when row 0 has no body.
			pyramidP_[14] = System.Math.Max(left[0], 0);
			pyramidP_[15] = width;
		}

		// the two mapchips on the pyramid's outline, count floors up from a base of baseW mapchips at baseX (null past the top)
		public Mapchip[] GetPyramidBeautifullMapchips(int baseX, int baseW, int count)
		{
			// Each floor up moves one column in from each end of the base: with a base at 2 and a
			// width of 9, floor 1 looks at columns 3 and 9.
			Mapchip left = Mapchip.GetMapchip(baseX + count, count);
			Mapchip right = Mapchip.GetMapchip(baseX + baseW - 1 - count, count);
			// Both chips must be pyramid body and count must be at most (baseW − 1) / 2, which is
			// 4 for a width of 9; otherwise both entries are null.
			bool inside = count <= (baseW - 1) / 2 && left != null && right != null && Tenant.IsPyramidBody(left) && Tenant.IsPyramidBody(right);
			return inside ? new Mapchip[] { left, right } : new Mapchip[] { null, null };
		}

		// where the contest's two butterflies are (all-map dots) on the outline: step num, rate (0-100) on the way to the next step
		public int[][] GetPCBOutObjPos(int num, int rate)
		{
			int[][] pos = new int[2][];
			for (int i = 0; i < 2; i++)
			{
				// Positions are in pixels on the all-map. x is LEFT_X + 4 + 8 per column, plus
				// rate's share of 8 toward the next column inward; y rises 8 per step and by rate
				// within the step. With base left 2, num 1 and rate 50, the left one gets x0 3,
				// giving x 20 and y 130.
				int x0 = i == 0 ? pyramidP_[14] + num : pyramidP_[14] + pyramidP_[15] - 1 - num;
				int x1 = x0 + (i == 0 ? 1 : -1);
				pos[i] = new int[] { LEFT_X + 4 + 8 * x0 + (8 * (x1 - x0) * rate) / 100, 142 - 8 * num - (8 * rate) / 100 };
			}
			return pos;
		}

		/// <summary>
		/// Stars for indexes 0 through num are filled, so num 2 with max 5 draws ★★★☆☆.
		/// </summary>
		public void Draw_star(Graphics g, int x, int y, int num, int max, int type)
		{
			string s = string.Empty;
			for (int i = 0; i < max; i++)
			{
				s += i <= num ? "★" : "☆";
			}
			g.DrawString(s, x, y);
		}

		public void Draw_topEventLogMsg(Graphics g, string msg, int x, int y)
		{
			g.DrawString(msg, x, y);
		}

		/// <summary>
		/// Uses the default place, (120, 228).
		/// </summary>
		public void Draw_btmCursor(Graphics g, int frame)
		{
			Draw_btmCursor(g, 120, 228, frame);
		}

		public void Draw_btmCursor(Graphics g, int x, int y, int frame)
		{
			// The cursor blinks: it is shown for 8 frames and hidden for the next 8.
			if (frame / 8 % 2 == 0)
			{
				g.DrawString("▼", x, y);
			}
		}

		/// <summary>
		/// A selected row gets ▶ before its text.
		/// </summary>
		public static void Draw_btmMsg(Graphics g, string msg, int x, int y, bool isSelect, bool isCursor, int index)
		{
			g.DrawString((isSelect ? "▶" : string.Empty) + msg, x, y);
		}

		/// <summary>
		/// Places the message at x 24.
		/// </summary>
		public static void Draw_btmMsg(Graphics g, string msg, int y, bool isSelect, bool isCursor)
		{
			Draw_btmMsg(g, msg, 24, y, isSelect, isCursor, 0);
		}

		public static void Draw_btmMsg(Graphics g, string msg, int y)
		{
			Draw_btmMsg(g, msg, 24, y, false, false, 0);
		}

		// icons and character clips are images, and the art is blank: nothing to paint
		public static void Draw_icon(Graphics g, int x, int y, int kind, int index)
		{
		}

		public static void Draw_charaClip2(Graphics g, int x, int y, int imgId, int dir, int clipX, int clipY, int clipW, int clipH, int frame)
		{
		}

		/// <summary>
		/// Switches back to window black afterwards so the text drawn next keeps its color.
		/// </summary>
		public static void Draw_charaBackRect(Graphics g, int x, int y, int w, int h)
		{
			g.SetColor(SC_WINDOW_SELECT);
			g.FillRect(x, y, w, h);
			g.SetColor(SC_WINDOW_BLACK);
		}

		/// <summary>
		/// isMax shows MAX in place of the level.
		/// </summary>
		public static void Draw_lv(Graphics g, int lv, int x, int y, bool isMax, int type)
		{
			g.DrawString(isMax ? "MAX" : "Lv" + lv, x, y);
		}
	}
}
