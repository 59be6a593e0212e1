using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using bririlin.unity.ui;
using bririlin.unity.form;
using bririlin.unity.io;
using bririlin.unity.util;
using data;
using game;
using FormManager = form.FormManager;
using SubForm = form.SubForm;
namespace main
{
	public partial class AppData
	{
		public class SaveData
		{
			private const int MAGIC = 0x50595231;

			public int[] ints;

			public long[] lngs;

			public string[] strs;

			public SaveData(int intNum, int lngNum, int strNum)
			{
				ints = new int[intNum];
				lngs = new long[lngNum];
				strs = new string[strNum];
				for (int i = 0; i < strNum; i++)
				{
					strs[i] = "";
				}
			}

			public byte[] ToBytes()
			{
				MemoryStream ms = new MemoryStream();
				BinaryWriter w = new BinaryWriter(ms, Encoding.UTF8);
				w.Write(MAGIC);
				w.Write(ints.Length);
				foreach (int v in ints)
				{
					w.Write(v);
				}
				w.Write(lngs.Length);
				foreach (long v in lngs)
				{
					w.Write(v);
				}
				w.Write(strs.Length);
				foreach (string v in strs)
				{
					w.Write(v ?? "");
				}
				w.Flush();
				return ms.ToArray();
			}

			public bool FromBytes(byte[] bytes)
			{
				if (bytes == null || bytes.Length < 16)
				{
					return false;
				}
				BinaryReader r = new BinaryReader(new MemoryStream(bytes), Encoding.UTF8);
				if (r.ReadInt32() != MAGIC)
				{
					return false;
				}
				int n = r.ReadInt32();
				for (int i = 0; i < n; i++)
				{
					int v = r.ReadInt32();
					if (i < ints.Length)
					{
						ints[i] = v;
					}
				}
				n = r.ReadInt32();
				for (int i = 0; i < n; i++)
				{
					long v = r.ReadInt64();
					if (i < lngs.Length)
					{
						lngs[i] = v;
					}
				}
				n = r.ReadInt32();
				for (int i = 0; i < n; i++)
				{
					string v = r.ReadString();
					if (i < strs.Length)
					{
						strs[i] = v;
					}
				}
				return true;
			}
		}

		public const int APPLI_VERSION = 100;

		public const int EVA_MAX = 1000;

		private const int SOFT1 = 2097152;

		private const int SOFT2 = 4194304;

		public const string SITE_URL = "http://localhost/";

		private const string CGI_URL = SITE_URL + "cgi/";

		private const int SYS_INT_NUM = 16;

		private const int SYS_LNG_NUM = 8;

		private const int SYS_STR_NUM = 16;

		private const int SAVE_EVENTFLG_INDEX = 16;

		// events.txt flag: the event is pictures (SubForm 10), not a talk
		public const int EVENTFLAG_PICTURE = 1;

		// save_: ints[1] year, [2] month, [3] week, from SAVE_EVENTFLG_INDEX the seen events (a bit each); lngs[0] money; strs[0] the pyramid's name
		private const int SAVE_INT_NUM = SAVE_EVENTFLG_INDEX + 32;

		private const int SAVE_LNG_NUM = 4;

		private const int SAVE_STR_NUM = 4;

		// the money of a new game
		public const long MONEY_START = 5000L;

		// the entrance of a new game, under the camera's first place; rocks on the ground floor ({x, y, tenantDataId})
		public static readonly int[] ENTRANCE_ADDRESS = { 13, 0 };

		public static readonly int[][] NEWGAME_ROCKS = { new int[] { 8, 0, 9 }, new int[] { 9, 0, 9 }, new int[] { 18, 0, 18 }, new int[] { 19, 0, 18 }, new int[] { 21, 0, 18 } };

		public const int MONEY_DEFAULT = 0;

		public const int MONEY_TRADE = 1;

		public const int TENANTGET_CLERKDATA_ADD_MONTH = 3;

		public const int SOFTLABEL_TYPE_BACK = 3;

		public const int SOFTLABEL_TYPE_CUSTOM0 = 23;

		public const int SOFTLABEL_TYPE_BUILD_INITENABLE = 24;

		public const int BS_TYPE_NORMAL = 0;
		public const int BS_TYPE_ITEM = 1;
		public const int BS_TYPE_REQUEST = 2;
		public const int BS_TYPE_SUPPLY = 3;
		public const int BS_TYPE_FOODSELL = 4;
		public const int BS_TYPE_STAMPREQUEST = 5;
		public const int BS_TYPE_ASEVENT_TOUR = 6;
		public const int BS_TYPE_SELECTCOUNTRY = 7;
		public const int BS_TYPE_PRODUCE = 8;
		public const int BS_TYPE_ASEVENT_CLERK_SALE_ITEM = 9;

