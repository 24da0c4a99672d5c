/*
 * Describes one dynamically configured button as an XML contract record: its ID and code, caption,
 * mode, the procedure and execution object types tied to it, display priority, enable, visible and
 * color flags, conditions and spare miscellaneous fields. Every member is a nil-able string, so a
 * null is written as an xsi:nil element and nothing is type-converted on read.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    #region WFLDynamicButtons

    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class WFLDynamicButtons
    {
        [XmlElement(IsNullable = true)]
        public string WB_ID { get; set; }

        [XmlElement(IsNullable = true)]
        public string Caption { get; set; }

        [XmlElement(IsNullable = true)]
        public string Mode { get; set; }

        [XmlElement(IsNullable = true)]
        public string ModeValue { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Process_SP_Name { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_execution_object_type_sec { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_execution_object_subtype_sec { get; set; }

        /// <summary>
        /// WB_Display_Priority is text, so ordering buttons by it compares strings unless callers
        /// parse it first; for example "10" sorts before "9" as text.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string WB_Display_Priority { get; set; }

        [XmlElement(IsNullable = true)]
        public string QBM_WB_ID { get; set; }

        [XmlElement(IsNullable = true)]
        public string QBM_Enabled_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Color_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Visible_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Process_Success_Queue_ID { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Enable_YN { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Misc5 { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Remark3 { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Misc2 { get; set; }

        /// <summary>
        /// Condition and UDFCondition are carried as opaque text; evaluating them is left to
        /// whatever consumes this record.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public string Condition { get; set; }

        [XmlElement(IsNullable = true)]
        public string UDFCondition { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_Code { get; set; }

        [XmlElement(IsNullable = true)]
        public string WB_UDFConditionRemark { get; set; }
    }

    #endregion
}
