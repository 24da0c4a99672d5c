/*
 * Describes one currency or asset entry: code, id, asset type, asset order string and an Int64
 * activation flag, each serialized under a name equal to its property.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.FXDownStreamSetUp
{
    [DataContract(Name = "CurrencyTable")]
    public class CurrencyTable
    {
        [DataMember(Name = "Code")]
        public string Code { get; set; }
        [DataMember(Name = "ID")]
        public Int64 ID { get; set; }
        [DataMember(Name = "TypeAsset")]
        public string TypeAsset { get; set; }
        [DataMember(Name = "Assetorder")]
        public string Assetorder { get; set; }
        [DataMember(Name = "ActivationFlag")]
        public Int64 ActivationFlag { get; set; }
    }
}
