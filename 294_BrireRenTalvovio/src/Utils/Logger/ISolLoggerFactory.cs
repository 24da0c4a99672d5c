using System;

namespace BrireRen.Talvovio.Utils.Logger
{
	/// <summary>
	/// Define an interface for logger factory.
	/// </summary>
    internal partial interface ISolLoggerFactory
    {
        /// <summary>
        /// Returns a logger for the name; the no-op and initial factories return one shared
        /// instance whatever name is passed.
        /// </summary>
        ISolLogger GetSolLogger(String name);

        /// <summary>
        /// Enable the logging system to run.
        /// </summary>
        void EnableLogging();

        /// <summary>
        /// Disable the logging system from running - default state
        /// </summary>
        void DisableLogging();

        /// <summary>
        /// Checks to see if the logging system is on or off.
        /// </summary>
        /// <returns>true if logging is enabled</returns>
        bool IsLoggingEnabled();
    }
}
