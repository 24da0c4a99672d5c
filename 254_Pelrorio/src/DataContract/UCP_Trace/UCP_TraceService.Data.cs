/*
 * Defines data contracts for template, date, rule-history, field-layout and schedule records; they
 * carry data only and have no behaviour. Dates travel as strings, so any parsing or format checks
 * fall to the code that fills or reads these objects. Because each class is marked DataContract,
 * DataContractSerializer writes only properties marked DataMember. Each element name on the wire
 * is the property name exactly as written, casing included.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.UCP_Trace
{
    [DataContractAttribute]
    public class TemplateDetail
    {
        /// <summary>
        /// Members without an Order value, as in this class, are written by DataContractSerializer
        /// in alphabetical order of their names.
        /// </summary>
        [DataMemberAttribute]
        public string Template_Code { get; set; }

        [DataMemberAttribute]
        public int Template_Sr_No { get; set; }
    }

    /// <summary>
    /// Both dates are plain strings, so the serializer passes whatever text the caller set without
    /// checking that it is a date.
    /// </summary>
    [DataContractAttribute]
    public class DateValue
    {
        [DataMemberAttribute]
        public string Trade_Date { get; set; }

        [DataMemberAttribute]
        public string Maturity_Date { get; set; }
    }

    [DataContractAttribute]
    public class RUHDate
    {
        [DataMemberAttribute]
        public string RUH_Schedule_Date { get; set; }
    }

    [DataContractAttribute]
    public class UDFMetaData
    {
        [DataMemberAttribute]
        public string Field_Name { get; set; }

        [DataMemberAttribute]
        public string Field_PelroRio_Type { get; set; }

        [DataMemberAttribute]
        public string Field_Display_Name { get; set; }

        /// <summary>
        /// REPORT_SEQUENCE is a string here but a nullable long in TraceFieldDetails, so copying a
        /// value between the two needs a conversion.
        /// </summary>
        [DataMemberAttribute]
        public string REPORT_SEQUENCE { get; set; }

        [DataMemberAttribute]
        public string Index_Coordinates { get; set; }

        [DataMemberAttribute]
        public string Reference { get; set; }
    }

    [DataContractAttribute]
    public class RUHHistoryData
    {
        [DataMemberAttribute]
        public string RUH_Schedule_Date { get; set; }

        [DataMemberAttribute]
        public string RUH_Target_Field { get; set; }

        [DataMemberAttribute]
        public string RUH_Rule_Result { get; set; }

        /// <summary>
        /// RUH_UndoFixingSerialNo and RUH_UDF_Sr_No are strings in this history record, while
        /// RUHData holds the undo serial as an int and InsertUpdateRUHData holds the UDF serial as
        /// a 64-bit integer.
        /// </summary>
        [DataMemberAttribute]
        public string RUH_UndoFixingSerialNo { get; set; }

        [DataMemberAttribute]
        public string Created_At { get; set; }

        [DataMemberAttribute]
        public string Created_By { get; set; }

        [DataMemberAttribute]
        public string RUH_UDF_Sr_No { get; set; }
    }

    [DataContractAttribute]
    public class HeaderText
    {
        /// <summary>
        /// The casing differs from UDFMetaData (Report_Sequence against REPORT_SEQUENCE); since
        /// element names follow property names, the two serialize as different elements.
        /// </summary>
        [DataMemberAttribute]
        public string Report_Sequence { get; set; }

        [DataMemberAttribute]
        public string Index_Coordinates { get; set; }

        [DataMemberAttribute]
        public string Field_Name { get; set; }
    }

    [DataContractAttribute]
    public class RUHData
    {
        [DataMemberAttribute]
        public string RUH_Schedule_Date { get; set; }

        [DataMemberAttribute]
        public string RUH_Target_Field { get; set; }

        [DataMemberAttribute]
        public string RUH_Rule_Result { get; set; }

        /// <summary>
        /// A single character; when never set it holds '\0'.
        /// </summary>
        [DataMemberAttribute]
        public char RUH_Active_YN { get; set; }

        [DataMemberAttribute]
        public int RUH_UndoFixingSerialNo { get; set; }

        [DataMemberAttribute]
        public int RM_Seq_No { get; set; }

        [DataMemberAttribute]
        public string RUH_Misc1 { get; set; }
    }

    [DataContractAttribute]
    public class TraceFieldDetails
    {
        /// <summary>
        /// Has no DataMember attribute, so the serializer leaves Sr_No out of the payload and it
        /// stays null on the receiving side unless set there.
        /// </summary>
        public long? Sr_No { get; set; }

        [DataMemberAttribute]
        public long? REPORT_SEQUENCE { get; set; }

        [DataMemberAttribute]
        public string Field_Display_Name { get; set; }

        [DataMemberAttribute]
        public string Index_Coordinates { get; set; }

        [DataMemberAttribute]
        public string Field_Name { get; set; }

        [DataMemberAttribute]
        public string Field_PelroRio_Type { get; set; }

        [DataMemberAttribute]
        public string Reference { get; set; }

        [DataMemberAttribute]
        public int UDF_Format { get; set; }
    }

    /// <summary>
    /// Every member is required and ordered 1 to 6, so a payload missing any of them fails
    /// deserialization with a SerializationException, and elements are written in Order sequence
    /// rather than alphabetically.
    /// </summary>
    [DataContractAttribute]
    public class TemplateApplicationLayoutMapping
    {
        [DataMemberAttribute(Order = 1, IsRequired = true)]
        public int ColSize { get; set; }

        [DataMemberAttribute(Order = 2, IsRequired = true)]
        public int RowSize { get; set; }

        [DataMemberAttribute(Order = 3, IsRequired = true)]
        public int UDF_ColSize { get; set; }

        [DataMemberAttribute(Order = 4, IsRequired = true)]
        public int UDF_RowSize { get; set; }

        [DataMemberAttribute(Order = 5, IsRequired = true)]
        public string LayoutStyle { get; set; }

        [DataMemberAttribute(Order = 6, IsRequired = true)]
        public string ColumnWidth { get; set; }
    }

    [DataContractAttribute]
    public class InsertUpdateRUHData
    {
        [DataMemberAttribute]
        public string RUH_Schedule_Date { get; set; }
        [DataMemberAttribute]
        public Int64 RUH_UDF_Sr_No { get; set; }

        [DataMemberAttribute]
        public string RUH_Link_No { get; set; }

        [DataMemberAttribute]
        public string RUH_Target_Field { get; set; }

        [DataMemberAttribute]
        public string RUH_Rule_Result { get; set; }

        [DataMemberAttribute]
        public string Created_By { get; set; }

        [DataMemberAttribute]
        public string UpdateUDfField { get; set; }

    }

    /// <summary>
    /// Follows the same required-and-ordered pattern as TemplateApplicationLayoutMapping, so all
    /// four values must be present; PS_Fixing_Date is text like the other dates.
    /// </summary>
    [DataContractAttribute]
    public class ProductScheduleDetails_for_Wiki
    {
        [DataMemberAttribute(Order = 1, IsRequired = true)]
        public string PS_Fixing_Date { get; set; }

        [DataMemberAttribute(Order = 2, IsRequired = true)]
        public int PS_NM_Id { get; set; }

        [DataMemberAttribute(Order = 3, IsRequired = true)]
        public string PS_TSM_Code { get; set; }

        [DataMemberAttribute(Order = 4, IsRequired = true)]
        public string PS_Status { get; set; }
    }
}
