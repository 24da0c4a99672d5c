namespace PelroRio.SVCLib.Core.Cryptography
{
    /// <summary>
    /// Each value has one overload that takes no context and one that names a PelroRioCyptoContext.
    /// </summary>
    interface IPelroRioCrypto
    {
        string Get_Decrypted_Val();
        string Get_Encrypted_Val();
        string Get_Encrypted_Val(PelroRioCyptoContext EncyptionContext);
        string  Get_Decrypted_Val(PelroRioCyptoContext EncyptionContext);
    }
}
