/*
 * Data contract holding a transaction date and the next transaction date, both as strings rather
 * than DateTime.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_BusinessDate
    {
        [DataMember]
        public string FTD_transaction_Date { get; set; }
        [DataMember]
        public string FTD_Next_transaction_date { get; set; }
    }
}
