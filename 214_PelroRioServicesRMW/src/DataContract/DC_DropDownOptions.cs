/*
 * Defines plain serializable shapes for lookup lists and slider ranges. Each class uses opt-in
 * data contract serialization, so only members marked as data members go on the wire, under their
 * property names. No class holds logic or refers to another, and each is filled and read on its
 * own.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// Generic value/display pair. Both members are strings, so a null member is written as a nil
    /// element rather than left out.
    /// </summary>
    [DataContract]
    public class DC_GenericFieldsForDropdown
    {
        [DataMember]
        public String ValueField { get; set; }

        [DataMember]
        public String DisplayField { get; set; }
    }

    [DataContract]
    public class Branch
    {
        [DataMember]
        public String BookingBranch { get; set; }

        [DataMember]
        public String CentreCode { get; set; }

        /// <summary>
        /// Int32, so an absent element reads back as 0, the same as a sent zero.
        /// </summary>
        [DataMember]
        public Int32 Entity_id { get; set; }
    }

    [DataContract]
    public class GetUnderlyings
    {
        [DataMember]
        public String Code { get; set; }
    }

    /// <summary>
    /// Each bound travels as text, so a numeric comparison needs parsing first; compared as
    /// strings, "9" sorts after "10".
    /// </summary>
    [DataContract]
    public class GetMinMaxValuesForRMWSliderFilters
    {
        [DataMember]
        public String MinTenor { get; set; }

        [DataMember]
        public String MaxTenor { get; set; }

        [DataMember]
        public String MinKI { get; set; }

        [DataMember]
        public String MaxKI { get; set; }

        [DataMember]
        public String MinUpfront { get; set; }

        [DataMember]
        public String MaxUpfront { get; set; }

        [DataMember]
        public String MinStrikePercentage { get; set; }

        [DataMember]
        public String MaxStrikePercentage { get; set; }

        [DataMember]
        public String MinTargetCoupon { get; set; }

        [DataMember]
        public String MaxTargetCoupon { get; set; }
    }

    /// <summary>
    /// The name and id come back as a pair, with the id typed as Int32 and the name as text.
    /// </summary>
    [DataContract]
    public class GetQueueList
    {
        [DataMember]
        public String QM_Name { get; set; }

        [DataMember]
        public Int32 QM_ID { get; set; }
    }
}
