/*
 * Request for date information on a currency pair at a tenor, scoped by entity and product.
 * ProductCode and ProductId share Order 4, so the serializer writes them alphabetically:
 * ProductCode, then ProductId.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    #region Request Data contract - PelroRioPairDateRequestDTO
    [DataContract()]
    public class PelroRioPairDateRequestDTO
    {
        #region Properties

        [DataMember(Order = 1)]
        public string CurrencyPair { get; set; }

        [DataMember(Order = 2)]
        public string TenorCode { get; set; }

        [DataMember(Order = 3)]
        public long EntityId { get; set; }

        [DataMember(Order = 4)]
        public string ProductCode { get; set; }

        [DataMember(Order = 4)]
        public long ProductId { get; set; }

        #endregion Properties
    }
    #endregion    
}
