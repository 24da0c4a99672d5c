/*
 * Declares WCF data contracts for a product description and for a portfolio's FacDesc and
 * PortfolioName, the type DB_GetPortfolios returns.
 */
using System.Runtime.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Service.DealEntry
{
    [DataContract]
    public class DC_GetProductname
    {
		[DataMember]
        public string Product_Description { get; set; }


    }

    [DataContract]
     public class DC_GetPortfolios
    {
        [DataMember]
        public string FacDesc { get; set; }
        [DataMember]
        public string PortfolioName { get; set; }
    }


}
