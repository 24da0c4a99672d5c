/*
 * Serializable pair holding a script string and an object name, with no logic.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPExport
{
    [DataContract]
    public class ScriptData
    {
        [DataMember]
        public string Script { get; set; }

        [DataMember]
        public string Object_Name { get; set; }
    }
}
