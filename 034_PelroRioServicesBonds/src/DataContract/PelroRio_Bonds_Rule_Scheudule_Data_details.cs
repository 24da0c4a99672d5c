/*
 * Data contract for one detailed schedule line: id, event, schedule and payment dates, coupon
 * type, period start and end, active flag, remarks, three misc strings, row number, and repayment
 * and coupon payment text.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Rule_Scheudule_Data_details
    {
        /// <summary>
        /// RS_id differs in case from RS_Id in the schedule contract, so the two serialize under
        /// different names.
        /// </summary>
        [DataMember]
        public long RS_id
        {
            get;
            set;
        }

        [DataMember]
        public string Event
        {
            get;
            set;
        }

        /// <summary>
        /// The four DateTime members cannot be null; an omitted one deserializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Schedule_Date
        {
            get;
            set;
        }
        [DataMember]
        public DateTime Payment_Date
        {
            get;
            set;
        }

        [DataMember]
        public string coupon_Type
        {
            get;
            set;
        }

        [DataMember]
        public DateTime Period_Start_Date
        {
            get;
            set;
        }

        [DataMember]
        public DateTime Period_End_Date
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
        /// RowNum is a string, so ordering rows by it sorts text: "10" comes before "9".
        /// </summary>
        [DataMember]
        public string RowNum
        {
            get;
            set;
        }

        /// <summary>
        /// Repayment and coupon payment are carried as text, so no numeric check happens during
        /// deserialization.
        /// </summary>
        [DataMember]
        public string RS_Principle_Repayment
        {
            get;
            set;
        }

        [DataMember]
        public string RS_Coupon_Payment
        {
            get;
            set;
        }
    }
}
