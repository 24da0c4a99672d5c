/*
 * Builds and runs read-only SQL queries for an RFQ log screen. It serves lookups of RM names,
 * login IDs and tradable products, short and long RFQ listings filtered by RM, record status,
 * login, product, date range and entity, and a stored-procedure version of the long listing. Each
 * inline-SQL method follows the same steps: take an accessor from the factory into the shared
 * oConn field, build the text in the shared strSQL builder, bind named IN parameters, run
 * GetDataTable between BeginTransaction and CommitTransaction, and return the table. Failures roll
 * back and are rethrown as a new Exception that carries the inner exception's text. The finally
 * blocks clear the shared fields, so one instance must not serve calls that overlap.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.RFQLog.DataContract;

namespace PelroRio.Services.RFQLog.DB_Provider
{
    /// <summary>
    /// Keeps nothing between calls except the two fields below, and every method overwrites them at
    /// its start. All members are internal, so only code in the same assembly can call these
    /// queries. Each call returns a DataTable and keeps no reference to it.
    /// </summary>
    public class DB_RFQLog
    {
        #region Variable declaration
        /// <summary>
        /// Accessor for the call in progress. Each method sets it from PELRORIO_DB_FACTORY before
        /// any SQL work. Every method except the stored-procedure one resets it to null in finally,
        /// so its value means something only during a single call and never carries over to the
        /// next.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Query text for the inline-SQL methods. Each of those methods replaces it with a new
        /// builder before appending and sets it to null in finally. Two calls running at the same
        /// time on one instance would write into the same builder and the same accessor, so each
        /// instance should serve one call at a time.
        /// </summary>
        StringBuilder strSQL = null;
        #endregion Variable declaration

        #region DB_Get_RMName
        /// <summary>
        /// Gets RM Name from DB
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_RMName(string strEnableMultiEntity, string strEntity,string strUserID, bool strchkAllRM)
        {
            // The table made here and the named table made next are both replaced by
            // GetDataTable's return value, so the caller gets whatever object the accessor
            // produces.
            DataTable dtbl_RM = new DataTable();

            try
            {
                dtbl_RM = new DataTable("dt_RMName");
                // The accessor is opened on the DCD database entry, but the SQL names every table
                // as database..table using names from PELRORIO_DBN.Instance(). That lets one query
                // join the definition database's Login_RM_Map with the DCD database's
                // DealerDetails.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                // Multi-entity mode is on only when the flag, trimmed and upper-cased, is exactly
                // YES or Y. So " yes " and "y" turn it on, while "TRUE" or "1" fall through to the
                // single-entity query, which filters by login alone.
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    // When strchkAllRM is true, every RM name that is also a dealer name in the
                    // given entity is listed, whichever login it is mapped to. When it is false,
                    // the list is narrowed to the caller's own mappings.
                    if(strchkAllRM)
                    {
                    strSQL.AppendLine(" SELECT DISTINCT Rel_Manager_Name");
                    // This is a comma join whose join condition is DealerName = Rel_Manager_Name
                    // in the WHERE clause. DISTINCT removes the repeats that appear when several
                    // logins map to the same RM or a dealer name occurs more than once.
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map With (NOLOCK), "+PELRORIO_DBN.Instance().DCDDBName+"..DealerDetails WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE ");
                    strSQL.AppendLine(" DealerName = Rel_Manager_Name ");
                    strSQL.AppendLine(" AND Dealer_Entity_Id = @strEntity");
                    strSQL.AppendLine(" ORDER BY Rel_Manager_Name ");
                    }
                    else
                    {
                    // Same join as the all-RM query, with two more conditions: the dealer row must
                    // have DealerActivationFlag 0, and the RM must be mapped to @strUserID.
                    strSQL.AppendLine(" SELECT DISTINCT Rel_Manager_Name");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH (NOLOCK), "+PELRORIO_DBN.Instance().DCDDBName+"..DealerDetails WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE ");
                    strSQL.AppendLine(" DealerName = Rel_Manager_Name ");
                    strSQL.AppendLine(" AND Dealer_Entity_Id = @strEntity");
                    strSQL.AppendLine(" AND DealerActivationFlag = 0 AND loginid = @strUserID");
                    strSQL.AppendLine(" ORDER BY Rel_Manager_Name ");
                    }
                }
                else
                {
                    // Single-entity mode does not touch DealerDetails or the entity. It returns
                    // the distinct RM names mapped to the login, in alphabetical order.
                    strSQL.AppendLine(" SELECT DISTINCT Rel_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE loginID = @strUserID");
                    strSQL.AppendLine(" ORDER BY Rel_Manager_Name ");
                }

                // Both parameters are bound whichever branch built the text. The single-entity
                // query mentions only @strUserID and the all-RM query only @strEntity, so the
                // array is the same size in every case.
                IDbDataParameter[] Param = new IDbDataParameter[2];

                Param[0] = oConn.GetINParameter("@strEntity", strEntity, DbType.String);
                Param[1] = oConn.GetINParameter("@strUserID", strUserID, DbType.String);

                //Read data from DB....
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The read runs inside the transaction begun just above, which uses a
                // rollback-on-error action. Commit is called only after GetDataTable returns. If
                // either call throws, control moves to the catch block, which rolls back.
                dtbl_RM = oConn.GetDataTable(strSQL.ToString(), Param);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                // The return value is taken before the finally block runs, so clearing oConn and
                // strSQL there has no effect on the table the caller receives.
                return dtbl_RM;

            }
            catch (System.Exception e)
            {
                // Rolls back the transaction begun in the try block, then throws a new Exception
                // whose message is the inner exception's ToString text. The original exception
                // object and its own stack trace are not attached, so callers see only that text.
                oConn.RollBackTransaction(true);
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                // Runs on success and on failure. Afterwards the instance holds no accessor or
                // builder, and the next call must get new ones.
                oConn = null;
                strSQL = null;
            }
        }//End of DB_Get_RMName


        #endregion DB_Get_RMName

        #region DB_Get_LoginID
        /// <summary>
        /// Gets Login ID from DB.
        /// </summary>
        /// <param name="strEnableMultiEntity"></param>
        /// <param name="strEntityID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_LoginID(string strEnableMultiEntity, string strEntityID)
        {
            DataTable dtbl_Login = new DataTable();

            try
            {
                dtbl_Login = new DataTable("dt_login");
                // Opens an accessor on the DCD database entry, where DCD_RFQ, the source of the
                // login list, is read.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();
                // Uses the same YES/Y test as the RM lookup. In multi-entity mode the logins come
                // only from RFQ rows of the given entity. Otherwise every distinct Login_ID in
                // DCD_RFQ is listed, whatever the entity.
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    // Login IDs are read from the RFQ table itself, so a login appears only if it
                    // has at least one RFQ row. DISTINCT with ORDER BY gives a sorted list without
                    // repeats.
                    strSQL.AppendLine(" SELECT DISTINCT Login_ID from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE Entity_ID = @strEntityID ");
                    strSQL.AppendLine(" ORDER BY Login_ID ");

                    //Input Param

                    IDbDataParameter[] Param = new IDbDataParameter[1];

                    // Only this branch binds a parameter. The other branch calls the GetDataTable
                    // overload that takes no parameter array, because its text has no
                    // placeholders.
                    Param[0] = oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);

                    //Read data from DB....
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    // Same begin, read, commit order as every other inline query. A failure in any
                    // of the three goes to the shared catch block.
                    dtbl_Login = oConn.GetDataTable(strSQL.ToString(), Param);
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    strSQL.AppendLine(" SELECT DISTINCT Login_ID from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ WITH(NOLOCK)");
                    strSQL.AppendLine(" ORDER BY Login_ID");

                    //Read data from DB....
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                    dtbl_Login = oConn.GetDataTable(strSQL.ToString());
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                // The return happens inside the try block, after whichever branch filled
                // dtbl_Login.
                return dtbl_Login;
            }
            catch (System.Exception e)
            {
                oConn.RollBackTransaction(true);
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                oConn = null;
                strSQL = null;
                // Setting the local to null here runs after the return value has been captured, so
                // the caller still receives the filled table.
                dtbl_Login = null;

            }
        }//End of DB_Get_LoginID

        #endregion DB_Get_LoginID

        #region Get_DCDRfqLog_Short_Data
        /// <summary>
        /// Get RfqLog Short Data for Configuration Setting.
        /// </summary>
        /// <param name="I_strRM"></param>
        /// <param name="I_Record_Status"></param>
        /// <param name="I_FromDate"></param>
        /// <param name="I_ToDate"></param>
        /// <param name="strEntity"></param>
        /// <param name="strloginid"></param>
        /// <param name="strGlobalServerDate"></param>
        /// <param name="strProductID"></param>
        /// <returns></returns>
        internal DataTable Get_DCDRfqLog_Short_Data_config(string I_strRM, string I_Record_Status, string I_FromDate, string I_ToDate, string strEntity, string strloginid, string strGlobalServerDate, string strProductID)
        {
            DataTable dtTable = new DataTable();

            try
            {
                // Opens an accessor on the DCD database entry and starts a new builder for this
                // query.
                dtTable = new DataTable("dt_short");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();

                // A status counts as "All", and is cleared, when its first character is a or A.
                // For example "all" gives "A" + "ll" = "All", and so does "Active". An empty
                // status makes Substring throw inside the try block, so the call ends in the catch
                // path.
                if (I_Record_Status.Substring(0, 1).ToUpper() + "ll" == "All")
                {
                    I_Record_Status = "";
                }

                // "ALL" in any letter case empties the login, which turns off the login filter in
                // the branch choice below. Any other value is kept as passed.
                if (strloginid.ToUpper() == "ALL")
                {
                    strloginid = "";
                }
                else
                {
                    strloginid = strloginid;
                }

                // "ALL" in any letter case empties the RM name, so none of the RM-filtered
                // branches is chosen.
                if (I_strRM.ToUpper() == "ALL")
                {
                    I_strRM = "";
                }
                else
                {
                    I_strRM = I_strRM;
                }

                // The test is written the other way round from the RM and login checks, but the
                // rule is the same: only "ALL", in any case, empties the product ID.
                if (strProductID.ToUpper() != "ALL")
                {
                    strProductID = strProductID;
                }
                else
                {
                    strProductID = "";
                }

                // Column list shared by all sixteen filter branches below. RF and PC are the
                // aliases those branches give to DCD_RFQ and product_class, and Product_Name and
                // Tradable_Product come from that join.
                strSQL.AppendLine(" Select dealnum,Quoted_at,");
                strSQL.AppendLine(" ISNULL(RFQ_ID,'') as RFQ_ID,isnull(Login_ID,'') as Login_ID,");
                strSQL.AppendLine(" isnull(User_Prompt,'') as User_Prompt,");
                strSQL.AppendLine(" isnull(Record_Status,'') as Record_Status ");
                strSQL.AppendLine(" ,RF.Product_ID,pc.Product_Name,pc.Tradable_Product ");
                // Exactly one of the sixteen blocks that follow matches, one for each
                // empty/non-empty combination of RM, status, login and product. Each block adds
                // FROM, JOIN and a WHERE that tests only the non-empty filters, ending in AND so
                // the date clause can follow. Example: RM "X", status empty, login "L", product
                // empty matches only the RM-and-login block and gives WHERE RM_Name = @I_strRM And
                // Login_Id = @strloginid AND.
                if (I_strRM == "" && I_Record_Status == "" && strloginid == "" && strProductID == "")
                {
                    // With no filter set, WHERE is left open, and the date clause added later
                    // becomes its first condition.
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE ");
                }
                // All four filters are present, so a row must match RM, status, login and product
                // before the date and entity checks.
                if (I_strRM != "" && I_Record_Status != "" && strloginid != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine("WHERE RM_Name = @I_strRM and Record_Status = @I_Record_Status");
                    strSQL.AppendLine("And Login_Id = @strloginid and RF.Product_ID = @strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                // Status was cleared, for example because it began with A, so only RM, login and
                // product are tested.
                if (I_strRM != "" && I_Record_Status == "" && strloginid != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine("WHERE RM_Name = @I_strRM");
                    strSQL.AppendLine("And Login_Id = @strloginid ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status == "" && strloginid != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine("WHERE  Login_Id = @strloginid ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strloginid == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine("WHERE  RM_Name = @I_strRM ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strloginid != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine("WHERE Record_Status = @I_Record_Status");
                    strSQL.AppendLine("And Login_Id = @strloginid ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status != "" && strloginid == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name = @I_strRM and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strloginid == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                // Only a product was chosen, so every RM, status and login passes, limited to that
                // product.
                if (I_strRM == "" && I_Record_Status == "" && strloginid == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                // The first of the blocks where the product is "ALL". They mirror the blocks above
                // without the RF.Product_ID test.
                if (I_strRM != "" && I_Record_Status != "" && strloginid != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And Login_Id = @strloginid ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strloginid != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                    strSQL.AppendLine(" And Login_Id = @strloginid ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strloginid != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And Login_Id = @strloginid ");
                    strSQL.AppendLine(" AND ");
                }
                // Login alone narrows the rows. This block also matches when RM, status and
                // product were all given as "ALL".
                if (I_strRM == "" && I_Record_Status == "" && strloginid != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" Where Login_Id = @strloginid ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status != "" && strloginid == "" && strProductID == "")//Row 10 control
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strloginid == "" && strProductID == "")//Row 11 Control
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strloginid == "" && strProductID == "")//Row 12 Control
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" AND ");
                }
                // A blank from-date, after trimming, sets both ends of the range to
                // strGlobalServerDate and drops any to-date given. A non-blank from-date is used
                // together with the to-date exactly as passed.
                if (I_FromDate.Trim() == "")
                {
                    I_FromDate = strGlobalServerDate;
                    I_ToDate = strGlobalServerDate;
                }
                // inserted_at is turned into dd mon yyyy text (style 106), and the comparison
                // converts that text back to a date, so the time of day is lost. A row inserted
                // late on day D therefore still falls in a range from D to D.
                strSQL.AppendLine(" convert(char(20),inserted_at,106) BETWEEN convert(smalldatetime,@I_FromDate,106) AND convert(smalldatetime,@I_ToDate,106) ");
                // The entity condition and the tradable-product check on the next line apply in
                // every branch, after the optional filters and the date range.
                strSQL.AppendLine("  AND Entity_ID = @strEntity AND ");

                strSQL.AppendLine(" PC.Tradable_Product='Y' ");
                // Rows come back in descending RFQ_ID order.
                strSQL.AppendLine(" order by RFQ_ID desc");


                //Input Param

                IDbDataParameter[] Param = new IDbDataParameter[7];

                // All seven parameters are bound whatever branch was chosen. A filter that was
                // cleared to an empty string is still sent even when the text does not mention its
                // placeholder.
                Param[0] = oConn.GetINParameter("@I_strRM", I_strRM, DbType.String);
                Param[1] = oConn.GetINParameter("@I_Record_Status", I_Record_Status, DbType.String);
                Param[2] = oConn.GetINParameter("@I_FromDate", I_FromDate, DbType.String);
                Param[3] = oConn.GetINParameter("@I_ToDate", I_ToDate, DbType.String);
                Param[4] = oConn.GetINParameter("@strEntity", strEntity, DbType.String);
                Param[5] = oConn.GetINParameter("@strloginid", strloginid, DbType.String);
                Param[6] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);
                // Read data from DB....
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Runs the assembled text inside the transaction just begun and commits only after
                // the table has been read.
                dtTable = oConn.GetDataTable(strSQL.ToString(), Param);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return dtTable;

            }
            catch (System.Exception e)
            {
                // Same rollback-and-rethrow handling as the other inline queries.
                oConn.RollBackTransaction(true);
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                // Clears the shared fields whether the query returned or threw.
                oConn = null;
                strSQL = null;
            }
        }//End of Get_DCDRfqLog_Short_Data_config

        #endregion Get_DCDRfqLog_Short_Data

        #region Get_DCDRfqLog_Short_Data_BL
        /// <summary>
        /// Get Rfq Log Short Data for BL
        /// </summary>
        /// <param name="I_strRM"></param>
        /// <param name="I_Record_Status"></param>
        /// <param name="I_LoginID"></param>
        /// <param name="I_FromDate"></param>
        /// <param name="I_ToDate"></param>
        /// <param name="strEntity"></param>
        /// <param name="strGlobalServerDate"></param>
        /// <param name="strDealNo"></param>
        /// <param name="strProductID"></param>
        /// <returns></returns>
        internal DataTable Get_DCDRfqLog_Short_Data(string I_strRM, string I_Record_Status, string I_LoginID, string I_FromDate, string I_ToDate, string strEntity, string strGlobalServerDate, string strDealNo,string strProductID)
        {
            DataTable dtTable = new DataTable();

            try
            {
                // Opens an accessor on the DCD database entry and starts a new builder, as the
                // config version does.
                dtTable = new DataTable("dt_short");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();

                // Same first-letter "All" test as in the config version, so any status beginning
                // with a or A is cleared, and an empty status throws from Substring.
                if (I_Record_Status.Substring(0, 1).ToUpper() + "ll" == "All")
                {
                    I_Record_Status = "";
                }



                // "ALL" in any case empties the login. This method has no matching "ALL" check for
                // I_strRM, so only an empty RM string turns the RM filter off.
                if (I_LoginID.ToUpper() == "ALL")
                {
                    I_LoginID = "";
                }
                else
                {
                    I_LoginID = I_LoginID;
                }

                // "ALL" in any case empties the product ID. Any other value is kept and must equal
                // RF.Product_ID.
                if (strProductID.ToUpper() != "ALL")
                {
                    strProductID = strProductID;
                }
                else
                {
                    strProductID = "";
                }

                strSQL.AppendLine(" Select dealnum,Quoted_at,");
                strSQL.AppendLine(" ISNULL(RFQ_ID,'') as RFQ_ID,isnull(Login_ID,'') as Login_ID,");
                strSQL.AppendLine(" isnull(User_Prompt,'') as User_Prompt,");
                strSQL.AppendLine(" isnull(Record_Status,'') as Record_Status ");
                strSQL.AppendLine(" ,RF.Product_ID,pc.Product_Name,pc.Tradable_Product ");

                // A non-empty deal number takes the else branch, which replaces every other
                // filter, the date range and the entity check with a single dealnum match. The
                // tradable-product condition still applies there.
                if (strDealNo == "")
                {

                    // Same sixteen-way chain as the config query, with I_LoginID and its
                    // @I_LoginID placeholder in place of strloginid. Exactly one block runs.
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID == "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE ");
                    }
                    // All four filters are set, so RM, status, login and product must match
                    // together.
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name = @I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID and RF.Product_ID = @strProductID");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine("  WHERE RM_Name = @I_strRM ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE  Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine("  WHERE  Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name = @I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    // Only the product filter remains, so the rows are narrowed by product, date
                    // range and entity.
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    // The first of the blocks where the product is "ALL". They mirror the blocks
                    // above without the RF.Product_ID test.
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" Where Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID == "" && strProductID == "")//Row 10 control
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID == "" && strProductID == "")//Row 11 Control
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID == "" && strProductID == "")//Row 12 Control
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" AND ");
                    }
                    // The server-date fallback is inside the no-deal branch, so a deal-number
                    // lookup never reads the from and to dates.
                    if (I_FromDate.Trim() == "")
                    {
                        I_FromDate = strGlobalServerDate;
                        I_ToDate = strGlobalServerDate;
                    }
                    // Compares on the date only, as in the config version: inserted_at is
                    // converted to style-106 text, which has no time of day.
                    strSQL.AppendLine(" convert(char(20),inserted_at,106) BETWEEN convert(smalldatetime,@I_FromDate,106) AND convert(smalldatetime,@I_ToDate,106) ");
                    strSQL.AppendLine(" AND Entity_ID = @strEntity AND ");
                }
                else
                {
                    // Deal-number lookup: the same FROM and JOIN as the filter branches, but the
                    // WHERE holds only the dealnum test followed by the shared tradable-product
                    // check.
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE ");
                    strSQL.AppendLine(" dealnum = @strDealNo AND ");
                }
                // Appended in both paths. It completes the AND left open either by the date and
                // entity clause or by the dealnum test.
                strSQL.AppendLine(" PC.Tradable_Product='Y' ");
                strSQL.AppendLine(" order by RFQ_ID desc ");

                //Input Param
                IDbDataParameter[] Param = new IDbDataParameter[8];

                // Eight parameters: the config version's seven, with the login named @I_LoginID,
                // plus @strDealNo. All are bound whichever path built the text.
                Param[0] = oConn.GetINParameter("@I_strRM", I_strRM, DbType.String);
                Param[1] = oConn.GetINParameter("@I_Record_Status", I_Record_Status, DbType.String);
                Param[2] = oConn.GetINParameter("@I_LoginID", I_LoginID, DbType.String);
                Param[3] = oConn.GetINParameter("@I_FromDate", I_FromDate, DbType.String);
                Param[4] = oConn.GetINParameter("@I_ToDate", I_ToDate, DbType.String);
                Param[5] = oConn.GetINParameter("@strEntity", strEntity, DbType.String);
                Param[6] = oConn.GetINParameter("@strDealNo", strDealNo, DbType.String);
                Param[7] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);

                //Read data from DB....
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Read and commit follow the same order as in every other inline query.
                dtTable = oConn.GetDataTable(strSQL.ToString(), Param);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return dtTable;

            }
            catch (System.Exception e)
            {
                // Same rollback-and-rethrow handling as the other inline queries.
                oConn.RollBackTransaction(true);
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }//End of Get_DCDRfqLog_Short_Data

        #endregion DCD_Short_Data_BL

        #region Get_DCDRfqLog_Long_Data_config
        /// <summary>
        /// Get Rfq Log long data for config.
        /// </summary>
        /// <param name="I_strRM"></param>
        /// <param name="I_Record_Status"></param>
        /// <param name="I_FromDate"></param>
        /// <param name="I_ToDate"></param>
        /// <param name="strEntity"></param>
        /// <param name="strLoginID"></param>
        /// <param name="strGlobalServerDate"></param>
        /// <param name="strProductID"></param>
        /// <returns></returns>
        internal DataTable Get_DCDRfqLog_Long_Data_config(string I_strRM, string I_Record_Status, string I_FromDate, string I_ToDate, string strEntity, string strLoginID, string strGlobalServerDate, string strProductID)
        {
            DataTable dtTable = new DataTable();

            try
            {
                // Opens an accessor on the DCD database entry for the long listing.
                dtTable = new DataTable("dt_Long");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();

                // Same "All" handling as the short queries for status, login, RM and product, so
                // the sixteen branches below see the same empty/non-empty inputs.
                if (I_Record_Status.Substring(0, 1).ToUpper() + "ll" == "All")
                {
                    I_Record_Status = "";
                }
                if (strLoginID.ToUpper() == "ALL")
                {
                    strLoginID = "";
                }
                else
                {
                    strLoginID = strLoginID;
                }

                if (I_strRM.ToUpper() == "ALL")
                {
                    I_strRM = "";
                }
                else
                {
                    I_strRM = I_strRM;
                }

                if (strProductID.ToUpper() != "ALL")
                {
                    strProductID = strProductID;
                }
                else
                {
                    strProductID = "";
                }


                // Valid_Till is built in three steps: convert it to text in style 113, convert
                // that back to datetime, then REPLACE away the four characters at position 20 of
                // that value's char form. Saved_At on the next line gets the same treatment.
                strSQL.AppendLine(" Select dealnum,Quoted_at,REPLACE(Convert(datetime, Convert(char, Valid_Till, 113)),SUBSTRING(Convert(char,Convert(datetime, Convert(char, Valid_Till, 113))),20,4),'') as Valid_Till, ");
                // Date columns such as Option_Start_Date come back as dd mon yyyy text (style
                // 106). A NULL date becomes an empty string through isnull.
                strSQL.AppendLine(" REPLACE(Convert(datetime, Convert(char, Saved_At, 113)),SUBSTRING(Convert(char,Convert(datetime, Convert(char, Saved_At, 113))),20,4),'') as Saved_At, isnull(convert(varchar(30),Option_Start_Date,106),'') as Option_Start_Date, ");
                strSQL.AppendLine(" isnull(convert(varchar(30),Option_Expiry_Date,106),'') as Option_Expiry_Date, isnull(convert(varchar(30),Deposit_Start_Date,106),'') as Deposit_Start_Date, ");
                // From here on, most columns are wrapped in isnull(column,'') so that a NULL value
                // reaches the table as ''.
                strSQL.AppendLine(" isnull(convert(varchar(30),Deposit_End_Date,106),'') as Deposit_End_Date, ISNULL(RFQ_ID,'') as RFQ_ID,isnull(Login_ID,'') as Login_ID,isnull(Quoted_At,'') as Quoted_At,isnull(Valid_Till,'') as Valid_Till,isnull(Saved_At,'') as Saved_At,isnull(Deposit_Ccy,'') as Deposit_Ccy,isnull(Alternate_Ccy,'') as Alternate_Ccy, isnull(Strike_Rate,'') as Strike_Rate, ");
                strSQL.AppendLine(" isnull(Spot_Rate,'') as Spot_Rate,isnull(Input_Tenure,'') as Input_Tenure,isnull(Deposit_Days,'') as Deposit_Days,isnull(Option_Class,'') as Option_Class, ");
                strSQL.AppendLine(" isnull(Input_Principal,'') as Input_Principal,isnull(Principal_Amt,'') as Principal_Amt,isnull(Enhanced_Yield_PA,'') as Enhanced_Yield_PA , ");
                strSQL.AppendLine(" isnull(Tax_Rate_PC,'') as Tax_Rate_PC,isnull(Tax_Amt,'') as Tax_Amt,isnull(Default_Spread_YN,'') as Default_Spread_YN,isnull(Spread_PA,'') as Spread_PA, ");
                strSQL.AppendLine(" isnull(Spread_Amt,'') as Spread_Amt,isnull(Remark_Txt,'') as Remark_Txt, isnull(Target_Solve_Field,'') as Target_Solve_Field,isnull(Deal_Pair,'') as Deal_Pair, ");
                // Option_Start_Date1 holds the start date unconverted next to the formatted
                // Option_Start_Date. The expiry and deposit dates are selected again here without
                // conversion under their own names.
                strSQL.AppendLine(" isnull(Option_Start_Date,'') as Option_Start_Date1,Option_Expiry_Date,Deposit_Start_Date,Deposit_End_Date,isnull(IR1_Call_Ccy_PA,'') as IR1_Call_Ccy_PA, ");
                strSQL.AppendLine(" isnull(IR2_Put_Ccy_PA,'') as IR2_Put_Ccy_PA,isnull(Volatility_PA,'') as Volatility_PA,isnull(Premium_PC,'') as Premium_PC,isnull(Delta_PC,'') as Delta_PC, ");
                strSQL.AppendLine(" isnull(Delta_Amt,'') as Delta_Amt,isnull(Delta_GO_LCY_Amt,'') as Delta_GO_LCY_Amt,isnull(Delta_USD_Amt,'') as Delta_USD_Amt,isnull(Deposit_USD_Amt,'') as Deposit_USD_Amt, ");
                strSQL.AppendLine(" isnull(IR2_Put_Ccy_PA,'') as IR2_Put_Ccy_PA,isnull(Volatility_PA,'') as Volatility_PA,isnull(Premium_PC,'') as Premium_PC,isnull(Delta_PC,'') as Delta_PC, ");
                strSQL.AppendLine(" isnull(Option_USD_Amt,'') as Option_USD_Amt,isnull(Profit_USD_Amt,'') as Profit_USD_Amt,isnull(Board_Rate_PA,'') as Board_Rate_PA,isnull(Option_Days,'') as Option_Days,isnull(Repayment1_Amt,'') as Repayment1_Amt, ");
                strSQL.AppendLine(" isnull(Repayment2_Amt,'') as Repayment2_Amt,isnull(Internal_Cost_PA,'') as Internal_Cost_PA,isnull(Entity_Name,'') as Entity_Name,isnull(Entity_ID,'') as Entity_ID, ");
                strSQL.AppendLine(" isnull(Book_Name,'') as Book_Name,isnull(Book_ID,'') as Book_ID,isnull(Dealer_Name,'') as Dealer_Name, isnull(Dealer_ID,'') as Dealer_ID,isnull(RM_Name,'') as RM_Name, ");
                strSQL.AppendLine(" isnull(RM_ID,'') as RM_ID,isnull(Customer_Name,'') as Customer_Name,isnull(Customer_ID,'') as Customer_ID,isnull(User_Action,'') as User_Action,isnull(User_Prompt,'') as User_Prompt, ");
                // Acknowledged_At and Authorised_At are shortened to dd mon yyyy text in
                // varchar(20), the same style-106 date-only form used for the option and deposit
                // dates.
                strSQL.AppendLine(" isnull(Record_Status,'') as Record_Status,isnull(Acknowledged_By,'') as Acknowledged_By,isnull(convert(varchar(20),Acknowledged_At,106),'') as Acknowledged_At,isnull(Authorised_By,'') as Authorised_By,isnull(convert(varchar(20),Authorised_At,106),'') as Authorised_At, ");
                strSQL.AppendLine(" isnull(RFQ_Misc1,'') as RFQ_Misc1,isnull(RFQ_Misc2,'') as RFQ_Misc2,isnull(RFQ_Misc3,'') as RFQ_Misc3,isnull(RFQ_Misc4,'') as RFQ_Misc4,isnull(RFQ_Misc5,'') as RFQ_Misc5 ");
                // These product columns rely on the product_class join that every filter branch
                // below adds.
                strSQL.AppendLine(" ,RF.Product_ID,pc.Product_Name,pc.Tradable_Product ");

                // The same sixteen-branch filter chain as the short config query. Only the select
                // list differs, so a change to the filter logic should be made in both.
                if (I_strRM == "" && I_Record_Status == "" && strLoginID == "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE ");
                }
                // All four filters are set, so RM, status, login and product must match together.
                if (I_strRM != "" && I_Record_Status != "" && strLoginID != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And Login_Id = @strLoginID and RF.Product_ID = @strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strLoginID != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                    strSQL.AppendLine(" And Login_Id =@strLoginID ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status == "" && strLoginID != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE  Login_Id =@strLoginID ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strLoginID == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strLoginID != "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE  Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And Login_Id = @strLoginID ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status != "" && strLoginID == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                    strSQL.AppendLine(" and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strLoginID == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status == "" && strLoginID == "" && strProductID != "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RF.Product_ID=@strProductID ");
                    strSQL.AppendLine(" AND ");
                }
                // The first of the blocks where the product is "ALL". They mirror the blocks above
                // without the RF.Product_ID test.
                if (I_strRM != "" && I_Record_Status != "" && strLoginID != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And Login_Id = @strLoginID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strLoginID != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                    strSQL.AppendLine(" And Login_Id = @strLoginID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strLoginID != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" And Login_Id = @strLoginID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status == "" && strLoginID != "" && strProductID == "")
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" Where Login_Id = @strLoginID ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status != "" && strLoginID == "" && strProductID == "")//Row 10 control
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM != "" && I_Record_Status == "" && strLoginID == "" && strProductID == "")//Row 11 Control
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                    strSQL.AppendLine(" AND ");
                }
                if (I_strRM == "" && I_Record_Status != "" && strLoginID == "" && strProductID == "")//Row 12 Control
                {
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                    strSQL.AppendLine(" AND ");
                }
                // A blank from-date sets both ends of the range to strGlobalServerDate, the same
                // fallback as in the short config query.
                if (I_FromDate.Trim() == "")
                {
                    I_FromDate = strGlobalServerDate;
                    I_ToDate = strGlobalServerDate;
                }
                // Date-only comparison through style-106 text, followed by the entity condition,
                // the same as the short config query.
                strSQL.AppendLine(" convert(char(20),inserted_at,106) BETWEEN convert(smalldatetime,@I_FromDate,106) AND convert(smalldatetime,@I_ToDate,106) ");
                strSQL.AppendLine("  AND Entity_ID = @strEntity AND ");

                strSQL.AppendLine(" PC.Tradable_Product='Y' ");
                strSQL.AppendLine(" order by RFQ_ID desc ");

                //Input Param
                IDbDataParameter[] Param = new IDbDataParameter[7];

                // Seven parameters, named to match the placeholders in the text. Those cleared to
                // empty strings by the "ALL" handling are still bound.
                Param[0] = oConn.GetINParameter("@I_strRM", I_strRM, DbType.String);
                Param[1] = oConn.GetINParameter("@I_Record_Status", I_Record_Status, DbType.String);
                Param[2] = oConn.GetINParameter("@strLoginID", strLoginID, DbType.String);
                Param[3] = oConn.GetINParameter("@strEntity", strEntity, DbType.String);
                Param[4] = oConn.GetINParameter("@I_FromDate", I_FromDate, DbType.String);
                Param[5] = oConn.GetINParameter("@I_ToDate", I_ToDate, DbType.String);
                Param[6] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Runs inside the transaction begun just above. Commit follows only after the
                // table has been read.
                dtTable = oConn.GetDataTable(strSQL.ToString(), Param);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return dtTable;
            }
            catch (System.Exception e)
            {
                oConn.RollBackTransaction(true);
                // Same rollback-and-rethrow handling as the other inline queries.
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                // Clears the shared fields whether the query returned or threw.
                oConn = null;
                strSQL = null;

            }

        }
        //End of Get_DCDRfqLog_Long_Data_config


        #endregion Get_DCDRfqLog_Long_Data

        #region DB_Get_DCDRfqLog_Long_Data
        /// <summary>
        /// Gets Rfq Log Long Data for BL
        /// </summary>
        /// <param name="I_strRM"></param>
        /// <param name="I_Record_Status"></param>
        /// <param name="I_LoginID"></param>
        /// <param name="I_FromDate"></param>
        /// <param name="I_ToDate"></param>
        /// <param name="strEntity"></param>
        /// <param name="strGlobalServerDate"></param>
        /// <param name="strDealNo"></param>
        /// <param name="strProductID"></param>
        /// <returns></returns>
        internal DataTable Get_DCDRfqLog_Long_Data(string I_strRM, string I_Record_Status, string I_LoginID, string I_FromDate, string I_ToDate, string strEntity, string strGlobalServerDate, string strDealNo, string strProductID)
        {
            DataTable dtTable = new DataTable();

            try
            {
                dtTable = new DataTable("dt_Long");
                // Opens an accessor on the DCD database entry for the long listing.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strSQL = new StringBuilder();

                // Same first-letter "All" test for status as the other listings.
                if (I_Record_Status.Substring(0, 1).ToUpper() + "ll" == "All")
                {
                    I_Record_Status = "";
                }
                // "ALL" in any case empties the login. As in the short version, I_strRM has no
                // "ALL" check and is used as passed.
                if (I_LoginID.ToUpper() == "ALL")
                {
                    I_LoginID = "";
                }
                else
                {
                    I_LoginID = I_LoginID;
                }


                // "ALL" in any case empties the product ID, turning off the product filter.
                if (strProductID.ToUpper() != "ALL")
                {
                    strProductID = strProductID;
                }
                else
                {
                    strProductID = "";
                }

                // Same long column list as the config version, including the Valid_Till and
                // Saved_At reformatting.
                strSQL.AppendLine(" Select dealnum,Quoted_at,REPLACE(Convert(datetime, Convert(char, Valid_Till, 113)),SUBSTRING(Convert(char,Convert(datetime, Convert(char, Valid_Till, 113))),20,4),'') as Valid_Till, ");
                strSQL.AppendLine(" REPLACE(Convert(datetime, Convert(char, Saved_At, 113)),SUBSTRING(Convert(char,Convert(datetime, Convert(char, Saved_At, 113))),20,4),'') as Saved_At, isnull(convert(varchar(30),Option_Start_Date,106),'') as Option_Start_Date, ");
                strSQL.AppendLine(" isnull(convert(varchar(30),Option_Expiry_Date,106),'') as Option_Expiry_Date, isnull(convert(varchar(30),Deposit_Start_Date,106),'') as Deposit_Start_Date, ");
                strSQL.AppendLine(" isnull(convert(varchar(30),Deposit_End_Date,106),'') as Deposit_End_Date, ISNULL(RFQ_ID,'') as RFQ_ID,isnull(Login_ID,'') as Login_ID,isnull(Quoted_At,'') as Quoted_At,isnull(Valid_Till,'') as Valid_Till,isnull(Saved_At,'') as Saved_At,isnull(Deposit_Ccy,'') as Deposit_Ccy,isnull(Alternate_Ccy,'') as Alternate_Ccy, isnull(Strike_Rate,'') as Strike_Rate, ");
                strSQL.AppendLine(" isnull(Spot_Rate,'') as Spot_Rate,isnull(Input_Tenure,'') as Input_Tenure,isnull(Deposit_Days,'') as Deposit_Days,isnull(Option_Class,'') as Option_Class, ");
                strSQL.AppendLine(" isnull(Input_Principal,'') as Input_Principal,isnull(Principal_Amt,'') as Principal_Amt,isnull(Enhanced_Yield_PA,'') as Enhanced_Yield_PA , ");
                strSQL.AppendLine(" isnull(Tax_Rate_PC,'') as Tax_Rate_PC,isnull(Tax_Amt,'') as Tax_Amt,isnull(Default_Spread_YN,'') as Default_Spread_YN,isnull(Spread_PA,'') as Spread_PA, ");
                strSQL.AppendLine(" isnull(Spread_Amt,'') as Spread_Amt,isnull(Remark_Txt,'') as Remark_Txt, isnull(Target_Solve_Field,'') as Target_Solve_Field,isnull(Deal_Pair,'') as Deal_Pair, ");
                strSQL.AppendLine(" isnull(Option_Start_Date,'') as Option_Start_Date1,Option_Expiry_Date,Deposit_Start_Date,Deposit_End_Date,isnull(IR1_Call_Ccy_PA,'') as IR1_Call_Ccy_PA, ");
                strSQL.AppendLine(" isnull(IR2_Put_Ccy_PA,'') as IR2_Put_Ccy_PA,isnull(Volatility_PA,'') as Volatility_PA,isnull(Premium_PC,'') as Premium_PC,isnull(Delta_PC,'') as Delta_PC, ");
                strSQL.AppendLine(" isnull(Delta_Amt,'') as Delta_Amt,isnull(Delta_GO_LCY_Amt,'') as Delta_GO_LCY_Amt,isnull(Delta_USD_Amt,'') as Delta_USD_Amt,isnull(Deposit_USD_Amt,'') as Deposit_USD_Amt, ");
                strSQL.AppendLine(" isnull(IR2_Put_Ccy_PA,'') as IR2_Put_Ccy_PA,isnull(Volatility_PA,'') as Volatility_PA,isnull(Premium_PC,'') as Premium_PC,isnull(Delta_PC,'') as Delta_PC, ");
                strSQL.AppendLine(" isnull(Option_USD_Amt,'') as Option_USD_Amt,isnull(Profit_USD_Amt,'') as Profit_USD_Amt,isnull(Board_Rate_PA,'') as Board_Rate_PA,isnull(Option_Days,'') as Option_Days,isnull(Repayment1_Amt,'') as Repayment1_Amt, ");
                strSQL.AppendLine(" isnull(Repayment2_Amt,'') as Repayment2_Amt,isnull(Internal_Cost_PA,'') as Internal_Cost_PA,isnull(Entity_Name,'') as Entity_Name,isnull(Entity_ID,'') as Entity_ID, ");
                strSQL.AppendLine(" isnull(Book_Name,'') as Book_Name,isnull(Book_ID,'') as Book_ID,isnull(Dealer_Name,'') as Dealer_Name, isnull(Dealer_ID,'') as Dealer_ID,isnull(RM_Name,'') as RM_Name, ");
                strSQL.AppendLine(" isnull(RM_ID,'') as RM_ID,isnull(Customer_Name,'') as Customer_Name,isnull(Customer_ID,'') as Customer_ID,isnull(User_Action,'') as User_Action,isnull(User_Prompt,'') as User_Prompt, ");
                strSQL.AppendLine(" isnull(Record_Status,'') as Record_Status,isnull(Acknowledged_By,'') as Acknowledged_By,isnull(convert(varchar(20),Acknowledged_At,106),'') as Acknowledged_At,isnull(Authorised_By,'') as Authorised_By,isnull(convert(varchar(20),Authorised_At,106),'') as Authorised_At, ");
                strSQL.AppendLine(" isnull(RFQ_Misc1,'') as RFQ_Misc1,isnull(RFQ_Misc2,'') as RFQ_Misc2,isnull(RFQ_Misc3,'') as RFQ_Misc3,isnull(RFQ_Misc4,'') as RFQ_Misc4,isnull(RFQ_Misc5,'') as RFQ_Misc5 ");
                strSQL.AppendLine(" ,RF.Product_ID,pc.Product_Name,pc.Tradable_Product ");

                // A non-empty deal number switches to a lookup by dealnum, bound under the name
                // @OptionID instead of @strDealNo.
                if (strDealNo == "")
                {
                    // Same sixteen-way chain as the other listings, using the @I_LoginID
                    // placeholder. Exactly one block runs.
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID == "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE ");
                    }
                    // All four filters are set, so RM, status, login and product must match
                    // together.
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID and RF.Product_ID = @strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                        strSQL.AppendLine(" And Login_Id =@I_LoginID ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE  Login_Id =@I_LoginID ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID != "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE  Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name = @I_strRM ");
                        strSQL.AppendLine(" and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID == "" && strProductID != "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RF.Product_ID=@strProductID ");
                        strSQL.AppendLine(" AND ");
                    }
                    // The first of the blocks where the product is "ALL". They mirror the blocks
                    // above without the RF.Product_ID test.
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" And Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status == "" && I_LoginID != "" && strProductID == "")
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" Where Login_Id = @I_LoginID ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status != "" && I_LoginID == "" && strProductID == "")//Row 10 control
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM and Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM != "" && I_Record_Status == "" && I_LoginID == "" && strProductID == "")//Row 11 Control
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE RM_Name =@I_strRM ");
                        strSQL.AppendLine(" AND ");
                    }
                    if (I_strRM == "" && I_Record_Status != "" && I_LoginID == "" && strProductID == "")//Row 12 Control
                    {
                        strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                        strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                        strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                        strSQL.AppendLine(" WHERE Record_Status = @I_Record_Status ");
                        strSQL.AppendLine(" AND ");
                    }

                    // This method does not fall back to the server date. The from and to dates are
                    // bound exactly as passed, so a blank from-date goes to convert unchanged.
                    strSQL.AppendLine(" convert(char(20),inserted_at,106) BETWEEN convert(smalldatetime,@I_FromDate,106) AND convert(smalldatetime,@I_ToDate,106) ");
                    strSQL.AppendLine(" AND Entity_ID = @strEntity AND ");
                }
                else
                {

                    // Deal-number lookup: the date range and entity are skipped, and only dealnum
                    // and the tradable flag on the following lines filter the rows.
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ RF WITH(NOLOCK)");
                    strSQL.AppendLine(" join " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC ");
                    strSQL.AppendLine(" on RF.Product_ID = PC.product_id ");
                    strSQL.AppendLine(" WHERE ");
                    // The @OptionID placeholder gets strDealNo in the parameter list below. Its
                    // name here and there must stay the same.
                    strSQL.AppendLine(" dealnum = @OptionID AND ");
                }
                strSQL.AppendLine(" pc.Tradable_Product='Y' ");
                strSQL.AppendLine(" order by RFQ_ID desc ");

                //Input Param
                IDbDataParameter[] Param = new IDbDataParameter[8];

                // Eight parameters, including @OptionID for the deal number, all bound whichever
                // path built the text.
                Param[0] = oConn.GetINParameter("@I_strRM", I_strRM, DbType.String);
                Param[1] = oConn.GetINParameter("@I_Record_Status", I_Record_Status, DbType.String);
                Param[2] = oConn.GetINParameter("@I_LoginID", I_LoginID, DbType.String);
                Param[3] = oConn.GetINParameter("@strEntity", strEntity, DbType.String);
                Param[4] = oConn.GetINParameter("@I_FromDate", I_FromDate, DbType.String);
                Param[5] = oConn.GetINParameter("@I_ToDate", I_ToDate, DbType.String);
                Param[6] = oConn.GetINParameter("@OptionID", strDealNo, DbType.String);
                Param[7] = oConn.GetINParameter("@strProductID", strProductID, DbType.String);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Read and commit follow the same order as in every other inline query.
                dtTable = oConn.GetDataTable(strSQL.ToString(), Param);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return dtTable;
            }
            catch (System.Exception e)
            {
                oConn.RollBackTransaction(true);
                // Same rollback-and-rethrow handling as the other inline queries.
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                oConn = null;
                strSQL = null;

            }

        }
        #endregion DB_Get_DCDRfqLog_Long_Data

        #region DB_Get_ProductList
        /// <summary>
        /// Gets Product List from DB
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_Get_ProductList()
        {
            DataTable dtbl_RM = new DataTable();

            try
            {
                // The builder is created before the accessor here. Neither depends on the other,
                // so the order does not matter.
                strSQL = new StringBuilder();
                // Unlike the RFQ queries, this accessor is opened on the common database entry,
                // where Product_Class is read.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Append is used, not AppendLine, so each later fragment starts with a space to
                // keep SQL keywords from running together.
                strSQL.Append("Select [Product_Id], [Product_Name]");
                // The text returned by DB_Com_Methods.WNLC() goes between the table name and the
                // where clause, with a space on each side.
                strSQL.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC());
                // Only tradable products whose Internal_Product_Class is one of the seven listed
                // codes are returned. A further product family shows up only if its code is added
                // to this IN list.
                strSQL.Append(" where Tradable_Product = 'Y' AND Internal_Product_Class IN ('DCD','CLD','DCX','TCX','TCD','DCF','CLF')  ");
                // Sorted by product name, ascending.
                strSQL.Append(" order by Product_Name Asc");


                //Read data from DB....
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // No parameters are bound, because the query has no placeholders. It uses the same
                // begin, read, commit order as the other queries.
                dtbl_RM = oConn.GetDataTable(strSQL.ToString());
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return dtbl_RM;
            }
            catch (System.Exception e)
            {
                // Same rollback-and-rethrow handling as the other methods.
                oConn.RollBackTransaction(true);
                throw new System.Exception(e.InnerException.ToString());

            }
            finally
            {
                // Clears the shared fields whether the query returned or threw.
                oConn = null;
                strSQL = null;
            }
        }//End of DB_Get_ProductList


        #endregion DB_Get_ProductList

        #region Get_DCDRfqLog_Long_Data (SP)
        /// <summary>
        /// Gets Long RFQ Log Details.
        /// </summary>
        /// <param name="objinputRfqLog_Long_Data">entity, date range, mode, RFQ id, login, status, product and RM filters</param>
        /// <returns>returns datatable</returns>
        internal DataTable Get_DCDRfqLog_Long_Data_SP(DC_RfqLog_Long_Data objinputRfqLog_Long_Data)
        {
            try
            {
                // GetAccessor gets default(DBN) here instead of a named database entry, unlike the
                // inline queries, which pass DCDDBName or CommonDBName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(default(DBN));
                // Eleven parameters, all sent as strings to Usp_DCD_Get_RFQLog_Data. Their names
                // must match the procedure's parameter list.
                IDbDataParameter[] sqlParam = new IDbDataParameter[11];
                DataTable dtTable = new DataTable();
                sqlParam[0] = oConn.GetINParameter("@I_EntityId", objinputRfqLog_Long_Data.strEntity, DbType.String);
                sqlParam[1] = oConn.GetINParameter("@FromDate", objinputRfqLog_Long_Data.I_FromDate, DbType.String);
                sqlParam[2] = oConn.GetINParameter("@ToDate", objinputRfqLog_Long_Data.I_ToDate, DbType.String);
                // When mode is null, page_mode supplies the @LRC_NLRC value. A non-null mode, even
                // an empty string, takes precedence.
                if (objinputRfqLog_Long_Data.mode == null)
                {
                    objinputRfqLog_Long_Data.mode = objinputRfqLog_Long_Data.page_mode;
                }
                sqlParam[3] = oConn.GetINParameter("@LRC_NLRC", objinputRfqLog_Long_Data.mode, DbType.String);
                sqlParam[4] = oConn.GetINParameter("@RFQID", objinputRfqLog_Long_Data.I_RFQID, DbType.String);
                sqlParam[5] = oConn.GetINParameter("@LoginId", objinputRfqLog_Long_Data.I_LoginID, DbType.String);
                sqlParam[6] = oConn.GetINParameter("@Status", objinputRfqLog_Long_Data.status, DbType.String);
                // @AutoPricing is always sent as Y. Nothing in the input changes it.
                sqlParam[7] = oConn.GetINParameter("@AutoPricing", "Y", DbType.String);

                // @AnnualizedSpread is Y only when the visibility setting, upper-cased, equals WLB
                // exactly. Anything else, for example "wlb " with a trailing space, sends an empty
                // string. A null setting makes ToUpper throw inside the try block.
                if (objinputRfqLog_Long_Data.strRFQLogBankwiseColumnvisibility.ToUpper() == "WLB")
                {
                    sqlParam[8] = oConn.GetINParameter("@AnnualizedSpread", "Y", DbType.String);
                }
                else
                {
                    sqlParam[8] = oConn.GetINParameter("@AnnualizedSpread", "", DbType.String);
                }
                // The product ID and RM name pass through as given. Unlike the inline queries, no
                // "ALL" value is converted to an empty string here.
                sqlParam[9] = oConn.GetINParameter("@strProductID", objinputRfqLog_Long_Data.Product_ID, DbType.String);
                sqlParam[10] = oConn.GetINParameter("@strRMname", objinputRfqLog_Long_Data.strrmname, DbType.String);

                // The procedure's result table is returned directly. No transaction is begun, and
                // without a finally block oConn keeps this accessor after the call.
                return oConn.GetDataTableFromStProc("Usp_DCD_Get_RFQLog_Data", sqlParam);
            }
            catch (System.Exception e)
            {
                // Same rollback-and-rethrow handling as the inline queries.
                oConn.RollBackTransaction(true);
                throw new System.Exception(e.InnerException.ToString());

            }
        }
        #endregion Get_DCDRfqLog_Long_Data (SP)
    }//End of DB_RFQLog class
}//End of Namespace
