/*
 * Carries a take-up update request as a WCF data contract. Every member is a string, including
 * amounts, dates, the rate and deal numbers, so the serializer accepts any text. All parsing,
 * range and format checks fall to the code that reads the request.
 */
namespace PelroRio.Services.TakeUp.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UpdateTakeUpReq
    {
        [DataMember]
        public string DealNo { get; set; }
        [DataMember]
        public string SubDealNo { get; set; }
        [DataMember]
        public string TakeUpAmt { get; set; }
        [DataMember]
        public string TakeUpCost { get; set; }
        [DataMember]
        public string TakeUpDate { get; set; }
        [DataMember]
        public string Transaction_Amt2 { get; set; }
        [DataMember]
        public string TakeUpValueDate { get; set; }
        [DataMember]
        public string RateUsed { get; set; }
        [DataMember]
        public string TakeUpAt { get; set; }
        [DataMember]
        public string TakeUpBy { get; set; }
        [DataMember]
        public string AvailAmount1 { get; set; }
        [DataMember]
        public string AvailAmount2 { get; set; }
        [DataMember]
        public string strNewDealNo { get; set; }
        [DataMember]
        public string Mode { get; set; }
       
    }
}
