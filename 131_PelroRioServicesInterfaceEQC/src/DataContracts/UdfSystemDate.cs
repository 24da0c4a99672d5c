namespace PelroRio.Services.Interface_EQC.DataContracts
{
    /// <summary>
    /// The system date tags of a template: a tag that starts with the member's name (upper-cased,
    /// e.g. [CLIENTDATE:dd/MM/yyyy]) takes the client's date in the format that follows it.
    /// </summary>
    public enum UdfSystemDate
    {
        ClientDate
    }
}
