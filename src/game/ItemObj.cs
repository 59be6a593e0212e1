namespace game
{
	using java.util;
	using bririlin.unity.m3d4.util3d;
	using main;

	// マップに落ちている拾えるアイテム（鉱石など）
	public class ItemObj
	{
		public const int STATE_FALL = 0;
		public const int STATE_TAKEN = 2;

		// マップ上のアイテム一覧
		public static Vector itemList_ = new Vector();

		public Vector3D pos_ = new Vector3D();
		public int treasureType_;
		public int treasureDataId_;
		public int state_;
		public int stateCnt_;

		public void ChangeState(int nextState)
		{
			state_ = nextState;
			stateCnt_ = 0;
			if (nextState == STATE_TAKEN)
			{
				itemList_.RemoveElement(this);
			}
		}

		// address のマスに放物線で落とす
		public static void RegistDropItem2_parabola(int[] address, int type, int dataId)
		{
			ItemObj obj = new ItemObj();
			Camera.ConvertAddressToGlobal(address, obj.pos_);
			obj.pos_.x_ += GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 4, Camera.T_W - 4);
			obj.pos_.z_ = GameUtil.RateConvert(GameUtil.Random(100), 0, 99, 3, Camera.R_H - 3);
			obj.treasureType_ = type;
			obj.treasureDataId_ = dataId;
			obj.ChangeState(STATE_FALL);
			itemList_.AddElement(obj);
		}

		public static void Proc_getTreasure2(int type, int dataId)
		{
			AppData.GetInstance().itemData_[dataId].AddItem();
		}
	}
}
