/*
 * Carries a fund's name, ISIN and sales charges as three text members, each serialized under its
 * property name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class DC_FundDetails
    {
        [DataMember]
        public String FundName { get; set; }

        [DataMember]
        public String ISIN { get; set; }

        [DataMember]
        public String Sales_Charges { get; set; }
    }
}
