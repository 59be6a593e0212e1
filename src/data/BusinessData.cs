namespace data
{
	public class BusinessData : BaseData
	{
		public const int DEF_BUSINESSDATA_STATE_ENABLE = 1;
		public const int DEF_BUSINESSDATA_STATE_FINISHED = 2;

		public const int DEF_BUSINESSDATA_TYPE_NUM = 1;

		public const int DEF_BUSINESSDATA_FLAG_EXECHEART = 1;
		public const int DEF_BUSINESSDATA_FLAG_NODISCOUNT = 2;

		public const int DEF_ROOTINDEX_SHOP = 0;
		public const int DEF_ROOTINDEX_AIRCITY = 1;

		public int type_;
		public int typeDetail_;
		public int haveMode_;
		public int haveNum_;
		public int cost_;
		public int efValue_;
		public int dataId_;
		public int appearNum_;
		public int sumIncome_;

		public BusinessData()
		{
		}

		// id, name, flag, state, type(AppData.BS_TYPE_*), typeDetail, haveMode, haveNum, cost(hearts), efValue, dataId(customer/clerk id)
		public BusinessData(string line)
		{
			ReadStart(line);
			type_ = ReadInt();
			typeDetail_ = ReadInt();
			haveMode_ = ReadInt();
			haveNum_ = ReadInt();
			cost_ = ReadInt();
			efValue_ = ReadInt();
			dataId_ = ReadInt();
		}

		public string GetName()
		{
			return name_;
		}

		public void AddData(int num)
		{
			if (haveMode_ == DEF_BUSINESSDATA_TYPE_NUM)
			{
				haveNum_ += num;
			}
			if (state_ != DEF_BUSINESSDATA_STATE_ENABLE)
			{
				ChangeState(DEF_BUSINESSDATA_STATE_ENABLE);
			}
			new_ = true;
		}

		public void SetAsEventParam(ClerkData clerkData)
		{
			clerkData.AddBaseParam(typeDetail_, efValue_);
		}
	}
}
