/*
 * Lists outcome codes for an imported debit, numbered 0 to 8; Not_Processed is 0, so it is the
 * value an unset field of this type holds.
 */
namespace PelroRio.Services.AttachAccounts.DataContract
{
    public enum Import_Debit_Status_Code
    {
        Not_Processed             = 0,
        Successful                = 1,
        Invalid_Account           = 2,
        Account_Closed            = 3,
        Validation_Rejected       = 4,
        Refer_To_Account_Holder   = 5,
        Exceed_Authority_Limit    = 6,
        No_Authority              = 7,
        Stop_Payment              = 8,
    }
}
