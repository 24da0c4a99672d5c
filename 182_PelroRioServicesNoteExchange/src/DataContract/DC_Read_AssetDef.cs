/*
 * Carries one asset definition row for Read_AssetDef. DB_Read_AssetDef keeps only rows with
 * ActivationFlag=1 and, when the setting is "NO", only rows with TypeMarket 'FX'. Every member is
 * required when deserializing.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.NoteExchange.DataContract
{
    /// <summary>
    /// Class that holds the details of Read_AssetDef.
    /// </summary>
    [DataContract]
    public class DC_Read_AssetDef
    {
        [DataMember(Order = 0, IsRequired = true, Name ="Code")]
        public string Code { get; set; }
        
        [DataMember(Order = 1, IsRequired = true, Name ="TypeAsset")]
        public string TypeAsset { get; set; }
        
        [DataMember(Order = 2, IsRequired = true, Name ="ActivationFlag")]
        public long ActivationFlag { get; set; }

        [DataMember(Order = 3, IsRequired = true, Name = "QuotedAgainst")]
        public string QuotedAgainst { get; set; }
        
    }
}
