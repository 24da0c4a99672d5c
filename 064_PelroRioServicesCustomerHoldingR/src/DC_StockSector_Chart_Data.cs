/*
 * Bundles two chart series in one object: per-stock rows and per-industry-sector rows, each
 * pairing a label with a PC string.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_StockSector_Chart_Data
    {
        /// <summary>
        /// Either array may be null or empty, and nothing requires the two arrays to have matching
        /// lengths.
        /// </summary>
        [DataMember(Order = 0)]
        public DC_Stock_Chart_Data[] objStock { get; set; }
        [DataMember(Order = 1)]
        public DC_Sector_Chart_Data[] objSector { get; set; }
    }
    [DataContract]
    public class DC_Stock_Chart_Data
    {
        [DataMember(Order = 0)]
        public string CEHD_Stock_Code { get; set; }
        [DataMember(Order = 1)]
        public string PC { get; set; }
    }
    [DataContract]
    public class DC_Sector_Chart_Data
    {
        [DataMember(Order = 0)]
        public string IndustrySector { get; set; }
        [DataMember(Order = 1)]
        public string PC { get; set; }
    }
}
