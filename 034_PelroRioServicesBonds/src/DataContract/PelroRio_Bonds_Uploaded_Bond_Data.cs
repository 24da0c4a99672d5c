/*
 * Data contract for one uploaded bond document record: a long DGT_ID, note reference, event and
 * product codes, output path, creator, creation time and a misc string.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Uploaded_Bond_Data
    {
        [DataMember]
        public long DGT_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Note_Ref_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Event_Code
        {
            get;
            set;
        }

        [DataMember]
        public string Document_Output_Path
        {
            get;
            set;
        }

        [DataMember]
        public string Product_Code
        {
            get;
            set;
        }

        [DataMember]
        public string Created_By
        {
            get;
            set;
        }

        /// <summary>
        /// Created_At is a string, not a DateTime, so its format is whatever the sender wrote and
        /// it is not parsed on deserialization.
        /// </summary>
        [DataMember]
        public string Created_At
        {
            get;
            set;
        }

        [DataMember]
        public string Misc5
        {
            get;
            set;
        }
    }
}
