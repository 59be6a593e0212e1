namespace data
{
	public class TenantData
	{
	}
}
