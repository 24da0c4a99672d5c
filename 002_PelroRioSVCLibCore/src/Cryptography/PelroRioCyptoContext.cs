/*
 * Names what a value is encrypted for; IPelroRioCrypto overloads take one of these.
 */
namespace PelroRio.SVCLib.Core.Cryptography
{
    public enum PelroRioCyptoContext
    {

        ApplicationUserPassword = 0,
        PelroRioAltPassword = 1,
        PelroRioLoginPassword = 2,
        PelroRioAppPassword = 3,
        Other = 4,
        PelroRioLicenseString = 5,
        PBKDF2 = 6
    }
}
