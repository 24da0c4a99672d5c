/*
 * Adds nothing to its base; every service operation that takes a request uses this type.
 */
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.JBPM_PreTrade
{
    [DataContract]
    public class JBPM_PreTradeReq : JBPM_PreTradeRequest
    {

    }
}
