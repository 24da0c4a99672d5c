/*
 * Data contract for one purpose entry, holding a string Code, Buy_sell_Purpose and Limit_Purpose
 * strings, a single-char Underlying_YN and an Int64 Purpose_Code, whereas PromoCodeReq carries
 * Purpose_Code as a string.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PurposeDetails
    {

        [System.Runtime.Serialization.DataMember]
        public String Code { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Buy_sell_Purpose { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Limit_Purpose { set; get; }
        [System.Runtime.Serialization.DataMember]
        public char Underlying_YN { set; get; }
        [System.Runtime.Serialization.DataMember]
        public Int64 Purpose_Code { set; get; }
    }
}
