/*
 * Declares the WCF service contract for maintaining two-way mappings between price providers,
 * buyer entities and products: read operations that feed a grid and its drop-downs, single-row
 * insert and update, and a bulk import.
 */
using System;
using System.ServiceModel;

// InHouse Core

// InHouse ServiceLib

namespace PelroRio.Service.TwoWayMapping
{
    [ServiceContract]
    public interface ITwoWayMapping
    {
      
     [OperationContract]
        TwoWayMapping_DC[] FillGrid(string Price_Provider, string Buyer_Entity, string Product);

     [OperationContract]
     DropDownProductNames[] FillDropDownProductNames();

     [OperationContract]
     DropDownPriceProvider[] FillDropDownPriceProvider();

     /// <summary>
     /// Takes user and CVPType as filter inputs, as does FillDropDownGrdBuyerEntity; the other list
     /// operations take no arguments.
     /// </summary>
     [OperationContract]
     DropDownBuyerEntity[] FillDropDownBuyerEntity(string user,string CVPType);

     [OperationContract]
     DropDownProductNames[] FillDropDownGrdProductNames();

     [OperationContract]
     DropDownBuyerEntity[] FillDropDownGrdBuyerEntity(string user, string CVPType);

     [OperationContract]
     DropDownPriceProvider[] FillDropDownGrdPriceProvider();

     #region  Insert/Update
     [OperationContract]
     Boolean Insert_Data(string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN
                    , long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ
                    , string ModeOfCommunication, string Priority);
     /// <summary>
     /// Carries the same fields as Insert_Data plus the row ID and UpdatedAt/UpdatedBy; everything
     /// is a string except ID and the two entity IDs.
     /// </summary>
     [OperationContract]
     Boolean Update_Data(Int64 ID, string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN
                   , long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ
                   , string ModeOfCommunication, string Priority, string UpdatedAt, string UpdatedBy);
        #endregion

        /// <summary>
        /// Receives rows as an array, which the service converts to a DataTable before the database
        /// call.
        /// </summary>
        [OperationContract]
     Boolean ImportData(ImportTwoWayMapData[] dtImport);
    }

}
