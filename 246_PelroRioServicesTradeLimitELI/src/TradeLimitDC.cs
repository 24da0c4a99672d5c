/*
 * Defines WCF data contracts that carry trade limit records and small lookup values between a
 * service and its client. Each class is a plain property bag with a parameterless constructor, and
 * only the members marked DataMember are serialized.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.TradeLimit_ELI
{
    [DataContract]
    public class TradeLimitDC
    {

        [DataMember]
        public string ID { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Ccy { get; set; }

        /// <summary>
        /// The limits, order size and audit timestamps are all strings, so any numeric or date
        /// checks are left to whoever reads them.
        /// </summary>
        [DataMember]
        public string MIN_LIMIT { get; set; }

        [DataMember]
        public string MAX_LIMIT { get; set; }

        [DataMember]
        public string Min_Order_Size { get; set; }

        [DataMember]
        public string Denom { get; set; }

        [DataMember]
        public string PPCode { get; set; }

        [DataMember]
        public string CREATED_AT { get; set; }

        [DataMember]
        public string CREATED_BY { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }


        public TradeLimitDC() { }

    }

    /// <summary>
    /// Holds a generic pair of strings plus one extra field, and nothing here limits what Data_Type
    /// may contain.
    /// </summary>
    [DataContract]
    public class DC_CommonData
    {
        [DataMember]
        public string Data_Type { get; set; }

        [DataMember]
        public string Data_Value { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        public DC_CommonData() { }
    }
    [DataContract]
    public class DC_Ccy
    {
        [DataMember]
        public string CODE { get; set; }
        public DC_Ccy() { }
    }
    [DataContract]
    public class DC_PP
    {
        [DataMember]
        public string Price_Provider { get; set; }
        public DC_PP() { }
    }


}
