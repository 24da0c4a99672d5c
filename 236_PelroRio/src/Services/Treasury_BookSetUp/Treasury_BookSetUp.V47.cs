/*
 * Declares the WCF service contract for reading treasury trading books, checking them for
 * duplicates, and inserting or updating them.
 */
namespace PelroRio.Services.Treasury_BookSetUp
{
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using PelroRio.TreasuryDept.DataContract;

	[ServiceContract()]
	public interface ITreasury_BookSetUp
	{

		[OperationContract()]
		Treasury_Dept_Details_Table[] Read_TradingBook_Details(long EntityId);
		/// <summary>
		/// The empty-string default applies only to C# calls made directly through this interface;
		/// it is not part of the service's message contract.
		/// </summary>
		[OperationContract()]
		Find_Duplicate_Book[] Find_Duplicate_Book(string I_blnWhere = "");
		[OperationContract()]
		bool Insert_Update_Treasury_BookDetails(PelroRio_Enum.InsertUpdateOption IUDType, Trasury_Department_Parameter I_udtBookDetails, string IP_Address, string LoginId);
	}
}
