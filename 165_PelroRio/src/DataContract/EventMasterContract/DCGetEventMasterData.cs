/*
 * Carries an event's code, name and id, and Order values 1 to 3 make DataContractSerializer emit
 * them in that sequence.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.EventMasterContract
{
    [DataContract]
    public class DCGetEventMasterData
    {
        [DataMember(Order = 1)]
        public String Event_Code { get; set; }
        [DataMember(Order = 2)]
        public String Event_Name { get; set; }


        [DataMember(Order = 3)]
        public Int64 EVENT_id { get; set; }
    }
}
