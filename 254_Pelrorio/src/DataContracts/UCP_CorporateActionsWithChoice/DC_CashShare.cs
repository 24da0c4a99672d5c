/*
 * Carries one client choice for a corporate action: response flag, share and cash parts, payment
 * type and currency. Each value is a string, so the percentages are parsed by whoever uses them.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_CashShare
    {
        [DataMember(Order = 1)]
        public string CCI_Client_Response_YN { set; get; }

        [DataMember(Order = 2)]
        public string CCI_Share_PC { set; get; }

        [DataMember(Order = 3)]
        public string CCI_Cash_PC { set; get; }

        [DataMember(Order = 4)]
        public string CCI_Payment_Type { set; get; }

        [DataMember(Order = 5)]
        public string CCI_Currency { set; get; }
    }
}
