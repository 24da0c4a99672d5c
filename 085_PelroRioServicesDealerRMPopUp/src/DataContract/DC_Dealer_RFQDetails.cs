/*
 * WCF data contract carrying six required string members of an RFQ's details. Order fixes their
 * serialized sequence and IsRequired makes deserialization fail if one is missing, so renaming a
 * property changes the contract.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System.Runtime.Serialization;
    /// <summary>
    /// RFQ details
    /// </summary>
    [DataContract]
    public class DC_Dealer_RFQDetails
    {
        #region Properties
        [DataMember(Order = 1, IsRequired = true)]
        public string ER_Mode { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string ER_Product { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string ER_Tenor { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string ER_CashCurrency { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string ER_UnderlyingCode { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string PDDRef { get; set; }
        #endregion
    }    
}
