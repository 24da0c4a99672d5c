/*
 * Data contract for a coupon period: its start and end dates, coupon type and two misc strings.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Rule_Scheudule_Data
    {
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
        /// Both period dates are non-nullable DateTime values, so a missing one reads as
        /// DateTime.MinValue.
        /// </summary>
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
        public string coupon_type
        {
            get;
            set;
        }
    }
}
