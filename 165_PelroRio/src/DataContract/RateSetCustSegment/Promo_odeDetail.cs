/*
 * Data contract for one row of Promo_ode detail, a property bag with no logic. Every public
 * property carries [DataMember], so DataContractSerializer writes and reads each one under its
 * property name. No Order is given, so the members go on the wire in alphabetical order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.RateSetCustSegment
{
    /// <summary>
    /// Promo_ode Detail Data Contracts
    /// </summary>
    [DataContract]
    public class Promo_odeDetail
    {
        [DataMember]
        public long ROWNUMBER { get; set; }

        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// This date is non-nullable, so an unset or absent date comes through as
        /// DateTime.MinValue, not null.
        /// </summary>
        [DataMember]
        public DateTime Start_Date { get; set; }

        [DataMember]
        public DateTime End_Date { get; set; }

        [DataMember]
        public string Amt_Ccy { get; set; }

        [DataMember]
        public double Min_Amt { get; set; }

        [DataMember]
        public double Max_Amt { get; set; }

        [DataMember]
        public long Cust_Id { get; set; }

        [DataMember]
        public string Cust_Type { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public double Spread { get; set; }

        [DataMember]
        public string CustName { get; set; }

        [DataMember]
        public string Basis
        {
            get; set;
        }

        [DataMember]
        public string Applicable_For
        {
            get; set;
        }
        [DataMember]
        public string Spread_Ccy { get; set; }

        [DataMember]
        public string Rule_Priority { get; set; }

        [DataMember]
        public string Deal_Direction { get; set; }

        /// <summary>
        /// This flag is a char, so an unset value holds '\0' rather than a letter.
        /// </summary>
        [DataMember]
        public char Active_YN { get; set; }

        
    }

}
