using System;
using game;

namespace data
{
	public class ItemData : BaseData
	{
		public const int TYPE_ORE = 2;

		public const int FLAG_SUIT = 1;
		public const int HAVE_MAX = 999;

		// knowledge (base param 2) needed per needLv_
		public static readonly int[] NEED_KNOWLEDGE = new int[] {0, 100, 200, 350, 500, 700};

		public static ItemData[] ORE_DATAS = new ItemData[0];

		public int type_;
		public int icon_;
		public int rank_;
		public int price_;
		public int needLv_;
		public int sortNumber_;
		public int ufoItemIndex_ = -1;
		public int[] countryPopular_ = new int[0];
		public int haveNum_;
		public int haveNum_minusTrade;
		public int tradeStateFlag_;

		public ItemData()
		{
		}

		// id, name, flag, state, type(0 craft, 1 equip, 2 ore), icon, rank, price, needLv, sortNumber, ufoItemIndex(-1 none), countryPopular(0-4 per country id, comma)
		public ItemData(string line)
		{
			ReadStart(line);
			type_ = ReadInt();
			icon_ = ReadInt();
			rank_ = ReadInt();
			price_ = ReadInt();
			needLv_ = ReadInt();
			sortNumber_ = ReadInt();
			ufoItemIndex_ = ReadInt();
			countryPopular_ = ReadInts(0);
		}

		public static ItemData GetOreData()
		{
			return ORE_DATAS[GameUtil.Random(ORE_DATAS.Length)];
		}

		public void AddItem()
		{
			AddItem(1);
		}

		public void AddItem(int num)
		{
			haveNum_ = Math.Min(haveNum_ + num, HAVE_MAX);
			if (state_ == 0)
			{
				state_ = 1;
				new_ = true;
			}
		}

		public void SubItem()
		{
			SubItem(1);
		}

		public void SubItem(int num)
		{
			haveNum_ = Math.Max(haveNum_ - num, 0);
		}
	}
}
