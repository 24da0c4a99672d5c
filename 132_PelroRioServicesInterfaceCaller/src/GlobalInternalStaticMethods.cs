using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.Service;

namespace PelroRio.Services.InterfaceCaller
{
    /// <summary>
    /// The caller's logger and data contract logging, by the interface driver's own helpers.
    /// </summary>
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>A logger from the LOG section of the INI file, as the interface driver makes it.</summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto", bool AppendUID = false)
        {
            return PelroRio_Interface_Driver.InitializeLogger(SystemName, LoginID);
        }

        /// <summary>Logs the data contract as XML of type T.</summary>
        internal static void LogDataContract<T>(Logger oLog, Object oDataContract)
        {
            oLog.LogDebugMessage(new CommonMethod().SoapMessageLog(oDataContract, typeof(T)));
        }
    }
}
