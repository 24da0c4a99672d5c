/*
 * Two-valued enum that tells the deposit currency (0) apart from the alternate currency (1).
 */
namespace PelroRio.Services.AttachAccounts
{
    public enum Currency_Identifier
    {
        DEPOSIT_CURRENCY = 0,
        ALTERNATE_CURRENCY = 1
    }
}
