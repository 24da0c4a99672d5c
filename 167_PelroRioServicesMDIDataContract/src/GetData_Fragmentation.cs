/*
 * Returns per-index Fragmentation rows and per-database DBWiseFragmentation entries as two
 * independent arrays, and nothing links their lengths.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class GetData_Fragmentation
    {
        [DataMember]
        public Fragmentation[] oFragmentation { get; set; }


        [DataMember]
        public DBWiseFragmentation[] oDBWiseFragmentation { get; set; }

    }
}
