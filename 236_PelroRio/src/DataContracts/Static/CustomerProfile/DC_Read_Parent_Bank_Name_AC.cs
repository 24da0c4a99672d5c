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
        /// Parent bank account returned by the lookup.
        /// </summary>
        [DataMember()]
        public string CDM_Parent_Bank_AC { get; set; }
    }
}
