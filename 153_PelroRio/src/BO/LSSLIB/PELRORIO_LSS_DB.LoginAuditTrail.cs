/*
 * Writes audit-trail rows for login records into log tables and copies a user's current two-step
 * OTP row into its log table. The two private audit methods share one path. Each opens its own
 * accessor and transaction only when the caller passes a null oDB, and works out an AuditId when
 * the log table has no identity column. Each then works out a SequenceId and builds a single
 * INSERT ... SELECT whose shape depends on IUDType: "I" copies the live row flagged 'N', "D"
 * inserts the supplied UserData values flagged 'O', and "U" unions both.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Text;

namespace PelroRio.BO.LSSLIB
{
	partial class PELRORIO_LSS_DB
	{
		/// <summary>
		/// Returns true when ExecuteSQL reports success and false otherwise, and rethrows any
		/// exception after rolling back. When oDB is passed in, the caller owns the transaction and
		/// this method neither begins, commits nor rolls back. When oDB is null, the method creates
		/// the accessor, runs its own transaction and sets the ref back to null on exit.
		/// </summary>
		private bool DBNewLoginAuditTrail(string IUDType, UserData oUserData, string LoginID, ref IFINIQDBAccess oDB, string IP)
		{
			bool blnSingleTransaction = false;
			long lngAuditId = 0;
			bool returnMethod = false;
			string strSQL = "";
			string strSequenceId = "";
			string strAQuery = "";
			string ips = "";
			bool bln_IdentitySet;
			// Only the first intArrIds slots are filled and the rest stay null. "U" without an
			// identity column uses the most: 6 parameters for the 'N' select plus 13 for the 'O'
			// select, 19 in all.
			IDbDataParameter[] arrIPara = new IDbDataParameter[51];
			try {
			
				if (oDB == null) {
					blnSingleTransaction = true;
					oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				
				
				ips = IP;
				
				// When AuditId is not an identity column, the next value is read as MAX + 1. For
				// example, a table whose highest AuditId is 41 yields 42, and an empty table
				// yields 1 through ISNULL.
				bln_IdentitySet = oDB.IsIdentitySet(Conversions.ToString(DBN.CommonDBName), "NewLogin_log", "AuditId");
				if (! bln_IdentitySet) {
					strAQuery = " SELECT ISNULL(MAX(AuditId),0) + 1 FROM NewLogin_log WITH(NOLOCK) ";
					lngAuditId = Conversions.ToLong(oDB.ExecuteScalar(strAQuery, "1"));
				}
				
				// A new record always starts at SequenceId 1. An IUDType other than I, U or D
				// leaves strSequenceId as an empty string.
				if (StringType.StrCmp(Strings.UCase(Strings.Trim(IUDType)), "I", false) == 0) {
					strSequenceId = "1";
				} else if ((StringType.StrCmp(Strings.UCase(Strings.Trim(IUDType)), "U", false) == 0) | (StringType.StrCmp(Strings.UCase(Strings.Trim(IUDType)), "D", false) == 0)) {
					DataTable tbl;
					IDbDataParameter[] arrPara = new IDbDataParameter[2];
					// SequenceId is one more than the highest already logged for this L_Id. For
					// example, a MAX of 3 gives "4", while a NULL MAX (no earlier rows) or "0"
					// gives "1".
					strAQuery = " SELECT MAX(SequenceId) AS 'Cnt' FROM NewLogin_log " + DB_Com_Methods.WNLC() + " ";
					
					strAQuery += " WHERE L_Id = @L_ID ";
					arrPara[0] = oDB.GetINParameter("@L_ID", Core_String.gFixSQLString(oUserData.L_Id), DbType.String);
					
					tbl = oDB.GetDataTable(strAQuery, arrPara);
					
					arrPara = null;
					if (tbl != null) {
						if (tbl.Rows.Count > 0) {
							if (! Information.IsDBNull(RuntimeHelpers.GetObjectValue(tbl.Rows[0]["Cnt"]))) {
								if (StringType.StrCmp(tbl.Rows[0]["Cnt"].ToString(), "0", false) == 0) {
									strSequenceId = "1";
								} else {
									// The checked addition throws an OverflowException if the
									// stored maximum is int.MaxValue.
									strSequenceId = checked(Conversions.ToInteger(tbl.Rows[0]["Cnt"]) + 1).ToString();
								}
							} else {
								strSequenceId = "1";
							}
						}
					} else {
						strSequenceId = "1";
					}
				}
				
				// The transaction starts only after the AuditId and SequenceId reads, so those
				// reads run outside it.
				if (blnSingleTransaction) {
					oDB.BeginTransaction(OnErrorAction.RollBack);
				}
				
				int intArrIds = 0;
				// The AuditId column is listed only when it is not an identity column. Each SELECT
				// below adds a matching value under the same condition, so the column and value
				// counts stay equal.
				strSQL = "INSERT INTO NewLogin_log(L_Id,U_Id,Password_1,Password_2,Host,External_ID,Primary_Email_Address,NL_Entity_Id\r\n";
				if (! bln_IdentitySet) {
					strSQL += " , AuditId \r\n";
				}
				strSQL += ", IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp\r\n";
				strSQL += " ,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,DeptName )\r\n";
				// For "I" and "U", the first SELECT copies the current NewLogin row for this L_Id
				// as the 'N' row, with audit fields supplied as parameters. If no NewLogin row
				// matches, this SELECT contributes no rows.
				if ((StringType.StrCmp(Strings.UCase(IUDType), "I", false) == 0) | (StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0)) {
					strSQL += "(SELECT  L_Id,U_Id,Password_1,Password_2,Host,External_ID,Primary_Email_Address,NL_Entity_Id\r\n";
					
					if (! bln_IdentitySet) {
						strSQL += " , @LgnAudit1 \r\n";
						arrIPara[intArrIds] = oDB.GetINParameter("@LgnAudit1", lngAuditId.ToString(), DbType.String);
						intArrIds = checked(intArrIds + 1);
					}
					strSQL += " , @IUDType  As IUDType\r\n";
					strSQL += " ,'N' As Old_New_Flag ";
					strSQL += ", @LoginID  As AuditActionBy, GETDATE()  As AuditActionAt,\r\n";
					// In this 'N' row, DeptName comes from the NewLogin column, while the 'O' row
					// below takes it from oUserData.DeptName.
					strSQL += "  @strSequenceId As SequenceId,  @ip_address  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5, DeptName";
					
					
					
					arrIPara[intArrIds] = oDB.GetINParameter("@IUDType", Strings.UCase(IUDType), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@LoginID", LoginID, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@strSequenceId", strSequenceId, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@ip_address", ips, DbType.String);
					intArrIds = checked(intArrIds + 1);
					strSQL += " FROM NewLogin ";
					strSQL = strSQL + DB_Com_Methods.WNLC() + " \r\n";
					
					strSQL += " WHERE L_Id= @L_ID ) \r\n";
					arrIPara[intArrIds] = oDB.GetINParameter("@L_ID", Core_String.gFixSQLString(oUserData.L_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
				}
				
				// For "U" and "D", a second SELECT builds the 'O' row purely from oUserData
				// parameters. For "U" it is joined by UNION and takes the next AuditId, so a
				// starting value of 42 gives 42 to 'N' and 43 to 'O'. The differing Old_New_Flag
				// keeps UNION from merging the two rows.
				if ((StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0) | (StringType.StrCmp(Strings.UCase(IUDType), "D", false) == 0)) {
					if (StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0) {
						strSQL += " UNION \r\n";
						
						if (! bln_IdentitySet) {
							lngAuditId = checked(lngAuditId + 1);
						}
					}
					
					// Parameter names in this half carry a "1" suffix, such as @L_ID1 and
					// @IUDType1, so they don't clash with the first SELECT's names when both
					// halves share one statement.
					strSQL += " (SELECT  @L_ID1, @U_Id , @Password_1, @Password_2, @Host, @External_ID,@Primary_Email_Address ,@NL_Entity_Id\r\n";
					
					arrIPara[intArrIds] = oDB.GetINParameter("@L_ID1", Core_String.gFixSQLString(oUserData.L_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@U_Id", Core_String.gFixSQLString(oUserData.U_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Password_1", Core_String.gFixSQLString(oUserData.Password_1), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Password_2", Core_String.gFixSQLString(oUserData.Password_2), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Host", Core_String.gFixSQLString(oUserData.Host), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@External_ID", Core_String.gFixSQLString(oUserData.External_ID), DbType.String);
					
					intArrIds = checked(intArrIds + 1);
					
					arrIPara[intArrIds] = oDB.GetINParameter("@Primary_Email_Address", Core_String.gFixSQLString(oUserData.Primary_Email_Address), DbType.String);
					intArrIds = checked(intArrIds + 1);
					
					
					arrIPara[intArrIds] = oDB.GetINParameter("@NL_Entity_Id", Core_String.gFixSQLString(oUserData.NL_Entity_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
					if (! bln_IdentitySet) {
						// Here the AuditId is spliced in as literal text rather than a parameter;
						// it is the digits of a long.
						strSQL = strSQL + " , " + Conversions.ToString(lngAuditId) + " \r\n";
					}
					
					

					strSQL += " , @IUDType1  As IUDType\r\n";
					strSQL += ",'O' As Old_New_Flag \r\n";
					strSQL += ", @LoginID1  As AuditActionBy, GETDATE()  As AuditActionAt,\r\n";
					strSQL += " @strSequenceId1 As SequenceId, @ip_address1  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5, @DeptName )\r\n";
					arrIPara[intArrIds] = oDB.GetINParameter("@IUDType1", Strings.UCase(IUDType), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@LoginID1", LoginID, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@strSequenceId1", strSequenceId, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@ip_address1", ips, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@DeptName", Core_String.gFixSQLString(oUserData.DeptName), DbType.String);
					intArrIds = checked(intArrIds + 1);
				}
				
				
				// A false result rolls back only a transaction this method began, and the same
				// false is returned to the caller.
				if (oDB.ExecuteSQL(strSQL, arrIPara) == true) {
					if (blnSingleTransaction) {
						oDB.CommitTransaction(OnErrorAction.RollBack, true);
					}
					returnMethod = true;
				} else {
					if (blnSingleTransaction) {
						oDB.RollBackTransaction(true);
					}
					returnMethod = false;
				}
				
			} catch (Exception ex) {
				// The exception is recorded for the Visual Basic runtime's error state. A
				// transaction this method began is rolled back, and the original exception is
				// rethrown unchanged.
				ProjectData.SetProjectError(ex);
				
				if (oDB != null) {
					if (blnSingleTransaction) {
						oDB.RollBackTransaction(true);
					}
				}
				
				throw;
				
			} finally {
				// When the accessor was created here, clearing the ref leaves the caller's
				// variable null again.
				arrIPara = null;
				if (blnSingleTransaction) {
					oDB = null;
				}
			}
			
			return returnMethod;
		}
		
		/// <summary>
		/// Same scheme as DBNewLoginAuditTrail, applied to Login and Login_log with extra status,
		/// Misc1 to Misc11 and access-flag columns. Unlike the first method, the identity check
		/// passes no database name, and the AuditId is a parameter in both halves.
		/// </summary>
		private bool DBLoginAuditTrail(string IUDType, UserData oUserData, string LoginID, ref IFINIQDBAccess oDB, string IP)
		{
			long lngAuditId = 0;
			bool blnSingleTransaction = false;
			bool returnMethod = false;
			StringBuilder strSQL = null;
			string strSequenceId = "";
			StringBuilder strAQuery = null;
			string ips = "";
			bool bln_IdentitySet;
			// Single-slot array used only for the SequenceId lookup.
			IDbDataParameter[] arrIPara1 = new IDbDataParameter[1];
			// Twenty-two slots exactly fit the largest case, "U" without an identity column: 6
			// parameters for the 'N' select plus 16 for the 'O' select.
			IDbDataParameter[] arrIPara = new IDbDataParameter[22];
			try {
				strSQL = new StringBuilder();
				strAQuery = new StringBuilder();
				
				if (oDB == null) {
					blnSingleTransaction = true;
					oDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				}
				
				
				ips = IP;
				
				bln_IdentitySet = oDB.IsIdentitySet("Login_log", "AuditId");
				if (! bln_IdentitySet) {
					// strSQL is reused for this scalar query and cleared before the INSERT is
					// built.
					strSQL.AppendLine(" SELECT ISNULL(MAX(AuditId),0) + 1 FROM Login_log WITH(NOLOCK) ");
					lngAuditId = Conversions.ToLong(oDB.ExecuteScalar(strSQL.ToString(), "1"));
				}
				
				if (StringType.StrCmp(Strings.UCase(Strings.Trim(IUDType)), "I", false) == 0) {
					strSequenceId = "1";
				} else if ((StringType.StrCmp(Strings.UCase(Strings.Trim(IUDType)), "U", false) == 0) | (StringType.StrCmp(Strings.UCase(Strings.Trim(IUDType)), "D", false) == 0)) {
					strAQuery.AppendLine("SELECT MAX(SequenceId) AS 'Cnt' FROM Login_log" + DB_Com_Methods.WNLC() + " ");
					
					strAQuery.AppendLine(" WHERE L_Id =@L_Id");
					arrIPara1[0] = oDB.GetINParameter("@L_Id", Core_String.gFixSQLString(oUserData.L_Id), DbType.String);
					
					DataTable tbl = oDB.GetDataTable(strAQuery.ToString(), arrIPara1);
					
					
					if (tbl != null) {
						if (tbl.Rows.Count > 0) {
							if (! Information.IsDBNull(RuntimeHelpers.GetObjectValue(tbl.Rows[0]["Cnt"]))) {
								if (StringType.StrCmp(tbl.Rows[0]["Cnt"].ToString(), "0", false) == 0) {
									strSequenceId = "1";
								} else {
									strSequenceId = checked(Conversions.ToInteger(tbl.Rows[0]["Cnt"]) + 1).ToString();
								}
							} else {
								strSequenceId = "1";
							}
						}
					} else {
						strSequenceId = "1";
					}
				}
				int intArrIds = 0;
				strSQL.Clear();
				if (blnSingleTransaction) {
					oDB.BeginTransaction(OnErrorAction.RollBack);
				}
				
				StringBuilder strMisc = new StringBuilder();
				strSQL.AppendLine("INSERT INTO Login_log(L_Id,U_Id,L_Status,Active,Password_1,Password_2,Host,External_ID,Login_Entity_Id");
				if (! bln_IdentitySet) {
					strSQL.AppendLine(" , AuditId ");
				}
				strSQL.AppendLine(", IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp");
				strSQL.AppendLine("  ,Misc1,Misc2,Misc3,Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11");
				strSQL.AppendLine(" ,Select_Access,Insert_Access,Update_Access,Delete_Access,Printer,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,DeptName,Primary_Email_Address )");
				if ((StringType.StrCmp(Strings.UCase(IUDType), "I", false) == 0) | (StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0)) {
					strSQL.AppendLine("(SELECT  L_Id,U_Id,L_Status,Active,Password_1,Password_2,Host,External_ID,Login_Entity_Id");
					if (! bln_IdentitySet) {
						strSQL.AppendLine(" , @LngAuditId ");
						arrIPara[intArrIds] = oDB.GetINParameter("@LngAuditId", lngAuditId.ToString(), DbType.String);
						intArrIds = checked(intArrIds + 1);
					}
					strSQL.AppendLine(" ,@IUDType As IUDType");
					arrIPara[intArrIds] = oDB.GetINParameter("@IUDType", Strings.UCase(IUDType), DbType.String);
					intArrIds = checked(intArrIds + 1);
					strSQL.AppendLine(" ,'N' As Old_New_Flag ");
					strSQL.AppendLine(",@LoginID As AuditActionBy,getdate()  As AuditActionAt,");
					// The 'N' row copies Misc1 to Misc11 and DeptName from Login and writes '0'
					// into every access flag. The 'O' row below writes '1' into them.
					strSQL.AppendLine(" @strSequenceId As SequenceId, @ip_address As AuditIp,  Misc1,Misc2,Misc3,Misc4,Misc5,Misc6,Misc7,Misc8,Misc9,Misc10,Misc11,'0' as  Select_Access ,'0' as Insert_Access,'0' as Update_Access,'0' as Delete_Access, '0' as Printer,  '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5,DeptName,Primary_Email_Address ");
					arrIPara[intArrIds] = oDB.GetINParameter("@LoginID", LoginID, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@strSequenceId", strSequenceId, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@ip_address", ips, DbType.String);
					intArrIds = checked(intArrIds + 1);
					strSQL.AppendLine(" FROM Login " + DB_Com_Methods.WNLC());
					
					strSQL.AppendLine(" WHERE L_Id=@L_Id) ");
					arrIPara[intArrIds] = oDB.GetINParameter("@L_Id", Core_String.gFixSQLString(oUserData.L_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
				}
				
				if ((StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0) | (StringType.StrCmp(Strings.UCase(IUDType), "D", false) == 0)) {
					if (StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0) {
						strSQL.AppendLine(" UNION ");
						
						if (! bln_IdentitySet) {
							lngAuditId = checked(lngAuditId + 1);
						}
					}
					
					// The 'O' row's Login_Entity_Id column receives oUserData.NL_Entity_Id.
					strSQL.AppendLine(" (SELECT @L_Id1,@U_Id1,@L_Status1,@Active1,@Password_1,@Password_2,@Host,@External_ID,@NL_Entity_Id");
					arrIPara[intArrIds] = oDB.GetINParameter("@L_Id1", Core_String.gFixSQLString(oUserData.L_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@U_Id1", Core_String.gFixSQLString(oUserData.U_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@L_Status1", Core_String.gFixSQLString(oUserData.L_Status), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Active1", Core_String.gFixSQLString(oUserData.Active), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Password_1", Core_String.gFixSQLString(oUserData.Password_1), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Password_2", Core_String.gFixSQLString(oUserData.Password_2), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Host", Core_String.gFixSQLString(oUserData.Host), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@External_ID ", Core_String.gFixSQLString(oUserData.External_ID), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@NL_Entity_Id", Core_String.gFixSQLString(oUserData.NL_Entity_Id), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@DeptName", Core_String.gFixSQLString(oUserData.DeptName), DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@Primary_Email_Address", Core_String.gFixSQLString(oUserData.Primary_Email_Address), DbType.String);
					intArrIds = checked(intArrIds + 1);
					
					// The AuditId value follows the nine login values, matching the column list,
					// where AuditId comes right after Login_Entity_Id.
					if (! bln_IdentitySet) {
						strSQL.AppendLine(" ,@LngAuditId1 ");
						arrIPara[intArrIds] = oDB.GetINParameter("@LngAuditId1", lngAuditId.ToString(), DbType.String);
						intArrIds = checked(intArrIds + 1);
					}
					strSQL.AppendLine(" ,@IUDType1 As IUDType");
					arrIPara[intArrIds] = oDB.GetINParameter("@IUDType1", Strings.UCase(IUDType), DbType.String);
					intArrIds = checked(intArrIds + 1);
					strSQL.AppendLine(",'O' As Old_New_Flag ");
					strSQL.AppendLine(",@LoginID1 As AuditActionBy,getdate()  As AuditActionAt,");
					strSQL.AppendLine("@strSequenceId1 As SequenceId,@ip_address1 As AuditIp,");
					// For "U", Misc1 to Misc11 in the 'O' row are read from the live Login row for
					// L_Id rather than from oUserData. For "D" they are NULL.
					if (StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0) {
						strMisc.AppendLine("  Misc1,  Misc2,  Misc3,  Misc4,  Misc5,  Misc6,  Misc7,  Misc8,  Misc9,  Misc10,  Misc11,");
					} else if (StringType.StrCmp(Strings.UCase(IUDType), "D", false) == 0) {
						strMisc.AppendLine("  NULL  Misc1, NULL Misc2, NULL Misc3, NULL Misc4, NULL Misc5, NULL Misc6, NULL Misc7, NULL Misc8, NULL Misc9, NULL Misc10, NULL Misc11,");
					}
					strSQL.AppendLine(strMisc.ToString());
					strSQL.AppendLine("'1' as  Select_Access ,'1' as Insert_Access,'1' as Update_Access,'1' as Delete_Access, '1' as Printer,  '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5 ,@DeptName,@Primary_Email_Address");
					// For "D" the SELECT has no FROM clause, so it yields exactly one row built
					// from parameters alone. For "U" it reads Login, so it yields nothing if no
					// Login row matches.
					if (StringType.StrCmp(Strings.UCase(IUDType), "U", false) == 0) {
						strSQL.AppendLine(" FROM Login " + DB_Com_Methods.WNLC());
						strSQL.AppendLine(" WHERE L_Id=@L_Id1)");
					} else if (StringType.StrCmp(Strings.UCase(IUDType), "D", false) == 0) {
						strSQL.AppendLine(" )");
					}
					arrIPara[intArrIds] = oDB.GetINParameter("@LoginID1", LoginID, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@strSequenceId1", strSequenceId, DbType.String);
					intArrIds = checked(intArrIds + 1);
					arrIPara[intArrIds] = oDB.GetINParameter("@ip_address1", ips, DbType.String);
					intArrIds = checked(intArrIds + 1);
				}
				
				
				
				if (oDB.ExecuteSQL(strSQL.ToString(), arrIPara) == true) {
					if (blnSingleTransaction) {
						oDB.CommitTransaction(OnErrorAction.RollBack, true);
					}
					returnMethod = true;
				} else {
					
					if (blnSingleTransaction) {
						oDB.RollBackTransaction(true);
					}
					returnMethod = false;
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				
				if (oDB != null) {
					if (blnSingleTransaction) {
						oDB.RollBackTransaction(true);
					}
				}
				
				throw;
				
			} finally {
				if (blnSingleTransaction) {
					oDB = null;
				}
			}
			
			return returnMethod;
		}
		
		/// <summary>
		/// Copies the LoginTwoStepAuthentication row for the given login into
		/// LoginTwoStepAuthentication_log. It returns Save_Message when the insert affects at least
		/// one row and DB_Unsuccessful when it affects none. When no row is found or ExecuteSQL
		/// returns false, it returns the enum's zero value. Exceptions are rethrown, and no
		/// explicit transaction is used.
		/// </summary>
		public Database_Transaction_Response DB_Get_TwoStepAuth_OTP_AuditTrail(string I_LoginId)
		{
			Database_Transaction_Response blnDB_Get_TwoStepAuth_OTP_AuditTrail = default(Database_Transaction_Response);
			StringBuilder strSQL = new StringBuilder();
			IFINIQDBAccess OProdDB;
			try {
				OProdDB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				DataTable tDT;
				// Only the first slot is used.
				IDbDataParameter[] IPara = new IDbDataParameter[2];
				IPara[0] = OProdDB.GetINParameter("@I_LoginId", I_LoginId, DbType.String);
				tDT = OProdDB.GetDataTable("SELECT L_ID,U_ID,Entity_ID,LoginTime,OneTimePassword,OTPGeneratedAt,IPAddress FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LoginTwoStepAuthentication " + DB_Com_Methods.WNLC() + "  WHERE L_ID = @I_LoginId", IPara);
				
				// Only the first returned row is copied if several share the L_ID.
				if (!(Information.IsNothing(tDT)) && tDT.Rows.Count > 0) {
					strSQL = new StringBuilder();
					// Seven of the eight slots are filled.
					IDbDataParameter[] ISQLPara = new IDbDataParameter[8];
					ISQLPara[0] = OProdDB.GetINParameter("@I_LoginId", tDT.Rows[0]["L_ID"].ToString(), DbType.String);
					// LoginTime and OTPGeneratedAt are read as text and reformatted through
					// Core_Date.PelroRioDateTime before they are stored as strings.
					ISQLPara[1] = OProdDB.GetINParameter("@Login_Time", Core_Date.PelroRioDateTime(tDT.Rows[0]["LoginTime"].ToString()), DbType.String);
					ISQLPara[2] = OProdDB.GetINParameter("@OneTimePassword", tDT.Rows[0]["OneTimePassword"].ToString(), DbType.String);
					ISQLPara[3] = OProdDB.GetINParameter("@OTPGeneratedAt", Core_Date.PelroRioDateTime(tDT.Rows[0]["OTPGeneratedAt"].ToString()), DbType.String);
					ISQLPara[4] = OProdDB.GetINParameter("@IPAddress", tDT.Rows[0]["IPAddress"].ToString(), DbType.String);
					ISQLPara[5] = OProdDB.GetINParameter("@U_ID", tDT.Rows[0]["U_ID"].ToString(), DbType.String);
					ISQLPara[6] = OProdDB.GetINParameter("@Entity_ID", tDT.Rows[0]["Entity_ID"].ToString(), DbType.String);
					
					strSQL = new StringBuilder();
					// Table names are qualified with CommonDBName and "..", so the statement names
					// that database explicitly rather than relying on the accessor's current one.
					strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..LoginTwoStepAuthentication_log " + DB_Com_Methods.WRLC() + "");
					strSQL.AppendLine("(L_ID,LoginTime,OneTimePassword,OTPGeneratedAt,IPAddress,U_ID,Entity_ID)");
					strSQL.AppendLine("VALUES");
					strSQL.AppendLine("(@I_LoginId,@Login_Time,@OneTimePassword,@OTPGeneratedAt,@IPAddress,@U_ID,@Entity_ID)");
					int intRowsAffected = 0;
					if (OProdDB.ExecuteSQL(strSQL.ToString(), ISQLPara, ref intRowsAffected) == true) {
						if (intRowsAffected > 0) {
							blnDB_Get_TwoStepAuth_OTP_AuditTrail = Database_Transaction_Response.Save_Message;
						} else {
							blnDB_Get_TwoStepAuth_OTP_AuditTrail = Database_Transaction_Response.DB_Unsuccessful;
						}
					}
					
					
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError(ex);
				
				throw;
				
			} finally {
				OProdDB = null;
				strSQL = null;
			}
			
			return blnDB_Get_TwoStepAuth_OTP_AuditTrail;
		}
	}
	
}
