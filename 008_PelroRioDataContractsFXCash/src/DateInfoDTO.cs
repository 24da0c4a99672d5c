namespace PelroRio.DataContracts.FXCash
{
    using System;

    /// <summary>
    /// Serializable and data contract, like PairDateInfoDTO.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/27/APR/2018/DateInfoDTO")]
    public class DateInfoDTO
    {
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string Pair { get; set; }

        /// <summary>
        /// Null means the date is unknown, and the matching text property then reads as empty.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 2)]
        public DateTime? SpotDate { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 3)]
        public DateTime? ValueDate { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 4)]
        public DateTime? FixingDate { get; set; }

        /// <summary>
        /// This property is derived from SpotDate. For 20 June 2015 it gives "20-Jun-2015" when the
        /// current culture uses English month names.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public string PelroRioSpotDate
        {
            //Dt as string display to the user in agreed lable format
            get { return (SpotDate == null ? String.Empty : ((DateTime)SpotDate).ToString("dd-MMM-yyyy")); }

            // Incoming values are ignored, so the text always reflects SpotDate. This keeps
            // deserialization from failing while a value is still sent.
            set { return; }
        }

        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string PelroRioValueDate
        {
            // This is text derived from ValueDate, in the same format and with the same culture
            // dependence.
            get { return (ValueDate == null ? String.Empty : ((DateTime)ValueDate).ToString("dd-MMM-yyyy")); }

            set { return; }
        }

        [System.Runtime.Serialization.DataMember(Order = 7)]
        public string PelroRioFixingDate
        {
            //Dt as string display to the user in agreed lable format
            get { return (FixingDate == null ? String.Empty : ((DateTime)FixingDate).ToString("dd-MMM-yyyy")); }

            // Ignored on set, for the same reason as PelroRioSpotDate.
            set { return; }
        }
    }
}
