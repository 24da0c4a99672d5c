/*
 * Holds one configured function call: the assembly file, class, method, argument values, and the
 * template column that receives its result.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.UCP_Reflection.DataContracts 
{
    #region Data Members

    [DataContract]
    public class OReflectionData {
        [DataMember]
        public string strAssemblyName;
        [DataMember]
        public string strClassName;
        [DataMember]
        public string strFunctionName;
        [DataMember]
        public string strParam;
        [DataMember]
        public string strTargetFld;
    }
    #endregion
}
