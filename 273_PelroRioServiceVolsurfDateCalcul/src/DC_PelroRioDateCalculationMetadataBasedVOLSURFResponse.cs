/*
 * Returns the four calculated dates for one request, each as a string. It also carries an int
 * roll-over day count, a date-lookup indicator and four holiday type labels. It has the same
 * members as the non-leg part of DC_PelroRioDateCalculationCrossVOLSURFResponse, minus Maturity
 * and SoftMaturity.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse
    {
        [DataMember]
        public string Spot_Date { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// If this member is absent from incoming data, it deserializes as 0 because it is an int.
        /// </summary>
        [DataMember]
        public int RollOver_ValueDays { get; set; }

        [DataMember]
        public string DateLookUpUsedYN { get; set; }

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
