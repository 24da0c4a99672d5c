/*
 * Returns a counterparty deal ID and a ladder ID, plus a flag saying whether deal creation
 * succeeded.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class DCCounterparty_Details
    {
        [DataMember]
        public string CPTYDealID { get; set; }

        [DataMember]
        public string LadderID { get; set; }

        [DataMember]
        public bool blnDealCreationSuccessfull { get; set; }
    }
}
