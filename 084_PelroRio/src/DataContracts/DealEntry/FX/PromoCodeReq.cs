/*
 * Data contract for a promo code request: customer, product, currency pair, notional currency and
 * amount, bank direction, promo ID and purpose code.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PromoCodeReq
    {
        [System.Runtime.Serialization.DataMember]
        public Int64 CustomerId { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Product { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String CCY_Pair { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Notional_CCY { set; get; }
        [System.Runtime.Serialization.DataMember]
        public double Notional { set; get; }
        /// <summary>
        /// Bank_Dir is a single char, so a direction must fit in one character; when unset it holds
        /// the null character.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public char Bank_Dir { set; get; }
        [System.Runtime.Serialization.DataMember]
        public Int64 PromoId { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Purpose_Code { set; get; }
    }
}
