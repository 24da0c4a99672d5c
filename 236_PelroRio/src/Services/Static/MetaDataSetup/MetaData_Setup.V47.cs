/*
 * Declares the WCF service contract for meta data setup of customer and account holder
 * definitions: master definitions, per-entity detail values, and their insert, update and delete
 * operations. Reads return arrays of data contracts. The Record_Count, Column_Count and Entity_Id
 * objects are passed in as arguments alongside the criteria strings. Writes return only a bool.
 */
namespace PelroRio.Services.Static.MetaDataSetup
{
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using PelroRio.DataContracts.Static.MetaDataSetup;


	[ServiceContract()]
	public interface IMeta_Data_setup
	{


		[OperationContract()]
		Entity_Master_DB_Get_No_Of_Entity[] DB_Get_No_Of_Entity(string strEntityName, string strCSV_MappedEntities, Column_Count objcolcount, Entity_Id objentityid);

		[OperationContract()]
		Definition_Master[] DB_Get_Customer_Definition_Master_Data(string I_strCriteria, Record_Count objrecnt);


		[OperationContract()]
		Definition_Details[] DB_Get_Customer_Definition_Local_Data(string strEntityName, string strCSV_MappedEntities, string I_strCriteria);


		/// <summary>
		/// A single-value write takes the value, its row and column numbers and the entity id, plus
		/// the caller's host IP address and user id as separate arguments.
		/// </summary>
		[OperationContract()]
		bool DB_Insert_Update(string I_Value, int I_CDM_Id, int I_Col, int I_Entity_Id, string CurrentHostIPAddress, string UserID);


		[OperationContract()]
		Definition_Master[] DB_Get_Account_Holder_Definition_MasterData(string I_strCriteria, Record_Count objrecnt);


		[OperationContract()]
		Definition_Details[] DB_Get_Account_Holder_Definition_Details(string strEntityName, string strCSV_MappedEntities, string I_strCriteria);



		[OperationContract()]
		bool DB_Insert_Update_Customer_Definition(string I_Value, int I_Int_masterid, int I_Col, int I_Entity_Id, string CurrentHostIPAddress, string UserID);


		[OperationContract()]
		bool InsertUpdate_Account_Holder_Definition_Master(Account_Holder_Definition_Master_Parameters[] oAccount_Holder_Definition_Master_Details);


		[OperationContract()]
		Account_Holder_Definition_Master_Details[] Get_Account_MasterDetails();


		[OperationContract()]
		bool Delete_Account_Master_Details(string ID);


		[OperationContract()]
		Customer_Definition_Master_Details[] Get_Customer_MasterDetails_ForMetaData();


		[OperationContract()]
		bool InsertUpdate_Customer_Definition_Master(Customer_Definition_Master_Parameters[] oCustomer_Definition_Master_Parameters);


		[OperationContract()]
		bool Delete_Customer_Definition_Master_Details(string IDS);


		/// <summary>
		/// Takes an array of Account_Details_Parameters for one entity in a single call, whereas
		/// DB_Insert_Update takes one value with its row and column numbers.
		/// </summary>
		[OperationContract()]
		bool DB_Insert_Update_New(Account_Details_Parameters[] oAccount_Details_Parameters, int I_Entity_Id, string CurrentHostIPAddress, string UserID);
		[OperationContract()]
		bool DB_Insert_Update_Customer_Definition_New(Account_Details_Parameters[] oAccount_Details_Parameters, int I_Entity_Id, string CurrentHostIPAddress, string UserID);


	}
}
