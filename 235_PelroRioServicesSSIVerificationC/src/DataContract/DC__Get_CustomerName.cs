/*
 * Carries the single customer name returned by the customer-name lookup.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class DC__Get_CustomerName
    {
        [DataMember]
        public string customerName { get; set; }
    }
}
