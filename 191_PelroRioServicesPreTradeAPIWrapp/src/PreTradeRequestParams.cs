/*
 * Holds the codes, entity, token, button and login that identify one pre-trade request.
 * DB_ExecuteStoredProc reads its template, product, request event, entity and login values into
 * procedure parameters.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PreTradeAPIWrapper
{
    public class PreTradeRequestParams
    {
        [DataMember(Order = 1)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 2)]
        public string ProductCode { get; set; }
        [DataMember(Order = 3)]
        public string RequestEventCode { get; set; }
        /// <summary>
        /// This is an int, so an unset value is 0 and is sent to the procedure as "0".
        /// </summary>
        [DataMember(Order = 4)]
        public int EntityID { get; set; }
        [DataMember(Order = 5)]
        public string UCPReferenceTemplateCode { get; set; }
        [DataMember(Order = 6)]
        public string TokenID { get; set; }
        [DataMember(Order = 7)]
        public string ButtonID { get; set; }
        [DataMember(Order = 8)]
        public string LoginID { get; set; }
        [DataMember(Order = 9)]
        public string ResponseEventCode { get; set; }
    }
}
