/*
 * Defines one row of a parsed deal import file and one row of the result, both as WCF data
 * contracts that hold every field as a string. DataContractSerializer writes only the members
 * marked [DataMember], and it uses their property names, so renaming a property changes the wire
 * format. An array of DC_ParsedFile rows is the input to CheckDeals.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Service.Deal_Import.DataContract
{
    /// <summary>
    /// Deal_Import input file -ParsedFile Data contact class
    /// </summary>
    [DataContract]
    public class DC_ParsedFile
    {
        [DataMember]
        public string Ticket_No { get; set; }
        [DataMember]
        public string PelroRio_DealID { get; set; }
        [DataMember]
        public string ISIN { get; set; }
        [DataMember]
        public string Ticker { get; set; }
        [DataMember]
        public string Security_Ccy { get; set; }
        [DataMember]
        public string Side { get; set; }
        /// <summary>
        /// Amounts and prices stay as text, so these classes neither parse nor check any number
        /// format, and null passes through unchanged.
        /// </summary>
        [DataMember]
        public string Trade_Amt { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string Trade_Date { get; set; }
        [DataMember]
        public string Settlement_Date { get; set; }
        [DataMember]
        public string Client_Price { get; set; }
        [DataMember]
        public string Counterparty { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public string Prev_Ticket_Number { get; set; }
        [DataMember]
        public string SettlementCCY { get; set; }
        [DataMember]
        public string InterBankPrice { get; set; }


    }
    /// <summary>
    /// Deal_Import output file -OutputFile Data contact class
    /// </summary>
    [DataContract]
    public class DC_OutputFile
    {
        /// <summary>
        /// Every output value is also a string, and a null member is still written as a nil element
        /// by default.
        /// </summary>
        [DataMember]
        public string Deal_ID { get; set; }
        [DataMember]
        public string Bloomberg_ID { get; set; }
        [DataMember]
        public string Remarks { get; set; }
    }
}
