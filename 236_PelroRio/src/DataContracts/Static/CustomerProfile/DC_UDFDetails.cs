/*
 * Identifies one UDF entry by AH_ID, TemplateID and SerialNo, plus its UDFType and SetupType, all
 * strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_UDFDetails
    /// </summary>
    [DataContract]
    public class DC_UDFDetails
    {
        [DataMember]
        public string AH_ID { get; set; }
        [DataMember]
        public string TemplateID { get; set; }
        /// <summary>
        /// SerialNo has the same name as the sole field of DC_UDFSerialNo, but nothing here links
        /// the two.
        /// </summary>
        [DataMember]
        public string SerialNo { get; set; }
        [DataMember]
        public string UDFType { get; set; }
        [DataMember]
        public string SetupType { get; set; }
    }
}
