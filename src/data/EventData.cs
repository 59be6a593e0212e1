namespace data
{
	public class EventData
	{
	}
}
