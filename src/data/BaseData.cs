namespace data
{
	public class BaseData
	{
	}
}
