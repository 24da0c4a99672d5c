/*
 * Carries a single alias name string as a data contract, so its one member serializes under the
 * TagLibraryDTO contract name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// Data Transfer Object for TagLibraryDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/TagLIbrary")]
    public class TagLibraryDTO
    {
        [DataMember(Order = 0)]
        public string ALIAS_NAME { get; set; }


    }
}
