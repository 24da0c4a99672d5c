/*
 * Records a function call as text: its type, exe name, class and function names, input parameters,
 * output and target field, plus an ExecutionTime stamp. The type only carries these values;
 * nothing here loads or runs the named function.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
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
        [DataMember(Order = 5, IsRequired = true)]
        public string InputParameters { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Output { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string TargetField { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public DateTime ExecutionTime { get; set; }
    }
}
