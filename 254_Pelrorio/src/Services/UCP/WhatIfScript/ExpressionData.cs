/*
 * A data contract holding four expression strings: init, path, payoff and output. They are
 * serialized in that order, following the DataMember Order values.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.UCP.WhatIfScript
{
    [DataContract]
    public class ExpressionData
    {
        [DataMember(Order = 1)]
        public string InitExpression { get; set; }

        [DataMember(Order = 2)]
        public string PathExpression { get; set; }

        [DataMember(Order = 3)]
        public string PayoffExpression { get; set; }

        [DataMember(Order = 4)]
        public string OutputExpression { get; set; }
    }
}
