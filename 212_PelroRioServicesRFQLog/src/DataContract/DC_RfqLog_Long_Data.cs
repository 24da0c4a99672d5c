/*
 * Groups eleven string values as one data contract: a from/to date pair, RFQ and login IDs,
 * status, product, entity, a name, and two mode settings. Every member is a string, so no type,
 * format or range is checked when the contract is deserialized.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_RfqLog_Long_Data {
        /// <summary>
        /// The dates are strings, so a missing element reads as null, and any date parsing falls to
        /// the code that reads them.
        /// </summary>
        [DataMember]
        public string I_FromDate {
            get;
            set;
        }

        [DataMember]
        public string I_ToDate {
            get;
            set;
        }

        [DataMember]
        public string strRFQLogBankwiseColumnvisibility {
            get;
            set;
        }

        [DataMember]
        public string I_RFQID {
            get;
            set;
        }

        [DataMember]
        public string I_LoginID {
            get;
            set;
        }

        [DataMember]
        public string status {
            get;
            set;
        }

        /// <summary>
        /// page_mode and mode are separate members, and nothing here ties their values together.
        /// </summary>
        [DataMember]
        public string page_mode {
            get;
            set;
        }

        [DataMember]
        public string Product_ID {
            get;
            set;
        }

        [DataMember]
        public string strEntity {
            get;
            set;
        }

        [DataMember]
        public string strrmname {
            get;
            set;
        }

        [DataMember]
        public string mode {
            get;
            set;
        }
    }
}
