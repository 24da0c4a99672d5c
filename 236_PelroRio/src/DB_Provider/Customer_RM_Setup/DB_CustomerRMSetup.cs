/*
 * Reads RM groups, the dealers not yet placed in one, and customer-to-RM-group mappings by
 * building SQL text and running it through accessors from PELRORIO_DB_FACTORY. Per-entity values
 * from PELRORIO_ENTITY_CONFIG decide the sort order, whether a CustomerId column is selected and
 * matched on, whether group-level mappings count, and whether deactivated managers are shown. The
 * oConn and SQL fields are shared. Each public method assigns them before use, and
 * Get_GroupBased_Mapping_SQL replaces both, so a caller sees whatever they hold after that call.
 * Text values from the input object pass through SqlLiteral before being quoted, and numeric ids
 * are inserted with ToString.
 */
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.DataContracts.Customer_RM_Setup;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.DB_Provider.Customer_RM_Setup
{
	public partial class DB_CustomerRMSetup
	{

		/// <summary>
		/// Accessor shared by every method. Each public method assigns it before use, and
		/// Get_GroupBased_Mapping_SQL sets it to the customer-database accessor as a side effect.
		/// </summary>
		IFINIQDBAccess oConn;
		/// <summary>
		/// Query builder shared the same way. Methods start a new builder rather than clearing the
		/// old one, and Get_GroupBased_Mapping_SQL replaces it too, so the builder SQL refers to
		/// changes across that call.
		/// </summary>
		StringBuilder SQL;

		/// <summary>
		/// The result comes straight from the accessor's IsIdentitySet on the common database, with
		/// the table and column names passed through unchanged.
		/// </summary>
		public bool DB_Get_Identity(string Tablename, string ColumnName)
		{

			try
			{

				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				return oConn.IsIdentitySet(Tablename, ColumnName);

			}
			catch (Exception Exp)
			{
				throw Exp;
			}

		}

		/// <summary>
		/// Returns DealerId and DealerName of dealers with activation flag '0' whose name is not
		/// yet a Rel_Manager_name in RM_Group_Details, sorted by name. With I_EntityId of 0 or less
		/// no entity filter is added, so dealers of every entity are returned.
		/// </summary>
		public DataTable DB_Get_RM(long I_EntityId)
		{
			SQL = new StringBuilder();
			try
			{

				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

				SQL.AppendLine("select DealerId,DealerName FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC() + "Where dealerActivationflag='0'");
				if (I_EntityId > 0)
				{
					SQL.AppendLine(" AND Dealer_Entity_Id="+I_EntityId.ToString());
				}
		       			// Matching is by name, so a dealer counts as assigned only if its
		       			// DealerName equals some stored Rel_Manager_name exactly.
		       			SQL.AppendLine(" And DealerName NOT IN (Select Distinct Rel_Manager_name FROM RM_Group_Details " +  DB_Com_Methods. WNLC()  + ")");
				// AppendLine ends each fragment with a line break, so ORDER BY needs no leading
				// space to stay separate from the closing parenthesis.
				SQL.AppendLine("Order by DealerName");

				return oConn.GetDataTable(SQL.ToString());

			}

			catch (Exception Exp)
			{
				throw Exp;
			}

		}

		/// <summary>
		/// Fills three tables from the definition database and returns true; any failure propagates
		/// instead of returning false. dtRMDetails1 gets top-level groups (parent key null or
		/// blank), dtRMDetails2 gets child groups, and dtRMDetails3 gets a row per group and its RM
		/// detail rows. The ref tables are replaced, not merged.
		/// </summary>
		public bool DB_Get_All_RMGroups(ref DataTable dtRMDetails1, ref DataTable dtRMDetails2, ref DataTable dtRMDetails3, long I_EntityId)
		{

			try
			{
				SQL = new StringBuilder();
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				SQL.AppendLine("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
				SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + DB_Com_Methods.WNLC() + " WHERE(RM_Entity_Id = " + I_EntityId.ToString() + ") AND ((RM_Parent_Group_Key IS NULL) OR (RTRIM(LTRIM(RM_Parent_Group_Key)) = ''))");
				// The config value is upper-cased before comparing, so "Rm Group" becomes "RM
				// GROUP" and selects name-first ordering. Any other value, including the empty
				// default, sorts by parent key first.
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RMGroupSetupDisplayOrderKey", I_EntityId, "").ToUpper() == "RM GROUP")
				{
					SQL.AppendLine(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
				}
				else
				{
					SQL.AppendLine(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
				}

				dtRMDetails1 = oConn.GetDataTable(SQL.ToString());

				SQL = new StringBuilder();
				SQL.AppendLine("SELECT RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key");
				// This is the complement of the first filter: a parent key of "  " counts as blank
				// after LTRIM/RTRIM, so such a group lands in the first table and never in the
				// second.
				SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + DB_Com_Methods.WNLC() + " WHERE (RM_Entity_Id = " + I_EntityId.ToString() + ") AND ((RM_Parent_Group_Key IS NOT NULL) AND (RTRIM(LTRIM(RM_Parent_Group_Key)) <> ''))");
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RMGroupSetupDisplayOrderKey", I_EntityId, "").ToUpper() == "RM GROUP")
				{
					SQL.AppendLine(" ORDER BY RMM.RM_Group_Name, RMM.RM_Group_Key, RMM.RM_Parent_Group_Key");
				}
				else
				{
					SQL.AppendLine(" ORDER BY RMM.RM_Parent_Group_Key, RMM.RM_Group_Key, RMM.RM_Group_Name");
				}
				dtRMDetails2 = oConn.GetDataTable(SQL.ToString());

				SQL = new StringBuilder();

				// ISNULL turns a missing RM key or manager name into '', so callers can read both
				// columns as strings.
				SQL.AppendLine("Select RMM.RM_Group_Key, RMM.RM_Group_Name, RMM.RM_Parent_Group_key, ISNULL(RMD.RM_Key, '') AS RM_Key, ISNULL(RMD.Rel_Manager_Name,'') AS RM_Manager_Name ");

				/*******Store ID changes Start********/
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
				{
					// The config check is an exact, case-sensitive match on "Y" or "YES".
					// Otherwise a constant 0 is returned as RM_ID, so the column set is the same
					// either way.
					SQL.AppendLine(",RM_ID");
				}
				else
				{
					SQL.AppendLine(", 0 AS RM_ID");
				}
				/******Store ID changes End*******/
				// For mapping more than two columns.
				SQL.AppendLine(", DM.Misc1 + '(' + ISNULL(RMD.Rel_Manager_Name,'') + ')' as Sales_Name");
				SQL.AppendLine(" From " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RMM " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RMD " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" ON RMM.RM_Group_Key = RMD.RM_Group_Key");
				// DealerMisc is joined on RMD.RM_ID = DealerId, and a row is returned only when
				// such a DealerMisc row exists.
				SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" ON RMD.RM_ID = DM.DealerId ");

				// When ShowDeactivatedRMsInMappingList is exactly "N" or "NO", this condition is
				// appended to the DealerMisc ON clause. It keeps only managers whose name matches
				// a dealer with DealerActivationFlag 0. Any other value, including the empty
				// default, adds nothing.
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == "N" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ShowDeactivatedRMsInMappingList", I_EntityId, "") == "NO")
				{
					SQL.AppendLine(" AND Rel_Manager_Name IN");
					SQL.AppendLine(" (");
					SQL.AppendLine(" SELECT DealerName");
					SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC());
					SQL.AppendLine("   Where DealerActivationFlag = 0");
					// The two tests together reduce to I_EntityId > 0.
					if (I_EntityId != 0 & I_EntityId > 0)
					{
						SQL.AppendLine(" AND Dealer_Entity_Id =" + I_EntityId.ToString());
					}
					SQL.AppendLine(" )");
				}

				// The WHERE has to follow all the join text, which is why it comes after the
				// optional ON condition. For an entity id of 0 or less no WHERE is added, and
				// groups of every entity are returned.
				if (I_EntityId != 0 & I_EntityId > 0)
				{
					SQL.AppendLine(" WHERE RM_Entity_Id=" + I_EntityId.ToString());
				}
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("RMGroupSetupDisplayOrderKey", I_EntityId, "").ToUpper() == "RM GROUP")
				{
					// Rel_Manager_Name is part of both orderings, so the managers within one group
					// come out sorted.
					SQL.AppendLine(" Order By RMM.RM_Group_Name,RMD.Rel_Manager_Name,RMM.RM_Group_Key,RMM.RM_Parent_Group_Key");
				}
				else
				{
					SQL.AppendLine(" Order By RMM.RM_Parent_Group_key, RMM.RM_Group_Key , RMM.RM_Group_Name, RMD.Rel_Manager_Name");
				}

				dtRMDetails3 = oConn.GetDataTable(SQL.ToString());

				return true;

			}
			catch (Exception Exp)
			{
				throw Exp;
			}

		}


		//' ===============================================================================
		//'  Function name :   Check_Nothing
		//'  Description   :    Replaces Null value with empty string
		//'  Parameters    :    Object
		//'  Returns       :    Object
		//' ===============================================================================

		public object Check_Nothing(object value)
		{
			try
			{
				// Only null is replaced. DBNull.Value is not null, so it is returned unchanged.
				if (value == null)
				{
					return "";
				}
				else
				{
					return value;
				}
			}
			catch (Exception Exp)
			{
				throw new Exception(Exp.Message.ToString(), Exp);
			}
		}


		/// <summary>
		/// Picks one of two query builders, based on which names in oInput are set and on
		/// EnableGroupBasedMapping, then runs the text. If both Rel_Manager_Name and RM_Group_Name
		/// are empty, no branch appends anything and an empty command string reaches GetDataTable.
		/// </summary>
		public DataTable DB_Read_Mapped_Customers_From_Customer_Group(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId)
		{
			try
			{
				// SQlTemp holds only the select-list columns handed to
				// Get_Mapped_Group_Customers_SQL, which also receives the same
				// StoreIDFieldsInLRCMappingTables value.
				StringBuilder SQlTemp = new StringBuilder();
				SQL = new StringBuilder();

				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				// The combined test evaluates to Rel_Manager_Name.Length > 0. A null
				// Rel_Manager_Name throws here before RM_Group_Name is looked at.
				if (oInput.Rel_Manager_Name.Length > 0 & oInput.Rel_Manager_Name.Length > 0 | oInput.Rel_Manager_Name.Length > 0)
				{
					// This is an exact match on "Y" or "YES"; a lower-case "y" takes the else
					// branch.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
					{
						// Get_GroupBased_Mapping_SQL reassigns SQL and oConn. The receiver of this
						// AppendLine was read before the call, so the text goes into the earlier
						// builder. Afterwards SQL points to the builder created inside that
						// method, which holds the same text, and oConn is the customer-database
						// accessor used at the end.
						SQL.AppendLine(Get_GroupBased_Mapping_SQL(oInput, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "")));
					}
					else
					{
						SQlTemp.AppendLine("Customer_Group_Name ,CD.CustomerName as Customer_Name ,RM_GS_Type ,Customer_GS_Type ");

						/*******Store ID changes Start********/
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
						{
							SQlTemp.AppendLine(",CD.CustomerId");
						}
						/******Store ID changes End*******/

						SQL.AppendLine(Get_Mapped_Group_Customers_SQL(SQlTemp.ToString(), oInput, strOrderByColumnName, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, ""), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "")));
					}
				}
				else if (oInput.RM_Group_Name.Length > 0)
				{
					// This branch is reached only when Rel_Manager_Name is empty and RM_Group_Name
					// is not; a null RM_Group_Name throws on Length.
					if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
					{
						SQL.AppendLine(Get_GroupBased_Mapping_SQL(oInput, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "")));

					}
					else
					{
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
						{

							SQlTemp.AppendLine("DISTINCT Customer_Group_Name,CG.CustomerName as [Customer_Name],RM_GS_Type,Customer_GS_Type");
						}
						else
						{
							// DISTINCT collapses duplicate customer rows, since without a manager
							// filter the same customer can be mapped under several managers.
							SQlTemp.AppendLine("DISTINCT Customer_Group_Name ,CD.CustomerName AS Customer_Name,RM_GS_Type,Customer_GS_Type");

						}
						//-- Store ID changes
						if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
						{
							SQlTemp.AppendLine(",CD.CustomerId");
						}

						SQL.AppendLine(Get_Mapped_Group_Customers_SQL(SQlTemp.ToString(), oInput, strOrderByColumnName, PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, ""), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "")));
					}
				}



				// Runs on whatever accessor oConn holds at this point: the common database, or the
				// customer database after either group-based path.
				return oConn.GetDataTable(SQL.ToString());
			}
			catch (Exception Exp)
			{
				throw Exp;
			}
		}
		//-- This will get all customers from specified group regardless of customer mapped or not and unmapped customer will be marked as N.
		public DataTable DB_Get_Map_UnMapped_Customers_From_Group_For_Mapping(RM_Customer_Group_Map_Data oInput, string strOrderByColumnName, long I_EntityId)
		{
			// Initialised so oParentChild is never null, even when the group-based branch does not
			// fetch a parent.
			ParentChildRMGroup oParentChild = new ParentChildRMGroup();
			string GroupCustomers = "";
			string SQLUnMapped = "";
			try
			{
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
				// The mapped-customer query is embedded as an IN subquery. Its select list is
				// therefore the single column DISTINCT CGR.CustomerID, and no order-by column is
				// passed.
				GroupCustomers = Get_Mapped_Group_Customers_SQL("DISTINCT CGR.CustomerID", oInput, "", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, ""), PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, ""));
				SQLUnMapped = "SELECT DISTINCT cd.CustomerName as Customer_Name,";
				// CASE arms are tested in order. The first match yields 'Y', and the ELSE added
				// after all arms yields 'N'.
				SQLUnMapped = SQLUnMapped + "CASE WHEN CD.CustomerID IN(" + GroupCustomers + " ) THEN 'Y'";
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", I_EntityId, "") == "YES")
				{
					// In group-based mode a customer also counts as mapped when its customer group
					// has a group-level row. That row must have an empty Customer_Name,
					// Access_Type 'Y' and Customer_GS_Type 'G' for the requested customer group.
					SQLUnMapped += " WHEN CG.CustomerGroup IN (SELECT Customer_Group_Name ";
					SQLUnMapped = SQLUnMapped + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)";
					SQLUnMapped += " WHERE COALESCE(Customer_Name ,'') = '' ";
					SQLUnMapped = SQLUnMapped + " AND Customer_Group_Name = '" + SqlLiteral(oInput.Customer_Group_Name) + "'";
					SQLUnMapped += " AND Access_Type = 'Y' AND Customer_GS_Type = 'G'";
					// The manager name is used only if it has more than one character after
					// trimming. For example, "A" takes the else branch, where only rows with no
					// manager match. A longer name accepts rows for that manager or with no
					// manager.
					if (oInput.Rel_Manager_Name.Trim().Length > 1)
					{
						SQLUnMapped = SQLUnMapped + " AND (Rel_Manager_Name = '" + SqlLiteral(oInput.Rel_Manager_Name) + "' OR COALESCE(Rel_Manager_Name,'') = '') ";
					}
					else
					{
						SQLUnMapped += " AND (COALESCE(Rel_Manager_Name,'') = '') ";
					}

					// A blank RM_Group_Name adds no group filter, so a group-level row under any
					// RM group matches.
					if (oInput.RM_Group_Name.Trim().Length > 0)
					{
						SQLUnMapped = SQLUnMapped + " AND RM_Group_Name = '" + SqlLiteral(oInput.RM_Group_Name) + "'";
					}
					SQLUnMapped += ") THEN 'Y'";
					//-- Upper RM Group mapping is also marked as 'Y'
					oParentChild = DB_Get_ParentRMGroup_Of_RMGroup(oInput.RM_Group_Name, Convert.ToString(I_EntityId));
					// Both comparisons run because & does not short-circuit, which cannot throw
					// here because comparing null with "" is allowed. The arm is added only for a
					// non-null, non-empty parent.
					if (oParentChild.ParentGroup != null & oParentChild.ParentGroup != "")
					{
						SQLUnMapped += " WHEN CG.CustomerGroup IN (SELECT Customer_Group_Name ";
						SQLUnMapped = SQLUnMapped + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map WITH(NOLOCK)";
						SQLUnMapped += " WHERE COALESCE(Customer_Name ,'') = '' ";
						SQLUnMapped = SQLUnMapped + " AND Customer_Group_Name = '" + SqlLiteral(oInput.Customer_Group_Name) + "'";
						SQLUnMapped += " AND Access_Type = 'Y' AND Customer_GS_Type = 'G'";
						if (oInput.Rel_Manager_Name.Trim().Length > 1)
						{
							SQLUnMapped = SQLUnMapped + " AND (Rel_Manager_Name = '" + SqlLiteral(oInput.Rel_Manager_Name) + "' OR COALESCE(Rel_Manager_Name,'') = '') ";
						}
						else
						{
							SQLUnMapped += " AND (COALESCE(Rel_Manager_Name,'') = '') ";
						}

						if (oInput.RM_Group_Name.Trim().Length > 0)
						{
							// The filters match the first arm except that the RM group is the
							// parent, so a group-level mapping made on the parent also marks this
							// group's customers 'Y'. The blank test still looks at
							// oInput.RM_Group_Name.
							SQLUnMapped = SQLUnMapped + " AND RM_Group_Name = '" + SqlLiteral(oParentChild.ParentGroup) + "'";
						}
						SQLUnMapped += ") THEN 'Y'";
					}
				}

				// Every row is labelled with Customer_GS_Type 'G', whatever the CASE result.
				SQLUnMapped += "ELSE 'N' END AS MAPPED_YN,'G' AS Customer_GS_Type ";

				/*******Store ID changes Start********/
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
				{

					SQLUnMapped += ",CD.CustomerId";
				}
				/******Store ID changes End*******/

				SQLUnMapped = SQLUnMapped + " FROM " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD Where ";
				/*******Store ID changes Start********/
				if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "Y" || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("StoreIDFieldsInLRCMappingTables", I_EntityId, "") == "YES")
				{
					// The WHERE keyword was appended with no condition, so one of these two join
					// conditions must come before the ANDs below. Customers are joined by
					// CustomerId when store-id fields are on, otherwise by CustomerName.
					SQLUnMapped += " CD.CustomerId = CG.CustomerId ";
				}
				else
				{
					SQLUnMapped += " CD.CustomerName = CG.CustomerName ";
				}
				/******Store ID changes End*******/
				SQLUnMapped = SQLUnMapped + " AND CD.CustomerActivationFlag='0' AND DisabledFlag = '0' AND CustomerGroup IN (SELECT Group_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment WHERE CS_Entity_Id = " + oInput.EntityID.ToString() + ") AND CUstomerGroup='" + SqlLiteral(oInput.Customer_Group_Name) + "' AND CD.Customer_Entity_Id = " + oInput.EntityID.ToString() + " ";

				// ORDER BY uses the Customer_Name alias defined in the select list.
				SQLUnMapped += " ORDER BY Customer_Name,Customer_GS_Type ";


				return oConn.GetDataTable(SQLUnMapped);
			}
			catch (Exception Exp)
			{
				throw Exp;
			}
		}

		/// <summary>
		/// Returns query text without running it: a UNION of four SELECTs, one per
		/// RM_GS_Type/Customer_GS_Type pair, for the given RM group, manager and customer group.
		/// Branches with Customer_GS_Type 'G' expand to the group's members through CustomerGroup,
		/// and 'S' branches match one customer by id or name. Every branch keeps Access_Type 'Y'
		/// and active, non-disabled customers, and filters on entity when EntityID &gt; 0.
		/// </summary>
		private string Get_GroupBased_Mapping_SQL(RM_Customer_Group_Map_Data oInput, string StoreIDFieldsInLRCMappingTables)
		{
			try
			{
				SQL = new StringBuilder();
				// The accessor is not used in this method; the assignment only changes the oConn
				// the caller will use.
				oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);

				// Result column names come from this first SELECT, so later branches without the
				// Customer_Name alias still fill that column. Each branch adds CustomerId under
				// the same condition, which keeps the column counts of all four SELECTs equal.
				SQL.AppendLine("SELECT RC.Customer_Group_Name ,CD.CustomerName as [Customer_Name], RM_GS_Type,Customer_GS_Type ");

				/*******Store ID changes Start********/
				if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
				{

					SQL.AppendLine(",CD.CustomerId");
				}
				/******Store ID changes End*******/

				SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RC " + DB_Com_Methods.WNLC() + ", ");
				SQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD" + DB_Com_Methods.WNLC());
				SQL.AppendLine(" WHERE RC.RM_Group_Name='" + SqlLiteral(oInput.RM_Group_Name) + "'");
				SQL.AppendLine(" AND RC.Rel_Manager_Name = '" + SqlLiteral(oInput.Rel_Manager_Name) + "'");
				SQL.AppendLine(" AND RC.Customer_Group_Name='" + SqlLiteral(oInput.Customer_Group_Name) + "'");
				SQL.AppendLine(" AND Customer_GS_Type = 'G'");
				SQL.AppendLine(" AND RM_GS_Type = 'S'");
				SQL.AppendLine(" AND CG.CustomerGroup = RC.Customer_Group_Name");
				SQL.AppendLine(" AND CD.CustomerID = CG.CustomerId");
				SQL.AppendLine(" AND CD.CustomerActivationFlag = 0");
				SQL.AppendLine(" AND CD.DisabledFlag = 0");
				if (oInput.EntityID > 0)
				{
					SQL.AppendLine(" AND CD.Customer_Entity_Id = " + oInput.EntityID.ToString());
				}
				SQL.AppendLine(" AND RC.Access_Type='Y'");
				// UNION also removes duplicate rows. Each branch returns a different
				// RM_GS_Type/Customer_GS_Type pair, so only duplicates within one branch collapse.
				SQL.AppendLine(" UNION ");
				SQL.AppendLine(" SELECT RC.Customer_Group_Name ,CD.CustomerName as [Customer_Name],RM_GS_Type,Customer_GS_Type");

				/*******Store ID changes Start********/
				if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
				{
					SQL.AppendLine(",CD.CustomerId");
				}
				/******Store ID changes End*******/

				SQL.AppendLine(" FROM ");
				SQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RC " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" WHERE RC.RM_Group_Name='" + SqlLiteral(oInput.RM_Group_Name) + "'");
				SQL.AppendLine(" AND RC.Rel_Manager_Name = '" + SqlLiteral(oInput.Rel_Manager_Name) + "'");
				SQL.AppendLine(" AND RC.Customer_Group_Name = '" + SqlLiteral(oInput.Customer_Group_Name) + "'");
				SQL.AppendLine(" AND Customer_GS_Type = 'S'");
				SQL.AppendLine(" AND RM_GS_Type = 'S'");
				SQL.AppendLine(" AND CD.CustomerActivationFlag = 0");
				SQL.AppendLine(" AND CD.DisabledFlag = 0");
				if (oInput.EntityID > 0)
				{
					SQL.AppendLine(" AND CD.Customer_Entity_Id = " + oInput.EntityID.ToString());
				}

				/*******Store ID changes Start********/
				if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
				{
					// A single-customer mapping is matched to CustomerDetails by CustomerID when
					// store-id fields are on, otherwise by name.
					SQL.AppendLine(" AND CD.CustomeriD = RC.CustomerID ");
				}
				else
				{
					SQL.AppendLine(" AND CD.CustomerName = RC.Customer_Name ");
				}
				/******Store ID changes End*******/

				SQL.AppendLine(" AND RC.Access_Type='Y'");
				SQL.AppendLine(" UNION ");
				SQL.AppendLine(" SELECT RC.Customer_Group_Name ,CD.CustomerName,RM_GS_Type,Customer_GS_Type");

				/*******Store ID changes Start********/
				if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
				{
					SQL.AppendLine(",CD.CustomerId");
				}
				/******Store ID changes End*******/

				SQL.AppendLine(" FROM ");
				SQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RC " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" WHERE RC.RM_Group_Name='" + SqlLiteral(oInput.RM_Group_Name) + "'");
				SQL.AppendLine(" AND Rel_Manager_Name = '" + SqlLiteral(oInput.Rel_Manager_Name) + "'");
				SQL.AppendLine(" AND RC.Customer_Group_Name = '" + SqlLiteral(oInput.Customer_Group_Name) + "'");
				SQL.AppendLine(" AND Customer_GS_Type = 'S'");
				// This branch pairs a group-level manager mapping ('G') with one specific customer
				// ('S').
				SQL.AppendLine(" AND RM_GS_Type = 'G'");
				SQL.AppendLine(" AND CD.CustomerActivationFlag = 0");
				SQL.AppendLine(" AND CD.DisabledFlag = 0");

				if (oInput.EntityID > 0)
				{
					SQL.AppendLine(" AND CD.Customer_Entity_Id = " + oInput.EntityID.ToString());
				}
				SQL.AppendLine(" AND RC.Access_Type='Y'");
				/*******Store ID changes Start********/
				if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
				{
					SQL.AppendLine(" AND CD.CustomeriD = RC.CustomerID ");
				}
				else
				{
					SQL.AppendLine(" AND CD.CustomerName = RC.Customer_Name ");
				}
				/******Store ID changes End*******/

				SQL.AppendLine(" UNION ");
				SQL.AppendLine(" SELECT RC.Customer_Group_Name,CD.CustomerName , RM_GS_Type,Customer_GS_Type");

				/*******Store ID changes Start********/
				if (StoreIDFieldsInLRCMappingTables == "Y" || StoreIDFieldsInLRCMappingTables == "YES")
				{
					SQL.AppendLine(",CD.CustomerId");
				}
				/******Store ID changes End*******/

				SQL.AppendLine(" FROM ");
				SQL.AppendLine(PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RC " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
				SQL.AppendLine(" WHERE RM_Group_Name='" + SqlLiteral(oInput.RM_Group_Name) + "'");
				SQL.AppendLine(" AND Rel_Manager_Name = '" + SqlLiteral(oInput.Rel_Manager_Name) + "'");
				// Here the customer group is filtered on CG directly. The join to
				// RC.Customer_Group_Name below makes it the same value.
				SQL.AppendLine(" AND CG.CustomerGroup = '" + SqlLiteral(oInput.Customer_Group_Name) + "'");
				SQL.AppendLine(" AND Customer_GS_Type = 'G'");
				SQL.AppendLine(" AND RM_GS_Type = 'G'");
				SQL.AppendLine(" AND CG.CustomerGroup = RC.Customer_Group_Name");
				SQL.AppendLine(" AND CD.CustomerID = CG.CustomerId");
				SQL.AppendLine(" AND CD.CustomerActivationFlag = 0");
				SQL.AppendLine(" AND CD.DisabledFlag = 0");
				if (oInput.EntityID > 0)
				{
					SQL.AppendLine(" AND CD.Customer_Entity_Id = " + oInput.EntityID.ToString());
				}
				SQL.AppendLine(" AND RC.Access_Type='Y'");

				return SQL.ToString();
			}
			catch (Exception Exp)
			{
				throw Exp;
			}
		}

		// Escapes a value for use inside a quoted SQL string literal.
		private static string SqlLiteral(string value)
		{
			// For example, a'b becomes a''b, and null becomes an empty string, so the quoted
			// literal is ''.
			return value == null ? "" : value.Replace("'", "''");
		}
	} // End of type DB_CustomerRMSetup

} // End of source file
