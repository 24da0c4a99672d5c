/*
 * Declares the WCF contract for index data. It reads indices for a note master, saves or deletes
 * index history, reads and updates a default rate, queries dates and history through
 * UCP_Index_DateRequest, and imports history from uploaded bytes.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_Index;


namespace PelroRio.Services.UCP_Index
{
    #region UCP Index Service Contract
    [ServiceContract]
    public interface IUCP_Index
    {
        [OperationContract]
        DC_UCP_Index[] DB_GetIndex(string noteMasterId);

        [OperationContract]
        bool DB_Save_Index_History_Details(DC_UCP_IndexHistory[] I_objIndexHistory, string UserID);

        [OperationContract]
        bool DB_Delete_Index_History_Details(string I_IH_ID);
                
        [OperationContract]
        string DB_get_DefaultRate(string IM_ID);

        [OperationContract]
        bool DB_Update_DefaultRate(string IM_ID, string fixRate);

        /// <summary>
        /// Shares the UCP_Index_DateRequest input with DB_get_DateHistory but returns dates rather
        /// than history rows.
        /// </summary>
        [OperationContract]
        DC_UCP_Date[] DB_get_Date(UCP_Index_DateRequest oReq);

        [OperationContract]
        DC_UCP_IndHis[] DB_get_DateHistory(UCP_Index_DateRequest oReq);

       /// <summary>
       /// Returns the parsed rows as DC_UCP_IndHis, the same type DB_get_DateHistory returns.
       /// </summary>
       [OperationContract]
        DC_UCP_IndHis[] GenerateFilesFromByte(byte[] FileData, long ientity, string name);
        
    }
    #endregion
}
