namespace data
{
	public class CountryData
	{
	}
}
