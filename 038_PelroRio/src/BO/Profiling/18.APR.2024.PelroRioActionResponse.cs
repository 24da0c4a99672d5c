using System;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.BO.Profiling
{
    [Serializable]
    public class PelroRioActionResponse
    {
        /// <summary>
        /// Status begins as unsuccessful until the code marks it a success.
        /// </summary>
        internal PelroRioActionResponse()
        {
            ResponseMessage = string.Empty;
            Status = Core_Const.ProcessStatus.PS_Unsuccessful;
        }

        public string ResponseMessage { get; set; }

        public Core_Const.ProcessStatus Status { get; set; }
    }
}
