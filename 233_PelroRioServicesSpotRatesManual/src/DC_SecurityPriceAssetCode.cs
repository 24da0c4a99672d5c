/*
 * Pairs an asset code with a MurexCode. The class has no DataContract attribute, so
 * DataContractSerializer serializes all its public properties regardless of DataMember.
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.ServiceModel;


namespace PelroRio.Services.SpotRatesManual
{
    public class DC_SecurityPriceAssetCode
    {
        [DataMember] public string AssetCode { get; set; }

        [DataMember] public string MurexCode { get; set; }
    }
}
