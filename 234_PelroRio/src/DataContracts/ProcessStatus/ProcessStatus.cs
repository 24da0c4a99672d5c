/*
 * Two-state outcome flag; failure is 0, so an unset ProcessStatus reads as unsuccessful.
 */
namespace PelroRio.DataContracts.ProcessStatus
{
    public enum ProcessStatus
    {
        PS_Unsuccessful = 0,
        PS_Successful = 1,
    }
}
