using System.Runtime.Serialization;

namespace PelroRio.Services.UserStatusReport.DataContract
{
    /// <summary>
    /// To get  User Names for Login id
    /// </summary>
    [DataContract]
    internal class DCGetUserNames
    {
        /// <summary>
        /// To store Login id
        /// </summary>
        [DataMember]
        public string LId { get; set; }
    }
}
