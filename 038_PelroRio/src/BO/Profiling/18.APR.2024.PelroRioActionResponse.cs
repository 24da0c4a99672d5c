using System;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.BO.Profiling
{
    [Serializable]
    public class PelroRioActionResponse
    {
        /// <summary>
        /// Status begins as UNDEFINEDSTATUS so a response that was never filled in can be told
        /// apart from a real outcome.
        /// </summary>
        internal PelroRioActionResponse()
        {
            ResponseMessage = string.Empty;
            Status = Core_Const.ProcessStatus.UNDEFINEDSTATUS;
        }

        public string ResponseMessage { get; set; }

        public Core_Const.ProcessStatus Status { get; set; }
    }
}
