/*
 * Carries a bookmark's text and its font settings. Each member has an explicit Order, so the
 * serializer writes them in the declared sequence rather than alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/06/Jun/2017/BMMGetDDBGFDText")]
    public class BMMGetDDBGFDText
    {
        [DataMember(Order = 1)]
        public string txtText
        {
            get;
            set;
        }
        [DataMember(Order = 2)]
        public string txtFontName
        {
            get;
            set;
        }
        /// <summary>
        /// Font size and line spacing are doubles, so when their elements are absent they read as
        /// 0, not null.
        /// </summary>
        [DataMember(Order = 3)]
        public double txtFontSize
        {
            get;
            set;
        }
        [DataMember(Order = 4)]
        public double txtParagraghLineSpacing
        {
            get;
            set;
        }
        [DataMember(Order = 5)]
        public string txtUseBookmarkBuilderFormatting
        {
            get;
            set;
        }
    }
}
