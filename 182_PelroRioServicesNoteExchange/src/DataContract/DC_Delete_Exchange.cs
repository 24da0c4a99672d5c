/*
 * Carries the exchange name, long name and currency that DP_NoteExchange uses as a three-part
 * match key, both to delete rows and to look for duplicates.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.NoteExchange.DataContract
{
    /// <summary>
    /// Class that holds the details of Delete_Exchange.
    /// </summary>
    [DataContract]
    public class DC_Delete_Exchange
    {
        [DataMember(Order = 0, IsRequired = true, Name ="I_Exchange_Name")]
        public string I_Exchange_Name { get; set; }
        
        [DataMember(Order = 1, IsRequired = true, Name ="I_Exchange_Long_Name")]
        public string I_Exchange_Long_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "I_Exchange_Ccy")]
        public string I_Exchange_Ccy { get; set; }
        
    }
}