		public const int MESSAGE_KIND_TENANT = 0;
		public const int MESSAGE_KIND_CLERK = 1;
		public const int MESSAGE_KIND_CUSTOMER = 2;
		public const int MESSAGE_KIND_ITEM = 3;
		public const int MESSAGE_KIND_BUSINESS = 4;
		public const int MESSAGE_KIND_BUSINESSDATA_GET = 5;
		public const int MESSAGE_KIND_CAPSTONE = 6;
		public const int MESSAGE_KIND_HEART = 7;
		public const int MESSAGE_KIND_PRIZEGET = 8;
		public const int MESSAGE_KIND_COUNTRY_SEND = 9;
		public const int MESSAGE_KIND_TRADE_MONEY = 10;
		public const int MESSAGE_KIND_UP_SPPYRAMID = 11;
		public const int MESSAGE_KIND_TENANT_RENEWAL = 12;
		public const int MESSAGE_KIND_TENANTSPCAL_CLEAR = 14;
		public const int MESSAGE_KIND_TENANTSPFEVER_CLEAR = 16;
		public const int MESSAGE_KIND_GET_VEHICLE = 17;

		public const int EVENTFLG_AS_EVENT_INFO_TGEST_NORMAL = 240;
		public const int EVENTFLG_AS_REQUEST_GET = 247;
		public const int EVENTFLG_AS_REQUEST_11 = 248;
		public const int EVENTFLG_AS_REQUEST_26 = 249;
		public const int EVENTFLG_AS_REQUEST_45 = 250;
		public const int EVENTFLG_AS_REQUEST_46 = 251;
		public const int EVENTFLG_AS_BUSINESS_SELECT3 = 252;
		public const int EVENTFLG_AS_BUSINESS_SELECT_COUNTRY = 253;
		public const int EVENTFLG_AS_BUSINESS_TOUR_LIMIT = 254;
		public const int EVENTFLG_AS_BUSINESS_TRADE_START = 255;
		public const int EVENTFLG_AS_BUSINESS_TRADE_ITEMADD = 256;
		public const int EVENTFLG_AS_BUSINESS_TRADE_CLERK_ADD = 257;
		public const int EVENTFLG_AS_ADD_ITEMPRODUCE_OPEN = 258;
		public const int EVENTFLG_AS_CAPSTONE = 259;
		public const int EVENTFLG_AS_CLERK_APPEAR = 260;
		public const int EVENTFLG_AS_COUNTRY_INFO = 261;
		public const int EVENTFLG_AS_COM_SUCCEED = 262;
		public const int EVENTFLG_AS_COM_WELLDONE = 263;
		public const int EVENTFLG_AS_COM_FAILED = 264;
		public const int EVENTFLG_AS_COM_MONEY_SHORTAGE = 265;
		public const int EVENTFLG_AS_COM_HEARTPOINT_SHORTAGE = 266;
		public const int EVENTFLG_AS_TENANT_CAFEINFO_NONE = 267;
		public const int EVENTFLG_AS_TENANT_CLERK_CHANGE = 268;
		public const int EVENTFLG_AS_TENANT_ITEM = 269;
		public const int EVENTFLG_AS_TENANTBONUS_INFO = 270;
		public const int EVENTFLG_AS_TENANTINFO_ITEMEQUIP = 271;
		public const int EVENTFLG_CHANGE_CLERK_ROOMONLY = 272;
		public const int EVENTFLG_CLERK_INFO = 273;
		public const int EVENTFLG_COUNTRY_CARGO_LIMIT = 274;
		public const int EVENTFLG_DONT_HAVE_ITEM_PRODUCE = 275;
		public const int EVENTFLG_DONT_HAVE_TRADEITEM = 276;
		public const int EVENTFLG_ITEMSELECT_EMPTY = 277;
		public const int EVENTFLG_SELLITEM_EMPTY = 278;
		public const int EVENTFLG_TENANT_CHANGE_CLERK = 279;
		public const int EVENTFLG_TENANT_INFO = 280;
		public const int EVENTFLG_TENANT_SELECT_EQUIPITEM = 281;

		public const int JINGLE_METALFOX = 9;

		public const int JINGLE_ITEM_GET = 10;

		public const int SE_GOLD1 = 17;

		public const int SE_JINGLE2 = 18;

		public static readonly int[] BGM = { 0, 1, 2, 3, 4, 5 };

		public static readonly int[] SE = { 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };

