using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    /// <summary>
    /// Data contract for module type information
    /// </summary>
    [DataContract]
    public class ModuleType
    {
        /// <summary>
        /// Type of the data
        /// </summary>
        [DataMember]
        public string Data_Type { get; set; }

        /// <summary>
        /// Value of the data
        /// </summary>
        [DataMember]
        public string Data_Value { get; set; }
    }
}
