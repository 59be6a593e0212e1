namespace Assets.Scripts.data
{
	public class MonkeyForBanhao
	{
	}
}
