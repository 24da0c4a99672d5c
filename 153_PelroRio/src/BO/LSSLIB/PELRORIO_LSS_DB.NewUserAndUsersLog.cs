/*
 * Writes audit-trail rows for user records into two log tables, NewUser_log and Users_log, through
 * two parallel methods that differ mainly in table and column names. Each method takes an
 * insert/update/delete code, the user values in a GroupData object, a database accessor passed by
 * reference, and an IP address. It first checks how AuditId is assigned and computes the next
 * per-user sequence number. It then builds one INSERT ... SELECT statement whose rows depend on
 * the code and runs it with named parameters. An 'I' writes one 'N' row copied from the live
 * table, a 'D' writes one 'O' row built from the passed values, and a 'U' writes both rows joined
 * by UNION.
 */
using System;
using System.Data;
using System.Transactions;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        
        #region USERS
        /// <summary>
        /// Records one audit event for a NewUser record in NewUser_log and returns the result
        /// ExecuteSQL reports. IUDType is trimmed and upper-cased first, so " u" acts as "U". If
        /// oDBAcc is null, an accessor for the common database is created here, and the caller's
        /// variable is set back to null in finally. Exceptions from any query are rethrown
        /// unchanged after the finally block runs.
        /// </summary>
        bool DBNewUserAuditTrail(String IUDType, GroupData oGrpData, ref IFINIQDBAccess oDBAcc, String IP)
        {
            // Holds a computed audit ID only when boolResult is false; otherwise it stays 0 and is
            // never bound.
            Int64 strAuditID = 0;
            string strNewSQL;
            // Despite its name, this holds the per-user sequence number as text, for example "4".
            string strGroupID = "";
            string strIPAddress = "";
            IDbDataParameter[] oSQLParameters=new IDbDataParameter[2];
            bool isExternal=false;
            // Shared parameter array filled from slot 0 upward by k. An update fills at most 22
            // slots, 6 for the 'N' row and 16 for the 'O' row, so the trailing slots stay null.
            IDbDataParameter[] colnewParam = new IDbDataParameter[31]; int k = 0;

            try
            {
                // A null accessor means the caller supplied none, and isExternal marks that this
                // method created it so that finally can drop it.
                if (oDBAcc == null)
                {
                    isExternal=true;
                    oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IUDType = IUDType.Trim().ToUpper();
                strIPAddress = IP;

                // Every later branch that adds AuditId to the column list, the select lists or the
                // parameters depends on this flag, so the three must stay in step.
                bool boolResult = oDBAcc.IsIdentitySet(Conversions.ToString(DBN.CommonDBName), "NewUser_log", "AuditId");

                if (!boolResult)
                {
                    // The next ID comes from the current maximum: a highest AuditId of 41 gives
                    // 42, and an empty table gives 1 through ISNULL.
                    strAuditID = Conversions.ToLong(oDBAcc.ExecuteScalar(" SELECT ISNULL(MAX(AuditId),0) + 1 FROM NewUser_log WITH(NOLOCK) ", "1"));
                }
                // An insert always starts the user's history at sequence 1 without querying the
                // log.
                if (IUDType.Trim().ToUpper() == "I")
                {
                    strGroupID = "1";
                }
                else if (IUDType.Trim().ToUpper() == "U" | IUDType.Trim().ToUpper() == "D")
                {
                    //check sequence no(how many changes are made to this specific user)
                    strNewSQL = "SELECT MAX(SequenceId) AS 'Cnt' FROM NewUser_log" + DB_Com_Methods.WNLC() + " ";
                    // The sequence counts audit events per user: it is MAX(SequenceId) over this
                    // user's log rows, plus one.
                    strNewSQL += " WHERE NU_Id = @GroupData ";
                    oSQLParameters[0] = oDBAcc.GetINParameter("@GroupData",Core_String.gFixSQLString(oGrpData.NU_ID),DbType.String);    
                    DataTable DataTableUser = oDBAcc.GetDataTable(strNewSQL,oSQLParameters);
                    if( DataTableUser !=null)
                    {
                        if (DataTableUser.Rows.Count > 0)
                        {
                            // MAX without GROUP BY returns one row holding NULL when the user has
                            // no log rows, and that case also becomes sequence 1.
                            if (!Information.IsDBNull(DataTableUser.Rows[0]["Cnt"]))
                            {
                                if (DataTableUser.Rows[0]["Cnt"].ToString() == "0")
                                {
                                    strGroupID = "1";
                                }
                                else
                                {
                                    // For example, a stored maximum of 3 yields "4", and both rows
                                    // written by an update share that sequence number.
                                    strGroupID = (Conversions.ToInteger(DataTableUser.Rows[0]["Cnt"]) + 1).ToString();
                                }
                            }
                            else
                            {
                                strGroupID = "1";
                            }
                        }
                    }
                    else
                    {
                        strGroupID = "1";
                    }
                }

                 // All three codes share this column list; only the SELECT parts appended below
                 // differ.
                 strNewSQL =" INSERT INTO NewUser_log \r\n";
                 strNewSQL +=" (NU_Id,NU_Status,[Name],[Group],Address,Mobile,Phone, Fax, Email, Role,  NU_Entity_Id \r\n";
                 if(!boolResult)
                 {
                     // AuditId is listed only when boolResult is false, and each SELECT below must
                     // then supply a value at the same position.
                     strNewSQL += " , AuditId \r\n";
                 }
                 strNewSQL += ", IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp\r\n";
                 strNewSQL += " ,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5 )\r\n";
                 

                 
                // The 'N' row copies the user's current row from NewUser. If no row matches
                // @NU_Id1, this part contributes nothing to the insert.
                if (IUDType.Trim().ToUpper() == "I" | IUDType.Trim().ToUpper() == "U")
                {
                    strNewSQL += "(SELECT  NU_Id,NU_Status,[Name],[Group],Address,Mobile,Phone,Fax,Email,Role,NU_Entity_Id\r\n";
                    if (!boolResult)
                    {
                        strNewSQL += " , @LngAuditId1\r\n";
                        // The 'N' row takes the first computed audit ID.
                        colnewParam[k] = oDBAcc.GetINParameter("@LngAuditId1", Conversions.ToString(strAuditID), DbType.String);
                        k++;
                    }
                    strNewSQL += " , @IUDType1  As IUDType\r\n";
                    strNewSQL += " ,'N' As Old_New_Flag ";
                    strNewSQL += ", @AuditActionBy1  As AuditActionBy,GETDATE()  As AuditActionAt,\r\n";
                    strNewSQL += "  @strSequenceId1 As SequenceId,  @ip_address1  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5";

                    strNewSQL =strNewSQL + " FROM NewUser  " + DB_Com_Methods.WNLC();
                    strNewSQL += " WHERE NU_Id= @NU_Id1 ) \r\n";

                    colnewParam[k] = oDBAcc.GetINParameter("@IUDType1", IUDType, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@AuditActionBy1", oGrpData.LoginID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@strSequenceId1", strGroupID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@ip_address1", strIPAddress, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@NU_Id1", Core_String.gFixSQLString(oGrpData.NU_ID), DbType.String);
                    k++;
                    
                }

                // The 'O' row is built entirely from the values in oGrpData rather than from a
                // table, so it records whatever the caller passes.
                if (IUDType.Trim().ToUpper() == "U" | IUDType.Trim().ToUpper() == "D")
                {
                    //.................. Updation and Deletion of Group Record
                    if (IUDType.Trim().ToUpper() == "U")
                    {
                         // UNION joins the 'N' and 'O' selects so that a single INSERT writes both
                         // rows.
                         strNewSQL += " UNION \r\n";
                        if (!boolResult)
                        {
                            // The 'O' row of an update gets the next ID, for example 42 for 'N'
                            // and 43 for 'O'. A delete has no 'N' row and keeps the first ID.
                            strAuditID = strAuditID + 1;
                        }
                    }
                    strNewSQL += " (SELECT @NU_ID AS NU_Id, @NU_Status AS NU_Status, @Name AS [Name],  @Group AS [Group], @Address as Address, \r\n";
                    strNewSQL += " @Mobile AS Mobile , @Phone AS Phone, @Fax AS Fax, @Email AS Email, @Role AS Role, @EntityID AS NU_Entity_Id\r\n";
                    if (!boolResult)
                    {
                        strNewSQL += " , @LngAuditId \r\n";
                    }
                    strNewSQL += " , @IUDType As IUDType\r\n";
                    strNewSQL += ",'O' As Old_New_Flag \r\n";
                    strNewSQL += ", @LoginID  As AuditActionBy,GETDATE()  As AuditActionAt,\r\n";
                    strNewSQL += " @SequenceId As SequenceId, @AuditIp  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5 )\r\n";

                    // These names differ from the '1'-suffixed names of the 'N' part, which lets
                    // both parts share one parameter array in the update case.
                    colnewParam[k] = oDBAcc.GetINParameter("@NU_ID", oGrpData.NU_ID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@NU_Status", oGrpData.NU_Status, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Name", Core_String.gFixSQLString(oGrpData.Name), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Group", Core_String.gFixSQLString(oGrpData.Group), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Address", Core_String.gFixSQLString(oGrpData.Address), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Mobile", Core_String.gFixSQLString(oGrpData.Mobile), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Phone", oGrpData.Phone, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Fax", oGrpData.Fax, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Email", oGrpData.Email, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Role", oGrpData.Role, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@EntityID", oGrpData.NU_Entity_Id, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@IUDType", IUDType, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@LoginID", oGrpData.LoginID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@SequenceId", strGroupID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@AuditIp", strIPAddress, DbType.String);
                    k++;
                    if (!boolResult)
                    {
                        // This is the last slot filled, so k is not advanced afterwards.
                        colnewParam[k] = oDBAcc.GetINParameter("@LngAuditId", Conversions.ToString(strAuditID), DbType.String);
                    }
                    
                }
                // The boolean from ExecuteSQL is returned as is, and a false result is not turned
                // into an exception.
                if (oDBAcc.ExecuteSQL(strNewSQL,colnewParam))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally 
            {
                // Setting the ref parameter to null reaches the caller's variable, so an accessor
                // created here is never handed back. An accessor the caller passed in is left
                // untouched.
                if (isExternal) { oDBAcc = null; }
                colnewParam = null;
                oSQLParameters=null;
            }
        }

        /// <summary>
        /// Applies the same audit logic as DBNewUserAuditTrail to the Users table and Users_log,
        /// using U_Id and Users_Entity_Id columns and assembling the SQL in StringBuilders. The
        /// value used for lookups and for the copied row is still oGrpData.NU_ID. The null accessor
        /// handling, exception rethrow and returned boolean behave as in the NewUser method.
        /// </summary>
        bool DBUserUserAuditTrail(String IUDType, GroupData oGrpData, ref IFINIQDBAccess oDBAcc, String IP)
        {
            Int64 strAuditID = 0;
            StringBuilder m_clsSB;
            string strSequenceId="";
            StringBuilder m_clsSQLGroupID;
            string strIPAddress = "";
            IDbDataParameter[] oSQLParameters=new IDbDataParameter[2];
            bool isExternal=false;
            IDbDataParameter[] colnewParam = new IDbDataParameter[31]; int k = 0;

            try
            {
                // m_clsSQLGroupID holds the sequence query, while m_clsSB is used first for the
                // audit ID query and then for the INSERT.
                m_clsSQLGroupID = new StringBuilder();
                m_clsSB = new StringBuilder();
                if (oDBAcc == null)
                {
                    isExternal=true;
                    oDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IUDType = IUDType.Trim().ToUpper();
                strIPAddress = IP;

                //Auditing Purpose ID i.e MI Code
                bool boolResult = oDBAcc.IsIdentitySet(Conversions.ToString(DBN.CommonDBName), "Users_log", "AuditId");
                if (!boolResult)
                {
                    m_clsSB.Append(" SELECT ISNULL(MAX(AuditId),0) + 1 FROM Users_log WITH(NOLOCK) ");
                    // The result follows the same rule as before: a highest Users_log AuditId of 9
                    // gives 10, and an empty table gives 1.
                    strAuditID = Conversions.ToLong(oDBAcc.ExecuteScalar(m_clsSB.ToString(), "1"));
                }
                // Clearing is required because m_clsSB may still hold the audit ID query, and the
                // INSERT text is appended to this same builder.
                m_clsSB.Clear();
                
                //check whether its insert or update
                if (IUDType.Trim().ToUpper() == "I")
                {
                    // Conversions.ToString(1) produces "1", the starting sequence for an insert.
                    strSequenceId = Conversions.ToString(1);
                }
                else if (Strings.UCase(Strings.Trim(IUDType)) == "U" | Strings.UCase(Strings.Trim(IUDType)) == "D")
                {
                    // Looks up this user's sequence in Users_log, keyed on U_Id. A NULL or zero
                    // maximum resets to 1, as in the NewUser method.
                    m_clsSQLGroupID.Append("SELECT MAX(SequenceId) AS 'Cnt' FROM Users_log" + DB_Com_Methods.WNLC() + " ");
                    m_clsSQLGroupID.Append(" WHERE U_Id = @GroupData ");
                    oSQLParameters[0] = oDBAcc.GetINParameter("@GroupData", Core_String.gFixSQLString(oGrpData.NU_ID), DbType.String);
                    DataTable DataTableUser = oDBAcc.GetDataTable(m_clsSQLGroupID.ToString(),oSQLParameters);
                    if( DataTableUser !=null)
                    {
                        if (DataTableUser.Rows.Count > 0)
                        {
                            if (!Information.IsDBNull(DataTableUser.Rows[0]["Cnt"]))
                            {
                                if (DataTableUser.Rows[0]["Cnt"].ToString() == "0")
                                {
                                    strSequenceId = "1";
                                }
                                else
                                {
                                    // For example, a maximum of 6 produces "7" for every row this
                                    // call writes.
                                    strSequenceId = (Conversions.ToInteger(DataTableUser.Rows[0]["Cnt"]) + 1).ToString();
                                }
                            }
                            else
                            {
                                strSequenceId = "1";
                            }
                        }
                    }
                    else
                    {
                        strSequenceId = "1";
                    }
                }

                //This part is used for audit trail.

                m_clsSB.Append("INSERT INTO Users_log (U_Id,U_Status,[Name],[Group],Address,Mobile,Phone, Fax, Email, Role,  Users_Entity_Id");

                // As with boolResult above, the column list, the select lists and the parameters
                // must all include or all omit AuditId together.
                if(!boolResult)
                {
                     m_clsSB.Append(" , AuditId ");
                }

                m_clsSB.Append(", IUDType, Old_New_Flag, AuditActionBy, AuditActionAt, SequenceId, AuditIp");
                m_clsSB.Append(" ,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5 )");
                
                // IUDType was already trimmed and upper-cased, so UCase here changes nothing
                // further.
                if (Strings.UCase(IUDType) == "I" | Strings.UCase(IUDType) == "U")
                {
                    m_clsSB.Append("(SELECT  U_Id,U_Status,[Name],[Group],Address,Mobile,Phone,Fax,Email,Role,Users_Entity_Id");
                    if (!boolResult)
                    {
                        m_clsSB.Append(" , @LngAuditId1 ");
                        colnewParam[k] = oDBAcc.GetINParameter("@LngAuditId1", Conversions.ToString(strAuditID), DbType.String);
                        k++;
                    }
                    m_clsSB.Append(" , @IUDType1  As IUDType");
                    m_clsSB.Append(" ,'N' As Old_New_Flag ");
                    m_clsSB.Append(", @AuditActionBy1  As AuditActionBy,getdate()  As AuditActionAt,");
                    m_clsSB.Append(" @strSequenceId1 As SequenceId,  @ip_address1  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5");
                    // The 'N' row is copied from Users, and if no row has this U_Id, this part
                    // inserts nothing.
                    m_clsSB.Append(" FROM Users " + DB_Com_Methods.WNLC() );
                    m_clsSB.Append(" WHERE U_Id= @NU_Id1) ");

                    colnewParam[k] = oDBAcc.GetINParameter("@IUDType1", IUDType, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@AuditActionBy1", oGrpData.LoginID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@strSequenceId1", strSequenceId, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@ip_address1", strIPAddress, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@NU_Id1", Core_String.gFixSQLString(oGrpData.NU_ID), DbType.String);
                    k++;                    

                }

                if (Strings.UCase(IUDType) == "U" | Strings.UCase(IUDType) == "D")
                {
                    if (Strings.UCase(IUDType) == "U")
                    {
                        // UNION places the 'O' row after the 'N' row in the same INSERT statement.
                        m_clsSB.Append(" UNION ");
                        if (!boolResult)
                        {
                            // For example, a computed ID of 10 leaves the 'N' row at 10 and gives
                            // the 'O' row 11.
                            strAuditID = strAuditID + 1L;
                        }
                    }
                    // The 'O' row takes every column value from oGrpData and maps NU_ID and
                    // NU_Status onto U_Id and U_Status.
                    m_clsSB.Append(" (SELECT @NU_ID AS U_Id, @NU_Status as U_Status, @Name AS [Name], @Group AS [Group], @Address AS Address, ");
                    m_clsSB.Append(" @Mobile AS Mobile , @Phone AS Phone, @Fax AS Fax, @Email AS Email, @Role AS Role, @EntityID AS Users_Entity_Id");
                    if (!boolResult)
                    {
                        m_clsSB.Append(" , @LngAuditId ");
                    }
                    m_clsSB.Append(" ,  @IUDType As IUDType");
                    m_clsSB.Append(",'O' As Old_New_Flag ");
                    m_clsSB.Append(",  @LoginID As AuditActionBy,getdate()  As AuditActionAt,");
                    m_clsSB.Append(" @SequenceId As SequenceId, @AuditIp  As AuditIp, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5 )");
                    
                    colnewParam[k] = oDBAcc.GetINParameter("@NU_ID", oGrpData.NU_ID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@NU_Status", oGrpData.NU_Status, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Name", Core_String.gFixSQLString(oGrpData.Name), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Group", Core_String.gFixSQLString(oGrpData.Group), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Address", Core_String.gFixSQLString(oGrpData.Address), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Mobile", Core_String.gFixSQLString(oGrpData.Mobile), DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Phone", oGrpData.Phone, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Fax", oGrpData.Fax, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Email", oGrpData.Email, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@Role", oGrpData.Role, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@EntityID", oGrpData.NU_Entity_Id, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@IUDType", IUDType, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@LoginID", oGrpData.LoginID, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@SequenceId", strSequenceId, DbType.String);
                    k++;
                    colnewParam[k] = oDBAcc.GetINParameter("@AuditIp", strIPAddress, DbType.String);
                    k++;
                    if (!boolResult)
                    {
                        // This is the last slot filled, so k is not advanced.
                        colnewParam[k] = oDBAcc.GetINParameter("@LngAuditId", Conversions.ToString(strAuditID), DbType.String);
                    }
 
                }

                // Returns the ExecuteSQL result unchanged.
                if (oDBAcc.ExecuteSQL(m_clsSB.ToString(),colnewParam))
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
            catch (Exception)
            {
                throw;
                
            }
            finally
            {
                // Only an accessor created inside this method is released from the caller's
                // reference. The local arrays are dropped whether the call succeeds or throws.
                if (isExternal) { oDBAcc = null; }
                colnewParam = null;
                oSQLParameters=null;
            }

        }
        #endregion
    }    
}
