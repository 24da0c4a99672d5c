/*
 * Data contract for one schedule row: long ids and status, a pre-date and schedule date, an
 * accrual start and end, three misc strings, exclude and active flags, and remarks.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Rule_Schedule
    {
        [DataMember]
        public long RS_Id
        {
            get;
            set;
        }

        [DataMember]
        public long RS_RM_Id
        {
            get;
            set;
        }

        /// <summary>
        /// DateTime is a value type, so an omitted date deserializes as DateTime.MinValue, not
        /// null; a row with no date cannot be told apart from that value.
        /// </summary>
        [DataMember]
        public DateTime RS_Schedule_PreDate
        {
            get;
            set;
        }

        [DataMember]
        public DateTime RS_Schedule_Date
        {
            get;
            set;
        }

        /// <summary>
        /// Status is a long, so a missing value reads as 0.
        /// </summary>
        [DataMember]
        public long RS_Status
        {
            get;
            set;
        }

        [DataMember]
        public DateTime RS_Accrual_StartDate
        {
            get;
            set;
        }

        [DataMember]
        public DateTime RS_Accrual_EndDate
        {
            get;
            set;
        }

        [DataMember]
        public string RS_Misc1
        {
            get;
            set;
        }

        [DataMember]
        public string RS_Misc2
        {
            get;
            set;
        }

        [DataMember]
        public string RS_Misc3
        {
            get;
            set;
        }

        /// <summary>
        /// Flag held as a string; any text is accepted.
        /// </summary>
        [DataMember]
        public string RS_Exclude_YN
        {
            get;
            set;
        }

        [DataMember]
        public string RS_Active_YN
        {
            get;
            set;
        }

        [DataMember]
        public string RS_Remarks
        {
            get;
            set;
        }
    }
}
