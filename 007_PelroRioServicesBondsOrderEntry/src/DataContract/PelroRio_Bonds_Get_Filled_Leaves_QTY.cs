/*
 * Data contract with two double amounts, a double limit price, an exotic type string and a
 * DateTime expiry; none are nullable, so absent numeric elements read as 0 and an absent expiry as
 * DateTime.MinValue.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;


namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Filled_Leaves_QTY
    {
        [DataMember]
        public double TSOX_Filled_Amount { get; set; }

        [DataMember]
        public double TSOX_Leaves_Amount { get; set; }

        /// <summary>
        /// Typed double here but string in PelroRio_Bonds_Save_Order, so copying between the two
        /// needs a conversion.
        /// </summary>
        [DataMember]
        public double NORM_Limit_price { get; set; }

        [DataMember]
        public string Exotic_Type { get; set; }

        [DataMember]
        public DateTime TSOX_Expiry_date { get; set; }

    }
}
