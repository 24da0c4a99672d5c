/*
 * Data contract for an RFQ intervention request: request text, product, direction, user, customer
 * and entity IDs, requested rate and target, currency pair, both amounts, book, rate type and rate
 * set, parent code, RM ID, product acronym and reason.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class DealerInterventionReq
    {
        [System.Runtime.Serialization.DataMember]
        public String RFQReq { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Int64 ProdID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String DealDir { get; set; }
        [System.Runtime.Serialization.DataMember]
        public String UserID { set; get; }
        /// <summary>
        /// CustID and EntityID are Int64 and read as 0 when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Int64 CustID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public Int64 EntityID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public double ReqRate { set; get; }
        /// <summary>
        /// ReqTo is a single char; the XML DataContractSerializer writes a char as its numeric
        /// code, so 'D' appears as 68.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public char ReqTo { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String CurrencyPair { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String TransactionType { set; get; }
        /// <summary>
        /// The two amounts and ReqRate are double, so an exact decimal figure such as 0.1 is held
        /// only approximately.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public double FX_RFQ_Ccy1Amt { set; get; }
        [System.Runtime.Serialization.DataMember]
        public double FX_RFQ_Ccy2Amt { set; get; }
        [System.Runtime.Serialization.DataMember]
        public long FX_RFQ_Book_ID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string FX_RFQ_Book_Name { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string FX_RFQ_RATE_TYPE { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string FX_RFQ_RATESET_NAME { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string FX_RFQ_PARENT_CODE { set; get; }
        [System.Runtime.Serialization.DataMember]
        public long FX_RFQ_RM_ID { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string FX_RFQ_Product_Acronym { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string FX_RFQ_Reason { set; get; }
    }
}
