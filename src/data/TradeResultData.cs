namespace data
{
	public class TradeResultData
	{
		public const int DEF_TRADERESULTDATA_TYPE_GRAM = 0;
		public const int DEF_TRADERESULTDATA_TYPE_ITEM = 1;
		public const int DEF_TRADERESULTDATA_TYPE_BUSINESS = 2;
	}
}
