/*
 * Defines one row of a GMP deal import file as a WCF data contract, with every column held as a
 * string. An array of these rows is the input to CheckDeals_GMP. The GMP layout has its own
 * columns, such as the RM and account fields, so it does not share a type with DC_ParsedFile. Only
 * members marked [DataMember] are serialized.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Service.Deal_Import.DataContract
{
    /// <summary>
    /// Deal_Import input file - For GMP- ParsedFile Data contact class
    /// </summary>
    [DataContract]
    public class DC_ParsedFile_GMP
    {
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Settlement_Date { get; set; }
        [DataMember]
        public string Insertion_Date { get; set; }
        [DataMember]
        public string Bond_Details { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string Contract_number { get; set; }
        [DataMember]
        public string Trade_number { get; set; }
        [DataMember]
        public string Original_Contract_number { get; set; }
        [DataMember]
        public string GID { get; set; }
        [DataMember]
        public string Side { get; set; }
        [DataMember]
        public string Currency { get; set; }
        /// <summary>
        /// The amount, prices and profit arrive as unparsed text, in whatever number format the
        /// sender used.
        /// </summary>
        [DataMember]
        public string Notional_Amount { get; set; }
        [DataMember]
        public string Interbank_Price { get; set; }
        [DataMember]
        public string Client_Price { get; set; }
        [DataMember]
        public string Profit { get; set; }
        [DataMember]
        public string Rm_Name { get; set; }
        [DataMember]
        public string Rm_Cost_Centre { get; set; }
        [DataMember]
        public string Rm_CTO_Code { get; set; }
        /// <summary>
        /// This attribute still applies to Account_No, because an attribute binds to the next
        /// declaration even across a blank line.
        /// </summary>
        [DataMember]
        
        public string Account_No { get; set; }
        [DataMember]
        public string Portfolio { get; set; }


    }
}
