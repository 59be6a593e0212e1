namespace data
{
	public class TradeResultData
	{
	}
}
