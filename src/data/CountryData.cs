using System;

namespace data
{
	public class CountryData : BaseData
	{
		public const int DEF_COUNTRYDATA_STATE_DISCOVER = 1;

		public const int DEF_COUNTRYDATA_FLAG_EVENTAWARD_ITEM = 1;
		public const int DEF_COUNTRYDATA_FLAG_EVENTAWARD_BUSINESS = 2;
		public const int DEF_COUNTRYDATA_FLAG_EVENTAWARD_MONEY = 4;

		public const int VALUE_MAX = 99999;

		public static readonly string[] TSS_NAME = new string[] {"アイテム", "ツアー"};

		public int moveHow_;
		public int cargoMax_;
		public int moveTime_;
		public int tradeCost_;
		public int tradeRewardRate_ = 100;
		public int[] tradeEva_ = new int[4];
		public int[] firstAppearData_ = new int[0];
		public int[] tss_value_ = new int[0];
		public int[] tss_root_ = new int[0];
		public int[] tss_data_ = new int[0];
		public int[] tss_tourData_ = new int[0];
		public int country_;
		public int heart_;
		public int tradeMoney_;

		public CountryData()
		{
		}

		// id, name, flag, state, moveHow, cargoMax, moveTime, tradeCost, tradeRewardRate, tradeEva(4 comma: price, popular, itemNum, charm), firstAppearData(customer ids), tss_value, tss_root, tss_data(item ids), tss_tourData(business ids)
		public CountryData(string line)
		{
			ReadStart(line);
			moveHow_ = ReadInt();
			cargoMax_ = ReadInt();
			moveTime_ = ReadInt();
			tradeCost_ = ReadInt();
			tradeRewardRate_ = ReadInt();
			tradeEva_ = ReadInts(4);
			firstAppearData_ = ReadInts(0);
			tss_value_ = ReadInts(0);
			tss_root_ = ReadInts(tss_value_.Length);
			tss_data_ = ReadInts(tss_value_.Length);
			tss_tourData_ = ReadInts(tss_value_.Length);
		}

		public int GetMoveHow()
		{
			return moveHow_;
		}

		public int GetCargMax()
		{
			return cargoMax_;
		}

		public void AddCountryValue(int value)
		{
			country_ = Math.Min(Math.Max(country_ + value, 0), VALUE_MAX);
		}

		public void AddHeartValue(int value)
		{
			heart_ = Math.Min(Math.Max(heart_ + value, 0), VALUE_MAX);
		}
	}
}
