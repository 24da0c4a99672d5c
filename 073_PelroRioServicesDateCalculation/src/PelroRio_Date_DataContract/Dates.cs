/*
 * Holds one date calculation result and is the element type of the Dates arrays that the date
 * services return. WCF serializes each DataMember property. Every member is a string, including
 * the day counts and the IsDateLookUpUsed flag, so callers must parse the values themselves.
 */
using System.Web;
using System.Runtime.Serialization;

namespace PelroRio.Services.Date_Calculation.PelroRio_Date_DataContract
{
    [DataContract]
    public class Dates
    {
        [DataMember]
        public string SpotDate { get; set; }

        [DataMember]
        public string ValueDate { get; set; }

        [DataMember]
        public string FixingDate { get; set; }
        
        [DataMember]
        public string MaturityDate { get; set; }

        [DataMember]
        public string ExpiryDays { get; set; }

        [DataMember]
        public string FwdDays { get; set; }

        [DataMember]
        public string DepositDays { get; set; }

        [DataMember]
        public string RollOver_ValueDays { get; set; }

        [DataMember]
        public string IsDateLookUpUsed { get; set; }

    }
}
