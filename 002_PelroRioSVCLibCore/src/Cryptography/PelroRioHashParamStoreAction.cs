/*
 * Read or save choice; numbering starts at 1, so default(0) matches neither.
 */
namespace PelroRio.SVCLib.Core.Cryptography
{
    public enum PelroRioHashParamStoreAction
    {
        ReadFromStore = 1,
        SaveToStore = 2
    }
}
