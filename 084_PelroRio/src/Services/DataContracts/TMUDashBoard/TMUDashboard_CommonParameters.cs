/*
 * Holds the shared filter parameters for dashboard requests as a WCF data contract, with no logic
 * of its own. Its five DateTime members are non-nullable, so any that a caller leaves out
 * deserialize as default(DateTime) rather than null. Nothing here checks that StartDate precedes
 * EndDate.
 */
namespace PelroRio.Services.DataContracts.TMUDashBoard
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class TMUDashboard_CommonParameters
    {
        [DataMember]
        public string Activity { get; set; }

        [DataMember]
        public DateTime Activity_Value_CurrentDay { get; set; }

        [DataMember]
        public DateTime ActivityValue_PreviousDay { get; set; }

        [DataMember]
        public DateTime Activity_Value { get; set; }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public bool IsCumulative { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public string intEntityID { get; set; }

        [DataMember]
        public string ProductType { get; set; }

        [DataMember]
        public string Mode { get; set; }

        [DataMember]
        public string Volume { get; set; }
    }
}
