using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Only members marked DataMember are serialized.
    /// </summary>
    [DataContract()]
    public class DC_Read_Parent_Bank_Name_AC
    {
        [DataMember()]
        public string CDM_Parent_Bank_Name { get; set; }
        /// <summary>
        /// This property has no DataMember attribute, so it is not sent and always arrives empty on
        /// the receiving side.
        /// </summary>
        public string CDM_Parent_Bank_AC { get; set; }
    }
}
