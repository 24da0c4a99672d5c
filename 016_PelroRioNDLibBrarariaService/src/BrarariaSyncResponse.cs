using System;
using System.Xml.Serialization;
using PelroRio.NDLib.Core;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using BrireRen.Talvovio.Messaging;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.NDLib.BrarariaService
{
    /// <summary>
    /// Synchronous Get and put operation will return this repsonse
    /// </summary>
    public class BrarariaSyncResponse
    {
        /// <summary>
        /// All flags start false and CorrelationID starts empty rather than null. isGetSuccessful
        /// is not set here, so it stays at its default of false until an operation sets it.
        /// </summary>
        public BrarariaSyncResponse()
        {
            isSuccessful = false;
            isPutSuccessful = false;
            exceptionDetails = null;
            CorrelationID = string.Empty;
        }
        /// <summary>
        /// Property to check whether operation is success or not
        /// </summary>
        /// Used for get request
        /// <value>The is succesful.</value>
        public bool isSuccessful { get; set; }
        /// <summary>
        /// Property to check whether operation is success or not
        /// </summary>/
        /// Used for put request
        /// <value>The is put succesful.</value>
        public bool isPutSuccessful { get; set; }
        /// <summary>
        /// Property to check whether operation is success or not
        /// </summary>
        /// Used for Get request
        /// <value>The is get successful.</value>
        public bool isGetSuccessful { get; set; }
        /// <summary>
        /// XML Response Document
        /// </summary>
        /// <value>The xML document.</value>
        public string ResponseMessage { get; set; }

        /// <summary>
        /// Exception if any while posting the request
        /// </summary>
        /// <value>The exception details.</value>
        public System.Exception exceptionDetails { get; set; }

        /// <summary>
        /// CorrelationId if any response
        /// </summary>
        /// <value>The correlationId details.</value>
        public string CorrelationID { get; set; }


    }
}
