/*
 * Defines the request and response shapes for looking up an entity's tradable pairs. A request
 * carries an option string, a currency, a product code and a numeric entity id. Each response item
 * describes one pair, with its two assets, its order and cross fields, and integer settings. The
 * Order values fix the element sequence.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    #region Request Data contract - EntityTradablePairsRequestDTO
    [DataContract()]
    public class EntityTradablePairsRequestDTO
    {
        #region Properties

        [DataMember(Order = 1)]
        public string CCYOption { get; set; }

        [DataMember(Order = 2)]   
        public string Currency { get; set; }

        [DataMember(Order = 3)]
        public string ProductCode { get; set; }

        /// <summary>
        /// A missing EntityID element deserializes to 0, and a missing string member to null.
        /// </summary>
        [DataMember(Order = 4)]
        public long EntityID { get; set; }       
       
        #endregion Properties
    }
    #endregion    

    #region Response Data contract - EntityTradablePairsDTO
    [DataContract()]
    public class EntityTradablePairsDTO
    {
        #region Properties

        [DataMember(Order = 1)]
        public string Pair { get; set; }

        [DataMember(Order = 2)]
        public string Asset1 { get; set; }

        [DataMember(Order = 3)]
        public string Asset2 { get; set; }

        [DataMember(Order = 4)]
        public string AssetOrder { get; set; }

        [DataMember(Order = 5)]
        public string AssetCross { get; set; }

        [DataMember(Order = 6)]
        public string Pair_GoodorderYN { get; set; }

        /// <summary>
        /// These four members are 64-bit integers, so an absent element reads as 0 rather than
        /// null.
        /// </summary>
        [DataMember(Order = 7)]
        public long Ccy1AmountDecimal { get; set; }

        [DataMember(Order = 8)]
        public long Ccy2AmountDecimal { get; set; }

        [DataMember(Order = 9)]
        public long RateDecimal { get; set; }

        [DataMember(Order = 10)]
        public long FX_Spot_Factor { get; set; }       

        #endregion Properties
    }
    #endregion    
}
