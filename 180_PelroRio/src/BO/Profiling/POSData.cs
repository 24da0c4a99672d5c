using System;

namespace PelroRio.BO.Profiling
{
    /// <summary>
    /// DTO Object to hold POS(Portfolio Owner) details
    /// </summary>
    internal class POSData
    {
        /// <summary>
        /// This is a plain holder; every property starts as null until it is set.
        /// </summary>
        public POSData()
        {
        }

        /// <summary>
        /// POS(Portfolio Owner) Internal Code In PelroRio
        /// </summary>
        public string InternalUserCode { get; set; }

        /// <summary>
        /// POS(Portfolio Owner) Code In PelroRio
        /// </summary>
        public string UserCode { get; set; }

        /// <summary>
        /// POS(Portfolio Owner) Role Name
        /// </summary>
        public string RoleName { get; set; }
    }
}
