/*
 * Keeps a book's row in the Entity_Member_Map table, which ties the book to an entity, and writes
 * audit rows to Entity_Member_Map_Log for each change. It also runs read-only queries for active
 * customers, dealers, books and logins, and looks up customers and dealers by book name.
 * DB_Update_Entity_Member_Map calls DB_Book_MemberMap_IU_AuditTrail before its own insert or
 * update and passes its connection along, so the audit rows and the mapping change share one
 * transaction. Every method stores its accessor in the shared oConn field, and the read methods
 * also use the shared SQL field. Each read method sets these at the start and clears them to null
 * in finally, and rethrows errors as a FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using System.ServiceModel;

using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    partial class DB_BookSetUp
    {
        #region Entity Member Map


        /// <summary>
        /// Update the Entity_Member Map Table whenever the record is Created..
        /// </summary>
        internal bool DB_Update_Entity_Member_Map(string BookId, string I_EntityId, IFINIQDBAccess I_dbConn, string ip_address, string UserID)
        {
            // bllOwnTran records whether this method opened the connection itself and therefore
            // must begin, commit and roll back the transaction; a caller-supplied connection is
            // left for the caller to commit.
            bool bllOwnTran = false;
            string strAuditType = null;
            bool bllTableID = false;
            long lngTblID = 0;
            lngTblID = 0;
            StringBuilder SQLUtil = new StringBuilder();
            BookId = BookId.Trim();
            try
            {
                if (I_dbConn != null)
                {
                    bllOwnTran = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    bllOwnTran = true;
                }

                if (bllOwnTran)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                BookId = BookId.Trim();

                // When Entity_MemberMap_Id is an identity column, the insert built below leaves
                // that column out and lets the database assign it; otherwise the id is inserted
                // explicitly.
                bllTableID = oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName, "Entity_Member_Map", "Entity_MemberMap_Id");

                lngTblID = DB_Com_Methods.GetNextValue(oConn, "Entity_Member_Map ", "Entity_Membermap_Id", PELRORIO_DBN.Instance().CommonDBName);





                IDbDataParameter[] MemberMapParams = new IDbDataParameter[2];
                // Finds an existing book mapping for this book under any entity. Any row found switches the
                // write from an insert to an update.
                SQLUtil.AppendLine("SELECT Entity_MemberMap_Id,Entity_Id,Member_Type FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map " + DB_Com_Methods.WNLC() + " WHERE Member_ID=@Member_ID AND Member_Type='B'");
                DataTable dtEntity_Member_Map = null;
                dtEntity_Member_Map = new DataTable("Entity_Member");
                dtEntity_Member_Map.Clear();


                // Only @Member_Id is referenced by the lookup query; the entity id plays no part
                // in deciding between insert and update.
                MemberMapParams[0] = oConn.GetINParameter("@Member_Id", BookId, DbType.String);
                MemberMapParams[1] = oConn.GetINParameter("@Entity_Id", I_EntityId, DbType.String);




                dtEntity_Member_Map = oConn.GetDataTable(SQLUtil.ToString(), MemberMapParams);



                SQLUtil = new StringBuilder();
                // An existing mapping means the book is being moved: every 'B' row for this book
                // gets the new entity, and the first row's id is kept for the audit trail. For
                // example, book BK01 mapped to entity 5 and saved with entity 7 takes this branch
                // and is audited as "U" against that row's id.
                if (dtEntity_Member_Map.Rows.Count > 0)
                {

                    SQLUtil.AppendLine(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map SET Entity_Id=@I_EntityId");
                    SQLUtil.AppendLine(" WHERE Member_Type='B' AND Member_Id=@I_BookId");

                    strAuditType = "U";
                    lngTblID = Convert.ToInt64(dtEntity_Member_Map.Rows[0]["Entity_MemberMap_Id"]);
                }
                else
                {
                    // No existing mapping, so a new row is inserted and audited as "I".
                    strAuditType = "I";

                    SQLUtil.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map(");
                    if (!bllTableID)
                    {
                        SQLUtil.AppendLine("ENtity_Membermap_Id,");
                    }
                    SQLUtil.AppendLine("Entity_Id,Member_Type,Member_Id) VALUES (");
                    if (!bllTableID)
                    {
                        SQLUtil.AppendLine("@LngEntity_Membermap_Id ,");
                    }
                    SQLUtil.AppendLine("@I_EntityId,'B',@I_BookId)");

                    // This id is written into the new row when the column is not an identity, and
                    // in every insert case it is the id recorded in the audit row.
                    lngTblID = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map", "Entity_Membermap_Id");
                }
                // All three parameters are bound on both paths; the update statement only
                // references @I_EntityId and @I_BookId.
                IDbDataParameter[] objParam = new IDbDataParameter[3];
                objParam[0] = oConn.GetINParameter("@LngEntity_Membermap_Id", lngTblID.ToString(), DbType.String);
                objParam[1] = oConn.GetINParameter("@I_EntityId", I_EntityId, DbType.String);
                objParam[2] = oConn.GetINParameter("@I_BookId", BookId, DbType.String);

                // The audit runs before the mapping change because, on an update, it reads the
                // current row to log its old values; running it afterwards would log the new
                // entity as the old one. If the audit returns false, the mapping change is not
                // attempted.
                if (DB_Book_MemberMap_IU_AuditTrail(strAuditType, Convert.ToString(lngTblID), BookId, I_EntityId, UserID, ip_address, oConn))
                {
                    if (oConn.ExecuteSQL(SQLUtil.ToString(), objParam))
                    {
                        if (bllOwnTran)
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        return true;
                    }
                    else
                    {
                        if (bllOwnTran)
                        {
                            oConn.RollBackTransaction(true);
                        }
                        return false;
                    }
                }
                else
                {
                    if (bllOwnTran)
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return false;

                }

            }
            catch (Exception oExp)
            {
                // Only a transaction this method began is rolled back here; with a caller's
                // connection the caller decides.
                if (bllOwnTran)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(oExp.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Update AuditTrail when the Update Entity_Member Map Table whenever the record is Created..
        /// </summary>
        internal bool DB_Book_MemberMap_IU_AuditTrail(string strIUDType, string I_Entity_MemberMap_Id, string I_BookId, string I_EntityId, string strUserNAme, string ip_address, IFINIQDBAccess I_dbConn)
        {
            // Writes one log row for an insert. For an update, it writes a row with the old values
            // and a row with the new values. Both rows carry the same Sequence_Id, one higher than
            // the last sequence for that map id. Returns false instead of throwing, so the caller
            // can roll back.
            string strSequenceId = "";
            StringBuilder SQLUtil = new StringBuilder();
            bool bllOwnTran = false;
            DataTable dtEntity_Member_Map = new DataTable("Entity_Member_Map");
            IDbDataParameter[] objParam = new IDbDataParameter[1];
            StringBuilder objStr = new StringBuilder();
            StringBuilder objStrSel = new StringBuilder();
            StringBuilder objStrIns = new StringBuilder();
            string strOldNewflag = string.Empty;

            try
            {
                if (I_dbConn != null)
                {
                    bllOwnTran = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    bllOwnTran = true;
                }
                // A separate accessor is used only to check that the log table exists. The check
                // runs before any transaction is begun, so the early return leaves nothing open,
                // and a missing log table lets the mapping change go ahead unaudited.
                IFINIQDBAccess oConn1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (!oConn1.IsTableExists("Entity_Member_Map_Log"))
                {
                    return true;
                }

                if (bllOwnTran)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // "I" is compared exactly, while "U" and "D" are compared after trimming. Any
                // other type leaves the sequence id empty.
                if (strIUDType == "I")
                {
                    strSequenceId = Convert.ToString(1);
                }

                else if (strIUDType.Trim() == "U" | strIUDType.Trim() == "D")
                {
                    // The next sequence is the highest existing Sequence_Id for this map id plus
                    // one. For example, if the log already has sequences 1 and 2, the new rows get
                    // 3.
                    SQLUtil.AppendLine(" SELECT MAX(Sequence_Id) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map_Log " + DB_Com_Methods.WNLC() + " ");
                    SQLUtil.AppendLine(" WHERE Entity_MemberMap_Id = @Entity_MemberMap_Id");

                    objParam[0] = oConn.GetINParameter("@Entity_MemberMap_Id", Core_String.gFixSQLString(I_Entity_MemberMap_Id).ToString(), DbType.String);
                    dtEntity_Member_Map = oConn.GetDataTable(SQLUtil.ToString(), objParam);

                    if (dtEntity_Member_Map != null && dtEntity_Member_Map.Rows.Count != 0)
                    {
                        // MAX over no rows returns one row holding NULL, which reads back as
                        // DBNull and converts to "", so a map id with no log history starts at 1.
                        if (dtEntity_Member_Map.Rows[0]["Cnt"] == null || dtEntity_Member_Map.Rows[0]["Cnt"].ToString() == "0" || dtEntity_Member_Map.Rows[0]["Cnt"].ToString() == "")
                        {
                            strSequenceId = "1";
                        }
                        else
                        {
                            strSequenceId = Convert.ToString(Convert.ToInt64(dtEntity_Member_Map.Rows[0]["Cnt"]) + 1);
                        }
                    }
                }

                // The column list and the VALUES clause are built once and concatenated for each
                // insert, so the old-value row and the new-value row use identical SQL.
                objStrIns.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_member_map_Log " + DB_Com_Methods.WRLC() + " (");
                objStrIns.AppendLine("Audit_Id,Entity_MemberMap_Id,EMM_Entity_Id,Member_Id,Member_Type,Misc1,Misc2,");
                objStrIns.AppendLine("Misc3,Misc4,Misc5,IUDType,Audit_Action_By,Audit_Action_At,");
                objStrIns.AppendLine("Audit_Misc1,Audit_Misc2,Audit_Misc3,Audit_Misc4,Audit_Misc5,Audit_Ip,Old_New_Flag,Sequence_Id");
                objStrIns.AppendLine(")");

                objStrSel.AppendLine(" VALUES (");
                // The Misc and Audit_Misc columns are always written as empty strings.
                objStrSel.AppendLine("@Audit_Id,@Entity_MemberMap_Id,@EMM_Entity_Id,@Member_Id,@Member_Type,'','','','','',@IUDType,@Audit_Action_By,@Audit_Action_At");
                objStrSel.AppendLine(",'','','','','',@Audit_Ip,@Old_New_Flag,@Sequence_Id)");

                // Old_New_Flag marks a row as new ("N") or old ("O"). It stays empty for "D",
                // because only "I" and "U" set it.
                if (strIUDType == "I")
                {
                    strOldNewflag = "N";

                }
                else if (strIUDType == "U")
                {
                    // This reads the mapping as it stands before the caller's update, because the
                    // caller writes the audit first.
                    objStr = new StringBuilder();
                    dtEntity_Member_Map = new DataTable("Entity_Member_Map");

                    objStr.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_member_map " + DB_Com_Methods.WNLC());
                    objStr.AppendLine(" WHERE Entity_MemberMap_Id= @Entity_MemberMap_Id ");

                    objParam = new IDbDataParameter[1];
                    objParam[0] = oConn.GetINParameter("@Entity_MemberMap_Id", I_Entity_MemberMap_Id, DbType.String);
                    dtEntity_Member_Map = oConn.GetDataTable(objStr.ToString(), objParam);
                    // If the mapping row is not found, no old-value row is written and the flag
                    // stays empty for the final row.
                    if (dtEntity_Member_Map.Rows.Count != 0)
                    {
                        strOldNewflag = "O";
                        objParam = new IDbDataParameter[11];

                        // A fresh Audit_Id is fetched for each log row rather than reused between
                        // the old-value and new-value rows.
                        objParam[0] = oConn.GetINParameter("@Audit_Id", DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Entity_member_map_Log", "Audit_Id").ToString(), DbType.String);
                        objParam[1] = oConn.GetINParameter("@Entity_MemberMap_Id", I_Entity_MemberMap_Id, DbType.String);
                        objParam[2] = oConn.GetINParameter("@EMM_Entity_Id", dtEntity_Member_Map.Rows[0]["Entity_Id"].ToString(), DbType.String);
                        objParam[3] = oConn.GetINParameter("@Member_Id", dtEntity_Member_Map.Rows[0]["Member_Id"].ToString(), DbType.String);
                        objParam[4] = oConn.GetINParameter("@Member_Type", dtEntity_Member_Map.Rows[0]["Member_Type"].ToString(), DbType.String);
                        objParam[5] = oConn.GetINParameter("@IUDType", strIUDType, DbType.String);
                        objParam[6] = oConn.GetINParameter("@Audit_Action_By", strUserNAme, DbType.String);
                        objParam[7] = oConn.GetINParameter("@Audit_Action_At", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                        objParam[8] = oConn.GetINParameter("@Audit_Ip", ip_address, DbType.String);
                        objParam[9] = oConn.GetINParameter("@Old_New_Flag", strOldNewflag, DbType.String);
                        objParam[10] = oConn.GetINParameter("@Sequence_Id", strSequenceId, DbType.String);
                        objStr = new StringBuilder();
                        objStr.AppendLine(objStrIns.ToString() + objStrSel.ToString());
                        // The result of the old-value insert is not checked; only the final insert
                        // decides the return value.
                        oConn.ExecuteSQL(objStr.ToString(), objParam);
                        // After the old row is logged, the row written below holds the new values.
                        // For example, moving map 12 from entity 5 to entity 7 with previous
                        // maximum sequence 2 writes an "O" row for entity 5 and an "N" row for
                        // entity 7, both with sequence 3.
                        strOldNewflag = "N";
                    }
                }

                objParam = new IDbDataParameter[11];

                objParam[0] = oConn.GetINParameter("@Audit_Id", DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Entity_member_map_Log", "Audit_Id").ToString(), DbType.String);
                objParam[1] = oConn.GetINParameter("@Entity_MemberMap_Id", I_Entity_MemberMap_Id, DbType.String);
                // The new-value row is built from the arguments, not re-read from the table, with
                // Member_Type fixed to 'B'.
                objParam[2] = oConn.GetINParameter("@EMM_Entity_Id", I_EntityId, DbType.String);
                objParam[3] = oConn.GetINParameter("@Member_Id", I_BookId, DbType.String);
                objParam[4] = oConn.GetINParameter("@Member_Type", "B", DbType.String);
                objParam[5] = oConn.GetINParameter("@IUDType", strIUDType, DbType.String);
                objParam[6] = oConn.GetINParameter("@Audit_Action_By", strUserNAme, DbType.String);
                objParam[7] = oConn.GetINParameter("@Audit_Action_At", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                objParam[8] = oConn.GetINParameter("@Audit_Ip", ip_address, DbType.String);
                objParam[9] = oConn.GetINParameter("@Old_New_Flag", strOldNewflag, DbType.String);
                objParam[10] = oConn.GetINParameter("@Sequence_Id", strSequenceId, DbType.String);
                objStr = new StringBuilder();
                objStr.AppendLine(objStrIns.ToString() + objStrSel.ToString());
                if (oConn.ExecuteSQL(objStr.ToString(), objParam))
                {
                    if (bllOwnTran)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    }
                    return true;
                }
                else
                {
                    if (bllOwnTran)
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return false;
                }
            }
            catch (Exception)
            {
                if (bllOwnTran)
                {
                    oConn.RollBackTransaction(true);
                }
                return false;
            }
            finally
            {
                objStr = null;
                SQLUtil = null;
                objStrIns = null;
                objStrSel = null;
            }

        }

        #endregion

        #region  ********************************/Book/Customer Activation********************************/
        /// <summary>
        /// Handles the Select list data query for o Client Activation Table
        /// </summary>
        internal DataTable DB_GetAllActiveCustomers(long EntityID=0)
        {
            // An EntityID of 0 means no entity filter. The parameter is bound in both cases even
            // though only the filtered query references it. Only rows whose activation flag is '0'
            // are returned, sorted by name.
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[1];
            try
            {
                // Customers are read from the customer database, while dealers and books below are
                // read from the DCD database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                objSelParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                if (EntityID != 0)
                {
                    SQL.AppendLine("Select CustomerId,CustomerName From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails Where CustomerActivationFlag = '0' AND Customer_Entity_Id = @EntityID Order By CustomerName");
                }
                else
                {
                    SQL.AppendLine("Select CustomerId,CustomerName From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails Where CustomerActivationFlag = '0' Order By CustomerName");
                }

                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// to get All Actvie Dealers
        /// </summary>
        internal DataTable DB_GetAllActiveDealers(long EntityId = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[1];
            try
            {
                // Follows the same pattern as the customer query, against DealerDetails and
                // Dealer_Entity_Id.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                objSelParam[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                if (EntityId != 0)
                {
                    SQL.AppendLine("Select DealerId, DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC() + " Where DealerActivationFlag = '0' AND Dealer_Entity_Id = @EntityId Order By DealerName");
                }
                else
                {
                    SQL.AppendLine("Select DealerId, DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC() + " Where DealerActivationFlag = '0' Order By DealerName");

                }
                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns BookId and BookName for books whose activation flag is '0'. An EntityID other
        /// than 0 restricts the result to that entity's books, and rows are ordered by BookName.
        /// </summary>
        internal DataTable DB_GetAllActiveBooks(long EntityID = 0)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                objSelParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                if (EntityID != 0)
                {
                    SQL.AppendLine("Select BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC() + " Where BookActivationFlag = '0' AND Book_Entity_Id = @EntityID " + " Order By BookName");
                }
                else
                {
                    SQL.AppendLine("Select BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC() + " Where BookActivationFlag = '0' Order By BookName");
                }
                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns active books that have at least one row in Login_Book_Map, joined across the DCD
        /// and definition databases. The entity, book and login filters are each added only when
        /// supplied. Without a LoginID filter, a book mapped to several logins appears once per
        /// mapping.
        /// </summary>
        internal DataTable DB_GetAllActiveBooks_Mapped(string LoginID = "", string BookID = "", long EntityID = 0L)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                objSelParam[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                objSelParam[1] = oConn.GetINParameter("@BookID", BookID, DbType.String);
                objSelParam[2] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                if (EntityID != 0)
                {
                    SQL.AppendLine("Select BD.BookId,BD.BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC() + " ," + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC() + " Where BookActivationFlag = '0' AND Book_Entity_Id = @EntityID AND BD.BookID = LBM.LBM_BookID ");
                    // An empty BookID or LoginID adds no condition, so the bound parameter is
                    // simply not referenced.
                    if (!string.IsNullOrEmpty(BookID))
                        SQL.AppendLine(" AND LBM_BookID = @BookID ");
                    if (!string.IsNullOrEmpty(LoginID))
                        SQL.AppendLine(" AND LBM_LoginID = @LoginID ");
                    SQL.AppendLine(" Order By BookName");
                }
                else
                {
                    SQL.AppendLine("Select BD.BookId,BD.BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC() + " ," + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC() + " Where BookActivationFlag = '0' AND BD.BookID = LBM.LBM_BookID ");
                    if (!string.IsNullOrEmpty(BookID))
                        SQL.AppendLine(" AND LBM_BookID = @BookID ");
                    if (!string.IsNullOrEmpty(LoginID))
                        SQL.AppendLine(" AND LBM_LoginID = @LoginID ");
                    SQL.AppendLine(" Order By BookName");
                }
                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns active books that are not mapped to the given login. An entity filter applies
        /// when EntityId is not 0. With an empty LoginID, the subquery compares LBM_LoginID against
        /// an empty string.
        /// </summary>
        internal DataTable DB_GetAllActiveBooks_UnMapped(string LoginID = "", string BookID = "", long EntityId = 0L)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                objSelParam[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                objSelParam[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                if (EntityId != 0)
                {
                    // NOT IN removes every book mapped to the login in any entity, so the entity
                    // filter applies only to the books themselves.
                    SQL.AppendLine("Select BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC() + " Where BookActivationFlag = '0' AND Book_Entity_Id = @EntityId AND BookID NOT IN (Select LBM_BookId From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC() + " Where LBM_LoginID = @LoginID )");
                    SQL.AppendLine(" Order By BookName");
                }
                else
                {
                    SQL.AppendLine("Select BookId,BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails " + DB_Com_Methods.WNLC() + " Where BookActivationFlag = '0' AND BookID NOT IN (Select LBM_BookId From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC() + " Where LBM_LoginID = @LoginID )");
                    SQL.AppendLine(" Order By BookName");
                }
                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Modifeid For PickUp Login's under same Entity as selected in DropDown...
        /// </summary>
        internal DataTable DB_GetAllActiveLogins_Mapped(string BookID, long EntityId = 0L)
        {
            // Lists the logins mapped in Login_Book_Map, optionally limited to one entity and to
            // one book, ordered by login id.
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                objSelParam[0] = oConn.GetINParameter("@BookID", BookID, DbType.String);
                objSelParam[1] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                if (EntityId != 0)
                {
                    // This branch writes with(nolock) directly, while the others get their table
                    // hint from DB_Com_Methods.WNLC().
                    SQL.AppendLine("Select LBM_LoginID as L_ID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM with(nolock) Where LBM_Entity_Id = @EntityId ");
                    if (!string.IsNullOrEmpty(BookID))
                        SQL.AppendLine(" AND LBM_BookID = @BookID ");
                    SQL.AppendLine(" Order By LBM_LoginID");
                }
                else
                {
                    // With no entity filter there is no WHERE clause yet, so the optional book
                    // filter below opens one with WHERE instead of AND.
                    SQL.AppendLine("Select LBM_LoginID as L_ID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM " + DB_Com_Methods.WNLC());
                    if (!string.IsNullOrEmpty(BookID))
                        SQL.AppendLine(" Where  LBM_BookID = @BookID ");
                    SQL.AppendLine(" Order By LBM_LoginID");
                }

                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns logins that are active, whose user role is APPLICATION in any letter case, and
        /// that are not yet mapped to the given book. For example, if active logins L1 and L2 exist
        /// and only L1 is mapped to the book, only L2 is returned.
        /// </summary>
        internal DataTable DB_GetAllActiveLogins_UnMapped(string BookID, long EntityId = 0L)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objSelParam[0] = oConn.GetINParameter("@BookID", BookID, DbType.String);
                objSelParam[1] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                if (EntityId != 0)
                {
                    // Login and Users are joined on U_Id in the WHERE clause, so a login without a
                    // matching user row is never returned.
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U with(nolock)");
                    SQL.AppendLine(" WHERE Active = 1");
                    SQL.AppendLine(" AND U.U_Id=L.U_Id AND Login_Entity_Id = @EntityId ");
                    // With an entity, both the login's own entity and the mapping's entity must
                    // match @EntityId, so a mapping recorded under another entity does not exclude
                    // the login.
                    SQL.AppendLine(" AND Upper(U.ROLE)='APPLICATION' AND L_ID NOT IN( Select LBM_LoginID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM with(nolock)");
                    SQL.AppendLine(" Where LBM_Entity_Id = @EntityId ");
                    SQL.AppendLine(" AND LBM_BookID = @BookID )");
                    SQL.AppendLine(" Order By L_Id");
                }
                else
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U with(nolock)");
                    SQL.AppendLine(" WHERE Active = 1 AND U.U_Id=L.U_Id");
                    SQL.AppendLine(" AND Upper(U.ROLE)='APPLICATION' AND L_ID NOT IN( Select LBM_LoginID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM with(nolock)");
                    SQL.AppendLine(" WHERE LBM_BookID = @BookID )");
                    SQL.AppendLine(" Order By L_Id");
                }


                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Same query as DB_GetAllActiveLogins_UnMapped, with an optional extra condition on
        /// U.U_ID.
        /// </summary>
        internal DataTable DB_GetAllActiveUserGroupSpecificLogins_UnMapped(string BookID, long EntityId = 0L, string UserGroup = "")
        {
            SQL = new StringBuilder();
            IDbDataParameter[] objSelParam = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objSelParam[0] = oConn.GetINParameter("@BookID", BookID, DbType.String);
                objSelParam[1] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                // A null UserGroup throws here inside the try, so it reaches the caller as a
                // FaultException; the default empty string adds no filter.
                objSelParam[2] = oConn.GetINParameter("@UserGroup", UserGroup.ToString(), DbType.String);
                if (EntityId != 0)
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U with(nolock)");
                    SQL.AppendLine(" WHERE Active = 1");
                    SQL.AppendLine(" AND U.U_Id=L.U_Id AND Login_Entity_Id = @EntityId ");
                    SQL.AppendLine(" AND Upper(U.ROLE)='APPLICATION' AND L_ID NOT IN( Select LBM_LoginID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM with(nolock)");
                    SQL.AppendLine(" Where LBM_Entity_Id = @EntityId ");
                    SQL.AppendLine(" AND LBM_BookID = @BookID )");
                    if (!string.IsNullOrEmpty(UserGroup))
                    {
                        // The condition is appended after the NOT IN subquery closes, so it limits
                        // the outer login list rather than the mappings.
                        SQL.AppendLine("AND U.U_ID= @UserGroup");
                    }
                    SQL.AppendLine(" Order By L_Id");
                }
                else
                {
                    SQL.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U with(nolock)");
                    SQL.AppendLine(" WHERE Active = 1 AND U.U_Id=L.U_Id");
                    SQL.AppendLine(" AND Upper(U.ROLE)='APPLICATION' AND L_ID NOT IN( Select LBM_LoginID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map LBM with(nolock)");
                    SQL.AppendLine(" WHERE LBM_BookID = @BookID  )");
                    if (!string.IsNullOrEmpty(UserGroup))
                    {
                        SQL.AppendLine("AND U.U_ID= @UserGroup ");
                    }
                    SQL.AppendLine(" Order By L_Id");
                }


                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        #endregion

        #region Town wise Loans Activation
        /// <summary>
        /// Returns every customer whose BookName equals the given name exactly, with no activation
        /// filter.
        /// </summary>
        internal DataTable DB_GetCustomerName_ByBookName(string BookName)
        {
            SQL = new StringBuilder();

            IDbDataParameter[] objSelParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                objSelParam[0] = oConn.GetINParameter("@BookName", BookName, DbType.String);

                SQL.AppendLine("Select CustomerId,CustomerName From " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails Where BookName= @BookName ");


                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Returns every dealer in the DCD database whose BookName equals the given name exactly,
        /// with no activation filter.
        /// </summary>
        internal DataTable DB_GetDealerName_ByBookName(string BookName)
        {
            SQL = new StringBuilder();

            IDbDataParameter[] objSelParam = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                objSelParam[0] = oConn.GetINParameter("@BookName", BookName, DbType.String);

                SQL.AppendLine("Select DealerId,DealerName From " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails " + DB_Com_Methods.WNLC() + " Where BookName= @BookName  ");


                return (oConn.GetDataTable(SQL.ToString(), objSelParam));
            }



            catch (Exception oExp)
            {
                throw new FaultException(oExp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        #endregion
    }
}
