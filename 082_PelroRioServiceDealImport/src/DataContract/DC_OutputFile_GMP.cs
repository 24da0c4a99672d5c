using System.Linq;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Service.Deal_Import.DataContract
{
    /// <summary>
    /// Deal_Import output file from GMP file -OutputFile Data contact class
    /// </summary>
    [DataContract]
   public class DC_OutputFile_GMP
   {
        /// <summary>
        /// Same shape as DC_OutputFile, except GID takes the place of Bloomberg_ID for rows from
        /// the GMP file.
        /// </summary>
        [DataMember]
        public string Deal_ID { get; set; }
        [DataMember]
        public string GID { get; set; }
        [DataMember]
        public string Remarks { get; set; }
    }
}
