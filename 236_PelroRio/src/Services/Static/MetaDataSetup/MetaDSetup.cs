/*
 * Exposes metadata-setup operations as a WCF-style service: each method forwards its arguments to
 * one shared DB_Provider.Meta_Data_Setup instance and adapts what comes back. Query methods turn
 * the returned DataTable into an array of data-contract objects with the ToList extension. They
 * answer null both for a null table and for a table with no rows, so callers get null instead of
 * an empty array. Write methods pass the provider's bool through, and the batch methods stop at
 * the first row that fails. Every exception is rethrown as a FaultException that carries only the
 * innermost exception's message, so the client sees the root cause text but not the exception
 * chain.
 */
using PelroRio.DataContracts.Static.MetaDataSetup;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.Static.MetaDataSetup
{
	public class MetaDSetup : IMeta_Data_setup
	{
		/// <summary>
		/// Data-access object shared by every call on this service instance; assigned once in the
		/// constructor and never replaced.
		/// </summary>
		private DB_Provider.Meta_Data_Setup ODB;

		public MetaDSetup()
		{
			ODB = new DB_Provider.Meta_Data_Setup();
		}

		/// <summary>
		/// Returns entity rows for one entity name and a comma-separated list of mapped entities.
		/// The Column_Count and Entity_Id objects go to the provider unchanged.
		/// </summary>
		public Entity_Master_DB_Get_No_Of_Entity[] DB_Get_No_Of_Entity(string strEntityName, string strCSV_MappedEntities, Column_Count objcolcount, Entity_Id objentityid)
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.DB_Get_No_Of_Entity(strEntityName, strCSV_MappedEntities, objcolcount, objentityid);
				if (dataTable == null)
				{
					return null;
				}
				// A table with zero rows gives null, not an empty array, so callers must test for
				// null before using the result.
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Entity_Master_DB_Get_No_Of_Entity>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				// GetBaseException follows InnerException to the innermost exception, so if the
				// provider wraps a database error, only that error's message goes into the fault.
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Fetches customer definition master rows for a criteria string. Record_Count is handed to
		/// the provider as is.
		/// </summary>
		public Definition_Master[] DB_Get_Customer_Definition_Master_Data(string I_strCriteria, Record_Count objrecnt)
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.DB_Get_Customer_Definition_Master_Data(I_strCriteria, objrecnt);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Definition_Master>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Fetches customer definition detail rows for an entity, its mapped entities and a
		/// criteria string, using the same null-or-array rule as the other queries.
		/// </summary>
		public Definition_Details[] DB_Get_Customer_Definition_Local_Data(string strEntityName, string strCSV_MappedEntities, string I_strCriteria)
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.DB_Get_Customer_Definition_Local_Data(strEntityName, strCSV_MappedEntities, I_strCriteria);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Definition_Details>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Writes one value for a master id, column and entity, with the caller's host address and
		/// user id. A false result from the provider is returned as false and is not turned into a
		/// fault.
		/// </summary>
		public bool DB_Insert_Update(string I_Value, int I_CDM_Id, int I_Col, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
		{
			try
			{
				return ODB.DB_Insert_Update(I_Value, I_CDM_Id, I_Col, I_Entity_Id, CurrentHostIPAddress, UserID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Same flow as the customer master query, but reads the account holder definition master
		/// data.
		/// </summary>
		public Definition_Master[] DB_Get_Account_Holder_Definition_MasterData(string I_strCriteria, Record_Count objrecnt)
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.DB_Get_Account_Holder_Definition_MasterData(I_strCriteria, objrecnt);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Definition_Master>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Account holder counterpart of DB_Get_Customer_Definition_Local_Data.
		/// </summary>
		public Definition_Details[] DB_Get_Account_Holder_Definition_Details(string strEntityName, string strCSV_MappedEntities, string I_strCriteria)
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.DB_Get_Account_Holder_Definition_Details(strEntityName, strCSV_MappedEntities, I_strCriteria);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Definition_Details>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Customer-definition counterpart of DB_Insert_Update, with the same pass-through result.
		/// </summary>
		public bool DB_Insert_Update_Customer_Definition(string I_Value, int I_Int_masterid, int I_Col, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
		{
			try
			{
				return ODB.DB_Insert_Update_Customer_Definition(I_Value, I_Int_masterid, I_Col, I_Entity_Id, CurrentHostIPAddress, UserID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Saves a batch of account holder master rows in array order. For example, [ID 5, ID 0]
		/// updates row 5 and then inserts a new row, and returns true only if both calls succeed.
		/// The first failing call returns false at once, and the rows after it are not attempted.
		/// An empty array returns false because result starts false. A null array throws, and that
		/// exception is reported as a fault.
		/// </summary>
		public bool InsertUpdate_Account_Holder_Definition_Master(Account_Holder_Definition_Master_Parameters[] oAccount_Holder_Definition_Master_Parameters)
		{
			bool result = false;
			try
			{
				for (int i = 0; i <= oAccount_Holder_Definition_Master_Parameters.Length - 1; i++)
				{
					// The ID decides the operation: 0 marks a new row to insert, and any other
					// value is the key of the row to update.
					if (oAccount_Holder_Definition_Master_Parameters[i].ID != 0)
					{
						if (!ODB.Update_Account_Holder_Definition_Master_Details(oAccount_Holder_Definition_Master_Parameters[i].Filed_Name, oAccount_Holder_Definition_Master_Parameters[i].Default_Screen_Label, oAccount_Holder_Definition_Master_Parameters[i].Misc1, oAccount_Holder_Definition_Master_Parameters[i].Misc2, oAccount_Holder_Definition_Master_Parameters[i].Misc3, oAccount_Holder_Definition_Master_Parameters[i].Misc4, oAccount_Holder_Definition_Master_Parameters[i].Misc5, oAccount_Holder_Definition_Master_Parameters[i].ID))
						{
							return false;
						}
						result = true;
						continue;
					}
					else if (ODB.Insert_Account_Holder_Definition_Master_Details(oAccount_Holder_Definition_Master_Parameters[i].Filed_Name, oAccount_Holder_Definition_Master_Parameters[i].Default_Screen_Label, oAccount_Holder_Definition_Master_Parameters[i].Misc1, oAccount_Holder_Definition_Master_Parameters[i].Misc2, oAccount_Holder_Definition_Master_Parameters[i].Misc3, oAccount_Holder_Definition_Master_Parameters[i].Misc4, oAccount_Holder_Definition_Master_Parameters[i].Misc5))
					{
						result = true;
						continue;
					}
					return false;
				}
				return result;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// ID is a comma-separated list. For example, "3,7" deletes 3 and then 7, and stops with
		/// false at the first delete that fails. An empty piece, as in "" or "3,,7", makes
		/// Convert.ToInt64 throw, which becomes a fault before the remaining pieces are tried.
		/// </summary>
		public bool Delete_Account_Master_Details(string ID)
		{
			try
			{
				string[] array = ID.Split(',');
				bool result = false;
				string[] array2 = array;
				foreach (string value in array2)
				{
					if (!ODB.Delete_Account_Holder_Definition_Master_Data(Convert.ToInt64(value)))
					{
						return false;
					}
					// Set only after a delete succeeds, so a true result means every listed id was
					// deleted.
					result = true;
				}
				return result;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Reads every account holder definition master row with no filter. Returns null when the
		/// table is null or has no rows.
		/// </summary>
		public Account_Holder_Definition_Master_Details[] Get_Account_MasterDetails()
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.Get_Account_Holder_Definition_Master_Details();
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Account_Holder_Definition_Master_Details>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Customer counterpart of Get_Account_MasterDetails.
		/// </summary>
		public Customer_Definition_Master_Details[] Get_Customer_MasterDetails_ForMetaData()
		{
			DataTable dataTable = null;
			try
			{
				dataTable = ODB.Get_Customer_Definition_Master_Details();
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<Customer_Definition_Master_Details>().ToArray();
				}
				return null;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Customer version of InsertUpdate_Account_Holder_Definition_Master, with the same rules:
		/// ID 0 inserts, other IDs update, the first failure returns false, and an empty array
		/// gives false.
		/// </summary>
		public bool InsertUpdate_Customer_Definition_Master(Customer_Definition_Master_Parameters[] oCustomer_Definition_Master_Parameters)
		{
			bool result = false;
			try
			{
				for (int i = 0; i <= oCustomer_Definition_Master_Parameters.Length - 1; i++)
				{
					if (oCustomer_Definition_Master_Parameters[i].ID != 0)
					{
						if (!ODB.Update_Customer_Master_Definition_Details(oCustomer_Definition_Master_Parameters[i].Field_Name, oCustomer_Definition_Master_Parameters[i].Default_Screen_Label, oCustomer_Definition_Master_Parameters[i].Misc1, oCustomer_Definition_Master_Parameters[i].Misc2, oCustomer_Definition_Master_Parameters[i].Misc3, oCustomer_Definition_Master_Parameters[i].Misc4, oCustomer_Definition_Master_Parameters[i].Misc5, oCustomer_Definition_Master_Parameters[i].ID))
						{
							return false;
						}
						result = true;
						continue;
					}
					else if (ODB.Insert_Customer_Master_Definition_Details(oCustomer_Definition_Master_Parameters[i].Field_Name, oCustomer_Definition_Master_Parameters[i].Default_Screen_Label, oCustomer_Definition_Master_Parameters[i].Misc1, oCustomer_Definition_Master_Parameters[i].Misc2, oCustomer_Definition_Master_Parameters[i].Misc3, oCustomer_Definition_Master_Parameters[i].Misc4, oCustomer_Definition_Master_Parameters[i].Misc5))
					{
						result = true;
						continue;
					}
					return false;
				}
				return result;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Customer version of Delete_Account_Master_Details: it deletes each comma-separated id in
		/// turn and stops at the first failure.
		/// </summary>
		public bool Delete_Customer_Definition_Master_Details(string IDS)
		{
			try
			{
				string[] array = IDS.Split(',');
				bool result = false;
				string[] array2 = array;
				foreach (string value in array2)
				{
					if (!ODB.Delete_Customer_Definition_Master_Data(Convert.ToInt64(value)))
					{
						return false;
					}
					result = true;
				}
				return result;
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Hands the whole parameter array to the provider in one call, unlike the per-row loops
		/// above. How the rows are applied is left entirely to the provider.
		/// </summary>
		public bool DB_Insert_Update_New(Account_Details_Parameters[] oAccount_Details_Parameters, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
		{
			try
			{
				return ODB.DB_Insert_Update_New(oAccount_Details_Parameters, I_Entity_Id, CurrentHostIPAddress, UserID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Customer-definition counterpart of DB_Insert_Update_New, with the same single
		/// pass-through call.
		/// </summary>
		public bool DB_Insert_Update_Customer_Definition_New(Account_Details_Parameters[] oAccount_Details_Parameters, int I_Entity_Id, string CurrentHostIPAddress, string UserID)
		{
			try
			{
				return ODB.DB_Insert_Update_Customer_Definition_New(oAccount_Details_Parameters, I_Entity_Id, CurrentHostIPAddress, UserID);
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}
	}
}
