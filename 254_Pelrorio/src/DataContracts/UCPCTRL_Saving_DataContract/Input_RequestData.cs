/*
 * Carries the request parameters for one call as a single data contract. No member sets
 * IsRequired, so a caller may send any subset: omitted strings deserialize to null and an omitted
 * SpotPrice to 0. The Order values 1 to 35 follow declaration order, so the wire sequence matches
 * the source.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTRL_Saving_DataContract
{
    [DataContract]
    public class Input_RequestData
    {
        # region Input Fields
     
        [DataMember(Order = 1)]
        public string Note_Master_Id { get; set; }

        [DataMember(Order = 2)]
        public string Template_Id { get; set; }
        [DataMember(Order = 3)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 4)]
        public string DealCreationMode { get; set; }
        [DataMember(Order = 5)]
        public string CustomerID { get; set; }
        [DataMember(Order = 6)]
        public string Template_SrNo { get; set; }
        [DataMember(Order = 7)]
        public string Asset_Type { get; set; }
        [DataMember(Order = 8)]
        public string NMID_FOR_ADDON { get; set; }
        [DataMember(Order = 9)]
        public string BankBaseCcy { get; set; }
        [DataMember(Order = 10)]
        public string ROID { get; set; }
        [DataMember(Order = 11)]
        public string DealID { get; set; }
        [DataMember(Order = 12)]
        public string ProductID { get; set; }
        [DataMember(Order = 13)]
        public string NoteDealID { get; set; }
        [DataMember(Order = 14)]
        public string IsCollateralExposure { get; set; }
        [DataMember(Order = 15)]
        public string UserID { get; set; }
        [DataMember(Order = 16)]
        public string OrderCreationMode { get; set; }
        [DataMember(Order = 17)]
        public string EXE_Mode { get; set; }
        [DataMember(Order = 18)]
        public string Product_Name { get; set; }
        /// <summary>
        /// SpotPrice is the only non-string member. As a float it keeps only about seven
        /// significant decimal digits, so longer prices lose precision. A missing element gives 0,
        /// which cannot be told apart from an actual price of 0.
        /// </summary>
        [DataMember(Order = 19)]
        public float SpotPrice { get; set; }
        [DataMember(Order = 20)]
        public string SequenceID { get; set; }
        [DataMember(Order = 21)]
        public string EntityID { get; set; }
        /// <summary>
        /// FromDate and ToDate are plain strings. Nothing in this contract parses them or checks
        /// that FromDate comes before ToDate.
        /// </summary>
        [DataMember(Order = 22)]
        public string FromDate { get; set; }
        [DataMember(Order = 23)]
        public string ToDate { get; set; }
        [DataMember(Order = 24)]
        public string RM_ID { get; set; }
        [DataMember(Order = 25)]
        public string Book_Name { get; set; }
        [DataMember(Order = 26)]
        public string Level { get; set; }
        [DataMember(Order = 27)]
        public string Issuer { get; set; }
        [DataMember(Order = 28)]
        public string Currency { get; set; }
        [DataMember(Order = 29)]
        public string Filter_String { get; set; }
        [DataMember(Order = 30)]
        public string Scheme { get; set; }
        [DataMember(Order = 31)]
        public string EditMode { get; set; }
        [DataMember(Order = 32)]
        public string ButtonName { get; set; }
        [DataMember(Order = 33)]
        public string TokenId { get; set; }
        [DataMember(Order = 34)]
        public string Remark { get; set; }
        [DataMember(Order = 35)]
        public string SPName { get; set; }
        #endregion
    }
}
