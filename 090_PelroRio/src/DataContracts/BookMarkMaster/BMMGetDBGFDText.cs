/*
 * Carries a text bookmark's name, type, integer ID, text, verification and rejection record and
 * text formatting. Every [DataMember] has an explicit Order from 1 to 14, which fixes the element
 * sequence on the wire.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.BookMarkMaster
{
    [DataContract(Namespace = "http://PelroRio/Services/BookMarkMaster/BMMGetDBGFDText")]
    public class BMMGetDBGFDText
    {
        //bf
        [DataMember(Order = 1)]
        public string Bookmark_Name { get; set; }

        [DataMember(Order = 2)]
        public string Bookmark_Type { get; set; }

        [DataMember(Order = 3)]
        public int Bookmark_ID { get; set; }

        //t
        [DataMember(Order = 4)]
        public string txtText { get; set; }

        //UDF
        [DataMember(Order = 5)]
        public string Verified_YN { get; set; }

        [DataMember(Order = 6)]
        public DateTime? Verified_At { get; set; }

        [DataMember(Order = 7)]
        public string Verified_BY { get; set; }

        [DataMember(Order = 8)]
        public string Rejected_YN { get; set; }

        [DataMember(Order = 9)]
        public DateTime? Rejected_At { get; set; }

        [DataMember(Order = 10)]
        public string Rejected_BY { get; set; }

        /// <summary>
        /// Order 11 puts the formatting members after the verification and rejection ones. A new
        /// member added with Order 15 or above keeps this sequence intact, but reusing or shifting
        /// numbers changes the element order that peers read.
        /// </summary>
        [DataMember(Order = 11)]
        public string txtFontName { get; set; }

        [DataMember(Order = 12)]
        public double txtFontSize { get; set; }

        [DataMember(Order = 13)]
        public double txtParagraghLineSpacing { get; set; }

        [DataMember(Order = 14)]
        public string txtUseBookmarkBuilderFormatting { get; set; }

    }
}
