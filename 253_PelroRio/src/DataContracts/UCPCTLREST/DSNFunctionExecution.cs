/*
 * Carries the details of one function call as six required strings. The inputs and the output are
 * plain strings, so the caller has to encode any structured values as text and the receiver has to
 * parse them back.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    /// <summary>
    /// This Class Holds the Execution file path and Function name and Input Output as Object.
    /// </summary>
    [DataContract]
    public class DSNFunctionExecution
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string FunctionType { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string ExeName { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string ClassName { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string FunctionName { get; set; }

        /// <summary>
        /// All inputs travel as this one string; a payload without it fails to deserialize because
        /// the member is required.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string InputParameters { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string Output { get; set; }

    }

}
