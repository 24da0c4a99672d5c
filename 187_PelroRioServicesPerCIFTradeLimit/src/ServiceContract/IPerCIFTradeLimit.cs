/*
 * Declares a WCF service contract whose operations look up products, sub-products, currencies,
 * users and entities and save, update or delete trade limit records; lookups return
 * PerCIFTradeLimitDC arrays and writes return a bool.
 */
using System.ServiceModel;
using PelroRio.Services.PerCIFTradeLimitV45.DataContract;

namespace PelroRio.Services.PerCIFTradeLimitV45.ServiceContract
{
	[ServiceContract]
	internal interface IPerCIFTradeLimit
	{
		[OperationContract]
		PerCIFTradeLimitDC[] FillProduct();

		[OperationContract]
		PerCIFTradeLimitDC[] FillGrid(string LoginID,string Product_Code,string Sub_Product_Code,string UserID,string Currency);
		[OperationContract]
		PerCIFTradeLimitDC[] Fill_SubProduct(string Product);

		[OperationContract]
		PerCIFTradeLimitDC[] getCcy();

		[OperationContract]
		PerCIFTradeLimitDC[] getUserList(string EntityID);

		[OperationContract]
		PerCIFTradeLimitDC[] PopupFillGrid(string EntityID, string Product_Code, string Sub_Product_Code,string UserID);

		[OperationContract]
		bool SaveTradeLimit(string EntityID, string Product_Code, string Sub_Product_Code,string UserID, string Currency,
							string MinLimit, string Denom, string FXSpread, string LoginID, PerCIFTradeLimitDC[] dtAllUserList);

		[OperationContract]
		bool UpdateTradeLimit(string ID, string LoginID, string MinLimit, string Denom, string FXSpread);

		[OperationContract]
		bool DeleteTradeLimit(string ID);

		[OperationContract]
		PerCIFTradeLimitDC[] getEntity(string LoginID);

		/// <summary>
		/// Unlike the other lookups, returns a single string for the given EntityName rather than
		/// an array.
		/// </summary>
		[OperationContract]
		string getEntityID(string EntityName);
	}
}
