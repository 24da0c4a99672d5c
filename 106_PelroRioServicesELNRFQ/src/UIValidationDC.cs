/*
 * Serializable data contract holding one row of field settings, including defaults, enable and
 * visibility switches, minimum and maximum bounds, a formula and supported values, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class UIValidationDC
    {

        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string User_Group { get; set; }
        [DataMember]
        public string PayOff { get; set; }
        [DataMember]
        public string Display_Solve_For { get; set; }
        [DataMember]
        public string Solve_For { get; set; }
        [DataMember]
        public string Validate { get; set; }
        [DataMember]
        public string DefaultValue { get; set; }
        [DataMember]
        public string Enable { get; set; }
        [DataMember]
        public string Ranking { get; set; }
        [DataMember]
        public string MinMax_Restriction { get; set; }
        /// <summary>
        /// MinValue and MaxValue are strings, so a range check needs parsing by the consumer, and
        /// this class does not compare them.
        /// </summary>
        [DataMember]
        public string MinValue { get; set; }
        [DataMember]
        public string MaxValue { get; set; }
        [DataMember]
        public string Validation_Formula { get; set; }

        [DataMember]
        public string Visible { get; set; }

        [DataMember]
        public string CheckYN { get; set; }


        /// <summary>
        /// SupportedValues is a single string, and this class does not define any list format
        /// within it.
        /// </summary>
        [DataMember]
        public string SupportedValues { get; set; }
    }
}
