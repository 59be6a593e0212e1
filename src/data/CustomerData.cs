namespace data
{
	public class CustomerData
	{
	}
}
