/*
 * Defines FieldDetails, a WCF data contract of 36 members that describes one field: its labels,
 * data type, default and current values, display flags, fonts, colours, CSS and sizing. Every
 * member is a string except Image_Data, which is a byte array, and the two long widths. Flags such
 * as Mandatory, ReadOnly or Bold therefore travel as text. Because every member is IsRequired,
 * DataContractSerializer rejects an incoming message that omits any of them.
 */
using System;
using System.Web;
using System.Runtime.Serialization;


using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.ExecuteFunctions
{
    /// <summary>
    /// The Order values 1 to 36 set the element sequence in the serialized form, so a new member
    /// should take the next unused number to leave the existing positions unchanged.
    /// </summary>
    [DataContract()]
    
    public class FieldDetails
    {
        #region DataContract Properties
        
        /// <summary>
        /// A string left null is still written, as a nil element, because EmitDefaultValue is not
        /// turned off; IsRequired only demands that the element be present.
        /// </summary>
        [DataMember(Order = 1, IsRequired=true)]
        public String DisplayName { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public String FieldName { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public String DataType { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public String DefaultValue { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public String Mandatory { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public String Visibility { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public String ReadOnly { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public String SourcingLink { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public String FunctionInputParam { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public String InterScetionParam { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public String InterFaceLInk { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public String ToolTip { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public String Color { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public String CurrentValue { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public String ControlType { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public String ApplicationType { get; set; }

        [DataMember(Order = 17, IsRequired = true)]
        public String CustomTabReference { get; set; }

        [DataMember(Order = 18, IsRequired = true)]
        public String UDF_Feature1 { get; set; }

        [DataMember(Order = 19, IsRequired = true)]
        public String UDF_Feature2 { get; set; }

        /// <summary>
        /// DataContractSerializer writes Image_Data as base64 text, and IsRequired means the
        /// element must appear even when it carries no image.
        /// </summary>
        [DataMember(Order = 20, IsRequired = true)]
        public Byte[] Image_Data { get; set; }

        [DataMember(Order = 21, IsRequired = true)]
        public String ControlHeight { get; set; }

        [DataMember(Order = 22, IsRequired = true)]
        public String FontSize { get; set; }

        /// <summary>
        /// Label_Width and Column_Width are the only numeric members; as value types they serialize
        /// as 0 when never assigned rather than being left out.
        /// </summary>
        [DataMember(Order = 23, IsRequired = true)]
        public long Label_Width { get; set; }

        [DataMember(Order = 24, IsRequired = true)]
        public long Column_Width { get; set; }

        [DataMember(Order = 25, IsRequired = true)]
        public String SaveChild_YN { get; set; }

        [DataMember(Order = 26, IsRequired = true)]
        public String UDF_Format { get; set; }

        [DataMember(Order = 27, IsRequired = true)]
        public String UDF_FontName { get; set; }

        [DataMember(Order = 28, IsRequired = true)]
        public String UDF_FontStyle { get; set; }

        [DataMember(Order = 29, IsRequired = true)]
        public String Bold { get; set; }

        [DataMember(Order = 30, IsRequired = true)]
        public String Italic { get; set; }

        [DataMember(Order = 31, IsRequired = true)]
        public String Underline { get; set; }

        [DataMember(Order = 32, IsRequired = true)]
        public String UDF_FontSize { get; set; }

        [DataMember(Order = 33, IsRequired = true)]
        public String ScheduleChk { get; set; }

        [DataMember(Order = 34, IsRequired = true)]
        public String BackColor { get; set; }

        [DataMember(Order = 35, IsRequired = true)]
        public String CssClass { get; set; }

        [DataMember(Order = 36, IsRequired = true)]
        public String CssStyle { get; set; }
        #endregion
    }
}
