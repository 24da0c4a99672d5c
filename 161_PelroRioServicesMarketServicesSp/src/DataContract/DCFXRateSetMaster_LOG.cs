/*
 * Carries one audit-log row of an FX rate set: the set's own fields, then fields that describe the
 * logged action. Each member has an explicit DataMember Order, so the serializer writes them in
 * order 1 to 21 instead of alphabetically, and changing an Order changes the serialized layout.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.SpreadEngine.DataContract
{
    [DataContract]
    public class DCFXRateSetMaster_LOG
    {
        [DataMember(Order = 1)]
        public String FXRateSet_Id { get; set; }
        [DataMember(Order = 2)]
        public String FXRateSet_DisplayName { get; set; }
        [DataMember(Order = 3)]
        public String FXRateSet_Name { get; set; }
        [DataMember(Order = 4)]
        public String RateType { get; set; }
        [DataMember(Order = 5)]
        public String CustomerType { get; set; }

        [DataMember(Order = 6)]
        public String FXActiveYN { get; set; }
        [DataMember(Order = 7)]
        public String FXCreatedBy { get; set; }
        /// <summary>
        /// The created, updated and deactivated times are strings, so the contract passes them on
        /// as text without parsing or checking their format.
        /// </summary>
        [DataMember(Order = 8)]
        public String FXCreatedAt { get; set; }
        [DataMember(Order = 9)]
        public String FXUpdatedBy { get; set; }
        [DataMember(Order = 10)]
        public String FXUpdatedAt { get; set; }
        [DataMember(Order = 11)]
        public String FXDeactivatedBy { get; set; }
        [DataMember(Order = 12)]
        public String FXDeactivatedAt { get; set; }
        [DataMember(Order = 13)]
        public string TraderSpreadGroup { get; set; }

        /// <summary>
        /// From here on the members describe the audit entry itself rather than the rate set.
        /// </summary>
        [DataMember(Order = 14)]
        public String Audit_ID { get; set; }
        [DataMember(Order = 15)]
        public String Action { get; set; }
        [DataMember(Order = 16)]
        public String SequenceId { get; set; }
        [DataMember(Order = 17)]
        public String IUDType { get; set; }
        [DataMember(Order = 18)]
        public String Old_New_Flag { get; set; }

        [DataMember(Order = 19)]
        public String Audit_Ip { get; set; }
        [DataMember(Order = 20)]
        public String Audit_Action_By { get; set; }
        [DataMember(Order = 21)]
        public String Audit_Action_At { get; set; }
    }
}
