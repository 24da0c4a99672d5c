/*
 * Data contract pairing a portfolio id with its name, both held as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class Flexi_PortfolioList_Json_DTO
    {
        [DataMember()]
        public string P_ID { get; set; }
        [DataMember()]
        public string P_name { get; set; }
    }
}
