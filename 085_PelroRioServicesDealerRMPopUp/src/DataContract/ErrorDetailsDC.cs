namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Error Details
    /// </summary>
    [DataContract]
    public class ErrorDetailsDC
    {
        #region Properties
        /// <summary>
        /// Ouput parameter which returns response as per ErrorResponse Type
        /// </summary>
        /// <remarks></remarks>
        [DataMember]
        public ErrorResponse oErrorResponse { get; set; }

        /// <summary>
        /// List of error messages
        /// </summary>
        /// <remarks></remarks>
        [DataMember]
        public string ErrMsg { get; set; }
        #endregion
    }
}
