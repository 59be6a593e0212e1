namespace data
{
	public class StampPrizeData
	{
	}
}
