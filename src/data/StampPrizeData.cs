namespace data
{
	public class StampPrizeData : BaseData
	{
		public const int ZKTPTYPE_TENANT = 0;
		public const int ZKTPTYPE_BUSINESS = 1;
		public const int ZKTPTYPE_ITEM = 2;
		public const int ZKTPTYPE_CAPSTONE = 3;
		public const int ZKTPTYPE_HEART = 4;
		public const int ZKTPTYPE_DICTIONARY = 5;

		public int type_;
		public int dataId_;
		public int num_;
		public int cost_;

		public StampPrizeData()
		{
		}

		// id, name, flag, state, type(ZKTPTYPE_*), dataId, num, cost(stamps)
		public StampPrizeData(string line)
		{
			ReadStart(line);
			type_ = ReadInt();
			dataId_ = ReadInt();
			num_ = ReadInt();
			cost_ = ReadInt();
		}
	}
}
