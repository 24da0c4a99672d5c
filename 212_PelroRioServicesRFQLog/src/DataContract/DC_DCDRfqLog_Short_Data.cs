/*
 * Carries a seven-member summary of a request-for-quote log record as a data contract. The members
 * are a subset of DC_DCDRfqLog_Long_Data, with the same names and types.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_DCDRfqLog_Short_Data {

        /// <summary>
        /// dealnum and RFQ_ID read as 0 when absent. Quoted_at reads as null.
        /// </summary>
        [DataMember]
        public long dealnum {
            get;
            set;
        }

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
