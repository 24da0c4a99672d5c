/*
 * Holds text content with font and paragraph settings for a data contract, serialized in the fixed
 * sequence set by each member's Order value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDNameText")]
    public class BMMGetDDBGFDNameText
    {
        [DataMember(Order = 1)]
        public string txtText { get; set; }

        [DataMember(Order = 2)]
        public string txtFontName { get; set; }

        /// <summary>
        /// Being doubles, these members hold 0 rather than null when the element is absent.
        /// </summary>
        [DataMember(Order = 3)]
        public double txtFontSize { get; set; }

        [DataMember(Order = 4)]
        public double txtParagraghLineSpacing { get; set; }

        [DataMember(Order = 5)]
        public string txtUseBookmarkBuilderFormatting { get; set; }
    }
}
