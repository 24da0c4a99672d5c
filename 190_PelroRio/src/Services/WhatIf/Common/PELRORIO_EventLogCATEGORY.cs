namespace PelroRio.Services.WhatIf.Common
{
    /// <summary>
    /// The event log categories that the what-if loggers write their own failures under (MyLog).
    /// Not in the code; written from its callers.
    /// </summary>
    public enum PELRORIO_EventLogCATEGORY : short
    {
        EXTERNAL_ERROR = 1
    }
}
