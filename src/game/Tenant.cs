namespace game
{
	public class Tenant
	{
	}
}
