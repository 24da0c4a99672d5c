using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceCaller.DataContracts
{
    /// <summary>
    /// Deal Nos Request Parameteres which needs to be authorized
    /// </summary>
    [DataContract]
    public class RequestParameteres
    {
        /// <summary>
        /// Deal Nos
        /// </summary>
        [DataMember(Order = 1)]
        public string[] DealNos { get; set; }

        /// <summary>
        /// Login Id
        /// </summary>
        [DataMember(Order = 2)]
        public string LoginId { get; set; }

        /// <summary>
        /// EntityId
        /// </summary>
        [DataMember(Order = 3)]
        public int EntityId { get; set; }

        /// <summary>
        /// CSVMappedEntity
        /// </summary>
        [DataMember(Order = 4)]
        public string CSVMappedEntity { get; set; }

        /// <summary>
        /// Product Code
        /// </summary>
        [DataMember(Order = 5)]
        public string Product_Code { get; set; }

        /// <summary>
        /// BusinessDate
        /// </summary>
        [DataMember(Order = 6)]
        public string BusinessDate { get; set; }

        /// <summary>
        /// TemplateCode
        /// </summary>
        [DataMember(Order = 7)]
        public string TemplateCode { get; set; }

        /// <summary>
        /// EvenCode
        /// </summary>
        [DataMember(Order = 8)]
        public string EvenCode { get; set; }

        /// <summary>
        /// CallingMode
        /// </summary>
        [DataMember(Order = 9)]
        public string CallingMode { get; set; }

        /// <summary>
        /// MessageType
        /// </summary>
        [DataMember(Order = 10)]
        public string MessageType { get; set; }

        /// <summary>
        /// CCSID
        /// </summary>
        [DataMember(Order = 11)]
        public string CCSID { get; set; }

        /// <summary>
        /// FIM_ID
        /// </summary>
        [DataMember(Order = 12)]
        public string FIM_ID { get; set; }

        /// <summary>
        /// FIM_LegDealNo
        /// </summary>
        [DataMember(Order = 13)]
        public string FIM_LegDealNo { get; set; }

        /// <summary>
        /// CallingFrom
        /// </summary>
        [DataMember(Order = 14)]
        public string CallingFrom { get; set; }

        /// <summary>
        /// TokenID
        /// </summary>
        [DataMember(Order = 15)]
        public string TokenID { get; set; }

        /// <summary>
        /// ButtonID
        /// </summary>
        [DataMember(Order = 16)]
        public string ButtonID { get; set; }

        /// <summary>
        /// UCPTemplateId
        /// </summary>
        [DataMember(Order = 17)]
        public string UCPTemplateId { get; set; }

        /// <summary>
        /// AutoSTPFlagYN
        /// </summary>
        [DataMember(Order = 18)]
        public string AutoSTPFlagYN { get; set; }

        /// <summary>
        /// Misc1
        /// </summary>
        [DataMember(Order = 19)]
        public string Misc1 { get; set; }

        /// <summary>
        /// Misc2
        /// </summary>
        [DataMember(Order = 20)]
        public string Misc2 { get; set; }

        /// <summary>
        /// Misc3
        /// </summary>
        [DataMember(Order = 21)]
        public string Misc3 { get; set; }

        /// <summary>
        /// Misc4
        /// </summary>
        [DataMember(Order = 22)]
        public string Misc4 { get; set; }

        /// <summary>
        /// Misc5
        /// </summary>
        [DataMember(Order = 23)]
        public string Misc5 { get; set; }

        /// <summary>
        /// Added to decide we need to call ATP or LTP
        /// </summary>
        [DataMember(Order = 24)]
        public string InterfaceType { get; set; }

        /// <summary>
        /// Without an explicit name, each member serializes under its property name, and Order sets
        /// its position after members 1 to 24.
        /// </summary>
        [DataMember(Order = 25)]
        public string InterfaceDealType { get; set; }
    }
}
