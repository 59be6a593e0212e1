namespace data
{
	public class BusinessData
	{
	}
}
