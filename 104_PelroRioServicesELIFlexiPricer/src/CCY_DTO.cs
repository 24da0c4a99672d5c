/*
 * Data contract holding one currency string, serialized as member Ccy.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class CCY_DTO
    {
        [DataMember()]
        public string Ccy { get; set; }
    }
}
