/*
 * Describes one price provider by numeric id, code, name and type, as a plain serializable record
 * with its members in a fixed order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    #region Provider Response

    [DataContract(Namespace = "http://PelroRio/DataContracts/04/May/2018/PriceProviderDTO")]
    public class PriceProviderDTO
    {
        [DataMember(Order = 1)]
        public long PP_ID { set; get; }

        [DataMember(Order = 2)]
        public string Code { set; get; }

        [DataMember(Order = 3)]
        public string Name { set; get; }

        [DataMember(Order = 4)]
        public string Type { set; get; }


    }

    #endregion

}
