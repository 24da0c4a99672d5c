/*
 * Reads customer lists and customer field definitions from the customer and common databases.
 * DB_Read_CustomerID_Name either hands off to the group-security stored procedure, feeding it the
 * XML that CreateParamsXML builds, or assembles its own SELECT from caller-supplied conditions and
 * Y/N flags. All four methods share the class-level oConn and SQL fields. A method opens an
 * accessor only when oConn is null and clears both fields in its finally block, so an accessor
 * assigned beforehand serves at most one call. Every failure is rethrown wrapped in
 * PelroRioServiceException.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;


using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
	internal partial class CustomerManager
	{
		#region GetCustomerGroupData New method for App level Group Security

		/// <summary>
		/// Runs usp_Get_GroupBased_LC_Customers with four inputs and returns its result table: the
		/// login, the entity, the entity's CaptureDynamicAlertReasonForAccount setting upper-cased,
		/// and the XML parameter. Convert.ToInt32 on EntityID throws for text that is not a whole
		/// number, and that error reaches the caller wrapped like any other.
		/// </summary>
		internal DataTable GetCustomerGroupData_LC(string LoginID, string EntityID, string ParamsXML)
		{	
			try
			{
				if(oConn==null)
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				IDbDataParameter[] oParams = new IDbDataParameter[4];
				oParams[0] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
				oParams[1] = oConn.GetINParameter("@EntityId", EntityID, System.Data.DbType.String);
				oParams[2] = oConn.GetINParameter("@CaptureDynamicAlertReasonForAccount", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureDynamicAlertReasonForAccount", Convert.ToInt32(EntityID), "").ToString().ToUpper(), System.Data.DbType.String);
				oParams[3] = oConn.GetINParameter("@xmlParam", ParamsXML, System.Data.DbType.String);

				return oConn.GetDataTableFromStProc("usp_Get_GroupBased_LC_Customers", oParams);
			}	
			catch(Exception e) 
			{ 
				throw new PelroRioServiceException(e); 
			}
			finally
			{
				// After this, the next call on the same object opens a fresh accessor unless one
				// is assigned to oConn first.
				oConn = null; SQL = null;
			}
		}

		#endregion GetCustomerGroupData New method for App level Group Security

		#region CreateParamsXML New method to create XML Param for App level Group Security
		/// <summary>
		/// Builds a one-row table whose Deactivated and Unverified_For_DisableFlag columns both
		/// hold N, places it in a DataSet named XMLParam and returns that DataSet's XML. The two
		/// Replace calls then delete every occurrence of the text xmlns= and of the tempuri
		/// namespace URI from the output.
		/// </summary>
		internal string CreateParamsXML()
		{
			DataTable dtParams = null;
			DataRow drParams = null;

			try
			{
				DataSet ds = new DataSet("XMLParam"); 

				dtParams = new DataTable("GroupBased_LC_Customers_Param");

				dtParams.Columns.Add("Deactivated", Type.GetType("System.String"));
				dtParams.Columns.Add("Unverified_For_DisableFlag", Type.GetType("System.String"));

				drParams = dtParams.NewRow();
				drParams["Deactivated"] = "N";  
				drParams["Unverified_For_DisableFlag"] = "N";
				dtParams.Rows.Add(drParams);
				dtParams.AcceptChanges();

				ds.Tables.Add(dtParams);

				return ds.GetXml().Replace("xmlns=", null).Replace("http://tempuri.org/XMLParam.xsd", null);
			}	
			catch(Exception e) 
			{ 
				throw new PelroRioServiceException(e); 
			}
			finally
			{
				// This method never uses oConn but still clears it. That matters when it runs as
				// an argument expression inside DB_Read_CustomerID_Name.
				oConn = null; SQL = null;
				dtParams = null;
			}
		}

		#endregion CreateParamsXML New method to create XML Param for App level Group Security

		/// <summary>
		/// Returns the customers visible to LoginID. If group-based mapping is enabled for the
		/// entity and CustomerLRCCheck is Y, the stored-procedure path is taken. Otherwise a SELECT
		/// on CustomerDetails is built, WhereCondition is used as the WHERE text, and the rows are
		/// ordered by CustomerName descending.
		/// </summary>
		internal DataTable DB_Read_CustomerID_Name(string LoginID, string EntityID, string WhereCondition, string ConsolCondition, string LoadAllCustomers, string CustomerLRCCheck)
		{
			try
			{
				StringBuilder Sql = new StringBuilder();

				if(oConn==null)
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

				IDbDataParameter[] oParams = new IDbDataParameter[2];

				// App. Level Security through Group
				if(PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", Convert.ToInt32(EntityID), "") == true &&
					CustomerLRCCheck.Trim().ToUpper() == "Y")
				{
					// CreateParamsXML is evaluated first as the argument, and it clears oConn in
					// its finally block. GetCustomerGroupData_LC therefore finds oConn null and
					// opens its own accessor on the common database, instead of using the
					// customer-database accessor opened above.
					return GetCustomerGroupData_LC(LoginID, EntityID, CreateParamsXML());
				}

				// The length test trims LoadAllCustomers, but the Y/YES comparison uses the
				// untrimmed value. For example, "yes" reads every customer with four columns,
				// while " Y", "N" or an empty value reads only TOP 1 with all columns.
				if(LoadAllCustomers.Trim().Length > 0)
				{
					if(LoadAllCustomers.ToUpper() == "Y" || LoadAllCustomers.ToUpper() == "YES")
						Sql.AppendLine("SELECT CustomerID,CustomerName,PrintName,CustomerType FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").Append(DB_Com_Methods.WNLC());
					else
						Sql.AppendLine("SELECT TOP 1 * FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").Append(DB_Com_Methods.WNLC());
				}
				else
					Sql.AppendLine("SELECT TOP 1 * FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").Append(DB_Com_Methods.WNLC());
		
				// With the check set to Y, two more sources join the FROM list: the customer-group
				// map and a derived table of the relationship-manager names mapped to @LoginID.
				// Their join conditions are added after the WHERE text.
				if(CustomerLRCCheck.ToUpper() == "Y")
				{
					Sql.AppendLine(",").Append(PELRORIO_DBN.Instance().DefinitionDBName+"..RM_Customer_Group_Map RCGM ").Append(DB_Com_Methods.WNLC());
					Sql.AppendLine(", ( SELECT DISTINCT Rel_Manager_Name  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName+"..Login_RM_Map ").Append(DB_Com_Methods.WNLC());
					Sql.AppendLine(" WHERE LoginId =@LoginID) LRM ");
				}

				// @LoginID is bound on every path, including those where no LRC join refers to it.
				oParams[0] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);

				// WhereCondition is inserted as raw SQL text. When it is empty, WHERE 1=1 gives
				// the later AND clauses something to attach to.
				if(WhereCondition.Trim().Length > 0)
					Sql.AppendLine(" WHERE " + WhereCondition + " ");
				else
					Sql.AppendLine(" WHERE 1=1 ");

				if(ConsolCondition.Trim().Length  > 0)
				{
					if(ConsolCondition.Trim().ToUpper() == "Y" || ConsolCondition.ToUpper().Trim() == "YES")
						Sql.AppendLine(" AND CustomerType <> 'CONSOL'");
				}

				if(CustomerLRCCheck.Trim().ToUpper() == "Y")
				{
					Sql.AppendLine(" AND CD.RelManager = LRM.Rel_Manager_Name ");
					Sql.AppendLine(" AND CD.CustomerId = RCGM.CustomerID ");
					Sql.AppendLine(" AND LRM.Rel_Manager_Name = RCGM.Rel_Manager_Name ");
				}

				Sql.AppendLine(" Order By CustomerName Desc ");

				return oConn.GetDataTable(Sql.ToString(), oParams);

			}	
			catch(Exception e) 
			{ 

				throw new PelroRioServiceException(e); 
			}
			finally
			{
				oConn = null; SQL = null;
			}
		}


		internal DataTable Get_Customer_Definition_Locale(int EntityID)
		{
			try
			{
				if(oConn==null)
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

				IDbDataParameter[] oParams = new IDbDataParameter[1];
				
				StringBuilder Sql = new StringBuilder();

				Sql.AppendLine("SELECT CDM_DB_Field_Name,CDM_Default_Screen_Label,CDL_Screen_Label,CDL_Field_Length_On_Screen,CDL_FOrmat,CDL_Bitmap");
				Sql.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Definition_Master CDM ").Append(DB_Com_Methods.WNLC());
				Sql.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Customer_Definition_Local CDL ").Append(DB_Com_Methods.WNLC());
				Sql.AppendLine(" ON CDM_Id = CDL_CDM_Id");
				// A positive EntityID puts the entity test inside the LEFT JOIN's ON clause, so
				// master rows with no local row for that entity still come back, with null local
				// fields. With zero or a negative id, the array's single slot is left unset and
				// local rows for any entity are joined.
				if(EntityID > 0)
				{
					Sql.AppendLine(" AND CDL_Entity_Id=@EntityID");
					oParams[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), System.Data.DbType.String);
				}
				
				return oConn.GetDataTable(Sql.ToString(), oParams);
			}	
			catch(Exception e)
			{
				throw new PelroRioServiceException(e); 
			}
			finally
			{
				oConn = null; SQL = null;
			}
		}
	}
}
