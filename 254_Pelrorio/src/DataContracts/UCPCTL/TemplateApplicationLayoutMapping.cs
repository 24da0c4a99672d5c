/*
 * Serializable layout settings: five ints and twelve strings, all required and ordered 1 to 17,
 * with no validation of their own. Sizes are numbers, while widths, modes, styles and show or hide
 * switches all travel as text.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class TemplateApplicationLayoutMapping
    {
        /// <summary>
        /// Sizes are plain int with no range check, so zero or negative values deserialize without
        /// error.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int ColSize { get; set; } 

        [DataMember(Order = 2, IsRequired = true)]
        public int RowSize { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public int UDF_ColSize { get; set; }
        
        [DataMember(Order = 4, IsRequired = true)]
        public int UDF_RowSize { get; set; } 

        [DataMember(Order = 5, IsRequired = true)]
        public string LayoutStyle { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string ColumnWidth { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string Orientation { get; set; }

        /// <summary>
        /// The Show and Hide members are strings rather than bool, so any text is accepted.
        /// </summary>
        [DataMember(Order = 8, IsRequired = true)]
        public string ShowRiderTab { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string LabelWidth { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string BorderVisibility { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public string ShowPricingGrid { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public string HideEmptyFields { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string PricingMode { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string TabSeqMode { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string Tab_Orientation { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public string FreshInputStyle { get; set; }

        /// <summary>
        /// ID sits at Order 17 and is written last; changing its number moves the element and
        /// breaks peers that read the existing sequence.
        /// </summary>
        [DataMember(Order = 17, IsRequired = true)]
        public int ID { get; set; }
    }
}
