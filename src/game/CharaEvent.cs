namespace game
{
	// イベント画面に出るキャラクターの種類
	public class CharaEvent
	{
		public const int CHARATYPE_CLERK = 1;
		public const int CHARATYPE_ZAKUTAN = 2;
		public const int CHARATYPE_GENSAN = 3;
		public const int CHARATYPE_MERCHANT = 4;
	}
}
