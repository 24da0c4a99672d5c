/*
 * Reads and changes rows of the Two_Way_Map table in the common database, keyed by Price_Provider,
 * Buyer_Entity and Product and carrying an issuer and a buyer willingness flag. It also reads the
 * Entity_Master, Product_Class and login-to-entity lookups that go with those rows. Every public
 * method gets a fresh accessor from PELRORIO_DB_FACTORY into the shared DBAccessor field and
 * builds parameterised SQL in a StringBuilder, or names a stored procedure. It runs the statement
 * and clears the shared fields in its finally block, so nothing carries over from one call to the
 * next. A Mode string of ISSUER, BUYER or ALL decides which filter a query uses or which columns
 * an update writes. Results come back as DTO arrays converted from DataTables, as a raw DataTable,
 * or as the bool that ExecuteSQL reports.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

//PelroRio Namespaces
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.TwoWayMap.DataContract;



namespace PelroRio.Services.TwoWayMap.DB_Provider
{
    /// <summary>
    /// Data-access class whose only state is the two fields below. Every method overwrites both at
    /// entry and nulls them on exit, so one instance should serve only one call at a time.
    /// </summary>
    internal class DB_TwoWayMap
    {
        /// <summary>
        /// Assigned at the top of each public method for DBN.CommonDBName and set back to null in
        /// that method's finally block. Most catch blocks call RollBackTransaction on it before
        /// rethrowing, so it must still be set when a statement fails.
        /// </summary>
        IFINIQDBAccess DBAccessor = null;
        /// <summary>
        /// Holds the statement text for the methods that build into the shared field. Methods that
        /// use a local strSQLSel builder still null this field in their finally block.
        /// </summary>
        StringBuilder strSQL = null;

        #region Public Fill DataGrid Retrieval Methods

        /// <summary>
        /// Returns map rows joined to the LOGIN table, sorted by Price_Provider. With strMode
        /// ISSUER only rows whose Price_Provider equals strIssuerbuyerEntity are kept, and with
        /// BUYER only rows whose Buyer_Entity equals it. Any other mode, ALL for example, adds no
        /// WHERE clause and returns every joined row.
        /// </summary>
        public TwoWayMap_DTO[] DB_Fill_DataGrid(string strMode, string strIssuerbuyerEntity, string strAppUser)
        {
            DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);           

            // Starts as an empty table; the query result replaces it before the rows are
            // converted.
            DataTable dtblResults = new DataTable();
            
            try
            {
                strSQL = new StringBuilder();

                strSQL.AppendLine(" SELECT TWM.id,");
                strSQL.AppendLine(" TWM.Price_Provider,");
                strSQL.AppendLine(" TWM.Buyer_Entity,");
                strSQL.AppendLine(" TWM.Buyer_Entity_ID,");
                strSQL.AppendLine(" TWM.Issuer_Entity_ID ,");
                strSQL.AppendLine(" TWM.Product,");
                strSQL.AppendLine(" TWM.Issuer_Willing_YN,");
                strSQL.AppendLine(" TWM.Buyer_Willing_YN,");
                // Builds a display string from Updated_At. Style 106 gives day, abbreviated month
                // and four-digit year separated by spaces, and the replace turns those spaces into
                // hyphens. Style 22 into CHAR(20) ends with the twelve-hour time and AM or PM, and
                // RIGHT(..., 11) with LTRIM keeps just that hh:mi:ss AM part. The two parts are
                // joined with one space and returned under the Updated_At column name, replacing
                // the raw datetime.
                strSQL.AppendLine(" replace(CONVERT(VARCHAR(11), TWM.Updated_At, 106),' ','-') + ' ' +  replace(LTRIM(RIGHT(CONVERT(CHAR(20), TWM.Updated_At, 22), 11)) ,' ',' ') as Updated_At , ");
                strSQL.AppendLine(" TWM.Updated_By,");
                strSQL.AppendLine(" L.DeptName");
                // The database name from PELRORIO_DBN is spliced into the text with the two-dot
                // form, so the table is taken from that database's default schema. NOLOCK reads
                // without waiting on writers' locks and can return uncommitted rows.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map TWM WITH (NOLOCK)");
                // An INNER JOIN, so a map row whose Updated_By has no matching L_Id in LOGIN is
                // left out of the grid. That row also supplies the DeptName column.
                strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..LOGIN L With (NOLOCK)");
                strSQL.AppendLine(" ON TWM.Updated_By = L.L_Id");
                // The comparison is exact and case-sensitive in C#. For example, a mode of
                // "issuer" in lower case falls through both checks and the query returns every row
                // unfiltered.
                if (strMode == "ISSUER")
                {
                    strSQL.AppendLine(" Where Price_Provider= @strIssuerbuyerEntity ");
                }
                else if (strMode == "BUYER")
                {
                    strSQL.AppendLine(" Where Buyer_Entity = @strIssuerbuyerEntity ");
                }
                // The ORDER BY is appended after the optional WHERE line, so the clause order
                // stays valid in all three paths.
                strSQL.AppendLine(" order by Price_Provider");

                // The parameter is bound even when no WHERE clause names it. On the unfiltered
                // path the statement simply does not reference it.
                IDbDataParameter[] objDBParams = new IDbDataParameter[1];
                objDBParams[0] = DBAccessor.GetINParameter("@strIssuerbuyerEntity", strIssuerbuyerEntity, DbType.String);

                // The accessor runs the text with the bound parameter and returns the rows as a
                // DataTable.
                dtblResults = DBAccessor.GetDataTable(strSQL.ToString(), objDBParams);
             
                // The ToList extension from the ExtendedMethods namespace turns the rows into
                // TwoWayMap_DTO objects, which are then copied into an array for the caller.
                return dtblResults.ToList<TwoWayMap_DTO>().ToArray();

            }
            catch (Exception e)
            {
                // Any pending transaction on the accessor is rolled back before the exception goes
                // up. Because the code uses throw e rather than a bare throw, the rethrown
                // exception's stack trace starts at this line.
                this.DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                // Clearing both fields here runs on success and on failure alike, so the next call
                // always starts from a new accessor.
                DBAccessor = null;
                strSQL = null;
            }
        }
        
        /// <summary>
        /// Returns the raw DataTable produced by the usp_GetTwoWayMap_Details_Buyer procedure.
        /// Filtering by mode, issuer and product happens inside the procedure and is driven by the
        /// parameters passed to it.
        /// </summary>
        public DataTable DB_Fill_DataGrid_Buyer(string strMode ,string strIssuerbuyerEntity, string strAppUser, string strSelectedIssuer, string strSelectedProduct)
        {
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            
            try
            {

                DataTable dtblMapDetails;               
               
                // Five parameters are filled here and passed to the procedure.
                IDbDataParameter[] objDBParams = new IDbDataParameter[6];

                // strIssuerbuyerEntity is always bound as @Buyer_Entity, whatever the mode. The
                // procedure receives strMode separately as @strMode to decide how to use it.
                objDBParams[0] = DBAccessor.GetINParameter("@Buyer_Entity", strIssuerbuyerEntity, DbType.String);
                objDBParams[1] = DBAccessor.GetINParameter("@strAppUser", strAppUser, DbType.String);
                objDBParams[2] = DBAccessor.GetINParameter("@strMode", strMode, DbType.String);
                objDBParams[3] = DBAccessor.GetINParameter("@strSelectedIssuer", strSelectedIssuer, DbType.String);
                objDBParams[4] = DBAccessor.GetINParameter("@strSelectedProduct", strSelectedProduct, DbType.String);

                // The procedure runs through the accessor, and its first result comes back as the
                // DataTable returned by GetDataTableFromStProc.
                dtblMapDetails = DBAccessor.GetDataTableFromStProc("usp_GetTwoWayMap_Details_Buyer", objDBParams);
                // Guarantees a DeptName column so callers that read or bind that column, as they
                // do for the grid from DB_Fill_DataGrid, do not fail. Rows gain DBNull in the
                // added column.
                if (!dtblMapDetails.Columns.Contains("DeptName"))
                {
                    dtblMapDetails.Columns.Add("DeptName");
                }

                return dtblMapDetails;

            }
            catch (Exception e)
            {
                // Unlike the other methods, this catch does not call RollBackTransaction; it only
                // rethrows.
                throw e;
            }
            finally
            {
                DBAccessor = null;
                // strSQL is never assigned in this method but is nulled here like everywhere else.
                strSQL = null;
            }

        }

        #endregion End of Public Fill DataGrid Retrieval Methods

        #region Public Two Way Map Detail Update Methods

        /// <summary>
        /// Writes willingness flags and window times for one provider and buyer pair. ISSUER and
        /// ALL each issue a single UPDATE, while BUYER issues one UPDATE per product code, each
        /// taking its flag from its own DTO property. All statements go out as one batch text
        /// through ExecuteSQL, and the method returns its bool result.
        /// </summary>
        public bool DB_Update_TwoWayMap_Buyer(TwoWayMap_DTO objDBTwoWayMap,string I_StrAppUser)
        {
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try
            {
                strSQL = new StringBuilder();

                // ISSUER mode writes only the issuer-side flag plus the shared ID, audit and
                // window columns. The row is picked by @Product, which is bound to the literal ELN
                // further down.
                if (objDBTwoWayMap.Mode == "ISSUER")
                {
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    strSQL.AppendLine(" SET Issuer_Willing_YN = @Issuer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    // In this branch Start_Time and End_Time are always overwritten from the DTO,
                    // whatever Window_YN holds.
                    strSQL.AppendLine(" Start_Time= @Start_Time, ");
                    strSQL.AppendLine(" End_Time= @End_Time, ");
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = @Product ");
                }
                else if (objDBTwoWayMap.Mode == "BUYER")
                {
                    // BUYER mode builds fifteen UPDATE statements, one per product code, all for
                    // the same Price_Provider and Buyer_Entity. A product code with no matching
                    // row simply updates nothing.
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // Each product block reads its flag from a product-specific parameter, here
                    // @ELN_Buyer_Willing_YN, instead of the single @Buyer_Willing_YN used by ALL
                    // mode.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @ELN_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,"); 
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");                   
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    // Start and end times are written only when Window_YN is YES or Y in any
                    // letter case. For example, "y" upper-cases to "Y" and the times are set,
                    // while "No" becomes "NO" and the existing Start_Time and End_Time stay as
                    // they were. A null Window_YN throws NullReferenceException at ToUpper, and
                    // the catch block rolls back and rethrows.
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    // Window_YN itself is always written, so the clauses above end with a comma
                    // and this line carries none.
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    // In the BUYER branch the product is a literal in the text rather than the
                    // @Product parameter.
                    strSQL.AppendLine(" AND Product = 'ELN' ");

                    // Update for ACC PRODUCT

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // The ACC block repeats the ELN statement shape, changing only the flag
                    // parameter and the product literal.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @ACC_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'ACC' ");



                    // Update for DAC PRODUCT

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // DAC block, same shape, with the flag from @DAC_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @DAC_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'DAC' ");

                    // Update for DRA PRODUCT

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // DRA block, same shape, with the flag from @DRA_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @DRA_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'DRA' ");

                    // Update for FCN PRODUCT

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // FCN block, same shape, with the flag from @FCN_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @FCN_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'FCN' ");

                    // Update for EQO PRODUCT

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // EQO block, same shape, with the flag from @EQO_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @EQO_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'EQO' ");

                    // Update for BEN PRODUCT

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // BEN block, same shape, with the flag from @BEN_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @BEN_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'BEN' ");


                    // Update for Phoenix

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // The parameter uses the PHX prefix while the matched product value is the
                    // full word Phoenix, so the two names do not line up one to one.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @PHX_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'Phoenix' ");
                    
                    // Update for ELIFC
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // The flag comes from the ELIFC parameter, but the row matched is the one
                    // whose Product is ELI.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @ELIFC_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'ELI' ");

                    // Update for ELIDD

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // ELIDD block: the parameter prefix and the product literal are the same
                    // string.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @ELIDD_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'ELIDD' ");

                    // Update for ELICertPlus

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // ELICertPlus block, matched by its full product value.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @ELICertPlus_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'ELICertPlus' ");

                    // Update for FCSWAP

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // FCSWAP block, with the flag from @FCSWAP_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @FCSWAP_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'FCSWAP' ");

                    // Update for DRASwap

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // DRASwap block, with the flag from @DRASwap_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @DRASwap_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'DRASwap' ");

                    // Update for SnowballSwap

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // SnowballSwap block, with the flag from @SnowballSwap_Buyer_Willing_YN.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @SnowballSwap_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'SnowballSwap' ");

                    //Update for WOBasketAutocall

                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    // Last of the fifteen product blocks. Adding another product means a new block
                    // here plus a new parameter slot in the array below, with the array size
                    // raised to match.
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @WOBasketAutocall_Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");
                    if ((objDBTwoWayMap.Window_YN.ToUpper() == "YES" | objDBTwoWayMap.Window_YN.ToUpper() == "Y"))
                    {
                        strSQL.AppendLine(" Start_Time= @Start_Time, ");
                        strSQL.AppendLine(" End_Time= @End_Time, ");
                    }
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = 'WOBasketAutocall' ");

                }
                else if (objDBTwoWayMap.Mode == "ALL")
                {
                    // ALL mode sets both flags from the fixed YES values bound below, and always
                    // overwrites the window times. As in ISSUER mode, the row is picked by
                    // @Product, which is bound to ELN.
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    strSQL.AppendLine(" SET Issuer_Willing_YN = @Issuer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Willing_YN = @Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,"); 
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser, ");      
                    strSQL.AppendLine(" Start_Time= @Start_Time, ");
                    strSQL.AppendLine(" End_Time= @End_Time, ");
                    strSQL.AppendLine(" Window_YN= @WindowYN ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = @Product ");
                }
                

                // All twenty-seven parameters are bound on every call, whatever the mode.
                // Statements that do not name a parameter just leave it unused, so every DTO
                // property read below must be non-null or Trim throws.
                IDbDataParameter[] objDBParams = new IDbDataParameter[27];

                // Key values are trimmed and passed through Core_String.gFixSQLString before being
                // bound as parameters.
                objDBParams[0] = DBAccessor.GetINParameter("@Price_Provider", Core_String.gFixSQLString(objDBTwoWayMap.Price_Provider.Trim()), DbType.String);
                objDBParams[1] = DBAccessor.GetINParameter("@Buyer_Entity", Core_String.gFixSQLString(objDBTwoWayMap.Buyer_Entity.Trim()), DbType.String);
                // @Product is fixed to ELN rather than read from the DTO, so the ISSUER and ALL
                // statements only ever touch the ELN row of the pair.
                objDBParams[2] = DBAccessor.GetINParameter("@Product", "ELN", DbType.String );
                // The two general flags are bound to the literal YES. The DTO's Issuer_Willing_YN
                // and Buyer_Willing_YN properties are not read by this method.
                objDBParams[3] = DBAccessor.GetINParameter("@Issuer_Willing_YN", "YES", DbType.String);
                objDBParams[4] = DBAccessor.GetINParameter("@Buyer_Willing_YN", "YES", DbType.String);
                // Buyer_Entity_ID and Issuer_Entity_ID are converted with ToString, trimmed and
                // filtered through gFixSQLString before binding.
                objDBParams[5] = DBAccessor.GetINParameter("@Buyer_Entity_ID", Core_String.gFixSQLString(objDBTwoWayMap.Buyer_Entity_ID.ToString().Trim()), DbType.String);
                objDBParams[6] = DBAccessor.GetINParameter("@Issuer_Entity_ID", Core_String.gFixSQLString(objDBTwoWayMap.Issuer_Entity_ID.ToString().Trim()), DbType.String);                
                // The server time is turned into text with ToString and bound as DbType.DateTime,
                // so the provider must parse it back. The other write methods instead format it
                // with Core_Date.PelroRioDateTime and bind it as a string.
                objDBParams[7] = DBAccessor.GetINParameter("@GlobalBusinessDateTime", DBAccessor.GetServerDateTime().ToString(), DbType.DateTime);
                objDBParams[8] = DBAccessor.GetINParameter("@AppUser", I_StrAppUser, DbType.String);
                
                // The window values go in as given, with no Trim and no gFixSQLString, unlike the
                // key fields above.
                objDBParams[9] = DBAccessor.GetINParameter("@Start_Time", objDBTwoWayMap.Start_Time, DbType.String);
                objDBParams[10] = DBAccessor.GetINParameter("@End_Time", objDBTwoWayMap.End_Time, DbType.String);
                objDBParams[11] = DBAccessor.GetINParameter("@WindowYN", objDBTwoWayMap.Window_YN, DbType.String);
               
                // Per-product buyer flags, referenced only by the BUYER branch. Each one is still
                // trimmed, so a null value fails even in ISSUER or ALL mode.
                objDBParams[12] = DBAccessor.GetINParameter("@ELN_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.ELN_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[13] = DBAccessor.GetINParameter("@ACC_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.ACC_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[14] = DBAccessor.GetINParameter("@DAC_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.DAC_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[15] = DBAccessor.GetINParameter("@DRA_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.DRA_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[16] = DBAccessor.GetINParameter("@FCN_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.FCN_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[17] = DBAccessor.GetINParameter("@EQO_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.EQO_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[18] = DBAccessor.GetINParameter("@BEN_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.BEN_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[19] = DBAccessor.GetINParameter("@PHX_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.PHX_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[20] = DBAccessor.GetINParameter("@ELIFC_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.ELIFC_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[21] = DBAccessor.GetINParameter("@ELIDD_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.ELIDD_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[22] = DBAccessor.GetINParameter("@ELICertPlus_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.ELICertPlus_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[23] = DBAccessor.GetINParameter("@FCSWAP_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.FCSWAP_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[24] = DBAccessor.GetINParameter("@DRASwap_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.DRASwap_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[25] = DBAccessor.GetINParameter("@SnowballSwap_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.SnowballSwap_Buyer_Willing_YN.Trim()), DbType.String);
                objDBParams[26] = DBAccessor.GetINParameter("@WOBasketAutocall_Buyer_Willing_YN", Core_String.gFixSQLString(objDBTwoWayMap.WOBasketAutocall_Buyer_Willing_YN.Trim()), DbType.String);
                

                // Passes on whatever bool ExecuteSQL reports for the whole batch of statements.
                if (this.DBAccessor.ExecuteSQL(strSQL.ToString(), objDBParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows to the caller.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Deletes the map row whose ID matches and returns the bool from ExecuteSQL. No NOLOCK or
        /// ROWLOCK hint is given, so the statement uses the server's default locking.
        /// </summary>
        public bool DB_Delete(string ID)
        {
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try
            {
                strSQL = new StringBuilder();

                // Only the ID is used to pick the row; the key triple is not checked.
                strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map ");
                strSQL.AppendLine(" WHERE ID = @ID ");

                IDbDataParameter[] objDBParams = new IDbDataParameter[2];

                // The ID is bound as a string, leaving the server to convert it for the comparison
                // with the ID column.
                objDBParams[0] = DBAccessor.GetINParameter("@ID", ID, DbType.String);
               

                // Mirrors the result of ExecuteSQL directly as the method's return value.
                if (this.DBAccessor.ExecuteSQL(strSQL.ToString(), objDBParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }
        #endregion End of Public Two Way Map Detail Update Methods

        #region Public Two Way Map Insert Methods
        /// <summary>
        /// Inserts a new map row only when no row exists yet for the same Price_Provider,
        /// Buyer_Entity and Product. Returns false both when such a row already exists and when
        /// ExecuteSQL reports failure, so the caller cannot tell those two cases apart from the
        /// result alone.
        /// </summary>
        public bool DB_Insert_TwoWayMap(TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser)
        {
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            // A local builder holds the existence query so that the shared strSQL can carry the
            // INSERT text.
            StringBuilder strSQLSel = null;

            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try
            {
                strSQLSel = new StringBuilder();
                strSQL = new StringBuilder();

                // The existence check reads with NOLOCK on the same three key columns that the
                // update methods match on.
                strSQLSel.AppendLine("  SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(NOLOCK) ");
                strSQLSel.AppendLine("  WHERE Price_Provider=@Price_Provider And Buyer_Entity=@Buyer_Entity And Product=@Product ");


                DataTable Venuedata = new DataTable("MapData");
                // Three of the five slots are filled for the lookup.
                IDbDataParameter[] objDBParams1 = new IDbDataParameter[5];

                objDBParams1[0] = DBAccessor.GetINParameter("@Price_Provider", FillDataGridDTO.Price_Provider, DbType.String);
                objDBParams1[1] = DBAccessor.GetINParameter("@Buyer_Entity", FillDataGridDTO.Buyer_Entity, DbType.String);
                objDBParams1[2] = DBAccessor.GetINParameter("@Product", FillDataGridDTO.Product, DbType.String);
                             

                // The existing row, if any, is read from the database before the insert decision
                // is made.
                Venuedata = DBAccessor.GetDataTable(strSQLSel.ToString(), objDBParams1);
                // An empty result means the key triple is new. For example, a pair that already
                // has an ACC row but no ELN row gets a new ELN row, while a second ACC request
                // returns false.
                if (Venuedata.Rows.Count <= 0)
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map (");
                    // Start_Time, End_Time and Window_YN are not in the column list, so a new row
                    // gets whatever the table supplies for them until one of the update methods
                    // writes them.
                    strSQL.AppendLine("  Price_Provider, Buyer_Entity, Product, Issuer_Willing_YN, Buyer_Willing_YN, Buyer_Entity_ID, Issuer_Entity_ID,");
                    strSQL.AppendLine("  Updated_At, Updated_By)");
                    strSQL.AppendLine("  values(");
                    strSQL.AppendLine(" @Price_Provider,");
                    strSQL.AppendLine(" @Buyer_Entity,");
                    strSQL.AppendLine(" @Product,");
                    strSQL.AppendLine(" @Issuer_Willing_YN,");
                    strSQL.AppendLine(" @Buyer_Willing_YN,");
                    strSQL.AppendLine(" @Buyer_Entity_ID,");
                    strSQL.AppendLine(" @Issuer_Entity_ID,");
                    strSQL.AppendLine(" @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" @AppUser)");


                    IDbDataParameter[] objDBParams = new IDbDataParameter[9];

                    objDBParams[0] = DBAccessor.GetINParameter("@Price_Provider", FillDataGridDTO.Price_Provider, DbType.String);
                    objDBParams[1] = DBAccessor.GetINParameter("@Buyer_Entity", FillDataGridDTO.Buyer_Entity, DbType.String);
                    objDBParams[2] = DBAccessor.GetINParameter("@Product", FillDataGridDTO.Product, DbType.String);
                    objDBParams[3] = DBAccessor.GetINParameter("@Issuer_Willing_YN", FillDataGridDTO.Issuer_Willing_YN, DbType.String);
                    objDBParams[4] = DBAccessor.GetINParameter("@Buyer_Willing_YN", FillDataGridDTO.Buyer_Willing_YN, DbType.String);
                    // Buyer_Entity_ID is passed as the DTO value, while Issuer_Entity_ID goes
                    // through ToString first.
                    objDBParams[5] = DBAccessor.GetINParameter("@Buyer_Entity_ID", FillDataGridDTO.Buyer_Entity_ID, DbType.String);
                    objDBParams[6] = DBAccessor.GetINParameter("@Issuer_Entity_ID", FillDataGridDTO.Issuer_Entity_ID.ToString(), DbType.String);                    
                    // The timestamp is the database server's time, formatted by
                    // Core_Date.PelroRioDateTime and bound as a string.
                    objDBParams[7] = DBAccessor.GetINParameter("@GlobalBusinessDateTime", Core_Date.PelroRioDateTime(DBAccessor.GetServerDateTime()), DbType.String);
                    objDBParams[8] = DBAccessor.GetINParameter("@AppUser", I_StrAppUser, DbType.String);


                    if (this.DBAccessor.ExecuteSQL(strSQL.ToString(), objDBParams))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    // Reached when a row with the same key already exists; nothing is written.
                    return false;
                }

            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }

        #endregion End of Public Two Way Map Insert Methods

        #region Public Two Way Map Update Methods

        /// <summary>
        /// Updates one map row matched by the DTO's own Price_Provider, Buyer_Entity and Product.
        /// Unlike DB_Update_TwoWayMap_Buyer, it never writes the window columns and takes both
        /// flags from the DTO. A Mode other than ISSUER, BUYER or ALL leaves the builder empty, and
        /// that empty text is still passed to ExecuteSQL.
        /// </summary>
        public bool DB_Update_TwoWayMap(TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser)
        {
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try
            {
                strSQL = new StringBuilder();

                // ISSUER writes only Issuer_Willing_YN, plus the shared ID and audit columns.
                if (FillDataGridDTO.Mode == "ISSUER")
                {
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    strSQL.AppendLine(" SET Issuer_Willing_YN = @Issuer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = @Product ");
                }
                else if (FillDataGridDTO.Mode == "BUYER")
                {
                    // BUYER writes only Buyer_Willing_YN, plus the shared ID and audit columns.
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    strSQL.AppendLine(" SET Buyer_Willing_YN = @Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,"); 
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = @Product ");
                }
                else if (FillDataGridDTO.Mode == "ALL")
                {
                    // ALL writes both flags in a single statement.
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(ROWLOCK) ");
                    strSQL.AppendLine(" SET Issuer_Willing_YN = @Issuer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Willing_YN = @Buyer_Willing_YN,");
                    strSQL.AppendLine(" Buyer_Entity_ID = @Buyer_Entity_ID,");
                    strSQL.AppendLine(" Issuer_Entity_ID = @Issuer_Entity_ID,");
                    strSQL.AppendLine(" Updated_AT= @GlobalBusinessDateTime,");
                    strSQL.AppendLine(" Updated_By= @AppUser ");
                    strSQL.AppendLine(" WHERE Price_Provider = @Price_Provider ");
                    strSQL.AppendLine(" AND Buyer_Entity = @Buyer_Entity ");
                    strSQL.AppendLine(" AND Product = @Product ");
                }

                // Nine parameters are filled. Every branch names all of them except the one flag
                // it does not write, which stays bound but unused.
                IDbDataParameter[] objDBParams = new IDbDataParameter[10];

                objDBParams[0] = DBAccessor.GetINParameter("@Price_Provider", FillDataGridDTO.Price_Provider, DbType.String);
                objDBParams[1] = DBAccessor.GetINParameter("@Buyer_Entity", FillDataGridDTO.Buyer_Entity, DbType.String);
                objDBParams[2] = DBAccessor.GetINParameter("@Product", FillDataGridDTO.Product, DbType.String);
                objDBParams[3] = DBAccessor.GetINParameter("@Issuer_Willing_YN", FillDataGridDTO.Issuer_Willing_YN, DbType.String);
                objDBParams[4] = DBAccessor.GetINParameter("@Buyer_Willing_YN", FillDataGridDTO.Buyer_Willing_YN, DbType.String);
                objDBParams[5] = DBAccessor.GetINParameter("@Buyer_Entity_ID", FillDataGridDTO.Buyer_Entity_ID.ToString(), DbType.String);
                objDBParams[6] = DBAccessor.GetINParameter("@Issuer_Entity_ID", FillDataGridDTO.Issuer_Entity_ID.ToString(), DbType.String);                
                // Same server-time formatting as in the insert, so rows written by either method
                // carry the same Updated_At style.
                objDBParams[7] = DBAccessor.GetINParameter("@GlobalBusinessDateTime", Core_Date.PelroRioDateTime(DBAccessor.GetServerDateTime()), DbType.String);
                objDBParams[8] = DBAccessor.GetINParameter("@AppUser", I_StrAppUser, DbType.String);
                

                // Returns the bool from ExecuteSQL for the single statement.
                if (this.DBAccessor.ExecuteSQL(strSQL.ToString(), objDBParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }
        #endregion End of Public Two Way Map Update Methods

        #region Public Two Way Map Check Duplicate Methods

        /// <summary>
        /// Looks up rows that share the DTO's Price_Provider, Buyer_Entity and Product. Returns
        /// them as an array, or null when there are none, so callers must check for null rather
        /// than for an empty array.
        /// </summary>
        public TwoWayMap_DTO[] DB_CheckDuplicate(TwoWayMap_DTO FillDataGridDTO, string I_StrAppUser)
        {
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder strSQLSel = null;

            try
            {                
                // A local builder is used here; the shared strSQL field is only cleared in the
                // finally block.
                strSQLSel = new StringBuilder();
                // The lookup uses the same key triple and NOLOCK read as the existence check in
                // DB_Insert_TwoWayMap.
                strSQLSel.AppendLine("  SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Two_Way_Map with(NOLOCK) ");
                strSQLSel.AppendLine("  WHERE Price_Provider=@Price_Provider And Buyer_Entity=@Buyer_Entity And Product=@Product ");


                DataTable Venuedata = new DataTable("MapData");
                IDbDataParameter[] objDBParams1 = new IDbDataParameter[3];

                objDBParams1[0] = DBAccessor.GetINParameter("@Price_Provider", FillDataGridDTO.Price_Provider, DbType.String);
                objDBParams1[1] = DBAccessor.GetINParameter("@Buyer_Entity", FillDataGridDTO.Buyer_Entity, DbType.String);
                objDBParams1[2] = DBAccessor.GetINParameter("@Product", FillDataGridDTO.Product, DbType.String);
                
                Venuedata = DBAccessor.GetDataTable(strSQLSel.ToString(), objDBParams1);

                // With at least one match the rows are converted; with zero matches the method
                // returns null.
                if (Venuedata.Rows.Count > 0)
                {
                        if (Venuedata.Rows.Count > 0)
                        {
                            return Venuedata.ToList<TwoWayMap_DTO>().ToArray();
                        }
                        else
                        {
                            return null;
                        }
                }
                else
                {
                    return null;
                }
                
            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }

        #endregion End of Public Two Way Map Check Duplicate Methods

        #region Providers/Issuers and Product Methods
        /// <summary>
        /// Reads Entity_Master rows for the provider list, choosing the opposite side to the mode.
        /// ISSUER lists entities aliased BUYER, BUYER lists entities aliased ISSUER, and ALL also
        /// lists ISSUER entities.
        /// </summary>
        public PelroRio.Services.TwoWayMap.DataContract.Entity_Master_DTO[] DB_GetProviders(string strMode)
        {
            DataTable MetaData = new DataTable();
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder strSQLSel = null;

            try
            {
                strSQLSel = new StringBuilder();
                // Any mode other than ISSUER, BUYER or ALL takes this branch but matches neither
                // inner check, so no WHERE clause is added and every Entity_Master row is
                // returned.
                if (strMode != "ALL")
                {
                    strSQLSel.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ");

                    if (strMode == "ISSUER")
                    {
                        strSQLSel.AppendLine(" where entity_alias='BUYER' ");
                    }
                    else if (strMode == "BUYER")
                    {
                        strSQLSel.AppendLine(" where entity_alias='ISSUER' ");
                    }

                }
                else
                {
                    strSQLSel.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ");
                    strSQLSel.AppendLine(" where entity_alias='ISSUER' ");
                }
                // The query has no parameters; the mode only decides which fixed alias literal
                // goes into the text.
                MetaData = DBAccessor.GetDataTable(strSQLSel.ToString());

                // Both inner branches return the same conversion, so zero rows still yield an
                // array, just an empty one.
                if (MetaData != null)
                {
                    if (MetaData.Rows.Count > 0)
                    {
                        return MetaData.ToList<Entity_Master_DTO>().ToArray();
                    }
                    else
                    {
                        return MetaData.ToList<Entity_Master_DTO>().ToArray();
                    }
                }
                else
                {
                    // When the accessor hands back no table, a rollback and then a commit with
                    // OnErrorAction.RollBack are requested before null is returned to the caller.
                    this.DBAccessor.RollBackTransaction(true);
                    this.DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return null;
                }

            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Same query shape as DB_GetProviders, and ISSUER and BUYER map to the same aliases. The
        /// only difference is that ALL lists entities aliased BUYER instead of ISSUER.
        /// </summary>
        public PelroRio.Services.TwoWayMap.DataContract.Entity_Master_DTO[] DB_GetBuyerEntity(string strMode)
        {
            DataTable MetaData = new DataTable();
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder strSQLSel = null;

            try
            {
                strSQLSel = new StringBuilder();
                if (strMode != "ALL")
                {
                    strSQLSel.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ");

                    if (strMode == "ISSUER")
                    {
                        strSQLSel.AppendLine(" where entity_alias='BUYER' ");
                    }
                    else if (strMode == "BUYER")
                    {
                        strSQLSel.AppendLine(" where entity_alias='ISSUER' ");
                    }

                }
                else
                {
                    strSQLSel.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ");
                    // This is the line that sets DB_GetBuyerEntity apart from DB_GetProviders in
                    // ALL mode.
                    strSQLSel.AppendLine(" where entity_alias='BUYER' ");
                }
                MetaData = DBAccessor.GetDataTable(strSQLSel.ToString());

                // Any non-null table is converted, including one with zero rows.
                if (MetaData != null)
                {
                    return MetaData.ToList<Entity_Master_DTO>().ToArray();
                }
                else
                {
                    // With no table, a rollback and a commit with OnErrorAction.RollBack are
                    // requested and null is returned.
                    this.DBAccessor.RollBackTransaction(true);
                    this.DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return null;
                }

            }
            catch (Exception e)
            {
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns Product_Id and Product_Code for every row of Product_Class, with no filter
        /// applied to the query.
        /// </summary>
        public PelroRio.Services.TwoWayMap.DataContract.Product_DTO[] DB_GetProduct(string strLoginId)
        {
            DataTable MetaData = new DataTable();
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
            StringBuilder strSQLSel = null;

            try
            {
                strSQLSel = new StringBuilder();

                // Append adds no line break, so the leading space before FROM is what keeps the
                // two fragments apart in the final text.
                strSQLSel.Append(" SELECT Product_Id,Product_Code");
                strSQLSel.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with(NOLOCK)");
                MetaData = DBAccessor.GetDataTable(strSQLSel.ToString());

                if (MetaData != null)
                {
                    // Any non-null table is converted, including one with zero rows.
                    return MetaData.ToList<Product_DTO>().ToArray();
                }
                else
                {
                    // With no table, the same rollback-then-commit sequence as in the entity
                    // lookups runs before null is returned.
                    this.DBAccessor.RollBackTransaction(true);
                    this.DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return null;
                }
               
            }
            catch (Exception e)
            {
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }
        #endregion

        #region Get Login With Entity
        /// <summary>
        /// Returns the entities mapped to one login, read from the VW_Entity_Mapped_To_Login view
        /// and ordered by entity_name.
        /// </summary>
        public PelroRio.Services.TwoWayMap.DataContract.LoginEntity_DTO[] DB_Get_LoginEntity(string LoginId, string LoginName)
        {
            DataTable dtblLoginEntity = new DataTable();
            DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            try
            {
                strSQL = new StringBuilder();

                strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Entity_Mapped_To_Login with(NOLOCK) ");
                // Rows are matched on Member_Id alone against LoginId.
                strSQL.AppendLine(" WHERE Member_Id = @LoginId ");

                strSQL.AppendLine(" ORDER BY entity_name");
                                

                // Both slots are filled with LoginId and LoginName, although the WHERE clause
                // names only @LoginId.
                IDbDataParameter[] objDBParams = new IDbDataParameter[2];

                objDBParams[0] = DBAccessor.GetINParameter("@LoginId", LoginId, DbType.String);
                objDBParams[1] = DBAccessor.GetINParameter("@LoginName", LoginName, DbType.String);


                dtblLoginEntity = DBAccessor.GetDataTable(strSQL.ToString(), objDBParams);

                // The rows are converted with the ToList extension and copied into an array for
                // the caller.
                return dtblLoginEntity.ToList<LoginEntity_DTO>().ToArray();
               
            }
            catch (Exception e)
            {
                // Rolls back the accessor's transaction, then rethrows.
                DBAccessor.RollBackTransaction(true);
                throw e;
            }
            finally
            {
                DBAccessor = null;
                strSQL = null;
            }
        }
        #endregion
    }       
}
