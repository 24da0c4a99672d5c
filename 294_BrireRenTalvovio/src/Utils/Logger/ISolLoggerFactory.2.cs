namespace BrireRen.Talvovio.Utils.Logger
{
    /// <summary>
    /// EnableLogging and DisableLogging switch logging for this whole factory; IsLoggingEnabled
    /// reports the current state.
    /// </summary>
    internal interface ISolLoggerFactory
    {
        void DisableLogging();
        bool IsLoggingEnabled();
        void EnableLogging();
        /// <summary>
        /// The name identifies the logger requested from the factory.
        /// </summary>
        ISolLogger GetSolLogger(string name);
    }
}
