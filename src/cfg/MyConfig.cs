namespace cfg
{
	public class MyConfig
	{
	}
}
