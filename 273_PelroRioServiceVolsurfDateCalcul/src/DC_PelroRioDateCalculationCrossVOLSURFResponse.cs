/*
 * Returns the dates for a cross pair. There is one overall set of spot, value, fixing and maturity
 * dates, plus an LHS_ set and an RHS_ set, each with its own pair name and the same four dates.
 * Roll-over days, a date-lookup indicator and four holiday type labels follow. Apart from
 * RollOver_ValueDays, every member is a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_PelroRioDateCalculationCrossVOLSURFResponse
    {
        [DataMember]
        public string Maturity { get; set; }

        [DataMember]
        public string Spot_Date { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// The LHS_ and RHS_ groups each repeat the four date names of the overall set behind their
        /// prefix. DC_VolatilitySurfaceDataResponse uses the same member names.
        /// </summary>
        [DataMember]
        public string LHS_Pair { get; set; }

        [DataMember]
        public string LHS_Spot_Date { get; set; }

        [DataMember]
        public string LHS_Value_Date { get; set; }

        [DataMember]
        public string LHS_Fixing_Date { get; set; }

        [DataMember]
        public string LHS_Maturity_Date { get; set; }

        [DataMember]
        public string RHS_Pair { get; set; }

        [DataMember]
        public string RHS_Spot_Date { get; set; }

        [DataMember]
        public string RHS_Value_Date { get; set; }

        [DataMember]
        public string RHS_Fixing_Date { get; set; }

        [DataMember]
        public string RHS_Maturity_Date { get; set; }

        [DataMember]
        public string SoftMaturity { get; set; }

        /// <summary>
        /// This is an int, unlike the string of the same name in the request contracts. When the
        /// member is absent from incoming data, DataContractSerializer leaves it at 0.
        /// </summary>
        [DataMember]
        public int RollOver_ValueDays { get; set; }

        [DataMember]
        public string DateLookUpUsedYN { get; set; }

        /// <summary>
        /// The four _HolidayType members keep the prefixes SD, VD, FD and MD. They are also
        /// declared in DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse.
        /// </summary>
        [DataMember]
        public string SD_HolidayType { get; set; }

        [DataMember]
        public string VD_HolidayType { get; set; }

        [DataMember]
        public string FD_HolidayType { get; set; }

        [DataMember]
        public string MD_HolidayType { get; set; }
    }
}
