namespace data
{
	public class ClerkData
	{
	}
}
