/*
 * Carries one customer group permission record across a WCF data contract, with one property for
 * each column that the permission table and its audit log share. The DataMember Order values from
 * 1 to 29 fix the order in which members are serialized, so a new member needs the next free
 * number to keep that order. Most values are strings, the tenor day counts are int and the audit
 * timestamps are nullable.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerGroupPermission.DataContract
{
    [DataContract]
    public class DC_CustomerGroupPermission
    {

        [DataMember(Order = 1)]
        public string ID
        {
            get;
            set;
        }
        [DataMember(Order = 2)]
        public string Entity_ID
        {
            get;
            set;
        }
        [DataMember(Order = 3)]
        public string Customer_Group
        {
            get;
            set;
        }
        [DataMember(Order = 4)]
        public string PricingRules
        {
            get;
            set;
        }
        [DataMember(Order = 5)]
        public string BookingRules
        {
            get;
            set;
        }
        [DataMember(Order = 6)]
        public string CurrencyPairGroup
        {
            get;
            set;
        }
        [DataMember(Order = 7)]
        public string Min_Tenor
        {
            get;
            set;
        }
        [DataMember(Order = 8)]
        public string Max_Tenor
        {
            get;
            set;
        }
        /// <summary>
        /// An int rather than a string, so a record that does not supply a value deserializes as 0.
        /// </summary>
        [DataMember(Order = 9)]
        public int Min_Tenor_Days
        {
            get;
            set;
        }
        /// <summary>
        /// Same as Min_Tenor_Days: a missing value becomes 0, not null.
        /// </summary>
        [DataMember(Order = 10)]
        public int Max_Tenor_Days
        {
            get;
            set;
        }
        [DataMember(Order = 11)]
        public string LimitsCcy
        {
            get;
            set;
        }
        [DataMember(Order = 12)]
        public string Auto_quote_Limit
        {
            get;
            set;
        }
        [DataMember(Order = 13)]
        public string Trade_Size_Limit
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable so that a record that has not been created, updated, verified or rejected yet
        /// can leave the timestamp empty.
        /// </summary>
        [DataMember(Order = 14)]
        public DateTime? Created_At
        {
            get;
            set;
        }
        [DataMember(Order = 15)]
        public string Created_By
        {
            get;
            set;
        }
        [DataMember(Order = 16)]
        public DateTime? Updated_At
        {
            get;
            set;
        }
        [DataMember(Order = 17)]
        public string Updated_By
        {
            get;
            set;
        }
        /// <summary>
        /// A Y/N text flag, matching the 'Y' test that filters verified currency pair groups.
        /// </summary>
        [DataMember(Order = 18)]
        public string Verify_YN
        {
            get;
            set;
        }
        [DataMember(Order = 19)]
        public DateTime? Verified_At
        {
            get;
            set;
        }
        [DataMember(Order = 20)]
        public string Verified_By
        {
            get;
            set;
        }
        [DataMember(Order = 21)]
        public string Rejected_YN
        {
            get;
            set;
        }
        [DataMember(Order = 22)]
        public DateTime? Rejected_At
        {
            get;
            set;
        }
        [DataMember(Order = 23)]
        public string Rejected_By
        {
            get;
            set;
        }
        [DataMember(Order = 24)]
        public string DeletePendingYN
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the customer name, which the audit report looks up from the customer ID rather
        /// than reading from the log table.
        /// </summary>
        [DataMember(Order = 25)]
        public string Customer
        {
            get;
            set;
        }
        [DataMember(Order = 26)]
        public string Gross_Notional
        {
            get;
            set;
        }
        [DataMember(Order = 27)]
        public string Max_Daily_Notional
        {
            get;
            set;
        }
        [DataMember(Order = 28)]
        public string FX_Limit
        {
            get;
            set;
        }
        [DataMember(Order = 29)]
        public string Fx_Limit_Curr
        {
            get;
            set;
        }


    }
}
