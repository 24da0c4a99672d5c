/*
 * Data contract describing one rule: id, event name, description, frequency, offset and date
 * range, plus an active flag.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Rule_Scheudule_Data
    {

        /// <summary>
        /// Lowercase rm_id is the exact serialized name.
        /// </summary>
        [DataMember]
        public long rm_id
        {
            get;
            set;
        }

        [DataMember]
        public string EventName
        {
            get;
            set;
        }

        [DataMember]
        public string Description
        {
            get;
            set;
        }

        [DataMember]
        public string Freq
        {
            get;
            set;
        }

        /// <summary>
        /// Offset_Days is text, not an integer, so a caller must parse it before doing date
        /// arithmetic.
        /// </summary>
        [DataMember]
        public string Offset_Days
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable dates; when absent they stay DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime StartDate
        {
            get;
            set;
        }

        [DataMember]
        public DateTime EndDate
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Active_YN
        {
            get;
            set;
        }

       
    }
}
