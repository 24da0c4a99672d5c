/*
 * Declares the WCF contract for the scheme master: inserting, reading and deleting scheme codes,
 * looking up product classes, and checking for columns and duplicates.
 */
using Pelrorio.DataContracts.UCPSCMMST;
using System.ServiceModel;

namespace PelroRio.Services.UCPSCMMST
{
    /// <summary>
    /// Service contract of the scheme master (written from UCP_SchemeMaster, which implements it: its public operations).
    /// </summary>
    [ServiceContract]
    public interface IUCP_SchemeMaster
    {
        [OperationContract]
        bool DB_Insert_SchemeCode_Data(Scheme_Master I_SchemeCode, string StrategyCode, string flowYN, bool offering);

        [OperationContract]
        Product_Class[] FillProductname();

        [OperationContract]
        bool Check_Column_Exists(string I_ColumnName);

        /// <summary>
        /// The default argument values apply only to callers compiled against this interface. A WCF
        /// client sends whatever values it holds, because defaults are not part of the message.
        /// </summary>
        [OperationContract]
        bool Check_Duplicate(string I_TableName, string I_FieldName, string I_FieldValue = "", string I_WhereCondition = "");

        [OperationContract]
        Scheme_Codes[] Get_SchemeCode_Data(string strScheme, bool ActiveYN, string strategyCode, string flowYN);

        [OperationContract]
        bool DB_Delete_SchemeCode_Data(string flowYN, bool offering, Scheme_Master I_SchemeCode, string I_SelectedRows, string I_Tag, string UserID, string I_strExistingActiveYN = "");

        [OperationContract]
        bool CheckDuplicateRecord(string SchemeAlise);
    }
}
