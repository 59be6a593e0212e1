using System;
using game;
using java.util;

namespace data
{
	public class ClerkData : BaseData
	{
		public const int DEF_CLERKDATA_STATE_NONE = 0;
		public const int DEF_CLERKDATA_STATE_ENABLE = 2;
		public const int DEF_CLERKDATA_CONDITION_MAX = 100;

		public const int TYPE_PARAM_SKILL_DISPOSE = 1;
		public const int BASEPARAM_MAX = 999;
		public const int SKILLLV_MAX = 10;

		public static readonly string[] BP_NAME = new string[] {"運動", "器用", "知識", "魅力"};
		public static readonly string[] SKILL_NAME = new string[] {"採掘", "建設", "接客", "製作"};
		public static readonly string[] ACT_NAME = new string[] {"採掘力", "運搬力", "接客力", "製作力", "製作速度"};
		public static readonly string[] POLICY_NAME = new string[] {"おまかせ", "採掘重視", "建設重視", "接客重視", "製作重視", "休養重視", "交易重視", "ビジネス重視"};
		public static readonly string[] POLICYALL_NAME = new string[] {"全員おまかせ", "全員採掘", "全員建設", "全員接客", "全員製作", "全員休養", "全員交易", "全員ビジネス"};
		public static readonly int[] POLICY_DEFAUT = new int[] {0, 1, 2};

		public static readonly int[] SKILLLV_UNIT = new int[] {100, 100, 100, 100};
		public static readonly int[] SKILLVALUE_MAX = new int[] {1000, 1000, 1000, 1000};
		public static readonly float[] SKILL_AURA_BONUS = new float[] {1.5f, 1.5f, 1.5f, 1.5f};
		public static readonly int[] WORK_RATE = new int[] {400, 400, 200};
		public static readonly int[] DIG_HAMMER_IMG = new int[] {0, 1, 2, 3};
		public static readonly int[] COACH_SKILL_UPPARSENT = new int[] {20, 35, 50, 70, 100};
		public static readonly int[] COACH_BP_UVALUE = new int[] {10, 15, 20, 30, 40};
		public static readonly float[][] COACH_BP_UPRATE = new float[][]
		{
			new float[] {3f, 1f, 0.5f, 0.5f},
			new float[] {2f, 2f, 0.5f, 0.5f},
			new float[] {0.5f, 0.5f, 1f, 3f},
			new float[] {0.5f, 2f, 2f, 0.5f}
		};

		public int imgId_;
		public int goodSkill_;
		public int policy_;
		public int salary_;
		public int carryStoneNum_ = 1;
		public int hammerId_;
		public int[] baseParam_ = new int[4];
		public int[] skill_ = new int[4];
		public int[] actEva_ = new int[5];
		public int[] craft_ = new int[] {-1, 0, 0, 0};
		public int work_;
		public int condition_value_ = DEF_CLERKDATA_CONDITION_MAX / 2;
		public int condition_week_;
		public int coachNum_;
		public int tradeNum_;
		public int clerkRoomUid_ = -1;

		public ClerkData()
		{
		}

		// id, name, flag, state, imgId, goodSkill(bits 1<<skill), policy, salary, carryStoneNum, hammerId, baseParam(4 comma), skill(4 comma)
		public ClerkData(string line)
		{
			ReadStart(line);
			imgId_ = ReadInt();
			goodSkill_ = ReadInt();
			policy_ = ReadInt();
			salary_ = ReadInt();
			carryStoneNum_ = ReadInt();
			hammerId_ = ReadInt();
			baseParam_ = ReadInts(4);
			skill_ = ReadInts(4);
		}

		public int GetBaseParam(int index)
		{
			return baseParam_[index];
		}

		public void AddBaseParam(int index, int value)
		{
			baseParam_[index] = Math.Min(Math.Max(baseParam_[index] + value, 0), BASEPARAM_MAX);
		}

		public int GetBaseParamEva(int index)
		{
			return baseParam_[index] * 1000 / BASEPARAM_MAX;
		}

		public void AddSkill(int index)
		{
			AddSkill(index, 1);
		}

		public void AddSkill(int index, int value)
		{
			skill_[index] = Math.Min(Math.Max(skill_[index] + value, 0), SKILLVALUE_MAX[index]);
		}

		public int GetSkillEva(int index)
		{
			return skill_[index] * 1000 / SKILLVALUE_MAX[index];
		}

		public int GetSkillLv(int index, int value)
		{
			return Math.Min(value / SKILLLV_UNIT[index], SKILLLV_MAX);
		}

		public static int GetSkillIdFromPolicy(int policy)
		{
			return (policy >= 1 && policy <= SKILL_NAME.Length) ? policy - 1 : -1;
		}

		public int GetConditionId()
		{
			return Math.Min(Math.Max(condition_value_, 0) * (COACH_BP_UVALUE.Length - 1) / DEF_CLERKDATA_CONDITION_MAX, COACH_BP_UVALUE.Length - 1);
		}

		public int[][] GetUpValue(int[] up)
		{
			int[][] ret = new int[][] {new int[baseParam_.Length], new int[baseParam_.Length]};
			for (int i = 0; i < baseParam_.Length; i++)
			{
				ret[0][i] = baseParam_[i];
				ret[1][i] = Math.Min(Math.Max(baseParam_[i] + up[i], 0), BASEPARAM_MAX);
			}
			return ret;
		}

		public int GetRank()
		{
			int sum = 0;
			for (int i = 0; i < baseParam_.Length; i++)
			{
				sum += baseParam_[i];
			}
			return Math.Min(sum * 5 / (baseParam_.Length * BASEPARAM_MAX + 1), 4);
		}

		public int GetSalary()
		{
			return salary_;
		}

		public void SetActEva(int index, int value)
		{
			actEva_[index] = value;
		}

		public void ChangeWork(int work)
		{
			work_ = work;
		}

		// the aura shows while the clerk is in top condition
		public bool IsAura(Human human)
		{
			return condition_value_ >= DEF_CLERKDATA_CONDITION_MAX;
		}

		public void SetCraft(ItemData itemData)
		{
			if (itemData == null)
			{
				craft_ = new int[] {-1, 0, 0, 0};
				return;
			}
			craft_[0] = itemData.id_;
			craft_[1] = 0;
			craft_[2] = 1 + Human.GetCraftAddValueEva(this) / 100;
			craft_[3] = (itemData.needLv_ + 1) * 1000;
		}

		public Tenant GetClerkRoom()
		{
			if (clerkRoomUid_ < 0)
			{
				return null;
			}
			Vector list = UserData.GetInstance().tenantList_;
			for (int i = 0; i < list.Size(); i++)
			{
				Tenant tenant = (Tenant)list.ElementAt(i);
				if (tenant.uid_ == clerkRoomUid_)
				{
					return tenant;
				}
			}
			return null;
		}

		public static void RegistClerkRoom(ClerkData clerkData, Tenant tenant)
		{
			if (clerkData != null && tenant != null)
			{
				clerkData.clerkRoomUid_ = tenant.uid_;
			}
		}

		public static void ReleaseClerkRoom(ClerkData clerkData, Tenant tenant)
		{
			if (clerkData != null && tenant != null && clerkData.clerkRoomUid_ == tenant.uid_)
			{
				clerkData.clerkRoomUid_ = -1;
			}
		}
	}
}
