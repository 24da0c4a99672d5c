/*
 * Internal data contract for one nested JSON entry: its key and value, the value to substitute for
 * it, and its data type.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    namespace TagLib
    {
        #region "Nested JSON Evaluation Specific Replacement DTO 

        /// <summary>
        /// No Namespace is set, so the default contract namespace built from the CLR namespace
        /// applies.
        /// </summary>
        [DataContract]
        internal class PelroRioNestedJsonTagEvaluationDTO
        {
            [DataMember(Order = 1)]
            public string Key { get; set; }

            [DataMember(Order = 2)]
            public string Value { get; set; }

            [DataMember(Order = 3)]
            public string ReplaceValue { get; set; }

            [DataMember(Order = 4)]
            public string DataType { get; set; }
        }

        #endregion "Nested JSON Evaluation Specific Replacement DTO "
    }
}
