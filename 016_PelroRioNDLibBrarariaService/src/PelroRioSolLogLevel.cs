namespace PelroRio.NDLib.BrarariaService
{
    /// <summary>
    /// The messaging API's log level as the caller sets it in BrarariaProperties; CreateContext maps
    /// each member to the SolLogLevel of the same name.
    /// </summary>
    public enum PelroRioSolLogLevel
    {
        Emergency,
        Alert,
        Critical,
        Error,
        Warning,
        Notice,
        Info,
        Debug
    }
}
