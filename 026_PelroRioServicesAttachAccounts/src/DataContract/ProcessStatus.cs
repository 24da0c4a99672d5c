/*
 * A two-value outcome where PS_Unsuccessful is 0 and therefore the default.
 */
namespace PelroRio.Services.AttachAccounts.DataContract
{
    public enum ProcessStatus
    {
        PS_Unsuccessful = 0,
        PS_Successful = 1
    }
}
