/*
 * Holds one band row for serialization: an id, a code and a description, a numeric range from
 * LowerBound to UpperBound, and currency pair, denomination, entity and product fields. It stores
 * values only and checks none of them, not even that the bounds are in order.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Bands
{
    /// <summary>
    /// The contract Name and every member's Name and Order are set explicitly, so renaming the
    /// class or a property in C# leaves the wire contract as it is.
    /// </summary>
    [DataContract(Name = "BandDelta_Table")]
    public class BandDelta_Table
    {
        [DataMember(Name = "id", Order = 1)]
        public long id { get; set; }

        [DataMember(Name = "BandCode", Order = 2)]
        public string BandCode { get; set; }

        [DataMember(Name = "BandDescription", Order = 3)]
        public string BandDescription { get; set; }

        [DataMember(Name = "LowerBound", Order = 4)]
        public double LowerBound { get; set; }

        [DataMember(Name = "UpperBound", Order = 5)]
        public double UpperBound { get; set; }

        [DataMember(Name = "ProductCcyPair", Order = 6)]
        public string ProductCcyPair { get; set; }

        [DataMember(Name = "DenominationDelta", Order = 7)]
        public string DenominationDelta { get; set; }

        [DataMember(Name = "BD_Entity_Id", Order = 8)]
        public long BD_Entity_Id { get; set; }

        [DataMember(Name = "Product_Code", Order = 9)]
        public string Product_Code { get; set; }
    }
}
