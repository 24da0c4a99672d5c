/*
 * Plain enums for dormancy status, amendment change flags, user actions, deal type and internal
 * product codes. None carries serialization attributes, so each member's numeric value follows its
 * declaration position, starting from zero.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContract.CustomerDormancy
{
    public enum CUSTOMER_TXN_DORMANCY_STATUS
    {
        FIRST_DEAL, DORMANT_CUSTOMER, NON_DORMANT_CUSTOMER
    };
    public enum AMENDMENT_CUSTOMER_ACTION { AMENDMENT_CUSTOMER_NOT_CHANGED, AMENDMENT_CUSTOMER_CHANGED };
    public enum USER_ACTION
    {
        NEW_DEAL_ENTRY, NON_FINANCIAL_AMENDMENT, FINANCIAL_AMENDMENT, READONLY_TRANSACTION_SUMMARY_VIEWER
    }

    public enum PELRORIO_DEAL_TYPE { NON_METAL_DEAL, METAL_DEAL }

    public enum PELRORIO_PRODUCT_INTERNAL_CODE
    {
        PELRORIO_DCD, PELRORIO_ELN, PELRORIO_FXO, PELRORIO_FXC, PELRORIO_PPD
    }


}
