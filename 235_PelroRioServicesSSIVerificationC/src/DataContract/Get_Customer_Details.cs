/*
 * Carries the account note, book name and country name that the customer details query returns for
 * one customer.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.SSIVerification.Class.DataContract
{
    [DataContract]
    public class Get_Customer_Details
    {
        [DataMember]
        public string AccountNote { get; set; }
        [DataMember]
        public string BookName { get; set; }
        [DataMember]
        public string Country_Name { get; set; }
    }
}
