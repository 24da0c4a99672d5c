/*
 * Describes screen metadata shapes: per-field action-link settings, chart settings, extra
 * data-type info, source coordinates and timeline dates. Every member is text except two Int16
 * values in the action-link type. No class references another or carries logic.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// The RAM_ members, plus LayoutCode, describe one field's link entry: target, CSS styles,
    /// template, display name, open mode and data type.
    /// </summary>
    [DataContract]
    public class RMWActionLinksMetadataFields
    {
        [DataMember]
        public String RAM_VisibleYN { get; set; }

        [DataMember]
        public String RAM_TargetField { get; set; }

        [DataMember]
        public String RAM_TargetFieldValue { get; set; }

        [DataMember]
        public String RAM_FieldName { get; set; }

        [DataMember]
        public String RAM_TargetFieldCSSStyle { get; set; }

        [DataMember]
        public String RAM_DisplayFieldCssStyle { get; set; }

        [DataMember]
        public String RAM_TemplateId { get; set; }

        [DataMember]
        public String RAM_DisplayName { get; set; }

        [DataMember]
        public String RAM_ScreenOpenMode { get; set; }

        [DataMember]
        public String LayoutCode { get; set; }

        [DataMember]
        public String RAM_DataType { get; set; }

        /// <summary>
        /// Int16 caps both numeric members at 32767, and a larger value in the payload makes
        /// deserialization fail rather than wrap. Absent elements stay 0.
        /// </summary>
        [DataMember]
        public Int16 RAM_NumberFormat { get; set; }

        [DataMember]
        public Int16 RAM_ID { get; set; }
    }


    [DataContract]
    public class GetSourceData
    {
        /// <summary>
        /// The coordinates are text, so a value such as "1.5" passes through unparsed.
        /// </summary>
        [DataMember]
        public String XCoordinate { get; set; }

        [DataMember]
        public String YCoordinate { get; set; }
    }



    [DataContract]
    public class RMWAdditionalDataTypeInfo
    {
        [DataMember]
        public String RADT_DataType { get; set; }

        [DataMember]
        public String RADT_SubDataType { get; set; }

        [DataMember]
        public String RADT_SourceData { get; set; }

        [DataMember]
        public String RADT_CSS_Style { get; set; }

        [DataMember]
        public String RADT_DisplayPriority { get; set; }
    }

    [DataContract]
    public class ChartFields
    {
        [DataMember]
        public String ChartType { get; set; }

        [DataMember]
        public String TargetFunction { get; set; }

        [DataMember]
        public String CssStyle { get; set; }
    }

    [DataContract]
    public class TimeLineDateFields
    {
        /// <summary>
        /// All four dates are strings, so their format is whatever the sender writes, and no date
        /// parsing happens here.
        /// </summary>
        [DataMember]
        public String TradeDate { get; set; }

        [DataMember]
        public String ValueDate { get; set; }

        [DataMember]
        public String MaturityDate { get; set; }

        [DataMember]
        public String SettlementDate { get; set; }
    }
}
