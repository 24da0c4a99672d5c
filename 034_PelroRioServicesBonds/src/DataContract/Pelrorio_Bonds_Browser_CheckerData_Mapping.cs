/*
 * Data contract for one field-level record: note master id, field, version id, new and old values,
 * and control and column names.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class Pelrorio_Bonds_Browser_CheckerData_Mapping
    {
        /// <summary>
        /// Every member, including the ids, is a string, so values arrive exactly as sent with no
        /// numeric parsing.
        /// </summary>
        [DataMember]
        public string Note_master_id
        {
            get;
            set;
        }
        [DataMember]
        public string Field
        {
            get;
            set;
        }
        [DataMember]
        public string Version_ID
        {
            get;
            set;
        }
        [DataMember]
        public string NewVal
        {
            get;
            set;
        }
        [DataMember]
        public string OldVal
        {
            get;
            set;
        }
        [DataMember]
        public string CNTRL_Name
        {
            get;
            set;
        }
        [DataMember]
        public string Col_Name
        {
            get;
            set;
        }
    }
}
