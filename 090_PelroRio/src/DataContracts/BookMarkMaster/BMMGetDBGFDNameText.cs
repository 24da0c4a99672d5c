/*
 * Carries a text bookmark's name, type and ID as strings, plus its text and formatting. Unlike the
 * image and table Name contracts, txtFontSize and txtParagraghLineSpacing stay double.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDNameText")]
    public class BMMGetDBGFDNameText
    {
        //bf
        [DataMember]
        public string Bookmark_Name { get; set; }

        [DataMember]
        public string Bookmark_Type { get; set; }

        [DataMember]
        public string Bookmark_ID { get; set; }

        //t
        [DataMember]
        public string txtText { get; set; }


        [DataMember]
        public string txtFontName { get; set; }

        /// <summary>
        /// A double defaults to 0 when the element is absent, so a 0 cannot be told apart from a
        /// value that was never sent.
        /// </summary>
        [DataMember]
        public double txtFontSize { get; set; }

        [DataMember]
        public double txtParagraghLineSpacing { get; set; }

        [DataMember]
        public string txtUseBookmarkBuilderFormatting { get; set; }

    }
}
