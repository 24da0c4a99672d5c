/*
 * Reads and updates configuration settings in the common database for the configuration viewer, at
 * system, admin and per-entity level. Every method gets its own accessor from PELRORIO_DB_FACTORY
 * for DBN.CommonDBName and builds its SQL text in a StringBuilder. Table prefixes and the
 * DB_Com_Methods.WNLC/WRLC fragments are concatenated into that text, while most caller values go
 * in as named parameters. The read methods return DataTables or ids for the GUI. The update paths
 * write a before-image ("UO") audit row, apply the change, write an after-image ("UN") row, and
 * commit only when each step reports success; entity inserts write one "I" row instead. The audit
 * helpers copy the row as it stands in the database at call time, so calling them before and after
 * the write is what separates old values from new ones.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.Configview.DB_Provider
{
    /// <summary>
    /// Holds no state; every method opens its own accessor, so methods can be called in any order.
    /// Only the update and insert methods depend on the audit helpers being called around their
    /// writes.
    /// </summary>
    class Pelrorio_DB_CFGVIEW
	{
		#region "Get GUI All Config Settings with Description and Current Values"

		/// <summary>
		/// Returns entity_master rows whose names avoid the 'sys', 'aut' and 'reg' patterns, or
		/// null when no row matches or anything throws. A null EntityName or CSV_MappedEntities
		/// fails inside the try and also yields null, so callers must check for null rather than an
		/// empty table.
		/// </summary>
		internal DataTable DB_Get_No_Of_Entity(string EntityName, string CSV_MappedEntities)
		{
			DataTable Dt = new DataTable("I_recECData");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			int i = 0;
			IDbDataParameter[] oParam = new IDbDataParameter[1];
			string Entities;


			try
			{
				objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();
				// "sysadm" and "SysAdm" both take this branch, because the name is upper-cased
				// before the comparison.
				if ((EntityName.ToString().ToUpper() == "SYSADM"))
				{
					// The SYSADM query has no CSV filter, so that user sees every entity that
					// passes the name patterns.
					strSQL = new StringBuilder();
					strSQL.AppendLine(" select ENTITY_ID,ENTITY_NAME from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master " + DB_Com_Methods.WNLC());
					strSQL.AppendLine(" where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
					strSQL.AppendLine(" order by Entity_name");
				}
				else
				{
					strSQL = new StringBuilder();
					strSQL.AppendLine("select ENTITY_ID, ENTITY_NAME from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master " + DB_Com_Methods.WNLC());
					strSQL.AppendLine(" where entity_name not like '%sys%' and entity_name not like '%aut%' and entity_name not like '%reg%' ");
					// ParmsToList splits the CSV into rows and keeps only mapped ids; for example
					// "3,7" limits the result to entities 3 and 7, sorted by name.
					strSQL.AppendLine(" And Entity_Id in (SELECT Value FROM [dbo].[ParmsToList](@CSV_MappedEntities,',')) order by Entity_name");
				}

				// The parameter is bound in both branches; the SYSADM text simply never refers to
				// @CSV_MappedEntities.
				oParam[0] = objDBObj.GetINParameter("@CSV_MappedEntities", CSV_MappedEntities, DbType.String);
 
				Dt = objDBObj.GetDataTable(strSQL.ToString(), oParam);
				if (Dt.Rows.Count > 0)
				{
					string _Entites;
					int _TotalNoofEntites = Dt.Rows.Count;
					_Entites = "";
					for (i = 0; i <= Dt.Rows.Count - 1; i++)
					{
						_Entites = _Entites + Dt.Rows[i]["Entity_Id"] + ",";
					}
					_Entites = _Entites.ToString().Trim() .Substring(0, _Entites.ToString().Length - 1);


					return Dt;
				}
				else
				{
					// An empty result comes back as null, not as the empty table, so it looks the
					// same to the caller as a failure.
					return null; }
			}
			catch (Exception EX)
			{
				return null;
			}
		}


		/// <summary>
		/// Lists settings for the setting pickers: the "ADMIN" mode (upper-cased and trimmed)
		/// selects admin-level settings, and any other mode, including "", selects entity-level
		/// ones. On an exception the method returns Dt, which is still the empty table created on
		/// entry unless the query itself had already completed.
		/// </summary>
		internal DataTable DB_Get_No_Of_Config_Entity(string I_Criteria, string I_Mode)
		{
			DataTable Dt = new DataTable("I_recECData");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[1];
			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();
				// CONFIG_NAME shows the name together with its default, so "Timeout" with default
				// "30" becomes "Timeout (30)". A NULL default becomes "Timeout ()" through IsNull;
				// without it, the whole concatenation would be NULL.
				strSQL.AppendLine("select Setting_ID, CS.setting_name + ' (' + IsNull(CS.Default_Value,'') + ')' as [CONFIG_NAME] , Default_Value as [Current_Value]"); ;
				strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS " + DB_Com_Methods.WNLC() +"  Where ");
				if (I_Mode.ToString().ToUpper().Trim() == "ADMIN")
				{
					strSQL.AppendLine(" UPPER(CS.Setting_Level) = 'ADMIN' ");
				}
				else
				{
					strSQL.AppendLine(" UPPER(CS.Setting_Level) = 'ENTITY' ");
				}

				// The filter is added only for non-blank criteria. The parameter is still bound
				// below, which is harmless when the text does not reference it.
				if (!string.IsNullOrEmpty(I_Criteria.ToString().Trim()))
				{
					// The wildcards are built in SQL around the parameter, so "time" matches
					// "Timeout" and "DownTime" while the caller's text stays a bound value.
					strSQL.AppendLine(" AND CS.Setting_Name like '%' + @I_Criteria + '%' ");
				}
				// Position 2 is CONFIG_NAME, so rows sort by name plus default.
				strSQL.AppendLine(" ORDER BY 2 ");

				oParam[0] = objDBObj.GetINParameter("@I_Criteria", I_Criteria.ToString().Trim(), DbType.String);

				Dt = objDBObj.GetDataTable(strSQL.ToString(), oParam);
				if (Dt.Rows.Count != 0)
				{
					int I_Total_Count = Dt.Rows.Count;
				}
				return Dt;
			}
			catch (Exception EX)
			{
				return Dt;
			}
		}


		/// <summary>
		/// Same shape as the entity/admin list, but fixed to the SYSTEM level. Errors are rethrown
		/// as a plain Exception that carries only the original message, so callers cannot tell the
		/// exception type.
		/// </summary>
		internal DataTable DB_Get_No_Of_Config_System(string I_Criteria)
		{
			DataTable Dt = new DataTable("I_recECData");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[1];
			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();
				strSQL.AppendLine("select Setting_ID, CS.setting_name + ' (' + IsNull(CS.Default_Value,'') + ')' as [CONFIG_NAME], Default_Value as [Current_Value] ");
				strSQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS " + DB_Com_Methods.WNLC() + "  Where ");
				strSQL.AppendLine(" UPPER(CS.Setting_Level) = 'SYSTEM' ");
				// A null I_Criteria throws here, and the exception is rethrown by the catch below.
				if (!string.IsNullOrEmpty(I_Criteria.ToString().Trim()))
				{
					strSQL.AppendLine(" AND CS.Setting_Name like '%' + @I_Criteria + '%' ");
				}
				strSQL.AppendLine("ORDER BY 2 ");

				oParam[0] = objDBObj.GetINParameter("@I_Criteria", I_Criteria.ToString().Trim(), DbType.String);
 

				Dt = objDBObj.GetDataTable(strSQL.ToString(), oParam);
				if (Dt.Rows.Count != 0)
				{
					int I_Total_Count = Dt.Rows.Count;
				}
				return Dt;
			}
			catch (Exception EX)
			{
				throw new Exception(EX.Message);
			}
			finally
			{
				objDBObj = null;
			}

		}


		#endregion


		#region "Get GUI Config Settings with Current Values"

		/// <summary>
		/// Builds a per-entity grid for a CSV of entity ids. CA lists each requested entity once,
		/// paired with its EC.Entity_Id. CP lists every ADMIN- or ENTITY-level setting that has an
		/// ENTITY_CONFIG row, keyed by that row's entity. Joining CA to CP on Entity_Id yields one
		/// row per configured setting per entity.
		/// </summary>
		internal DataTable DB_Get_Config_Viewer_Data_Entity(string I_Entity_ID, string I_Criteria = "", string I_Mode = "")
		{
			DataTable Dt = new DataTable("I_recCVData");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[2];

			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				strSQL.AppendLine(" Select CONFIG_NAME");
				strSQL.AppendLine(" ,ENTITY_NAME");
				strSQL.AppendLine(" ,CURRENT_VALUE");
				strSQL.AppendLine(" ,Setting_Id");
				strSQL.AppendLine(" From (");
				strSQL.AppendLine(" Select * From ");
				// EC.Entity_Id, not EM.Entity_Id, is selected, so an entity with no ENTITY_CONFIG
				// rows gets a NULL id. Such an entity still appears once, with NULL config
				// columns, because the outer join cannot match on NULL.
				strSQL.AppendLine(" ( Select distinct EC.Entity_Id ,");
				strSQL.AppendLine(" EM.entity_name AS [ENTITY_NAME]");
				strSQL.AppendLine(" From ");
				strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM Left Outer Join ");
				strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_CONFIG EC WITH (NOLOCK)");
				strSQL.AppendLine(" ON EC.entity_Id = EM.entity_id");
				strSQL.AppendLine(" Where EM.entity_id IN (SELECT Value FROM [dbo].[ParmsToList](@I_Entity_ID,','))");
				strSQL.AppendLine(" ) As EMES");
				strSQL.AppendLine(" ) CA left Outer join (");
				strSQL.AppendLine(" Select * From");
				strSQL.AppendLine(" ( SELECT EC.Entity_Id ,  CS.setting_name + ' (' + coalesce(CS.Default_Value, '') + ')' AS [CONFIG_NAME]");
				// A stored NULL Config_Value is shown as an empty string, so an explicit NULL and
				// an empty value look the same in the grid.
				strSQL.AppendLine(" ,isnull(EC.Config_Value, '') AS [CURRENT_VALUE] ,EC.Setting_Id ");
				strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CONFIG_SETTINGS CS WITH (NOLOCK) ");
				// Settings with no ENTITY_CONFIG row get a NULL Entity_Id from this LEFT JOIN and
				// therefore never match any CA row.
				strSQL.AppendLine(" LEFT JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_CONFIG EC WITH (NOLOCK) ON EC.Setting_Id=CS.Setting_Id");
				if (I_Mode.ToString().ToUpper().Trim() == "ADMIN")
				{
					strSQL.AppendLine("  Where upper(CS.setting_level) = 'ADMIN' ");
				}
				else
				{
					strSQL.AppendLine("  Where upper(CS.setting_level) = 'ENTITY' ");
				}

				if (!string.IsNullOrEmpty(I_Criteria.ToString().Trim()))
				{
					strSQL.AppendLine(" and CS.Setting_Name Like '%' + @I_Criteria + '%'");
				}
				strSQL.AppendLine(" ) As CSES");
				strSQL.AppendLine(" ) CP on CA.Entity_Id=CP.Entity_Id  ");
				// Sorts by CONFIG_NAME, then ENTITY_NAME, so each setting's values across entities
				// sit together.
				strSQL.AppendLine(" order by 1,2");

				oParam[0] = objDBObj.GetINParameter("@I_Entity_ID", I_Entity_ID, DbType.String);
				oParam[1] = objDBObj.GetINParameter("@I_Criteria", I_Criteria.ToString().Trim(), DbType.String);

				return objDBObj.GetDataTable(strSQL.ToString(), oParam);
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message);
			}

		}


		#endregion


		#region "Get Support Functions"

		/// <summary>
		/// Looks up an entity id by name without regard to case, by upper-casing both the column
		/// and the argument. It returns the first row's id, or 0 when nothing matches, so callers
		/// must treat 0 as "not found". Errors are rethrown with only their message.
		/// </summary>
		internal int DB_Get_Entity_Id(string I_Entity_Name)
		{
			int I_Entity_Id = 0;
			DataTable Dt = new DataTable("recEntity");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[1];

			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				strSQL.AppendLine(" select entity_id from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master " + DB_Com_Methods.WNLC());
				strSQL.AppendLine(" where upper(entity_name)=@I_Entity_Name");


				// The argument is also trimmed, so " Acme " finds "ACME"; the column side is not
				// trimmed, so stored names with padding do not match.
				oParam[0] = objDBObj.GetINParameter("@I_Entity_Name", I_Entity_Name.ToString().ToUpper().Trim(), DbType.String);
 

				Dt = objDBObj.GetDataTable(strSQL.ToString(), oParam);
				if (Dt.Rows.Count != 0)
				{
					I_Entity_Id = Convert.ToInt32(Dt.Rows[0]["entity_id"]);
				}
				else
				{
					I_Entity_Id = 0;
				}
				return I_Entity_Id;
			}
			catch (Exception EX)
			{
				I_Entity_Id = 0;
				throw new Exception(EX.Message);
			}
			finally
			{
				// Dispose runs on both the success and the throw path.
				Dt.Dispose();
			}
		}

		/// <summary>
		/// Same pattern as DB_Get_Entity_Id, applied to config_settings: it returns the first
		/// matching setting_id for a case-insensitive, trimmed name, or 0 when none matches.
		/// </summary>
		internal int DB_Get_Config_Setting_Id(string I_Config_Name)
		{
			int I_Config_Setting_Id = 0;
			DataTable Dt = new DataTable("recConfig");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[1];
			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				strSQL.AppendLine(" select setting_id from " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings " + DB_Com_Methods.WNLC());
				strSQL.AppendLine(" where upper(setting_name)=@I_Config_Name ");

				oParam[0] = objDBObj.GetINParameter("@I_Config_Name", I_Config_Name.ToString().ToUpper().Trim(), DbType.String);
 
				Dt = objDBObj.GetDataTable(strSQL.ToString(), oParam);
				if (Dt.Rows.Count != 0)
				{
					I_Config_Setting_Id = Convert.ToInt32(Dt.Rows[0]["setting_id"]);
				}
				else
				{
					I_Config_Setting_Id = 0;
				}
				return I_Config_Setting_Id;
			}
			catch (Exception EX)
			{
				I_Config_Setting_Id = 0;
				throw new Exception(EX.Message);
			}
			finally
			{
				Dt.Dispose();
			}
		}
		#endregion


		#region "Update Config Settings at System Configs Level"

		/// <summary>
		/// Changes a system setting's Default_Value inside a transaction opened on this accessor.
		/// The steps run in a fixed order: a "UO" log row taken before the update, then the update,
		/// then a "UN" log row. Any false result or exception rolls back and returns false. The
		/// audit calls must stay on either side of the update, because each one copies the row as
		/// it is at that moment.
		/// </summary>
		internal bool DB_Update_Config_System(int I_Setting_Id, string I_Config_Value, string ip_address, string UserID)
		{
			 
			DataTable Dt = new DataTable("functionReturnValue");
			IFINIQDBAccess objDBObj = null;
			IDbDataParameter[] oDBParam = new IDbDataParameter[2];
			StringBuilder strSQL = null;
			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objDBObj.BeginTransaction(OnErrorAction.RollBack);
				strSQL = new StringBuilder();
				strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings  " + DB_Com_Methods.WRLC() +" Set ");
				strSQL.AppendLine("Default_Value=@I_Config_Value ");
				strSQL.AppendLine(" Where Setting_Id=@I_Setting_Id ");
				// The int id is sent as a string parameter; the database converts it when
				// comparing with Setting_Id.
				oDBParam[0] = objDBObj.GetINParameter("@I_Setting_Id", I_Setting_Id.ToString(), DbType.String);
				oDBParam[1] = objDBObj.GetINParameter("@I_Config_Value", I_Config_Value, DbType.String);
				bool blnStatus = default(bool);
				// This must run before the UPDATE so the log row holds the old Default_Value.
				blnStatus = Get_Audit_Trail_SQL_Config_Settings("UO", I_Setting_Id.ToString(), ip_address, UserID);
				if (blnStatus)
				{
					if (objDBObj.ExecuteSQL(strSQL.ToString(), oDBParam))
					{
						// This runs after the UPDATE, so the copied row holds the new value. It
						// shares the Sequence_Id with the "UO" row written just before it.
						blnStatus = Get_Audit_Trail_SQL_Config_Settings("UN", I_Setting_Id.ToString(), ip_address, UserID);
						PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
						if (blnStatus)
						{
							objDBObj.CommitTransaction(OnErrorAction.RollBack, true);
							return true;
						}
						else
						{
							objDBObj.RollBackTransaction(true);
							return false;
						}
					}
					else
					{
						objDBObj.RollBackTransaction(true);
						return false;
					}
				}
				else
				{
					objDBObj.RollBackTransaction(true);
					return false;
				}
			}
			catch
			{
				objDBObj.RollBackTransaction(true);
				return false;
			}
		}

		#endregion


		#region "Update Config Settings at Entity Configs Level"

		/// <summary>
		/// Chooses between insert and edit by checking whether an entity_config row already exists
		/// for the entity and setting pair. It then delegates to
		/// DB_Insert_Update_Entity_Config_Entity. Note that its argument order is (UserID,
		/// ip_address), the reverse of DB_Update_Config_System.
		/// </summary>
		internal bool DB_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Config_Value, string UserID, string ip_address)
		{
		
			DataTable Dt = new DataTable("dt");
			DataTable Dt_Found = new DataTable();
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[2];

			 
			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();
				strSQL.AppendLine(" select * from " + PELRORIO_DBN.Instance().CommonDBName + "..entity_config " + DB_Com_Methods.WNLC() +"  Where ");
				strSQL.AppendLine(" Entity_Id=@I_Entity_Id  and ");
				strSQL.AppendLine(" Setting_Id=@I_Setting_Id ");


				oParam[0] = objDBObj.GetINParameter("@I_Setting_Id", I_Setting_Id.ToString(), DbType.String);
				oParam[1] = objDBObj.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), DbType.String);
 
				Dt_Found = objDBObj.GetDataTable(strSQL.ToString(), oParam);
				bool blnSaved;
				// No row means the pair has never been configured, so a new row is inserted;
				// otherwise the existing row is updated.
				if (Dt_Found.Rows.Count == 0)
				{
					// The callee upper-cases the mode, so "Gui_Insert" matches its "GUI_INSERT"
					// branch.
					blnSaved = DB_Insert_Update_Entity_Config_Entity(I_Entity_Id, I_Setting_Id, I_Config_Value, "Gui_Insert", UserID, ip_address);
					PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
				}
				else
				{
					blnSaved = DB_Insert_Update_Entity_Config_Entity(I_Entity_Id, I_Setting_Id, I_Config_Value, "GUI_Edit", UserID, ip_address);
					PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
				}
				return blnSaved;
			}
			catch (Exception ex)
			{
				return false;
			}
		}
		/// <summary>
		/// Writes one entity_config row: it inserts for "GUI_INSERT" and updates for "GUI_EDIT",
		/// with either mode matched without regard to case. Any other mode runs nothing and returns
		/// the initial false. Exceptions, including those rethrown by the audit helpers, are caught
		/// and also return false.
		/// </summary>
		internal bool DB_Insert_Update_Entity_Config_Entity(int I_Entity_Id, int I_Setting_Id, string I_Default_Value, string I_Mode, string UserID, string ip_address)
		{
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[4];
			IDbDataParameter[] oParam1 = new IDbDataParameter[3];
			StringBuilder strSQL1 = null;
			bool Flag = false;

			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL1 = new StringBuilder();

				if (I_Mode.ToUpper() == "GUI_INSERT")
				{
					strSQL = new StringBuilder();
					strSQL.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..entity_config " + DB_Com_Methods.WRLC());
					strSQL.AppendLine(" (entity_id, setting_id,config_value,created_at,created_by) ");
					strSQL.AppendLine("values ( @I_Entity_Id ,@I_Setting_Id ");
					// For an empty value the insert stores a literal NULL. A non-empty value is
					// trimmed by the parameter below, so "  " is stored as "", while " 5 " is
					// stored as "5".
					if (string.IsNullOrEmpty(I_Default_Value.ToString().ToUpper()))
					{
						strSQL.AppendLine(" , NULL,");
					}
					else
					{
						strSQL.AppendLine(" , @I_Default_Value, ");
					}
					strSQL.AppendLine("getDate(), ");
					strSQL.AppendLine("@UserID ) ");

					oParam[0] = objDBObj.GetINParameter("@I_Setting_Id", I_Setting_Id.ToString(), DbType.String);
					oParam[1] = objDBObj.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), DbType.String);
					oParam[2] = objDBObj.GetINParameter("@I_Default_Value", I_Default_Value.ToString().Trim(), DbType.String);
					oParam[3] = objDBObj.GetINParameter("@UserID", UserID.ToString(), DbType.String);

					if (objDBObj.ExecuteSQL(strSQL.ToString(), oParam))
					{
						// An insert has no prior row, so only a single "I"/"N" log row is written,
						// copying the row just inserted.
						if (Get_Audit_Trail_Entity_Config("I", I_Entity_Id.ToString(), I_Setting_Id.ToString(), ip_address, UserID))
						{
							PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
							objDBObj.CommitTransaction(OnErrorAction.RollBack, true);
							return true;

						}
						else
						{
							objDBObj.RollBackTransaction(true);
							return false;
						}
					}
					else
					{
						objDBObj.RollBackTransaction(true);
						return false;
					}
				}
				else if (I_Mode.ToUpper() == "GUI_EDIT")
				{
					strSQL = new StringBuilder();
					strSQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..entity_config " + DB_Com_Methods.WRLC());
					// A null or empty value clears the column to NULL. In that case slot 2 of
					// oParam1 is never filled. Unlike the insert branch, a non-empty value is
					// stored untrimmed.
					if (string.IsNullOrEmpty(I_Default_Value))
					{
						strSQL.AppendLine(" set config_value= Null ");
					}
					else
					{
						strSQL.AppendLine(" set config_value=@I_Default_Value ");
						oParam1[2] = objDBObj.GetINParameter("@I_Default_Value", I_Default_Value, DbType.String);
					}
					strSQL.AppendLine(" where entity_id=@I_Entity_Id and setting_id=@I_Setting_Id ");
					oParam1[0] = objDBObj.GetINParameter("@I_Setting_Id", I_Setting_Id.ToString(), DbType.String);
					oParam1[1] = objDBObj.GetINParameter("@I_Entity_Id", I_Entity_Id.ToString(), DbType.String);


					// The before-image is logged first, so its Config_Value is the one the update
					// is about to replace.
					Flag = Get_Audit_Trail_Entity_Config("UO", I_Entity_Id.ToString(), I_Setting_Id.ToString(), ip_address, UserID);

					if (Flag)
					{
						if (objDBObj.ExecuteSQL(strSQL.ToString(), oParam1))
						{
							// The after-image copies the updated row. Because it reuses the
							// Sequence_Id that the "UO" row just created, the two rows can be
							// paired.
							Flag = Get_Audit_Trail_Entity_Config("UN", I_Entity_Id.ToString(), I_Setting_Id.ToString(), ip_address, UserID);
							PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
							if (Flag)
							{
								objDBObj.CommitTransaction(OnErrorAction.RollBack, true);
								return Flag;
							}
							else
							{
								objDBObj.RollBackTransaction(true);
								return Flag;
							}
						}
						else
						{
							objDBObj.RollBackTransaction(true);
							return false;
						}

					}
					else
					{
						objDBObj.RollBackTransaction(true);
						return Flag;
					}
				}
				return Flag;
			}
			catch (Exception ex)
			{
				return false;
			}
			finally
			{
				objDBObj = null;
			}
		}

		internal bool Get_Audit_Trail_SQL_Config_Settings(string I_strOperation, string I_Setting_Id, string ip_address, string UserID)
		{
			StringBuilder ostrSQL = null;
			IFINIQDBAccess DB_OBJ;
			IDbDataParameter[] oParam = new IDbDataParameter[5];
            DB_OBJ = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

			try
			{

				string strIUDFlag = "";
				string strOldNewFlag = "";
				ostrSQL = new StringBuilder();
				switch (I_strOperation.ToUpper().Trim())
				{
					case "I":
						strIUDFlag = "I";
						strOldNewFlag = "N";
						break;
					case "UO":
						strIUDFlag = "U";
						strOldNewFlag = "O";
						break;
					case "D":
						strIUDFlag = "D";
						strOldNewFlag = "O";
						break;
					case "UN":
						strIUDFlag = "U";
						strOldNewFlag = "N";
						break;
				}

				// The two branches differ only in Sequence_Id. "UN" reuses the setting's current
				// maximum, while every other code takes maximum + 1. For example, if the log holds
				// sequence 4 for a setting, the "UO" row gets 5 and the following "UN" row also
				// gets 5. For a setting with no log rows, both get '1'.
				if (I_strOperation.ToUpper().Trim() == "UN")
				{
					ostrSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings_log " + DB_Com_Methods.WRLC());
					ostrSQL.AppendLine(" (Audit_ID,");
					ostrSQL.AppendLine(" Setting_Id,Setting_Name,Default_Value,Setting_Level,Created_By,Created_At,Setting_Section,");
					ostrSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
					ostrSQL.AppendLine(" SELECT");
					// Audit_ID is the table-wide maximum plus one, or 1 for an empty log. For
					// example, a maximum of 41 gives 42. It is computed inside the same
					// INSERT…SELECT that writes the row.
					ostrSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings_log " + DB_Com_Methods.WNLC() + "  ) Audit_ID, ");
					ostrSQL.AppendLine(" Setting_Id,Setting_Name,Default_Value,Setting_Level,Created_By,Created_At,Setting_Section,");
					ostrSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @UserID, GetDate(),");
					ostrSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_Id) IS NULL THEN '1' ELSE MAX(Sequence_Id) END");
					ostrSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings_log " + DB_Com_Methods.WNLC() +"  Where Setting_Id=@I_Setting_Id )  , ");
					ostrSQL.AppendLine(" @ip_address ");
					ostrSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings " + DB_Com_Methods.WNLC() +"  Where Setting_Id=@I_Setting_Id  ");
				}
				else
				{
					ostrSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings_log " + DB_Com_Methods.WRLC());
					ostrSQL.AppendLine(" (Audit_ID,");
					ostrSQL.AppendLine(" Setting_Id,Setting_Name,Default_Value,Setting_Level,Created_By,Created_At,Setting_Section,");
					ostrSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
					ostrSQL.AppendLine(" SELECT");
					ostrSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings_log) Audit_ID,");
					ostrSQL.AppendLine(" Setting_Id,Setting_Name,Default_Value,Setting_Level,Created_By,Created_At,Setting_Section,");
					ostrSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag , @UserID, GetDate(),");
					ostrSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_Id) IS NULL THEN '1' ELSE MAX(Sequence_Id) + 1 END");
					ostrSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings_log " + DB_Com_Methods.WNLC() +"  Where Setting_Id=@I_Setting_Id )  , ");
					ostrSQL.AppendLine(" @ip_address ");
					ostrSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..config_settings " + DB_Com_Methods.WNLC() +"  Where Setting_Id=@I_Setting_Id  ");
				}


				oParam[0] = DB_OBJ.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
				oParam[1] = DB_OBJ.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
				oParam[2] = DB_OBJ.GetINParameter("@I_Setting_Id", I_Setting_Id, DbType.String);
				oParam[3] = DB_OBJ.GetINParameter("@ip_address", ip_address, DbType.String);
				oParam[4] = DB_OBJ.GetINParameter("@UserID", UserID, DbType.String);

				// The shared config cache is reloaded here, before the log insert runs.
				PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
				return DB_OBJ.ExecuteSQL(ostrSQL.ToString(), oParam);
			}
			catch (Exception Ex)
			{
				// The original exception is replaced by a plain Exception carrying only its
				// message. The callers in this class catch it and turn it into a false result.
				throw new Exception(Ex.Message);
			}
		}
		/// <summary>
		/// Entity-level counterpart of Get_Audit_Trail_SQL_Config_Settings. It copies the
		/// Entity_Config row for the entity and setting pair into Entity_Config_Log, using the same
		/// operation codes and the same rule for Audit_ID and Sequence_Id.
		/// </summary>
		internal bool Get_Audit_Trail_Entity_Config(string I_strOperation, string I_Entity_Id, string I_Setting_Id, string ip_address, string UserID)
		{
			IFINIQDBAccess DB_OBJ;
			IDbDataParameter[] oParam = new IDbDataParameter[6];
            DB_OBJ = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

			try
			{
				string strIUDFlag = "";
				string strOldNewFlag = "";
				StringBuilder ostrSQL = new StringBuilder();
				switch (I_strOperation.ToUpper().Trim())
				{
					case "I":
						strIUDFlag = "I";
						strOldNewFlag = "N";
						break;
					case "UO":
						strIUDFlag = "U";
						strOldNewFlag = "O";
						break;
					case "D":
						strIUDFlag = "D";
						strOldNewFlag = "O";
						break;
					case "UN":
						strIUDFlag = "U";
						strOldNewFlag = "N";
						break;
				}

				if ((I_strOperation.ToUpper().Trim() == "UN"))
				{
					ostrSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WRLC());
					ostrSQL.AppendLine(" (Audit_ID,");
					ostrSQL.AppendLine(" Entity_Id,Setting_Id,Config_Value,Created_At,Created_By,");
					ostrSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
					ostrSQL.AppendLine(" SELECT");
					ostrSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WNLC() +" ) Audit_ID,");
					ostrSQL.AppendLine(" Entity_Id,Setting_Id,Config_Value,Created_At,Created_By,");
					ostrSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),");
					ostrSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
					// For "UN", Sequence_Id is the pair's current maximum, so it matches the "UO"
					// row written just before. If the pair has no log rows yet, it falls back to
					// '1'.
					ostrSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WNLC() +" Where Entity_Id=@I_Entity_Id  And Setting_Id=@I_Setting_Id )  , ");
					ostrSQL.AppendLine(" @ip_address  ");
					ostrSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config " + DB_Com_Methods.WNLC() +" Where Entity_Id=@I_Entity_Id  And Setting_Id=@I_Setting_Id   ");
				}
				else
				{
					ostrSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WRLC());
					ostrSQL.AppendLine(" (Audit_ID,");
					ostrSQL.AppendLine(" Entity_Id,Setting_Id,Config_Value,Created_At,Created_By,");
					ostrSQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
					ostrSQL.AppendLine(" SELECT");
					ostrSQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WNLC() +" ) Audit_ID,");
					ostrSQL.AppendLine(" Entity_Id,Setting_Id,Config_Value,Created_At,Created_By,");
					ostrSQL.AppendLine(" @strIUDFlag ,@strOldNewFlag, @UserID , GetDate(),");
					ostrSQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) + 1 END");
					// For the other codes, the next Sequence_Id is computed for this entity and
					// setting pair alone, so different entities keep separate sequences for the
					// same setting.
					ostrSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config_Log " + DB_Com_Methods.WNLC() +" Where Entity_Id=@I_Entity_Id And Setting_Id=@I_Setting_Id  )  , ");
					ostrSQL.AppendLine(" @ip_address  ");
					ostrSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config " + DB_Com_Methods.WNLC() +" Where Entity_Id=@I_Entity_Id And Setting_Id=@I_Setting_Id  ");
				}


				oParam[0] = DB_OBJ.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
				oParam[1] = DB_OBJ.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
				oParam[2] = DB_OBJ.GetINParameter("@I_Setting_Id", I_Setting_Id, DbType.String);
				oParam[3] = DB_OBJ.GetINParameter("@ip_address", ip_address, DbType.String);
				oParam[4] = DB_OBJ.GetINParameter("@UserID", UserID, DbType.String);
				// Slot 5 is filled here; the array has six slots, one more than the settings
				// audit.
				oParam[5] = DB_OBJ.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);

				PELRORIO_ENTITY_CONFIG.Instance().LoadConfigs();
				return DB_OBJ.ExecuteSQL(ostrSQL.ToString(), oParam);
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message);
			}
		}


		#endregion

		/// <summary>
		/// Returns one entity's settings at a single level, with the current value or "" when
		/// unset. When both PageNumber and PageSize are non-zero, the result is a single page.
		/// </summary>
		internal DataTable DB_Get_Config_Viewer_Data(string I_Entity_ID, string I_StrLevel, int PageSize, int PageNumber, string I_Criteria = "")
		{
			DataTable Dt = new DataTable("I_recCVData");
			IFINIQDBAccess objDBObj = null;
			StringBuilder strSQL = null;
			IDbDataParameter[] oParam = new IDbDataParameter[3];

			try
			{
                objDBObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL = new StringBuilder();

				// COUNT(1) OVER () is evaluated before OFFSET/FETCH, so every row carries the
				// total number of filtered rows, not the page size, which lets the GUI size its
				// pager.
				strSQL.AppendLine(" SELECT COUNT(1) OVER () [Records], CS.Setting_Id");
				strSQL.AppendLine(" ,CS.setting_name + ' (' + isnull(CS.Default_Value, '') + ')' AS [CONFIG_NAME]");
				strSQL.AppendLine(" ,EM.entity_name AS [ENTITY_NAME]");
				strSQL.AppendLine(" ,isnull(EC.Config_Value, '') AS [CURRENT_VALUE]");
				strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH (NOLOCK)");
				// The CROSS JOIN pairs the entity with every setting, and the LEFT JOIN then
				// attaches the entity's value where one exists, so unset settings still appear.
				strSQL.AppendLine(" CROSS JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS WITH (NOLOCK)");
				strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config EC WITH (NOLOCK) ON CS.Setting_Id = EC.Setting_Id");
				strSQL.AppendLine(" AND EC.Entity_Id = EM.Entity_Id");
				strSQL.AppendLine(" WHERE EM.Entity_Id = @EntityID");
				// The column is upper-cased but the parameter is not, so callers must pass an
				// upper-case level such as "ENTITY"; "entity" matches nothing.
				strSQL.AppendLine(" AND upper(CS.setting_level) = @StrConfigLevel");

				if (!string.IsNullOrEmpty(I_Criteria.ToString().Trim()))
				{
					strSQL.AppendLine(" and CS.Setting_Name Like '%' + @I_Criteria + '%'");
				}

				// If either value is 0, there is no ORDER BY and no paging, so all matching rows
				// come back in no guaranteed order.
				if (PageNumber != 0 && PageSize != 0)
				{
					strSQL.AppendLine(" ORDER BY CS.Setting_name");
					// The integers are concatenated into the SQL text. Page 3 with size 20 renders
					// OFFSET((3- 1) *20) ROWS, which skips 40 rows and fetches rows 41 to 60.
					strSQL.AppendLine(" OFFSET((" + PageNumber.ToString() + "- 1) *" + PageSize.ToString() + ") ROWS");
					strSQL.AppendLine(" FETCH NEXT " + PageSize.ToString() + " ROWS ONLY");
				}



				// @I_Criteria is bound even when no filter was added above, so the array always
				// carries three parameters.
				oParam[0] = objDBObj.GetINParameter("@EntityID", I_Entity_ID.ToString(), DbType.String);
				oParam[1] = objDBObj.GetINParameter("@StrConfigLevel", I_StrLevel, DbType.String);
				oParam[2] = objDBObj.GetINParameter("@I_Criteria", I_Criteria.ToString().Trim(), DbType.String);

				return objDBObj.GetDataTable(strSQL.ToString(), oParam);
			}
			catch (Exception Ex)
			{
				throw new Exception(Ex.Message);
			}
		}
	}
}
