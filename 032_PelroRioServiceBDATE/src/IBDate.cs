/*
 * Declares the WCF contract a client sees for the business-date service, with two reads that
 * return DC_GET_BDate arrays and four updates that return Boolean.
 */
using System.ServiceModel;

namespace PelroRio.Service.BDATE
{
	/// <summary>
	/// With no Name or Namespace set, WCF uses the interface name and its default namespace.
	/// </summary>
	[ServiceContract]
	public interface IBDate
    {
		[OperationContract]
		DC_GET_BDate[] DB_GET_BDate(System.String I_Entity_ID, System.String g_AP_Mode);

		[OperationContract]
		DC_GET_BDate[] DB_GET_BDate_LogCount(System.String I_Entity_ID);

		/// <summary>
		/// Because DC_GET_BDate travels as an input here, it must be serializable in both
		/// directions.
		/// </summary>
		[OperationContract]
		System.Boolean SetBusinessDate(System.Int32 I_lngEntityId, System.String I_strActionMode, System.String sUseStoredProcedureForTimezone, DC_GET_BDate i_udtPelroRio_Trade_Date, System.String sAutoVerifyBusinessDateRollover);

		[OperationContract]
		System.Boolean DB_update_Next_Local_Rollover_DateTime(System.Int64 I_lngEntityId, System.String I_strNext_Local_Rollover_DateTime);

		[OperationContract]
		System.Boolean DB_Update_Next_Business_Date(System.Int64 iEntityId, System.String userID, System.String sGlobal_NextBusiness_Date);

		[OperationContract]
		System.Boolean get_AuditTrail_SQL(System.String I_strIUDFlag, System.Int64 I_strEntityId, System.String userID);
    }
}
