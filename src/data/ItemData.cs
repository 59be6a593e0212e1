namespace data
{
	public class ItemData
	{
	}
}
