/*
 * Carries one template schedule subcode row across the service boundary as a data contract.
 * DataMember Order fixes the serialized sequence from TSS_Id through TSS_MutationFloorLimit.
 * Timestamps and YN flags are strings, while the id and offsets are ints, matching the types
 * UpdateData and InsertData take.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.TemplateScheduleSubcodes
{
    [DataContract]
    public class DC_TemplateScheduleSubcodes
    {
        [DataMember(Order = 1)]
        public int TSS_Id { get; set; }
        /// <summary>
        /// Held as int here, while the data layer takes template ids as Int64, so ids beyond the
        /// int range cannot travel in this contract.
        /// </summary>
        [DataMember(Order = 2)]
        public int TSS_Template_ID { get; set; }
        [DataMember(Order = 3)]
        public string TSS_ParentCode { get; set; }
        [DataMember(Order = 4)]
        public string TSS_SubCode { get; set; }
        [DataMember(Order = 5)]
        public string TSS_Created_At { get; set; }
        [DataMember(Order = 6)]
        public string TSS_Created_By { get; set; }
        [DataMember(Order = 7)]
        public string TSS_SaveDateScheduleYN { get; set; }
        [DataMember(Order = 8)]
        public string TSS_Active_YN { get; set; }
        [DataMember(Order = 9)]
        public string TSS_UDF_FieldName { get; set; }
        [DataMember(Order = 10)]
        public string TSS_Updated_By { get; set; }
        [DataMember(Order = 11)]
        public string TSS_Updated_At { get; set; }
        /// <summary>
        /// The offsets are whole numbers; the data layer sends them to the database as their
        /// decimal text.
        /// </summary>
        [DataMember(Order = 12)]
        public int TSS_Fixing_Offset { get; set; }
        [DataMember(Order = 13)]
        public int TSS_Settlement_Offset { get; set; }
        [DataMember(Order = 14)]
        public string TSM_Frequency { get; set; }
        [DataMember(Order = 15)]
        public string TSS_Subcode_Type { get; set; }
        [DataMember(Order = 16)]
        public string TSS_MutationFactor { get; set; }

        [DataMember(Order = 17)]
        public string TSS_MutationFloorLimit { get; set; }
    }
}
