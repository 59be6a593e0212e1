using System;
using game;

namespace data
{
	public class CustomerData : BaseData
	{
		public const int DEF_CUSTOMERDATA_STATE_ENABLE = 2;
		public const int DEF_CUSTOMERDATA_FLAG_DUMMY = 2;
		public const int CDSPTYPE_ASEVENT_PYRAMID = 3;
		public const int HEART_MAX = 100;

		public int imgId_;
		public int spType_;
		public int fromCountry_;
		public int[] favorTenant_ = new int[1];
		public int mummyClerkData_ = -1;
		public int mummyFavorTenant_ = -1;
		public int heart_;
		public int satisfactPoint_;
		public int mummyUseNum_;

		public CustomerData()
		{
		}

		// id, name, flag, state, imgId, spType, fromCountry, favorTenant(tenant ids, comma), mummyClerkData, mummyFavorTenant
		public CustomerData(string line)
		{
			ReadStart(line);
			imgId_ = ReadInt();
			spType_ = ReadInt();
			fromCountry_ = ReadInt();
			favorTenant_ = ReadInts(1);
			mummyClerkData_ = ReadInt();
			mummyFavorTenant_ = ReadInt();
		}

		public void AddHeart(int value)
		{
			heart_ = Math.Min(Math.Max(heart_ + value, 0), HEART_MAX);
		}

		public int GetHeartEva()
		{
			return heart_ * 100 / HEART_MAX;
		}

		public void AddSatisfactPoint(int point, int tenantDataId)
		{
			satisfactPoint_ += point;
		}

		public void UseMummyFavorTenant(Tenant tenant)
		{
			if (tenant != null && tenant.tenantDataId_ == mummyFavorTenant_)
			{
				mummyUseNum_++;
			}
		}
	}
}
