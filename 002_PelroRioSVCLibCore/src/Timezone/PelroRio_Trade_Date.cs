/*
 * Plain data holder for one trade-date record: IDs are stored as long, while dates, Y/N flags and
 * audit stamps are strings, all held in public mutable fields.
 */
namespace PelroRio.SVCLib.Core.Timezone
{
public class PelroRio_Trade_Date
	{
		public long FTD_ID;
		public long FTD_Product_ID;
		public long FTD_Entity_ID;
		public long FTD_Sub_Entity_ID;
		public string FTD_Transaction_Date;
		public string FTD_Previous_Date;
		public string FTD_Remark;
		public string FTD_Verifed_Remark;
		public string FTD_ActiveYN;
		public string FTD_VerifiedYN;
		public string FTD_Created_By;
		public string FTD_Created_At;
		public string FTD_Updated_By;
		public string FTD_Updated_At;
		public string FTD_Verified_By;
		public string FTD_Verified_At;

		/// <summary>
		/// Every numeric field starts at 0 and every string at "", never null, so any field can be
		/// read or concatenated without a null check.
		/// </summary>
		public PelroRio_Trade_Date()
		{
			FTD_ID = 0L;
			FTD_Product_ID = 0L;
			FTD_Entity_ID = 0L;
			FTD_Sub_Entity_ID = 0L;
			FTD_Transaction_Date = "";
			FTD_Previous_Date = "";
			FTD_Remark = "";
			FTD_Verifed_Remark = "";
			FTD_ActiveYN = "";
			FTD_VerifiedYN = "";
			FTD_Created_By = "";
			FTD_Created_At = "";
			FTD_Updated_By = "";
			FTD_Updated_At = "";
			FTD_Verified_By = "";
			FTD_Verified_At = "";
		}
	}
}
