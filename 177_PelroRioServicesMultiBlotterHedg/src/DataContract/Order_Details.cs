/*
 * Pairs a sub-investment code with a double total, which stays 0 when absent from an incoming
 * message.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContractAttribute]
    public class Order_Details
    {
        [DataMember]
        public string Sub_Investment_Code { get; set; }

        [DataMember]
        public double Total_Assigned_Amount { get; set; }
    }
}
