/*
 * Defines the record for one mutual fund that the service sends to clients; every property is a
 * DataMember, so the data contract serializer writes each one under its property name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MutualFundService.DataContract
{
    [DataContract]
    public class DC_MutualFund
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Manager { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Sector { get; set; }

        [DataMember]
        public string Ccy { get; set; }

        /// <summary>
        /// Numeric fields hold 0 when the source column was NULL or could not be parsed as a float.
        /// </summary>
        [DataMember]
        public float BidNAV { get; set; }

        [DataMember]
        public float Min_Inv_Amt { get; set; }

        [DataMember]
        public string Rating { get; set; }

        [DataMember]
        public float TrailerFees { get; set; }

        /// <summary>
        /// Held as text, so the service copies this column without parsing it.
        /// </summary>
        [DataMember]
        public string BackendFees { get; set; }

        [DataMember]
        public float AnnualFees { get; set; }

        [DataMember]
        public float SalesCharge { get; set; }

        /// <summary>
        /// The document fields through FundDetails are copied from their columns as text, and are
        /// empty when the column is NULL.
        /// </summary>
        [DataMember]
        public string Factsheet { get; set; }

        [DataMember]
        public string Prospectus { get; set; }

        [DataMember]
        public string HighlightSheet { get; set; }

        [DataMember]
        public string AnnualReport { get; set; }

        [DataMember]
        public string FundDetails { get; set; }

        [DataMember]
        public float AskNAV { get; set; }

        [DataMember]
        public float PreviousClose { get; set; }
    }
}
