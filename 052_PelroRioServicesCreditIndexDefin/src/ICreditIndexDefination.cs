/*
 * Declares the service contract for credit index definitions and their date details, listing each
 * operation that CreditIndexDefination implements and exposes through OperationContract.
 */
using System.ServiceModel;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.SqlClient;

namespace PelroRio.Services.CreditIndexDefination
{
    [ServiceContract]
    public interface ICreditIndexDefination
    {
        /// <summary>
        /// GetCreditIndexDefination
        /// </summary>
        /// <returns></returns>
        [OperationContract()]
        GetCreditIndexDefination[] GetCreditIndexDefination();

        /// <summary>
        /// UpdateCreditIndexDefinition
        /// </summary>
        /// <param name="objUpdatedvalue"></param>
        /// <returns></returns>
        [OperationContract]
        bool UpdateCreditIndexDefinition(UDT_Update_Credit_Index_Definition[] objUpdatedvalue);

        /// <summary>
        /// Takes the same record type as the update operation.
        /// </summary>
        [OperationContract]
        bool InsertCreditIndexDefinition(UDT_Update_Credit_Index_Definition[] objNewData);
        /// <summary>
        /// Returns true only when the database allows the underlying, so a false result can also
        /// mean a failure.
        /// </summary>
        [OperationContract]
        bool CheckDuplicate(string underlyingCode, int underlyingID);

        [OperationContract]
        DCGetUnderlyings[] getunderlyings();
        [OperationContract]
        CreditIndexDateDetails[] GetCreditIndexDateDetails();
        [OperationContract]
        bool UpdateCreditIndexDateDetails(CreditIndexDateDetails[] objUpdatedvalue);
        [OperationContract]
        bool InsertCreditIndexDateDetails(CreditIndexDateDetails[] objNewData);
        /// <summary>
        /// Returns message text for success, a rejected Index-Tenor pair or an error, instead of a
        /// bool.
        /// </summary>
        [OperationContract]
        string ImportDataDateDetails(ImportDateDetails[] dtImport, string UserID);
        /// <summary>
        /// Removes a single date-details row, chosen by its ID.
        /// </summary>
        [OperationContract]
        bool DeleteData(int Id);
        [OperationContract]
        DCGetUnderlyings_DateDetails[] getunderlyings_datedetails();
    }
}
