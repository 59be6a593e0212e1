namespace data
{
	public class PowerSpotData
	{
	}
}
