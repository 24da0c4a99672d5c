/*
 * Holds the static description of one bond: an id, ISIN, description, coupon, currency, issuer,
 * rating, frequency, and issue and maturity dates. All eleven members are required and are
 * serialized in Order 1 to 11 under the class's own namespace.
 */
using System;
using System.Web;
using System.ServiceModel;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.TSOX
{
    [DataContract(Namespace = "http://PelroRio/DataContract/TSOX/PelroRioGetTSOXBondDetails/")]
    public class PelroRioGetTSOXBondDetails
    {
        /// <summary>
        /// FBM_Id is a 32-bit int in this contract, so a value above 2147483647 cannot be carried.
        /// </summary>
        [DataMember(Name = "FBM_Id", IsRequired = true, Order = 1)]
        public int FBM_Id { get; set; }

        [DataMember(Name = "isin", IsRequired = true, Order = 2)]
        public string isin { get; set; }


        [DataMember(Name = "Bond_Description", IsRequired = true, Order = 3)]
        public string Bond_Description { get; set; }

        /// <summary>
        /// Coupon is a float, so a rate with more than about seven significant digits is rounded on
        /// assignment.
        /// </summary>
        [DataMember(Name = "Coupon", IsRequired = true, Order = 4)]
        public float Coupon { get; set; }

        [DataMember(Name = "Currency", IsRequired = true, Order = 5)]
        public string Currency { get; set; }

        [DataMember(Name = "issuer", IsRequired = true, Order = 6)]
        public string issuer { get; set; }

        [DataMember(Name = "Issuer_Country", IsRequired = true, Order = 7)]
        public string Issuer_Country { get; set; }

        [DataMember(Name = "Coupon_Frequency", IsRequired = true, Order = 8)]
        public string Coupon_Frequency { get; set; }

        [DataMember(Name = "Rating", IsRequired = true, Order = 9)]
        public string Rating { get; set; }

        /// <summary>
        /// Both dates are non-nullable DateTime values. If never set, they go out as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "Issue_Date", IsRequired = true, Order = 10)]
        public DateTime Issue_Date { get; set; }

        [DataMember(Name = "Maturity_Date", IsRequired = true, Order = 11)]
        public DateTime Maturity_Date { get; set; }
    }

}
