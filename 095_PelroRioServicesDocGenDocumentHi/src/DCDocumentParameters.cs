/*
 * Data contract holding three string values, serialized in the order docIndex, parentFolderIndex,
 * refid; GetDocParameter returns arrays of it.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
    Name = "DCDocumentParameters")]
    public class DCDocumentParameters
    {

        [DataMember(
         Order = 1)]
        public string docIndex { get; set; }

        [DataMember(
         Order = 2)]
        public string parentFolderIndex { get; set; }

        [DataMember(
         Order = 3)]
        public string refid { get; set; }



    }




}
