/*
 * Data contracts for an import file made of a header record, transaction detail records and a
 * trailer record, each with a RECTYPE field and a trailing Filler field. Every member is a string,
 * so dates, amounts and totals get no type checks here and must be converted by whatever code
 * reads them. DC_INTGEN has no members and no contract attribute, so it takes no part in
 * serialization.
 */
namespace PelroRio.Services.INTGEN.DataContract
{
    class DC_INTGEN
    {

    }

    /// <summary>
    /// Only properties marked DataMember are serialized, under their property names exactly as
    /// written.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class Import_Header_Records : object
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string RECTYPE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string HDRDATETIME { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Filler { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class Import_Trasaction_Details : object
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string RECTYPE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Record_Ind { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Policy_No { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Maturity_Value { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Valuation_Date { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Filler { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute]
    public class Import_Trailer_Info : object
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public string RECTYPE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string TOTALREC { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string HASH_TOTAL { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute]
        public string Filler { get; set; }
    }
}
