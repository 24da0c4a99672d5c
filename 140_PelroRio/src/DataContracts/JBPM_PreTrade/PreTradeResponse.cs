/*
 * Counterparty agreement fields. SaveCounterpartyDetails passes each of the five, together with a
 * separate murex code, as one parameter of the save stored procedure.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.DataContracts.JBPM_PreTrade
{
    [DataContract]
   public class PreTradeResponse
    {
        [DataMember]
        public string typeOfAgreement { get; set; }

        [DataMember]
        public string cdfId { get; set; }

        [DataMember]
        public string distributorCode { get; set; }

        [DataMember]
        public string cdfStatus { get; set; }

        [DataMember]
        public string distributionAgreement { get; set; }

    }
}
