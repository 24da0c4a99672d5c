/*
 * Reads and writes the workflow queue setup tables in the common database: queue-to-user-group
 * links, allowed-queue transitions and QueueMaster rows. Every method builds its statement in the
 * shared SQL builder and creates the shared oConn accessor only when it is null. Each method then
 * sets both fields back to null in its finally block, so the next call starts with a newly created
 * accessor and an empty builder. The group insert, group delete and queue rename paths also call
 * USP_AuditWorkflowTables with the caller's login and the remote address taken from the current
 * WCF operation context. Those paths therefore need a current OperationContext, or the endpoint
 * lookup throws.
 */
namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
	using PelroRio.SVCLib.Core;
	using System;
	using System.Data;
	using System.ServiceModel;
	using System.Data.SqlClient;
	using System.Data.OleDb;
	using System.Text;

	using PelroRio.NDLib.Core;
	using System.Collections.Generic;
	using System.Linq;
	using PelroRio.NDLib.Core.Com;
	using System.ServiceModel.Channels;
	using PelroRio.SVCLib.Core.DB;
	using PelroRio.DataContracts.Setup.Workflow;
	using Microsoft.Win32.SafeHandles;

	/// <summary>
	/// Workflow Queue Setup
	/// </summary>
	internal partial class DB_Setup
	{
		/// <summary>
		/// Turns any value into text with Convert.ToString and passes it through the Core_String
		/// helper, so every caller that splices an ID or name into a quoted SQL literal uses one
		/// conversion. Because the parameter is typed object, a null value becomes an empty string
		/// before the helper sees it.
		/// </summary>
		private static string SqlText(object value)
		{
			return Core_String.gFixSQLString(Convert.ToString(value));
		}

		/// <summary>
		/// Database Save for Queue user Group
		/// </summary>
		/// <param name="Qusergrp"></param>
		/// <returns></returns>
		internal bool DB_Save_QUserGroup(QUsrGrpInput[] Qusergrp,string Login)
		{
			// Inserts one Queue_User_Group row per array element and counts the inserts that
			// succeed. The first failed insert returns false at once, before the commit is
			// reached. When every insert succeeds, the count equals the array length and the
			// method commits and returns true. Example: three elements that all insert give a
			// count of 3, which equals Length, so it commits. An empty array skips the loop, and 0
			// equals 0, so it still commits and returns true.
			int TransactionCount = 0;
			IDbDataParameter[] objIdDataParam = new IDbDataParameter[8];
			StringBuilder strBuilder = new StringBuilder();
			RemoteEndpointMessageProperty endpoint = null;
			try
			{
				SQL = new StringBuilder();
				objIdDataParam = new IDbDataParameter[8];
				strBuilder = new StringBuilder();
				// The endpoint's Address becomes @audit_ip in each audit call.
				// OperationContext.Current is null outside a service call, so this line throws a
				// NullReferenceException there.
				endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
				// Reuses an accessor left in the shared field, or creates one for the common
				// database; the finally block clears the field again.
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				for (int i = 0; i <= Qusergrp.Length - 1; i++)
				{
					// A fresh builder per element keeps each INSERT a single statement instead of
					// accumulating earlier ones.
					SQL = new StringBuilder();
					SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group  ").Append(DB_Com_Methods.WRLC());
					SQL.AppendLine("     (QUG_Queue_ID, ");
					SQL.AppendLine("      QUG_Group_ID,");
					SQL.AppendLine("      QUG_Created_At,");
					SQL.AppendLine("      QUG_Created_By) ");
					SQL.AppendLine("  VALUES(");
					SQL.AppendLine("      '" + SqlText(Qusergrp[i].Id) + "' ");
					SQL.AppendLine("      ," + "'" + SqlText(Qusergrp[i].QUserGrp) + "'");
					SQL.AppendLine("      ,GETDATE()");
					// QUG_Created_By is the literal 'SYSTEM'; the Login argument reaches only the
					// audit record.
					SQL.AppendLine("      ,'SYSTEM') ");
					if (oConn.ExecuteSQL(Convert.ToString(SQL)))
					{
						strBuilder.Clear();
						// Reads back the key of the row just inserted by matching the same queue
						// and group values that were written.
						strBuilder.Append("SELECT TOP 1 QUG_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Queue_User_Group WITH (NOLOCK) WHERE QUG_Queue_ID = '").Append(SqlText(Qusergrp[i].Id)).Append("' and QUG_Group_ID= '").Append(SqlText(Qusergrp[i].QUserGrp)).Append("' ORDER BY QUG_Queue_ID DESC ");
						objIdDataParam[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
						objIdDataParam[1] = new SqlParameter("@tableName", "Queue_User_Group");
						objIdDataParam[2] = new SqlParameter("@tableUniColumnName", "QUG_ID");
						// The scalar result is converted with ToString, so a null result from the
						// lookup would throw here and abort the loop through the catch block.
						objIdDataParam[3] = new SqlParameter("@tableUniColumnValueChanged", (oConn.ExecuteScalar(strBuilder.ToString(), null)).ToString());
						// The same eight audit parameters are sent by the delete and rename paths,
						// which pass 'D' and 'U' as the type instead of 'I'.
						objIdDataParam[4] = new SqlParameter("@IUD_Type", "I");
						objIdDataParam[5] = new SqlParameter("@old_new_flag", "N");
						objIdDataParam[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
						objIdDataParam[7] = new SqlParameter("@audit_ip", endpoint.Address);
						oConn.ExecuteStoredProc("USP_AuditWorkflowTables", objIdDataParam);
						TransactionCount = TransactionCount + 1;
					}
					else
					{
						return false;
					}
				}
				// Any failed insert has already returned, so reaching this test with all elements
				// processed means the count matches and the commit runs.
				if (TransactionCount == Qusergrp.Length)
				{
					oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				// A bare throw keeps the original stack trace; the finally block still clears the
				// shared fields.
				throw;
			}
			finally
			{
				// Clearing the fields here, on success and on exception alike, means no later
				// method reuses this accessor.
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// Inserts one Queue_Change_Status row per element, pairing Q_ID with Q_AllowedQID and
		/// recording Login as the creator. No audit call is made. A failed insert rolls back but
		/// the loop continues, so the final count falls short and false is returned without a
		/// commit. Example: three elements with one failure give a count of 2, which is not 3, so
		/// the result is false. An empty array commits and returns true.
		/// </summary>
		internal bool DB_Save_AllowedQueue(Queue_Change_Status[] input,string Login)
		{
			int TransactionCount = 0;
			try
			{
				SQL = new StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				for (int i = 0; i <= input.Length - 1; i++)
				{
					SQL = new StringBuilder();
					SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status  ").Append(DB_Com_Methods.WRLC());
					SQL.AppendLine("     (QCS_Queue_ID, ");
					SQL.AppendLine("      QCS_Allowed_Queue_ID,");
					SQL.AppendLine("      QCS_Created_At,");
					SQL.AppendLine("      QCS_Created_By) ");
					SQL.AppendLine("  VALUES(");
					SQL.AppendLine("      '" + SqlText(input[i].Q_ID.ToString()) + "' ");
					SQL.AppendLine("      ," + "'" + SqlText(input[i].Q_AllowedQID.ToString()) + "'");
					SQL.AppendLine("      ,GETDATE()");
					SQL.AppendLine("      ," + "'" + Core_String.gFixSQLString(Login) + "') ");
					if (oConn.ExecuteSQL(Convert.ToString(SQL)))
					{
						TransactionCount = TransactionCount + 1;
					}
					else
					{
						// Later elements are still inserted after this rollback; only the final
						// count decides the result.
						oConn.RollBackTransaction(true);
					}
				}
				if (TransactionCount == input.Length)
				{
					oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// Check the Duplicate in DB for the Queue_User_Group table 
		/// </summary>
		/// <param name="I_QID"></param>
		/// <param name="I_UserID"></param>
		/// <returns></returns>
		internal bool DB_Check_Duplicate(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue ="" )
		{
			// Returns true when at least one matching row exists. An empty I_forAllowedQueue
			// selects Queue_User_Group; any other value, including null, selects
			// Queue_Change_Status. chkONGrp also matches the second ID against the group ID or the
			// allowed-queue ID. Without chkONGrp, any row for the queue counts. Example: queue
			// '5', second ID '9', chkONGrp true and the default flag count only the
			// Queue_User_Group rows with queue 5 and group 9.
			try
			{
				SQL = new StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				// The comparison uses ==, so a null flag does not equal string.Empty and goes to
				// the Queue_Change_Status branch.
				if (I_forAllowedQueue == string.Empty)
				{
					SQL.AppendLine("  SELECT Count(*) from  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group  ").Append(DB_Com_Methods.WNLC());
					SQL.AppendLine("  WHERE  QUG_Queue_ID ='" + SqlText(I_QID) + "'");
					if (chkONGrp)
					{
						SQL.AppendLine("     AND QUG_Group_ID ='" + SqlText(I_UserID) + "'");
					}
				}
				else
				{
					SQL.AppendLine("  SELECT  Count(*) from  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Change_Status  ").Append(DB_Com_Methods.WNLC());
					SQL.AppendLine("  WHERE  QCS_Queue_ID ='" + SqlText(I_QID) + "'");
					if (chkONGrp)
					{
						SQL.AppendLine("     AND QCS_Allowed_Queue_ID ='" + SqlText(I_UserID) + "'");
					}
				}
				// Any count of one or more, not exactly one, is reported as a duplicate.
				int Count = oConn.ExecuteIntegerScalar(SQL.ToString());
				if (Count > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}

		/// <summary>
		/// Delete the QUserGrp for particular QueueID
		/// </summary>
		/// <param name="I_UnchkedUser"></param>
		/// <param name="I_QueueID"></param>
		/// <returns></returns>
		internal bool DB_DeleteUnchecked_QUserGrp(string Login,string I_UnchkedUser, string I_QueueID ="", string I_forAllowedQueue = "")
		{
			// bData marks the Queue_User_Group branch, the only branch that writes audit rows.
			bool bData = false;
			IDbDataParameter[] objIdDataParam;
			RemoteEndpointMessageProperty endpoint = null;
			string tableUnivaule = string.Empty;
			try
			{
				SQL = new StringBuilder();
				objIdDataParam = new IDbDataParameter[8];
				endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				// With an empty I_forAllowedQueue, I_UnchkedUser holds QUG_ID keys. Otherwise it
				// holds allowed-queue IDs, which are deleted only for the queue named by
				// I_QueueID.
				if (I_forAllowedQueue == string.Empty)
				{
					SQL.AppendLine("");
					SQL.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group  ").Append(DB_Com_Methods.WRLC());
					// SqlInList receives the same string that is split on commas below for
					// auditing, so the IDs are read as a comma-separated list.
					SQL.AppendLine(" where QUG_ID IN(" + SqlInList(I_UnchkedUser) + ") ");
					bData = true;
				}
				else
				{
					SQL.AppendLine("");
					SQL.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_change_status  ").Append(DB_Com_Methods.WRLC());
					SQL.AppendLine(" WHERE  QCS_Allowed_Queue_ID IN(" + SqlInList(I_UnchkedUser) + ")  ");
					SQL.AppendLine(" AND QCS_Queue_ID ='" + SqlText(I_QueueID) + "'  ");
				}
				if (bData)
				{
					// The appended comma makes the split end in an empty element, which the empty
					// check skips. Example: "'12','15'" becomes "'12','15',", splits into "'12'",
					// "'15'" and "", and after the quotes are removed it audits 12 and 15. Spaces
					// are not trimmed, so "12, 15" yields " 15".
					I_UnchkedUser = I_UnchkedUser + ",";
					string[] tableArrData = I_UnchkedUser.Split(',');
					for (int i = 0; i < tableArrData.Length; i++)
					{
						tableUnivaule = tableArrData[i].ToString().Replace("'", "");
						if (!tableUnivaule.Equals(""))
						{
							objIdDataParam[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
							objIdDataParam[1] = new SqlParameter("@tableName", "Queue_User_Group");
							objIdDataParam[2] = new SqlParameter("@tableUniColumnName", "QUG_ID");
							objIdDataParam[3] = new SqlParameter("@tableUniColumnValueChanged", tableUnivaule);
							objIdDataParam[4] = new SqlParameter("@IUD_Type", "D");
							objIdDataParam[5] = new SqlParameter("@old_new_flag", "N");
							objIdDataParam[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
							objIdDataParam[7] = new SqlParameter("@audit_ip", endpoint.Address);
							// The audit calls run before the DELETE, once per ID, while the rows
							// still exist.
							oConn.ExecuteStoredProc("USP_AuditWorkflowTables", objIdDataParam);
							tableUnivaule = string.Empty;
						}
					}
					// This branch does not check the ExecuteSQL result and returns true whatever
					// the delete reports.
					oConn.ExecuteSQL(Convert.ToString(SQL));
					return true;
				}
				else
				{
					// The Queue_change_status branch writes no audit rows and returns the delete's
					// own success flag.
					if (oConn.ExecuteSQL(Convert.ToString(SQL)))
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}

		/// <summary>
		/// Update the Edited QueueName
		/// </summary>
		/// <param name="I_CurrentQName"></param>
		/// <param name="I_NewQName"></param>
		/// <param name="I_ProdID"></param>
		/// <param name="I_SchemeId"></param>
		/// <param name="I_WFtypeId"></param>
		/// <returns></returns>
		internal bool DB_UpdateEdited_QueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login)
		{
			// Renames one QueueMaster row. The row must match the product, scheme, workflow type,
			// current name and QID together, so a stale current name leaves the row unchanged.
			// After a successful update it writes one audit row keyed by QM_ID, with type 'U' and
			// flag 'O'. This method does not commit.
			IDbDataParameter[] objIdDataParam;
			RemoteEndpointMessageProperty endpoint = null;
			try
			{
				SQL = new StringBuilder();
				objIdDataParam = new IDbDataParameter[8];
				endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				SQL.AppendLine("  UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WRLC());
				SQL.AppendLine("  SET QM_Name='" + SqlText(I_NewQName) + "'");
				SQL.AppendLine("  WHERE Qm_Product_Id='" + SqlText(I_ProdID) + "'");
				SQL.AppendLine("    AND Scheme_Alias_Code='" + SqlText(I_SchemeId) + "'");
				SQL.AppendLine("    AND QM_Workflow_Type_ID='" + SqlText(I_WFtypeId) + "'");
				SQL.AppendLine("    AND QM_Name='" + SqlText(I_CurrentQName) + "'");
				SQL.AppendLine("    AND QM_ID='" + SqlText(QID) + "'");
				if (oConn.ExecuteSQL(Convert.ToString(SQL)))
				{
					SQL.Remove(0, SQL.Length);
					objIdDataParam[0] = new SqlParameter("@DBName", PELRORIO_DBN.Instance().CommonDBName);
					objIdDataParam[1] = new SqlParameter("@tableName", "QueueMaster");
					objIdDataParam[2] = new SqlParameter("@tableUniColumnName", "QM_ID");
					// QID goes into the audit parameter as passed, unlike the SQL literals, which
					// go through SqlText.
					objIdDataParam[3] = new SqlParameter("@tableUniColumnValueChanged", QID);
					objIdDataParam[4] = new SqlParameter("@IUD_Type", "U");
					objIdDataParam[5] = new SqlParameter("@old_new_flag", "O");
					objIdDataParam[6] = new SqlParameter("@actionby", Core_String.gFixSQLString(Login));
					objIdDataParam[7] = new SqlParameter("@audit_ip", endpoint.Address);
					oConn.ExecuteStoredProc("USP_AuditWorkflowTables", objIdDataParam);
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// Check the same Queue Name Already present in QueueMaster Or Not
		/// </summary>
		/// <param name="I_CurrentQName"></param>
		/// <param name="I_ProdID"></param>
		/// <param name="I_SchemeId"></param>
		/// <param name="I_WFtypeId"></param>
		/// <returns></returns>
		internal bool DB_CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId)
		{
			// Reports whether any QueueMaster row already has this name for the same product,
			// scheme and workflow type. No QM_ID filter is applied, so the queue being renamed
			// also counts if it still carries the name.
			try
			{
				SQL = new StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				SQL.AppendLine("  SELECT count(*) from  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster   ").Append(DB_Com_Methods.WNLC());
				SQL.AppendLine("  WHERE Qm_Product_Id='" + SqlText(I_ProdID) + "'");
				SQL.AppendLine("    AND Scheme_Alias_Code='" + SqlText(I_SchemeId) + "'");
				SQL.AppendLine("    AND QM_Workflow_Type_ID='" + SqlText(I_WFtypeId) + "'");
				SQL.AppendLine("    AND QM_Name='" + SqlText(I_CurrentQName) + "'");
				int Count = oConn.ExecuteIntegerScalar(SQL.ToString());
				if (Count > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// INSERT for DB QUEUE MASTER
		/// </summary>
		/// <param name="import"></param>
		/// <param name="intSchemeCode"></param>
		/// <param name="intProdID"></param>
		/// <param name="intWFTypeID"></param>
		/// <param name="I_SuccessQId"></param>
		/// <param name="I_FailQId"></param>
		/// <returns></returns>
		internal string DB_InsertFromExcel_Queue(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId)
		{
			// Builds the new QueueMaster row only from import[0], so an empty array throws
			// IndexOutOfRangeException. Other elements are ignored. The new ID is looked up
			// afterwards by product, scheme, workflow type and name. The method returns null when
			// the insert fails, and an empty string when the insert succeeds but the lookup finds
			// no row.
			string QID = string.Empty;
			DataTable resDtTable = null;
			try
			{
				SQL = new StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WRLC()).Append("(");
				SQL.AppendLine(" QM_Name ");
				SQL.AppendLine(" ,Scheme_Alias_code ");
				SQL.AppendLine(" ,QM_ProcessQuery ");
				SQL.AppendLine(" ,Qm_GL_Account_No ");
				SQL.AppendLine(" ,Qm_success_queue ");
				SQL.AppendLine(" ,qm_fail_queue ");
				SQL.AppendLine(" ,qm_pendingYN ");
				SQL.AppendLine(" ,Qm_AutoProcessYN ");
				SQL.AppendLine(" ,QM_Queue_Status ");
				SQL.AppendLine(" ,Qm_Product_id ");
				SQL.AppendLine(" ,QM_Success_Link_Label ");
				SQL.AppendLine(" ,QM_Failure_Link_Label ");
				SQL.AppendLine(" ,QM_Workflow_Type_ID ");
				SQL.AppendLine(" ,QM_Select_Multiple_Tokens ");
				SQL.AppendLine(" ,QM_Accept_Document_Changes ");
				SQL.AppendLine(" ,QM_Auto_Docgen_YN ");
				SQL.AppendLine(" ,QM_Next_Button_Caption ");
				SQL.AppendLine(" ,QM_Back_Button_Caption");
				SQL.AppendLine(" ,QM_Screen_Caption");
				SQL.AppendLine(" ,QM_Back_Query");
				SQL.AppendLine(" ,QM_Back_Fail_Queue ");
				SQL.AppendLine(" ,QM_Process_Button_Enabled_YN ");
				SQL.AppendLine(" ,QM_Back_Button_Enabled_YN");
				SQL.AppendLine(" ,QM_Read_Only_YN ");
				SQL.AppendLine("  ) Values ");
				SQL.AppendLine("  (");
				SQL.AppendLine("   '" + SqlText(import[0].Queue_Name) + "'");
				SQL.AppendLine(" , " + "'" + SqlText(intSchemeCode) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Process_Condition_SP_Name) + "'");
				SQL.AppendLine(" , " + "'" + SqlText(import[0].Initial_Queue_Event) + "'");
				SQL.AppendLine(" , '" + SqlText(I_SuccessQId) + "'");
				SQL.AppendLine(" , '" + SqlText(I_FailQId) + "'");
				// qm_pendingYN is always written as 'Y', whatever the import holds.
				SQL.AppendLine(" , 'Y'");
				SQL.AppendLine(" , '" + SqlText(import[0].Auto_Process) + "'");
				SQL.AppendLine(" , '" + SqlText(import[0].Queue_Type) + "'");
				SQL.AppendLine(" , " + "'" + SqlText(intProdID) + "'");
				SQL.AppendLine(" , '" + SqlText(import[0].Success_Link_Label) + "'");
				SQL.AppendLine(" , '" + SqlText(import[0].Failure_Link_Label) + "'");
				// The workflow type is an int, so it is formatted directly and quoted as a text
				// literal without SqlText.
				SQL.AppendLine(" , '" + intWFTypeID.ToString() + "'");
				SQL.AppendLine("    ,'" + SqlText(import[0].Select_Multiple_Tokens) + "' ");
				SQL.AppendLine("    ,'" + SqlText(import[0].Accept_Document_Changes) + "' ");
				SQL.AppendLine("    ,'" + SqlText(import[0].Auto_Docgen) + "' ");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Process_Button_Title) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Back_Button_Title) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Screen_Caption) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Back_SP_Name) + "'");
				// QM_Back_Fail_Queue receives Success_Link_Label, the same value written to
				// QM_Success_Link_Label above.
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Success_Link_Label) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Process_Button_Enable) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Back_Button_Enable) + "'");
				SQL.AppendLine("    ," + "'" + SqlText(import[0].Read_Only_Access) + "'");
				SQL.AppendLine(" )");
				if (oConn.ExecuteSQL(Convert.ToString(SQL)))
				{
					SQL = new StringBuilder();
					// QM_Code is selected, but only QM_ID is read from the result.
					SQL.AppendLine("  SELECT QM_Id, QM_Code from  " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WNLC());
					SQL.AppendLine("  WHERE Qm_Product_Id='" + SqlText(intProdID) + "'");
					SQL.AppendLine("    AND Scheme_Alias_code='" + SqlText(intSchemeCode) + "'");
					SQL.AppendLine("    AND QM_Workflow_Type_ID='" + intWFTypeID.ToString() + "'");
					SQL.AppendLine("    AND QM_Name='" + SqlText(import[0].Queue_Name) + "'");
					resDtTable = oConn.GetDataTable(SQL.ToString());
					if (resDtTable.Rows.Count > 0)
					{
						// When several rows share the four lookup values, the QM_ID of the first
						// returned row is used.
						QID = resDtTable.Rows[0]["QM_ID"].ToString();
					}
					return QID;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// UPDATE for DB QUeueMaster
		/// </summary>
		/// <param name="import"></param>
		/// <param name="intWFTypeID"></param>
		/// <param name="I_SuccessQId"></param>
		/// <param name="I_FailQId"></param>
		/// <param name="I_QueueNm"></param>
		/// <param name="i_QID"></param>
		/// <returns></returns>
		internal bool DB_UpdateFromExcel_Queue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID,string i_BkClickQ,string Login, string I_Mode="")
		{
			// Updates one QueueMaster row chosen by workflow type, current name I_QueueNm and QID.
			// I_Mode is upper-cased first, so "update" in any case selects the narrower statement,
			// and a null I_Mode throws here. Any other value, including the empty default,
			// rewrites the full set of descriptive columns from import[0]. Both forms set
			// Scheme_Alias_Code and QM_Product_Id to NULL and stamp the update time and Login. On
			// success it commits; on failure it rolls back and returns false.
			try
			{
				SQL = new StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				I_Mode = I_Mode.ToUpper();
				if (I_Mode != "UPDATE")
				{
					// Full form: names, process query, flags, link labels, captions and the
					// back-click queue, but not the success or fail queue links.
					SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster  ").Append(DB_Com_Methods.WRLC());
					SQL.AppendLine(" SET ");
					SQL.AppendLine("    QM_Name ='" + SqlText(import[0].Queue_Name) + "'");
					SQL.AppendLine("    ,QM_ProcessQuery =" + "'" + SqlText(import[0].Process_Condition_SP_Name) + "'");
					SQL.AppendLine("    ,Qm_GL_Account_No ='" + SqlText(import[0].Initial_Queue_Event) + "' ");
					SQL.AppendLine("    ,qm_pendingYN ='Y'");
					SQL.AppendLine("    ,Qm_AutoProcessYN ='" + SqlText(import[0].Auto_Process) + "'");
					SQL.AppendLine("    ,QM_Queue_Status ='" + SqlText(import[0].Queue_Type) + "'");
					SQL.AppendLine("    ,QM_Success_Link_Label = '" + SqlText(import[0].Success_Link_Label) + "' ");
					SQL.AppendLine("    ,QM_Failure_Link_Label ='" + SqlText(import[0].Failure_Link_Label) + "'");
					SQL.AppendLine("    ,QM_Updated_At=Getdate()");
					SQL.AppendLine("    ,QM_Updated_By =" + "'" + Core_String.gFixSQLString(Login) + "'");
					SQL.AppendLine("    ,Scheme_Alias_Code=NULL");
					SQL.AppendLine("    ,QM_Product_Id=NULL");
					SQL.AppendLine("    ,QM_Next_Button_Caption =" + "'" + SqlText(import[0].Process_Button_Title) + "'");
					SQL.AppendLine("    ,QM_Back_Button_Caption =" + "'" + SqlText(import[0].Back_Button_Title) + "'");
					SQL.AppendLine("    ,QM_Screen_Caption =" + "'" + SqlText(import[0].Screen_Caption) + "'");
					SQL.AppendLine("    ,QM_Back_Query =" + "'" + SqlText(import[0].Back_SP_Name) + "'");
					SQL.AppendLine("    ,QM_Back_Fail_Queue =" + "'" + SqlText(import[0].Success_Link_Label) + "'");
					SQL.AppendLine("    ,QM_Process_Button_Enabled_YN =" + "'" + SqlText(import[0].Process_Button_Enable) + "'");
					SQL.AppendLine("    ,QM_Back_Button_Enabled_YN =" + "'" + SqlText(import[0].Back_Button_Enable) + "'");
					SQL.AppendLine("    ,QM_Read_Only_YN =" + "'" + SqlText(import[0].Read_Only_Access) + "'");
					SQL.AppendLine("    ,QM_Back_Success_Queue =" + "'" + SqlText(i_BkClickQ) + "'");
					SQL.AppendLine("    ,QM_Select_Multiple_Tokens='" + SqlText(import[0].Select_Multiple_Tokens) + "' ");
					SQL.AppendLine("    ,QM_Accept_Document_Changes='" + SqlText(import[0].Accept_Document_Changes) + "' ");
					SQL.AppendLine("    ,QM_Auto_Docgen_YN='" + SqlText(import[0].Auto_Docgen) + "' ");
					// WHERE 1=1 lets every real condition begin with And.
					SQL.AppendLine("  WHERE 1=1 ");
					SQL.AppendLine("    And QM_Workflow_Type_ID=" + "'" + intWFTypeID.ToString() + "' ");
					SQL.AppendLine("    And QM_Name='" + SqlText(I_QueueNm) + "' ");
					SQL.AppendLine("    And QM_ID='" + SqlText(i_QID) + "' ");
				}
				else
				{
					// Narrow form: only the success and fail queue links, captions, button flags,
					// read-only flag and back-click queue; the name and link labels are kept.
					SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster ").Append(DB_Com_Methods.WRLC());
					SQL.AppendLine(" SET ");
					SQL.AppendLine("     Qm_success_queue ='" + SqlText(I_SuccessQId) + "'");
					SQL.AppendLine("    ,qm_fail_queue ='" + SqlText(I_FailQId) + "'");
					SQL.AppendLine("    ,QM_Next_Button_Caption =" + "'" + SqlText(import[0].Process_Button_Title) + "'");
					SQL.AppendLine("    ,QM_Back_Button_Caption =" + "'" + SqlText(import[0].Back_Button_Title) + "'");
					SQL.AppendLine("    ,QM_Screen_Caption =" + "'" + SqlText(import[0].Screen_Caption) + "'");
					SQL.AppendLine("    ,QM_Back_Query =" + "'" + SqlText(import[0].Back_SP_Name) + "'");
					SQL.AppendLine("    ,QM_Process_Button_Enabled_YN =" + "'" + SqlText(import[0].Process_Button_Enable) + "'");
					SQL.AppendLine("    ,QM_Back_Button_Enabled_YN =" + "'" + SqlText(import[0].Back_Button_Enable) + "'");
					SQL.AppendLine("    ,QM_Read_Only_YN =" + "'" + SqlText(import[0].Read_Only_Access) + "'");
					SQL.AppendLine("    ,QM_Back_Success_Queue =" + "'" + SqlText(i_BkClickQ) + "'");
					SQL.AppendLine("    ,Scheme_Alias_Code=NULL");
					SQL.AppendLine("    ,QM_Product_Id=NULL");
					SQL.AppendLine("    ,QM_Updated_At=Getdate()");
					SQL.AppendLine("    ,QM_Updated_By =" + "'" + Core_String.gFixSQLString(Login) + "'");
					SQL.AppendLine("  WHERE 1=1");
					SQL.AppendLine("    And QM_Workflow_Type_ID=" + "'" + intWFTypeID.ToString() + "' ");
					SQL.AppendLine("    And QM_Name='" + SqlText(I_QueueNm) + "' ");
					SQL.AppendLine("    And QM_ID='" + SqlText(i_QID) + "' ");
				}
				if (oConn.ExecuteSQL(Convert.ToString(SQL)))
				{
					oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack, true);
					return true;
				}
				else
				{
					oConn.RollBackTransaction(true);
					return false;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}
		/// <summary>
		/// Fetch the User Group Details From the DB for Export to Excel
		/// </summary>
		/// <param name="Int_QueueID"></param>
		/// <returns></returns>
		internal DataTable GET_UserGroupDetailsForExport(string Int_QueueID)
		{
			// Lists enabled user-group links for the given queues, joined to user names, the queue
			// name and the workflow type code. The four tables are joined with commas and WHERE
			// equalities, so a link whose user, queue or workflow type row is missing is left out.
			// Scheme_Name and Product_Name are always NULL columns. An empty result is returned as
			// null rather than as an empty table.
			DataTable objDTTable = null;
			try
			{
				SQL = new StringBuilder();
				if (oConn == null)
				{
					oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				SQL.AppendLine(" Select QUG_ID ");
				SQL.AppendLine(",QUG_Group_ID");
				SQL.AppendLine(",QUG_Queue_ID");
				SQL.AppendLine(",USR.NAME AS NAME");
				// U_Id repeats QUG_Group_ID, which the join below matches to USERS.U_Id.
				SQL.AppendLine(",QUG_Group_ID AS U_Id");
				SQL.AppendLine(",QM.QM_Name");
				SQL.AppendLine(" ,NULL as Scheme_Name");
				SQL.AppendLine(" ,NULL as Product_Name");
				SQL.AppendLine(" ,WTM.WTM_Code");
				SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group QUG ").Append(DB_Com_Methods.WNLC());
				SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..USERS USR  ").Append(DB_Com_Methods.WNLC());
				SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM  ").Append(DB_Com_Methods.WNLC());
				SQL.AppendLine(" ,  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Type_Master WTM  ").Append(DB_Com_Methods.WNLC());
				// Only users whose U_Status is 'E' appear in the export.
				SQL.AppendLine(" WHERE U_Status = 'E'");
				SQL.AppendLine(" AND QUG.QUG_Group_ID = USR.U_Id");
				// Int_QueueID is handed to SqlInList as a list, so several queues can be exported
				// in one call, ordered by queue ID.
				SQL.AppendLine(" AND QUG_Queue_ID IN (" + SqlInList(Int_QueueID) + ")");
				SQL.AppendLine(" AND QUG_Queue_ID = QM_ID");
				SQL.AppendLine(" AND WTM.WTM_ID = QM.QM_Workflow_Type_ID");
				SQL.AppendLine(" ORDER BY QUG_Queue_ID");
				objDTTable = oConn.GetDataTable(SQL.ToString());
				if (objDTTable.Rows.Count > 0)
				{
					return objDTTable;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
			finally
			{
				oConn = null;
				SQL = null;
			}
		}
	}
}
