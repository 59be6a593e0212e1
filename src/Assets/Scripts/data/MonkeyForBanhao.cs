namespace Assets.Scripts.data
{
	public class MonkeyForBanhao
	{
		public static bool IsCreateRecordStoreOK;
	}
}