		public static readonly string[][] SOUND_FILENAME =
		{
			new string[] { "bgm_title", "bgm_main", "bgm_event", "bgm_contest", "bgm_ending", "bgm_fullmoon" },
			new string[] { "jin_event", "jin_get", "jin_win", "jin_metalfox", "jin_itemget", "se_build", "se_select", "se_coin", "se_cancel", "se_open", "se_dig", "se_heart", "se_gold1", "se_jingle2", "se_stone", "se_warp" },
		};

		public static readonly string[][] RSFILENAMESS =
		{
			new string[] { "", "system", "save1", "save2", "save3", "save4" },
			new string[] { "", "records/1/1", "records/1/2", "records/1/3", "records/1/4", "records/1/5", "records/1/6", "records/1/7", "records/1/8", "records/1/9", "records/1/10", "records/1/11", "records/1/12", "records/1/13" },
		};

		public static readonly string[] strDatFileName_ = { "com.dat", "test.dat", "human.dat", "comt.dat", "country.dat", "effect.dat", "event.dat", "data.jar", "title.dat", "sound.dat", "event2.dat", "stamp.dat", "fullmoon.dat" };

		public static readonly int[] dateFileHead_ = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };

		public static readonly int[] DEPTH_OFF = { 0, 1, 2, 3, 4, 5, 6, 7 };

		// {type, yOffset, velocityFrames, life, frameTime}; type 1 = velocity, 3 = anime, 4 = timed, 5 = sway
		public static readonly int[][] EFFECT_DATA =
		{
			new int[] { 1, -16, 8, 40, 1 },
			new int[] { 1, -16, 8, 40, 1 },
			new int[] { 1, -16, 8, 40, 1 },
			new int[] { 3, 0, 0, 30, 5 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 4, 0, 0, 60, 1 },
			new int[] { 4, 0, 0, 60, 1 },
			new int[] { 3, 0, 0, 12, 3 },
			new int[] { 1, -12, 6, 30, 1 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 5, 0, 0, 40, 1 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 30, 10 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 1, -16, 8, 40, 1 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 1, -20, 10, 40, 1 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 30, 5 },
			new int[] { 3, 0, 0, 24, 4 },
			new int[] { 3, 0, 0, 24, 4 },
		};

		public static readonly int[][] EFOFF_HITROCK00 = { new int[] { -8, -12 }, new int[] { 8, -12 } };

		public static readonly int[][] EFOFF_HITROCKVALUE = { new int[] { -4, -20 }, new int[] { 4, -20 } };

		public static readonly int[] EFOY_HEART = { 0, -2, -4, -6, -8, -10, -11, -12 };

		public static readonly float[] EFPY_HEART = MakeHeartCurve(40);

		public static readonly int[] EFTIME_KISS = { 10, 20, 30 };

		public static readonly int[][][] EFDIS_KISS =
		{
			new int[][] { new int[] { -10, -20 }, new int[] { -4, -36 } },
			new int[][] { new int[] { 10, -20 }, new int[] { 4, -36 } },
		};

		public static readonly int[] EFTIME_SMOKE = { 4, 8, 12, 16, 20 };

		public static readonly int[] EFTIME_W_DROPITEM = { 4, 8, 12, 16, 20, 24 };

		public static readonly string[] softLabels_ = MakeSoftLabels();

		public static string[] talks_;

		private static AppData instance_;

		public form.GameForm frmGame_;

		public form.TitleForm frmTitle_;

		public SaveData sysSave_ = new SaveData(SYS_INT_NUM, SYS_LNG_NUM, SYS_STR_NUM);

		public SaveData save_;

		public int saveLine_;

		// the game slot (0-3) of the running game
		public int saveSlot_;

		public string platform_ = "pc";

		public int[] tmpInt4_ = new int[4];

		public game.Mapchip[][] mapchip_;

		public ResourceManager resCom_;
		public ResourceManager resComT_;
		public ResourceManager resHuman_;
		public ResourceManager resEvent_;
		public ResourceManager resEvent2_;
		public ResourceManager resEventFullMoon_;
		public ResourceManager resEffect_;
		public ResourceManager resTest_;
		public ResourceManager resCountry_;
		public ResourceManager resStamp_;
		public ResourceManager resSound_;

		public TenantData[] tenantData_;
		public CountryData[] countryData_;
		public CustomerData[] customerData_;
		public ClerkData[] clerkData_;
		public PowerSpotData[] powerSpotData_;
		public BusinessData[] businessData_;
		public ItemData[] itemData_;
		public StampPrizeData[] stampPrizeData_;
		public StampRequestData[] stampRequestData_;
		public EventData[] eventData_;

		public string[] manualTexts_;
		public string[] eventMsgs_;
		public int[] newsTypes_;
		public string[] newsTitles_;
		public string[] newsTexts_;

		public java.util.Vector effects_ = new java.util.Vector();

