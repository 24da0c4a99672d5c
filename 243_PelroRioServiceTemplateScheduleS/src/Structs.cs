/*
 * Small data contracts for the lookup lists the data layer produces: scheme names and codes,
 * template names and ids, schedule codes, subcodes, and UDF field name pairs. Each member has an
 * explicit DataMember Order, so serialization keeps the declared sequence.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.TemplateScheduleSubcodes
{
    [DataContract]
    public class SchemeCodes
    {
        [DataMember(Order = 1)]
        public string Scheme_Name { get; set; }
        [DataMember(Order = 2)]
        public Int64 Scheme_Code { get; set; }
    }
    [DataContract]
    public class TemplateName
    {
        [DataMember(Order = 1)]
        public string Template_Name { get; set; }
        [DataMember(Order = 2)]
        public Int64 Template_Id { get; set; }
    }
    [DataContract]
    public class ScheduleCode
    {
        [DataMember(Order = 1)]
        public string TSM_ScheduleCode { get; set; }
    }
    [DataContract]
    public class SubCode
    {
        [DataMember(Order = 1)]
        public string TSS_Subcode { get; set; }
    }
    /// <summary>
    /// Pairs a display name with the internal field name that getFieldName maps it back to.
    /// </summary>
    [DataContract]
    public class UDF_MetaData
    {
        [DataMember(Order = 1)]
        public string Field_Display_Name { get; set; }
        [DataMember(Order = 2)]
        public string Field_Name { get; set; }
    }
}
