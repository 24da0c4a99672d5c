/*
 * Repeats DC_DCDRfqLog_Short_Data's seven members and types under another class name. It therefore
 * has its own data contract name, and its XML is not read as the other type.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_DCDRfqLog_Short_Data_config {
        [DataMember]
        public long dealnum {
            get;
            set;
        }

        /// <summary>
        /// Only the lower-case Quoted_at exists in this short form. There is no Quoted_At member to
        /// fill.
        /// </summary>
        [DataMember]
        public DateTime? Quoted_at {
            get;
            set;
        }

        [DataMember]
        public long RFQ_ID {
            get;
            set;
        }

        [DataMember]
        public string Login_ID {
            get;
            set;
        }

        [DataMember]
        public string User_Prompt {
            get;
            set;
        }

        [DataMember]
        public string Record_Status {
            get;
            set;
        }

        [DataMember]
        public string Product_Name {
            get;
            set;
        }
    }
}
