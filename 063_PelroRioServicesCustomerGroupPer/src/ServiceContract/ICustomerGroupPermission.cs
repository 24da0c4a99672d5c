/*
 * Declares the WCF contract for customer group permission maintenance. It covers a read by mode
 * and entity, maker upsert and delete, and checker verify or reject. It also has lookups for
 * currency pairs, groups, currency pair groups and tenors, a duplicate check, a filtered audit log
 * report and a customer ID lookup by name. The three write operations take arrays of records and
 * return DC_ErrorDetails arrays.
 */
using PelroRio.Services.CustomerGroupPermission.DataContract;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.CustomerGroupPermission.ServiceContract
{
    [ServiceContract]
    public interface ICustomerGroupPermission
    {
        [OperationContract]
        DC_CustomerGroupPermission[] DB_Get_CustomerGroupPermission(string Mode, string EntityID);

        [OperationContract]
        DC_ErrorDetails[] DB_UPSERT_CustomerGroupPermissionDetails(DC_CustomerGroupPermission[] DC_CustomerGroupPermission);

        /// <summary>
        /// Mode is a plain string shared by verify and reject; the contract itself places no limit
        /// on its values.
        /// </summary>
        [OperationContract]
        DC_ErrorDetails[] DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails(DC_CustomerGroupPermission[] DC_CustomerGroupPermission, string Mode);

        [OperationContract]
        DC_ErrorDetails[] DB_MAKER_DELETE_CustomerGroupPermissionDetails(DC_CustomerGroupPermission[] DC_CustomerGroupPermission);

        [OperationContract]
        DC_CurrencyPair[] GetSpotSpreadCurrencyPair();

        [OperationContract]
        DC_Groupname[] GetCustomerGroup();

        [OperationContract]
        CurrencyPairGroup_DTO[] GetCurrencyPairGroup();

        [OperationContract]
        DC_CustomerGroupMappedPermission[] CustomerGroupMappedPermission();

        [OperationContract]
        bool DB_CheckForDuplicate_CustomerGroupPermission(string CustomerGroupPermission, string Id, string entityid, string CheckForCustomer, string strCurranyPairGroup, string CustomerId);

        /// <summary>
        /// The date range and the five boolean filter flags travel as separate arguments, and the
        /// dates are strings, so the implementation must parse them and choose their format.
        /// </summary>
        [OperationContract]
        DC_CustomerGroupPermission_Log[] Customer_Group_permission_log_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DisplayTenorDays_DTO[] Get_DisplayTenorDays(string SoftTenor);

        [OperationContract]
        DisplayTenor_DTO[] GetTenor(string EntityID);

        [OperationContract]
        string GetCustomer_ID(string Cust_name);
    }
}
