/*
 * Declares the nine WCF operations of the two-way map service: a filtered grid read, six list
 * reads, and the insert and update calls.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Service.Service_TwoWayMap
{
    [ServiceContract]
    public interface IService_TwoWayMap
    {
        /// <summary>
        /// Empty or null filter arguments are left out of the query; passing all three empty
        /// returns every row.
        /// </summary>
        [OperationContract]
        DC_TwoWayMap[] FillGrid(string Price_Provider, string Buyer_Entity, string Product);

        [OperationContract]
        DropDownProductNames[] FillDropDownProductNames();

        [OperationContract]
        DropDownPriceProvider[] FillDropDownPriceProvider();

        [OperationContract]
        DropDownBuyerEntity[] FillDropDownBuyerEntity();

        /// <summary>
        /// The Grd operations return the same lists as the three above, plus one blank entry.
        /// </summary>
        [OperationContract]
        DropDownProductNames[] FillDropDownGrdProductNames();

        [OperationContract]
        DropDownBuyerEntity[] FillDropDownGrdBuyerEntity();

        [OperationContract]
        DropDownPriceProvider[] FillDropDownGrdPriceProvider();

        [OperationContract]
        Boolean Insert_Data(string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority);

        [OperationContract]
        Boolean Update_Data(long ID, string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN, long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ, string ModeOfCommunication, string Priority, string UpdatedAt, string UpdatedBy);
    }

}
