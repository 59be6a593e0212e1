namespace data
{
	public class StreamingData
	{
	}
}