		public java.util.Vector popupMessages_ = new java.util.Vector();

		private readonly List<int[]> zsortObjects_ = new List<int[]>();

		public game.Camera camera
		{
			get { return game.Camera.GetInstance(); }
		}

		public static AppData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new AppData();
				instance_.frmGame_ = new form.GameForm();
				instance_.frmTitle_ = new form.TitleForm();
			}
			return instance_;
		}

		private static string[] MakeSoftLabels()
		{
			string[] labels = new string[128];
			for (int i = 0; i < labels.Length; i++)
			{
				labels[i] = "";
			}
			string[] named = { "", "決定", "ﾒﾆｭｰ", "戻る", "ｷｬﾝｾﾙ", "はい", "いいえ", "ｾｰﾌﾞ", "終了", "次へ", "閉じる", "購入", "情報", "製品版", "ﾍﾙﾌﾟ", "売却", "ﾎﾞｰﾅｽ", "設定", "切替", "ｶｰﾄﾞ", "移動", "詳細", "見る", "削除", "確認" };
			Array.Copy(named, labels, named.Length);
			labels[45] = "景品";
			labels[47] = "ｶｰﾄﾞ";
			labels[50] = "改装";
			labels[51] = "ｱｲﾃﾑ";
			labels[52] = "建設";
			return labels;
		}

		private static float[] MakeHeartCurve(int n)
		{
			float[] ys = new float[n];
			for (int i = 0; i < n; i++)
			{
				ys[i] = 30f * i / n + 4f * (float)Math.Sin(i * Math.PI / 10);
			}
			return ys;
		}

		public static int Clamp(int value, int min, int max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static long Clamp(long value, long min, long max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static int ClampMin(int value, int min)
		{
			return value < min ? min : value;
		}

		public static long ClampMin(long value, long min)
		{
			return value < min ? min : value;
		}

		public static int ClampMax(int value, int max)
		{
			return value > max ? max : value;
		}

		public static long ClampMax(long value, long max)
		{
			return value > max ? max : value;
		}

		public static string LT(string text)
		{
			return text;
		}

		public static string LT(string text, string args)
		{
			if (text == null || args == null)
			{
				return text;
			}
			string[] values = args.Split('\t');
			for (int i = 0; i < values.Length; i++)
			{
				text = text.Replace("<" + i + ">", values[i]);
			}
			return text;
		}

		public bool LoadSystem()
		{
			RecordStore rs = null;
			byte[] bytes;
			try
			{
				rs = RecordStore.OpenRecordStore(0);
				if (rs.GetNumRecords() < 1)
				{
					return false;
				}
				bytes = rs.ReadRecord(1);
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (rs != null)
				{
					rs.CloseRecordStore();
				}
			}
			SaveData sys = new SaveData(SYS_INT_NUM, SYS_LNG_NUM, SYS_STR_NUM);
			if (!sys.FromBytes(bytes))
			{
				return false;
			}
			sysSave_ = sys;
			SetSoundVolume();
			return true;
		}

		// the volumes of the config screen (ints[3] BGM, ints[4] SE; 0 silent) on the sound device
		public void SetSoundVolume()
		{
			for (int channel = 0; channel < 2; channel++)
			{
				SoundPlayer.GetInstance().SetVolume(channel, sysSave_.ints[3 + channel] * 51);
				SoundPlayer.GetInstance().SetMute(channel, sysSave_.ints[3 + channel] == 0);
			}
		}

		public void InitSystemSaveData()
		{
			sysSave_ = new SaveData(SYS_INT_NUM, SYS_LNG_NUM, SYS_STR_NUM);
			sysSave_.ints[0] = APPLI_VERSION;
			sysSave_.ints[3] = 3;
			sysSave_.ints[4] = 3;
			sysSave_.ints[5] = 30;
			sysSave_.lngs[2] = 500L;
			SetSoundVolume();
		}

		public void SaveSystem()
		{
			RecordStore rs = RecordStore.OpenRecordStore(0);
			try
			{
				rs.SetRecord(1, sysSave_.ToBytes());
			}
			finally
			{
				rs.CloseRecordStore();
			}
		}

		public void NewGame(int slot, string name)
		{
			int userNameId = UserData.GetInstance().userNameId_;
			StartGame(slot, new SaveData(SAVE_INT_NUM, SAVE_LNG_NUM, SAVE_STR_NUM));
			save_.strs[0] = name;
			save_.lngs[0] = MONEY_START;
			UserData udat = UserData.GetInstance();
			udat.userNameId_ = userNameId;
			udat.userNameIdCopy_ = userNameId;
			TenantData entrance = Array.Find(tenantData_, td => td.img_ == 280);
			TenantData.Build(ENTRANCE_ADDRESS, entrance.id_, 0);
			foreach (int[] rock in NEWGAME_ROCKS)
			{
				TenantData.Build(rock, rock[2], 0);
			}
			Tenant.Update_outTriangle();
			udat.Update_nodeEdge();
			udat.SetPyramidCharmAndPPower();
			udat.ChClerkAppear();
		}

		// a game in the slot, from the tables' own values: the save, the map, UserData, the game screen on the entrance
		private void StartGame(int slot, SaveData save)
		{
			tenantData_ = RenewTable(tenantData_);
			countryData_ = RenewTable(countryData_);
			customerData_ = RenewTable(customerData_);
			clerkData_ = RenewTable(clerkData_);
			powerSpotData_ = RenewTable(powerSpotData_);
			businessData_ = RenewTable(businessData_);
			itemData_ = RenewTable(itemData_);
			stampPrizeData_ = RenewTable(stampPrizeData_);
			stampRequestData_ = RenewTable(stampRequestData_);
			eventData_ = RenewTable(eventData_);
			saveSlot_ = slot;
			save_ = save;
			mapchip_ = null;
			popupMessages_.RemoveAllElements();
			VehicleManager.GetInstance().vehicleList_.RemoveAllElements();
			effects_.RemoveAllElements();
			UserData.NewInstance().Setting();
			frmGame_.ChangeState(form.GameFormBase.STATE_MOVE);
			frmGame_.SetCursor(ENTRANCE_ADDRESS);
		}

		private static T[] RenewTable<T>(T[] table) where T : BaseData
		{
			return Array.ConvertAll(table, d => d == null ? null : (T)Activator.CreateInstance(typeof(T), d.line_));
		}

		private BaseData[][] DataTables()
		{
			return new BaseData[][] { tenantData_, countryData_, customerData_, clerkData_, powerSpotData_, businessData_, itemData_, stampPrizeData_, stampRequestData_, eventData_ };
		}

		// the game slot's record: save_, then UserData with its people, tenants, stairs and requests, the map, and the tables' records
		public void SaveGame()
		{
			saveLine_ = 0;
			BytesOutputStream os = new BytesOutputStream();
			os.Write(save_.ToBytes());
			saveLine_ = 1;
			UserData.GetInstance().Serialize(os);
			saveLine_ = 2;
			foreach (game.Mapchip[] row in mapchip_)
			{
				foreach (game.Mapchip mapchip in row)
				{
					WriteFields(os, mapchip);
				}
			}
			saveLine_ = 3;
			foreach (BaseData[] table in DataTables())
			{
				foreach (BaseData d in table)
				{
					if (d != null)
					{
						WriteFields(os, d);
					}
				}
			}
			saveLine_ = 4;
			RecordStore rs = RecordStore.OpenRecordStore(0);
			try
			{
				rs.SetRecord(form.TitleForm.SAVE_RECORD_TOP + saveSlot_, os.ToArray());
			}
			finally
			{
				rs.CloseRecordStore();
			}
			saveLine_ = 5;
			SaveSystem();
		}

		// the game that SaveGame wrote into the slot, as it was
		public void LoadGame(int slot)
		{
			byte[] bytes = RecordStore.ReadRecord(0, form.TitleForm.SAVE_RECORD_TOP + slot);
			SaveData save = new SaveData(SAVE_INT_NUM, SAVE_LNG_NUM, SAVE_STR_NUM);
			if (!save.FromBytes(bytes))
			{
				throw new IOException("no game in slot " + slot);
			}
			java.io.InputStream stream = new java.io.ByteArrayInputStream(bytes);
			stream.Read(new byte[save.ToBytes().Length]);
			StartGame(slot, save);
			UserData.GetInstance().Deserialize(stream);
			foreach (game.Mapchip[] row in mapchip_)
			{
				foreach (game.Mapchip mapchip in row)
				{
					ReadFields(stream, mapchip);
				}
			}
			foreach (BaseData[] table in DataTables())
			{
				foreach (BaseData d in table)
				{
					if (d != null)
					{
						ReadFields(stream, d);
					}
				}
			}
			UserData.GetInstance().Update_nodeEdge();
		}

		private class BytesOutputStream : java.io.OutputStream
		{
			private readonly MemoryStream ms_ = new MemoryStream();

			public override void Write(int b)
			{
				ms_.WriteByte((byte)b);
			}

			public byte[] ToArray()
			{
				return ms_.ToArray();
			}
		}

		// an object's own numbers, flags, texts and their arrays, in their declared order (what the tables, UserData, Tenant and Mapchip save)
		private static IEnumerable<FieldInfo> SavedFields(object o)
		{
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).OrderBy(f => f.MetadataToken))
			{
				Type t = f.FieldType;
				while (t.IsArray)
				{
					t = t.GetElementType();
				}
				if (t == typeof(int) || t == typeof(long) || t == typeof(bool) || t == typeof(float) || t == typeof(string))
				{
					yield return f;
				}
			}
		}

		public static void WriteFields(java.io.OutputStream os, object o)
		{
			foreach (FieldInfo f in SavedFields(o))
			{
				WriteValue(os, f.FieldType, f.GetValue(o));
			}
		}

		public static void ReadFields(java.io.InputStream stream, object o)
		{
			foreach (FieldInfo f in SavedFields(o))
			{
				f.SetValue(o, ReadValue(stream, f.FieldType));
			}
		}

		private static void WriteValue(java.io.OutputStream os, Type t, object v)
		{
			if (t.IsArray)
			{
				Array a = (Array)v;
				StreamUtil.WriteInt(os, a == null ? -1 : a.Length);
				for (int i = 0; a != null && i < a.Length; i++)
				{
					WriteValue(os, t.GetElementType(), a.GetValue(i));
				}
			}
			else if (t == typeof(string))
			{
				StreamUtil.WriteString(os, (string)v);
			}
			else if (t == typeof(long))
			{
				StreamUtil.WriteInt(os, (int)((long)v >> 32));
				StreamUtil.WriteInt(os, (int)(long)v);
			}
			else if (t == typeof(float))
			{
				StreamUtil.WriteInt(os, BitConverter.SingleToInt32Bits((float)v));
			}
			else
			{
				StreamUtil.WriteInt(os, t == typeof(bool) ? ((bool)v ? 1 : 0) : (int)v);
			}
		}

		private static object ReadValue(java.io.InputStream stream, Type t)
		{
			if (t.IsArray)
			{
				int n = StreamUtil.ReadInt(stream);
				if (n < 0)
				{
					return null;
				}
				Array a = Array.CreateInstance(t.GetElementType(), n);
				for (int i = 0; i < n; i++)
				{
					a.SetValue(ReadValue(stream, t.GetElementType()), i);
				}
				return a;
			}
			if (t == typeof(string))
			{
				return StreamUtil.ReadString(stream);
			}
			if (t == typeof(long))
			{
				long hi = StreamUtil.ReadInt(stream);
				return (hi << 32) | (uint)StreamUtil.ReadInt(stream);
			}
			int v = StreamUtil.ReadInt(stream);
			if (t == typeof(float))
			{
				return BitConverter.Int32BitsToSingle(v);
			}
			return t == typeof(bool) ? (object)(v != 0) : v;
		}

		private byte[] Connect(string url, byte[] post)
		{
			byte[] bytes = Http.Connect(url, post, false);
			if (bytes == null)
			{
				throw new IOException(GetHttpErrorText());
			}
			return bytes;
		}

		public byte[] CgiRegist(string uid, string kind)
		{
			return Connect(CGI_URL + "regist.cgi?uid=" + uid + "&kind=" + kind + "&ver=" + APPLI_VERSION, null);
		}

		public byte[] CgiGetScore(string kinds)
		{
			return Connect(CGI_URL + "score.cgi?kind=" + kinds, null);
		}

		public byte[][] PhpDlFile(string url, string file)
		{
			byte[] bytes = Connect((url ?? SITE_URL) + "dl.php?file=" + file, null);
			List<byte[]> records = new List<byte[]>();
			int pos = 0;
			while (pos + 4 <= bytes.Length)
			{
				int len = (bytes[pos] << 24) | (bytes[pos + 1] << 16) | (bytes[pos + 2] << 8) | bytes[pos + 3];
				pos += 4;
				byte[] rec = new byte[len];
				Array.Copy(bytes, pos, rec, 0, len);
				records.Add(rec);
				pos += len;
			}
			return records.ToArray();
		}

		public void SendSaveData(string text, int kind)
		{
			try
			{
				byte[] body = Encoding.UTF8.GetBytes(text);
				if (kind == 1)
				{
					// the text, then the game's save records (store 0), each as its length and its bytes (as PhpDlFile reads them)
					BytesOutputStream os = new BytesOutputStream();
					RecordStore rs = RecordStore.OpenRecordStore(0);
					try
					{
						for (int i = 0; i <= rs.GetNumRecords(); i++)
						{
							byte[] rec = i == 0 ? body : rs.ReadRecord(i);
							StreamUtil.WriteInt(os, rec.Length);
							os.Write(rec);
						}
					}
					finally
					{
						rs.CloseRecordStore();
					}
					body = os.ToArray();
				}
				Connect(CGI_URL + "send.cgi?kind=" + kind, body);
			}
			catch (Exception e)
			{
				Log.Info(e);
			}
		}

		// places each record at the index of its id (over the step), so that the table is looked up by id
		public object[] AdjustDataList(object[] list, int step)
		{
			int max = -1;
			foreach (BaseData d in list)
			{
				max = Math.Max(max, d.id_ / step);
			}
			Array result = Array.CreateInstance(list.GetType().GetElementType(), max + 1);
			foreach (BaseData d in list)
			{
				result.SetValue(d, d.id_ / step);
			}
			return (object[])result;
		}

		public bool IsPushSoftLabel(int n)
		{
			return IsPushSoftLabel(n, 0);
		}

		public bool IsPushSoftLabel(int n, int keys)
		{
			Canvas canvas = Canvas.GetInstance();
			if (keys != 0 && canvas.CheckKeyPulse(keys))
			{
				return true;
			}
			if (n < 0 || n >= softLabels_.Length || softLabels_[n].Length == 0)
			{
				return false;
			}
			form.MyFormBase top = FormManager.GetInstance().GetTopForm() as form.MyFormBase;
			if (top == null)
			{
				return false;
			}
			return (canvas.CheckKeyPulse(SOFT1) && top.leftSoftLabel_ == softLabels_[n])
				|| (canvas.CheckKeyPulse(SOFT2) && top.rightSoftLabel_ == softLabels_[n]);
		}

		// the menus (SubForm.IsMenu) leave the stack; a screen that a menu opened stays
		public bool RemoveAllMenuForms()
		{
			return FormManager.GetInstance().RemoveForms(f => f is SubForm && ((SubForm)f).IsMenu());
		}

		public bool CheckAlreadyEvent(int id)
		{
			return save_ != null && (save_.ints[SAVE_EVENTFLG_INDEX + id / 32] & (1 << (id % 32))) != 0;
		}

		// event id: its lines of evtmsgs as a talk over the current form, <0>, <1>… from the args, or with EVENTFLAG_PICTURE
		// the pictures msgIndex_… (SubForm 10), waiting under the dialogs opened before it (Push); seen from now on
		public SubForm ExecEvent(int id, string arg = null, string arg2 = null)
		{
			EventData ev = eventData_[id];
			string args = arg2 == null ? arg : arg + "\t" + arg2;
			SubForm talk = new SubForm((ev.flag_ & EVENTFLAG_PICTURE) != 0 ? 10 : 0);
			talk.textAry_ = new string[ev.msgNum_];
			talk.eventIds_ = new int[ev.msgNum_];
			for (int i = 0; i < ev.msgNum_; i++)
			{
				talk.eventIds_[i] = ev.msgIndex_ + i;
				talk.textAry_[i] = LT(eventMsgs_[ev.msgIndex_ + i], args);
			}
			if (save_ != null)
			{
				save_.ints[SAVE_EVENTFLG_INDEX + id / 32] |= 1 << (id % 32);
			}
			Push(talk);
			return talk;
		}

		public void AddMoney(long value, int kind)
		{
			save_.lngs[0] += value;
			if (save_.lngs[0] > GetMoneyHighScore())
			{
				SetMoneyHighScore(save_.lngs[0]);
			}
		}

		public void SubMoney(long value, int kind)
		{
			save_.lngs[0] -= value;
		}

		public bool ChPayMoney(long value)
		{
			return save_.lngs[0] >= value;
		}

		public void AddPopupMessage(int kind, string text)
		{
			popupMessages_.AddElement(new object[] { kind, text });
		}

		public int GetEffectV0(int id)
		{
			int n = EFFECT_DATA[id][2];
			int dist = EFFECT_DATA[id][1] * 100;
			return n > 1 ? 2 * dist / (n - 1) : dist;
		}

		public int GetEffectA(int id)
		{
			int n = EFFECT_DATA[id][2];
			return n > 0 ? -GetEffectV0(id) / n : 0;
		}

		public int GetEffectFrame(int id, int time)
		{
			return ClampMin(time, 0) / EFFECT_DATA[id][4];
		}

		public void AddEffectVStop(int id, int x, int y, int wait, int value)
		{
			effects_.AddElement(new int[] { id, -wait, x, y * 100, GetEffectV0(id), GetEffectA(id), value });
		}

		public void AddEffectVelocity(int id, int x, int y, int wait, int value)
		{
			AddEffectVStop(id, x, y, wait, value);
		}

		public void AddEffectAnime(int id, int x, int y, int wait, int value)
		{
			effects_.AddElement(new int[] { id, -wait, x, y, value });
		}

		public void UpdateEffect()
		{
			for (int i = effects_.Size() - 1; i >= 0; i--)
			{
				int[] e = (int[])effects_.ElementAt(i);
				int[] d = EFFECT_DATA[e[0]];
				if (d[0] == 1 && e[1] >= 0 && e[1] < d[2])
				{
					e[4] += e[5];
					e[3] += e[4];
				}
				e[1]++;
				if (e[1] >= d[3])
				{
					effects_.RemoveElementAt(i);
				}
			}
		}

		public void InsertGameObject(int group, int type, int index, int depth, int img, int seb, int frame, int x, int y)
		{
			zsortObjects_.Add(new int[] { group, type, index, depth, img, seb, frame, x, y });
		}

		public int GetZSortNum()
		{
			return zsortObjects_.Count;
		}

		public void ClearZSortObjects(int groups)
		{
			zsortObjects_.RemoveAll(o => (o[0] & groups) != 0);
		}

		public void Zsort(int groups)
		{
			for (int i = 1; i < zsortObjects_.Count; i++)
			{
				int[] o = zsortObjects_[i];
				int j = i - 1;
				while (j >= 0 && zsortObjects_[j][3] > o[3])
				{
					zsortObjects_[j + 1] = zsortObjects_[j];
					j--;
				}
				zsortObjects_[j + 1] = o;
			}
		}

		public void DrawZSortObjects(Graphics g, uint groups)
		{
			foreach (int[] o in zsortObjects_)
			{
				if (((uint)o[0] & groups) != 0 && (o[1] == 1 || o[1] == 2))
				{
					ResourceManager res = o[1] == 1 ? resTest_ : resHuman_;
					DrawSeb(g, o[7], o[8], res.seb[o[5]], res.img[o[4]], o[6]);
				}
			}
		}

		public void DrawSeb(Graphics g, int x, int y, Seb seb, Image img)
		{
			DrawSeb(g, x, y, seb, img, 0);
		}

		public void DrawBox(Graphics g, int x1, int y1, int x2, int y2)
		{
			DrawBox(g, x1, y1, x2, y2, 0);
		}

		public void DrawBox(Graphics g, int x1, int y1, int x2, int y2, int mode)
		{
			g.SetColor(mode == 2 ? Graphics.GetColorOfRGB(0x3e, 0x2c, 0x14) : Graphics.GetColorOfRGB(0xf8, 0xf0, 0xd8));
			g.FillRect(x1, y1, x2 - x1, y2 - y1);
			g.SetColor(Graphics.GetColorOfRGB(0x90, 0x70, 0x3e));
			g.DrawRect(x1, y1, x2 - x1 - 1, y2 - y1 - 1);
		}

		public void DrawWindow(Graphics g, int w, int h, int value, string title)
		{
			int x = (240 - w) / 2;
			int y = (240 - h) / 2;
			g.SetColor(Graphics.GetColorOfRGB(0x67, 0x4f, 0x2c));
			g.FillRect(x, y, w, h);
			g.SetColor(Graphics.GetColorOfRGB(0xaa, 0x8f, 0x44));
			g.DrawRect(x, y, w - 1, h - 1);
			if (title != null)
			{
				g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
				g.DrawString(title, x + 8, y + 4);
			}
		}

		private void DrawBalloon(Graphics g, string text, int x, int y)
		{
			int w = 8 + 12 * text.Length;
			g.SetColor(Graphics.GetColorOfRGB(255, 255, 255));
			g.FillRect(x - w / 2, y, w, 18);
			g.SetColor(Graphics.GetColorOfRGB(0, 0, 0));
			g.DrawRect(x - w / 2, y, w - 1, 17);
			g.DrawString(text, x - w / 2 + 4, y + 2);
		}

		public void Draw_fukidashi(Graphics g, string text, int x, int y)
		{
			DrawBalloon(g, text, x, y);
		}

		public void Draw_fukidashiHeart(Graphics g, int x, int y)
		{
			DrawBalloon(g, "♥", x, y);
		}

		public void Draw_fukidashiScore(Graphics g, long score, int x, int y)
		{
			DrawBalloon(g, CommaSeparate(score), x, y);
		}

		public void Draw_fukidashiPPowerIcon(Graphics g, int x, int y)
		{
			DrawBalloon(g, "P", x, y);
		}

		public void DrawFukidashi(Graphics g, int x, int y, int id)
		{
			DrawBalloon(g, "" + id, x, y);
		}

		public void Draw_money(Graphics g, int x, int y, long value, int width)
		{
			g.DrawString(CommaSeparate(value), x, y);
		}

		public void Draw_parsent(Graphics g, int x, int y, int rate, int width)
		{
			g.DrawString(rate + "%", x, y);
		}
	}
}
