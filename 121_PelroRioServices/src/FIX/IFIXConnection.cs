using QuickFix;

namespace PelroRio.Services.FIX
{
    // Opens a FIX session from a QuickFIX settings file for the given application (RFSFIXConnection);
    // an in-process interface, no service contract: its arguments are engine objects.
    interface IFIXConnection
    {
        SessionID Open(IApplication ClientIntiator, string FullyQualifiedPathOfConfigSettingFileName);
    }
}
