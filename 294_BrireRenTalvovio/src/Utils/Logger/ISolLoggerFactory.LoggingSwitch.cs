namespace BrireRen.Talvovio.Utils.Logger
{
    /// <summary>
    /// EnableLogging and DisableLogging switch logging for this whole factory; IsLoggingEnabled
    /// reports the current state.
    /// </summary>
    internal partial interface ISolLoggerFactory
    {
    }
}
