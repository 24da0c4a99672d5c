/*
 * Data contract that pairs file metadata strings with the file content itself, held in DGI_Image.
 */
#region Using directives

using System.Runtime.Serialization;
#endregion
namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
   public class PelroRio_Get_File
    {
        [DataMember]
       public string Note_Ref_ID { get; set; }
        [DataMember]
       public string Document_Output_Path { get; set; }
        [DataMember]
       public string DGT_ID { get; set; }
        [DataMember]
       public string DGT_File_Extension { get; set; }
        [DataMember]
        public string DGT_Generated_BY_Application { get; set; }
        /// <summary>
        /// A byte array is written as base64 in XML, which turns every 3 bytes into 4 characters,
        /// so 300 KB of content becomes 400 KB of text.
        /// </summary>
        [DataMember]
        public byte[] DGI_Image { get; set; }
        [DataMember]
       public string DOC_Type { get; set; }
    }
}
