namespace cfg
{
	public class MyConfig
	{
		public static readonly bool TITLE_THROUGH = false;
		public static readonly string URL_GETSELFSITE = "http://localhost/";
	}
}
