/*
 * Data contract for saving a portfolio: user, name, upfront and type as strings, plus strXml,
 * whose XML content travels as a single string value.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
    public class Insert_Flexipricer_Portfolio_DTO
    {
        [DataMember()]
        public string UserID { get; set; }
        [DataMember()]
        public string PortFolioName { get; set; }
        [DataMember()]
        public string UPfront { get; set; }
        [DataMember()]
        public string Type { get; set; }
        [DataMember()]
        public string strXml { get; set; }
    }
}
