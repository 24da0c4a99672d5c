/*
 * Database lookups and updates for book setup and counterparty verification. Each method gets a
 * database accessor from the factory into the shared oConn field, builds its SQL in a
 * StringBuilder, and runs it with IN parameters. Any error is rethrown as a FaultException
 * carrying only the innermost exception's message. Three methods read rows to list locations or
 * detect duplicate book names and codes. DB_update_status takes a batch of counterparties: for
 * each one it writes an audit-trail row first, then updates the master record, and commits or
 * rolls back before moving to the next.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.DataContracts.PelroRio_BookSetUp;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    internal partial class DB_BookSetUp
    {

        /// <summary>
        /// Returns the distinct active locations (id, city name, city code) for one entity, sorted
        /// by id, then name, then code; an entity with no active locations gives an empty table.
        /// </summary>
        internal DataTable DB_Get_LocationName(string EntityId)
        {
            // oConn and SQL are shared class fields, so each call replaces whatever a previous
            // call left there; the finally block clears them again.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] param = new IDbDataParameter[1];

            SQL = new StringBuilder();

            try
            {
                SQL.AppendLine(" SELECT Distinct CM_ID,CM_City_Name,CM_City_Code From " + PELRORIO_DBN.Instance().CommonDBName + "..Location_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CM_Entity_Id= @EntityId AND CM_Active_YN='Y' ORDER BY CM_ID,CM_City_Name,CM_City_Code");
              
                param[0] = oConn.GetINParameter("@EntityId", EntityId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), param);
                
            }
            catch (Exception e)
            {
                // Only the base exception's message crosses the service boundary; the original
                // stack trace and type are dropped.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the BookDetails rows whose BookName equals the given name, so a caller can test
        /// Rows.Count to detect a duplicate name.
        /// </summary>
        internal DataTable DB_Check_Duplicate_Book(string BookName ,string EntityID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] param = new IDbDataParameter[2];

            SQL = new StringBuilder();

            try
            {
                SQL.AppendLine(" SELECT BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE BookName=@BookName  ");
                // An empty EntityID leaves out the entity filter, so the name is checked across
                // every entity rather than one.
                if (EntityID != "")
                {
                    SQL.AppendLine(" and Book_Entity_Id=@EntityID ");
                }
                
                param[0] = oConn.GetINParameter("@BookName", BookName, DbType.String);
                param[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), param);

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns true when a different book in the same entity already uses this code in
        /// BookMisc.Misc2. For example, with code "X1", name "Alpha" and entity "E1", a row for
        /// book "Beta" in E1 with Misc2 "X1" gives true. A row for "Alpha" itself is ignored by the
        /// &lt;&gt; test, so re-saving a book with its own code gives false.
        /// </summary>
        internal bool DB_Check_Duplicate_BookCode(string BookCode, string BookName,string EntityID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

            IDbDataParameter[] param = new IDbDataParameter[3];

            SQL = new StringBuilder();

            DataTable dtbl=new DataTable();

            try
            {
                // The inner join to BookDetails supplies Book_Entity_Id, because BookMisc is
                // filtered on entity only through that join.
                SQL.AppendLine(" SELECT BM.BookId,BM.BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM " + DB_Com_Methods.WNLC()+"Inner Join  "+PELRORIO_DBN.Instance().DCDDBName+"..BookDetails BD" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" on BM.BookId =BD.BookId WHERE BM.Misc2=@BookCode and BM.BookName <> @BookName and BD.Book_Entity_Id =@EntityID ");
                
                param[0] = oConn.GetINParameter("@BookCode", BookCode, DbType.String);
                param[1] = oConn.GetINParameter("@BookName", BookName, DbType.String);
                param[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                dtbl=oConn.GetDataTable(SQL.ToString(), param);
                if (dtbl.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false ;
                }


            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Applies a verification decision to each counterparty in order and returns whether the
        /// last processed record succeeded. An empty array runs no iterations and returns false.
        /// </summary>
        internal bool DB_update_status(CounterParty_Master[] objupdate)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            IDbDataParameter[] param;

            SQL = new StringBuilder();

            StringBuilder strSQL = new StringBuilder();
            long i = 0;

            bool blnflag = false;

            try
            {
                for (i = 0; i < objupdate.Length; i++)
                {
                    param = new IDbDataParameter[16];

                    // A rejection restores the status the counterparty held before its latest
                    // change, read back from the log, instead of writing "Rejected" directly.
                    if(objupdate[i].Verification_Status=="Rejected")
                    {
                        
                        // Update Countepary
                        string cmId = long.Parse(objupdate[i].CM_ID.ToString()).ToString();
                        strSQL.Clear();
                        // Reads the old-side ('O') log entry one sequence number below the highest
                        // for this counterparty. If the highest is 5, entry 4 is read. With no log
                        // rows, COALESCE gives 0 - 1 = -1, no entry matches, and the scalar comes
                        // back empty.
                        strSQL.AppendLine(" select CML_Verification_Status from " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master_Log " + DB_Com_Methods.WRLC() + " WHERE CML_SequenceNo = (SELECT ( COALESCE(MAX(CML_SequenceNo),0) - 1) AS 'Cnt' FROM ");
                        strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master_Log " + DB_Com_Methods.WRLC() + " WHERE CML_CM_ID = " + cmId + ") AND Old_New_Flag = 'O' AND  CML_CM_ID = " + cmId);
                        string status = "";
                        status = Convert.ToString(oConn.ExecuteScalar(strSQL.ToString(), ""));
                        // An empty result (no earlier log entry) and a previous status of "New" in
                        // any letter case both resolve to "Rejected". Any other earlier status,
                        // such as "Approved", is restored as it was.
                        if (status == "")
                        {
                            status = "Rejected";
                        }
                        else if (status.ToUpper() == "NEW")
                        {
                            status = "Rejected";
                        }
                        // Overwriting the object's status also changes what the audit-trail call
                        // below records for this counterparty.
                        objupdate[i].Verification_Status=status;

                        strSQL.Clear();
                        strSQL.AppendLine(" update " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine("set Verification_Status = @Verification_Status,Last_Updated_By = @Last_Updated_By,Last_updated_At = @Last_updated_At");
                        strSQL.AppendLine(" where CM_ID = @CM_ID ");
                        param[0] = oConn.GetINParameter("@Verification_Status", objupdate[i].Verification_Status, DbType.String);
                        param[1] = oConn.GetINParameter("@Last_Updated_By", objupdate[i].Last_Updated_By, DbType.String);
                        // A missing Last_updated_At falls back to the current date-time from
                        // Core_Date, so the update always carries a timestamp.
                        if(objupdate[i].Last_updated_At!=null)
                        {
                            param[2] = oConn.GetINParameter("@Last_Updated_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(objupdate[i].Last_updated_At.ToString()), DbType.String); 
                        }
                        else
                        {
                            param[2] = oConn.GetINParameter("@Last_Updated_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime().ToString(), DbType.String);
                        }
                        param[3] = oConn.GetINParameter("@CM_ID", objupdate[i].CM_ID.ToString(), DbType.String);
                    }
                    else if (objupdate[i].Verification_Status=="Approved")
                    {
                        strSQL.Clear();
                        strSQL.AppendLine(" update " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master " + DB_Com_Methods.WRLC());
                        strSQL.AppendLine("set Last_Updated_By = @Last_Updated_By");
                        strSQL.AppendLine(", Last_Updated_At = @Last_Updated_At");
                        strSQL.AppendLine(" ,CM_Name = @CM_Name, CM_Behaviour = @CM_Behaviour ");
                        // Each optional column is added to the SET list only if ColumnExists finds
                        // it on CounterParty_Master. The matching parameters are bound either way,
                        // so the statement runs on tables with or without those columns.
                        if (oConn.ColumnExists("CounterParty_Master", "CM_Position_Transfer_Mode"))
                        {
                            strSQL.AppendLine(",CM_Position_Transfer_Mode = @Verification_Status");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Verification_Status"))

                        {
                            strSQL.AppendLine(" ,Verification_Status = @Verification_Status");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "T24_Code"))
                        {
                            strSQL.AppendLine(",T24_Code = @T24_Code");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "L_Id"))
                        {
                            strSQL.AppendLine(",L_Id = @L_Id");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code"))
                        {
                            strSQL.AppendLine(",Bloomberg_Code = @Bloomberg_Code");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "Product_Type"))
                        {
                            strSQL.AppendLine(" ,Product_Type = @Product_Type");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "CM_Currency"))
                        {
                            strSQL.AppendLine(" ,CM_Currency = @CM_Currency");
                        }
                        if (oConn.ColumnExists("CounterParty_Master", "CM_Location"))
                        {
                            strSQL.AppendLine(",CM_Location = @CM_Location");
                        }
                        // Updated_At takes the database server's GetDate() rather than the
                        // supplied timestamp, while Updated_By reuses the Last_Updated_By
                        // parameter.
                        strSQL.AppendLine(" ,Misc1 = @Misc1 ,Updated_At = GetDate(),Updated_By= @Last_Updated_By ");
                        strSQL.AppendLine(" ,Misc5 = @Misc5, CM_Active_YN = @CM_Active_YN  ");
                        strSQL.AppendLine(" where CM_ID = @CM_ID ");

                        // Null optional fields become empty strings so the ToString calls when
                        // binding parameters do not throw. Last_Updated_By is also read again
                        // after this branch to name the user in the audit trail.
                        if (objupdate[i].T24_Code == null)
                        {
                            objupdate[i].T24_Code = "";
                        }
                        if (objupdate[i].L_Id == null)
                        {
                            objupdate[i].L_Id = "";
                        }
                        if (objupdate[i].Bloomberg_Code == null)
                        {
                            objupdate[i].Bloomberg_Code = "";
                        }
                        if (objupdate[i].CM_Location == null)
                        {
                            objupdate[i].CM_Location = "";
                        }
                        if (objupdate[i].CM_Currency == null)
                        {
                            objupdate[i].CM_Currency = "";
                        }
                        if (objupdate[i].Last_Updated_By == null)
                        {
                            objupdate[i].Last_Updated_By ="";
                        }

                        param[0] = oConn.GetINParameter("@Verification_Status", objupdate[i].Verification_Status, DbType.String);
                        param[1] = oConn.GetINParameter("@Last_Updated_By", objupdate[i].Last_Updated_By, DbType.String);
                        if (objupdate[i].Last_updated_At != null)
                        {
                            param[2] = oConn.GetINParameter("@Last_Updated_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(objupdate[i].Last_updated_At.ToString()), DbType.String); 
                        }
                        else
                        {
                            param[2] = oConn.GetINParameter("@Last_Updated_At", PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime().ToString(), DbType.String);
                        }
                        param[3] = oConn.GetINParameter("@CM_Name", objupdate[i].CM_Name.ToString(), DbType.String);
                        param[4] = oConn.GetINParameter("@CM_ID", objupdate[i].CM_ID.ToString(), DbType.String);
                        param[5] = oConn.GetINParameter("@CM_Behaviour", objupdate[i].CM_Behaviour.ToString(), DbType.String);
                        param[6] = oConn.GetINParameter("@Created_By", objupdate[i].Created_By, DbType.String);
                        param[7] = oConn.GetINParameter("@Misc1", objupdate[i].Misc1.ToString(), DbType.String);
                        param[8] = oConn.GetINParameter("@Misc5", objupdate[i].Misc5.ToString(), DbType.String);
                        param[9] = oConn.GetINParameter("@T24_Code", objupdate[i].T24_Code.ToString(), DbType.String);
                        param[10] = oConn.GetINParameter("@L_Id", objupdate[i].L_Id.ToString(), DbType.String);
                        param[11] = oConn.GetINParameter("@Bloomberg_Code", objupdate[i].Bloomberg_Code.ToString(), DbType.String);
                        param[12] = oConn.GetINParameter("@CM_Active_YN", objupdate[i].CM_Active_YN.ToString(), DbType.String);
                        param[13] = oConn.GetINParameter("@CM_Location", objupdate[i].CM_Location.ToString(), DbType.String);
                        param[14] = oConn.GetINParameter("@CM_Currency", objupdate[i].CM_Currency.ToString(), DbType.String);
                        param[15] = oConn.GetINParameter("@Product_Type", objupdate[i].Product_Type.ToString(), DbType.String);

                    }
                    // The user and timestamp are worked out again here, with the same current-time
                    // fallback, to pass to the audit-trail writer.
                    string Username = objupdate[i].Last_Updated_By.ToString();
                    string Datetime = "";
                    if(objupdate[i].Last_updated_At!=null)
                    {
                        Datetime = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDateTime(objupdate[i].Last_updated_At.ToString()); 
                    }
                    else
                    {
                        Datetime = PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime().ToString();
                    }
                    // The audit row is written before the master update. If it fails, the update
                    // for this record never runs and the loop stops.
                    if (DB_Insert_Update_CountepartyAuditTrail(objupdate[i], "U", Username, Datetime, null))
                    {
                        // Commit is called once per record. Records handled in earlier iterations
                        // were already committed before a later failure triggers the rollback and
                        // break.
                        if (oConn.ExecuteSQL(strSQL.ToString(), param))
                        {
                            oConn.CommitTransaction(OnErrorAction.Commit, true);
                            blnflag = true;

                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            blnflag = false;
                            break;
                        }

                        blnflag = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnflag = false;
                        break;
                    }
                }
                // The result reflects the record where the loop ended. A failure stops processing
                // at that record, so later records are never touched.
                return blnflag;
            }
            catch (Exception e)
            {
                // This method has no finally block, so oConn and SQL keep their values after it
                // returns.
                throw new FaultException(e.GetBaseException().Message);
            }
        }
    }
}
