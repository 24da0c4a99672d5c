/*
 * Bundles the filter values for one grid query into a data contract; every property is an optional
 * member serialized under its own property name.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.DealsLog.DataContract
{
    [DataContract()]    
    public class DC_Input_Fill_Grid
    {
        /// <summary>
        /// Int64 despite the str prefix, so an absent value leaves zero rather than null.
        /// </summary>
        [DataMember]
        public Int64 strEntityID { get; set; }
        [DataMember]
        public string I_strLogin { get; set; }
        [DataMember]
        public string strScheme { get; set; }
        [DataMember]
        public string strRMName { get; set; }
        [DataMember]
        public string strNMID { get; set; }
        [DataMember]
        public string strDateType { get; set; }
        /// <summary>
        /// Typed DateTime despite its prefix, so when the value is absent it deserializes to
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime strFromDate { get; set; }
        [DataMember]
        public DateTime strToDate { get; set; }
        /// <summary>
        /// Also Int64, defaulting to zero when absent.
        /// </summary>
        [DataMember]
        public Int64 strCustID { get; set; }
        [DataMember]
        public string strIssuerID { get; set; }
        [DataMember]
        public string strRMID { get; set; }
        [DataMember]
        public string strBookName { get; set; }
        [DataMember]
        public string strDealNo { get; set; }
        [DataMember]
        public string DocGenYN { get; set; }
        [DataMember]
        public string strISIN { get; set; }
        [DataMember]
        public string strSettledOption { get; set; }
    }
}
