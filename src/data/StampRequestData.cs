namespace data
{
	public class StampRequestData
	{
	}
}
