/*
 * Declares the WCF contract for fixing screens. It supplies pending, preview and processed grids,
 * pivoted and UDF data, reference values and locked deals, and it updates RS status, DCF rules,
 * deal rates and stub-period interpolation. Grid reads share an Input_RequestData request plus a
 * look-and-feel scheme string, and Get_Pivotedata and Get_reference take untyped ArrayList
 * arguments.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_Fixing;
using PelroRio.DataContracts.UCPCTRL_Saving_DataContract;
using System.Collections;

namespace PelroRio.Services.UCP_Fixing
{
    #region UCP_Fixing Service Contract
    [ServiceContract]
    public interface IUCP_Fixing
    {
        [OperationContract]
        Trade_Maturity_Date[] Get_Trade_Maturity_Date_Fixing(string sNMId);

        /// <summary>
        /// Pending, preview and processed grids share this exact signature and differ only in
        /// operation name.
        /// </summary>
        [OperationContract]
        UCP_Fixing_data[] Get_Pending_Grid_Data(Input_RequestData oReq, string ShowLookAndFeelScheme);

        [OperationContract]
        UCP_Fixing_data[] Get_Preview_Grid_Data(Input_RequestData oReq, string ShowLookAndFeelScheme);

        [OperationContract]
        UCP_Fixing_data[] Get_Processed_Grid_Data(Input_RequestData oReq, string ShowLookAndFeelScheme);

        /// <summary>
        /// ArrayList items are typed object, so each item sent must be of a type the serializer
        /// already knows, such as string, or one declared as a known type.
        /// </summary>
        [OperationContract]
        UCP_Pivotedata[] Get_Pivotedata(string tablename, string temp_ID, string srno, ArrayList chklist,
            ArrayList List_name, ArrayList List_dataType);

        [OperationContract]
        bool UpdateStatus(string strRSId, string strMode);

        /// <param name="Note_Master_ID">Note_Master_ID_DCF</param>
        /// <param name="strfixingdate">Fixing dated</param>
        /// <param name="StrEvents">Events DCF</param>
        /// <param name="ShowLookAndFeelScheme"></param>
        /// <returns>True /false</returns>
        [OperationContract]
        bool PelroRio_Update_DCF_For_Rule(string Note_Master_ID, string strfixingdate, string StrEvents, string ShowLookAndFeelScheme);

        /// <summary>
        /// Takes the same four strings as PelroRio_Update_DCF_For_Rule above, exposed as a separate
        /// operation.
        /// </summary>
        [OperationContract]
        bool USP_Update_DCF_For_Rule_ACCRUAL(string Note_Master_ID, string strfixingdate, string StrEvents, string ShowLookAndFeelScheme);

        [OperationContract]
        string Get_productID(string dealNo);

        [OperationContract]
        bool DB_USP_IRS_Interpolate_Rate_For_Stub_Period(string Note_Master_id, string Template_code, string Eventdate);

        [OperationContract]
        bool DB_Update_DealRate_DealsFX(string strNoteMasterID,string strTempCode);

        [OperationContract]
        bool DB_GetKO(string strNoteMasterID,string strTempCode);

        [OperationContract]
	    UCP_Pivotedata[] Get_UDFdata(Input_RequestData oReq, string tablename);

        [OperationContract]
        Index_Value[] Get_reference(string note_ID, string strdate, ArrayList chklist);

        [OperationContract]
        Fixing_Note_Deals[] Get_Lock_Deal_Details(string NoteMasterID);
    }
    #endregion
}
