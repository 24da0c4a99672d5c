/*
 * Describes one price provider: its code, ID, external code, name, customer ID and type, all as
 * strings. The strike-difference and two-step fields are also text, so any numeric or flag meaning
 * is left to the caller.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    using System.Runtime.Serialization;

    [DataContract()]
    public class PriceProviderList_Response
    {
        [DataMember]
        public string PP_code { get; set; }
        [DataMember]
        public string PP_ID { get; set; }
        [DataMember]
        public string PPExternalCode { get; set; }
        [DataMember]
        public string PP_Name { get; set; }
        [DataMember]
        public string PP_CustomerId { get; set; }
        [DataMember]
        public string PP_Type { get; set; }
        [DataMember]
        public string PP_Round_Strike_Diff { get; set; }
        [DataMember]
        public string PP_TwoStepOrderExecutionYN { get; set; }
    }
}
