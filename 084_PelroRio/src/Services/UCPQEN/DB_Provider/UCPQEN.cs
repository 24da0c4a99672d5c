/*
 * Reads and updates rows in the common database for notes, schemes, templates, product groups and
 * per-user visit and like tracking. Most methods return a Database_Transaction_Response code and
 * hand back rows through a ref DataTable argument. Most methods follow the same path: start a new
 * SQL builder, create the shared accessor in oConn if it is null, build parameterized SQL against
 * tables prefixed with the common database name, run it, and map the outcome to Success,
 * Db_No_Data, Db_Error or dtrUnknownError. SQL and oConn are shared instance state, and each
 * method except GetMaxValue sets both to null in its finally block. That means the next call
 * always builds a fresh accessor and never relies on one left by another call. Exceptions inside
 * the try blocks become dtrUnknownError, except in GetMaxValue, which passes them on to the
 * caller.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPQEN.DB_Provider
{
    partial class UCPQEN
    {
        /// <summary>
        /// Holds the query text for the call in progress. Each method replaces it with a new
        /// builder, or clears it, before appending, and most methods set it to null on exit.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Shared accessor, created from the factory for DBN.CommonDBName when it is null and set
        /// back to null in each method's finally block, so it lasts for one call only. GetMaxValue
        /// reads it if set but never assigns or clears it.
        /// </summary>
        IFINIQDBAccess oConn;
        public int intFrqcnt = 0;
        public int intRefFieldcnt = 0;

        /// <summary>
        /// Function to update the visit count.
        /// </summary>
        /// <param name="Note_Master_Id"></param>
        /// <param name="I_Login_Id"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Update_Visit_Count(string Note_Master_Id, string I_Login_Id)
        {
            // Records a visit by I_Login_Id to note Note_Master_Id. If a linked
            // Product_Likes/Product_Like_Details row already exists with a non-empty visit count,
            // it stops with Db_Error. Otherwise it adds a Product_Likes row with one visit and a
            // Product_Like_Details row of type 'V' tied to it. Success needs both inserts to
            // report true.
            DataTable dtVisit = new DataTable("dtCheckDuplicateVisit");
            IDbDataParameter[] arrDBParams = new IDbDataParameter[2];
            try
            {
                this.SQL = new StringBuilder();
                // The accessor is created lazily here because the finally block of the previous
                // call left it null.
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //To check whether the user has already visited
                SQL.Append("SELECT PLD.Type_VL,PL.Number_Of_Visits [Total Visits],PL.Number_Of_Likes [Total Likes] ");
                // The column order matters: Type_VL is index 0 and [Total Visits] is index 1,
                // which the check below reads by position.
                SQL.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName +  "..[Product_Likes] PL " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ," + "Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " where PL.PL_ID=PLD.PL_ID ");
                SQL.AppendLine(" And Note_Master_Id=@Note_Master_Id and Login_ID=@I_Login_Id");

                arrDBParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                arrDBParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id, DbType.String);

                dtVisit = this.oConn.GetDataTable(SQL.ToString(), arrDBParams);

                // Three cases: no joined row leads to the else branch and two inserts; a row with
                // a visit count ends with Db_Error; a row whose visit count is NULL also leads to
                // the two inserts.
                if (dtVisit.Rows.Count > 0)
                {
                    // Only the first matching row is examined. A NULL Number_Of_Visits comes back
                    // as DBNull, whose ToString() is empty, so it counts as no visit recorded.
                    string strval1 = dtVisit.Rows[0][1].ToString().Trim();

                    // For example, a stored visit count of 3 gives "3", which is non-empty, so the
                    // method returns Db_Error and writes nothing.
                    if (strval1 != "")
                    {
                        return Database_Transaction_Response.Db_Error;
                    }
                    else
                    {
                        this.SQL = new StringBuilder();
                        // Each new visit gets its own Product_Likes row with Number_Of_Visits 1
                        // and Number_Of_Likes NULL; DB_Get_Visit_Likes_Count later sums these rows
                        // per note.
                        SQL.AppendLine(" Insert into " + Environment.NewLine + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WRLC() + "(Note_Master_ID,Number_Of_Visits,Number_Of_Likes) values( ");
                        SQL.AppendLine(" @Note_Master_Id ,'1',NULL)");

                        // The array shrinks to one slot because this INSERT only uses
                        // @Note_Master_Id.
                        Array.Resize(ref arrDBParams, 1);
                        arrDBParams[0] = this.oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                        // The detail insert runs only after this insert reports true, so the
                        // MAX(PL_Id) lookup can see the new row. A false at either step returns
                        // Db_Error.
                        if (this.oConn.ExecuteSQL(this.SQL.ToString(), arrDBParams))
                        {
                            this.SQL = new StringBuilder();
                            SQL.AppendLine(" Insert into " + Environment.NewLine + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + DB_Com_Methods.WRLC() + "(PL_Id,Login_Id,Type_VL,Last_Visit) values( ");
                            // The PL_Id for the detail row is the largest PL_Id in Product_Likes
                            // for this note, read after the insert above. That order lets it pick
                            // up the row just added. For example, if the new Product_Likes row gets
                            // PL_Id 41, the detail row is written with 41. Moving this before the
                            // first insert would link the visit to an earlier row.
                            SQL.AppendLine("(SELECT MAX(PL_Id) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WNLC() + " WHERE Note_Master_Id=@Note_Master_Id),@I_Login_Id,'V',getdate())");

                            // This INSERT uses @I_Login_Id and @Note_Master_Id. The login is
                            // trimmed here but not in the lookup query above.
                            Array.Resize(ref arrDBParams, 2);
                            arrDBParams[0] = this.oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                            arrDBParams[1] = this.oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                            if (this.oConn.ExecuteSQL(this.SQL.ToString(), arrDBParams))
                            {
                                this.SQL = new StringBuilder();
                                return Database_Transaction_Response.Success;
                            }
                            else
                                return Database_Transaction_Response.Db_Error;
                        }
                        else
                            return Database_Transaction_Response.Db_Error;
                    }
                }
                else
                {
                    // No joined row exists for this user and note, so this branch runs the same
                    // two inserts as above, clearing the existing builder in place instead of
                    // creating a new one.
                    SQL.Remove(0, SQL.Length);
                    SQL.AppendLine(" Insert into " + Environment.NewLine + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WRLC() + "(Note_Master_ID,Number_Of_Visits,Number_Of_Likes) values( ");
                    SQL.AppendLine(" @Note_Master_Id ,'1',NULL)");

                    Array.Resize(ref arrDBParams, 1);
                    arrDBParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                    // As in the branch above, the two inserts are separate ExecuteSQL calls, and a
                    // false from the second still returns Db_Error after the first has run.
                    if (oConn.ExecuteSQL(this.SQL.ToString(), arrDBParams))
                    {
                        SQL.Remove(0, SQL.Length);
                        SQL.AppendLine(" Insert into " + Environment.NewLine + PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + DB_Com_Methods.WRLC() + "(PL_Id,Login_Id,Type_VL,Last_Visit) values( ");
                        // The detail row takes the largest PL_Id for the note, read after the
                        // Product_Likes insert above, and stores the type 'V' with the server's
                        // current time.
                        SQL.AppendLine("(SELECT MAX(PL_Id) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WNLC() + " WHERE Note_Master_Id=@Note_Master_Id),@I_Login_Id,'V',getdate())");
                        
                        Array.Resize(ref arrDBParams, 2);
                        arrDBParams[0] = oConn.GetINParameter("@I_Login_Id", I_Login_Id.Trim(), DbType.String);
                        arrDBParams[1] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                        if (this.oConn.ExecuteSQL(this.SQL.ToString(), arrDBParams))
                        {
                            SQL.Remove(0, SQL.Length);
                            return Database_Transaction_Response.Success;
                        }
                        else
                            return Database_Transaction_Response.Db_Error;
                    }
                    else
                        return Database_Transaction_Response.Db_Error;
                }
            }
            catch (Exception e)
            {
                // Any exception from the factory, the lookup or either insert is reported as
                // dtrUnknownError; the finally block still runs afterwards.
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                // Runs on every exit path, returns included, so this method always leaves both
                // shared fields null.
                this.oConn = null;
                this.SQL = null;
            }
        }

        /// <summary>
        /// Returns the largest value of column I_strField in table I_strTable as a double, or 0
        /// when there is no value to read.
        /// </summary>
        internal double GetMaxValue(string I_strTable, string I_strField)
        {
            DataTable dtNextVal = new DataTable("dtNextValue");
            StringBuilder sbMaxSQL = new StringBuilder();
            // Uses the shared accessor when one is set. Otherwise it creates a local accessor that
            // is not stored, so this.oConn is left as it was.
            IFINIQDBAccess oMaxConn = this.oConn ?? PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Each name is wrapped in square brackets with any ']' doubled; for example, field
                // Qty]X becomes [Qty]]X]. The whole table string goes inside one bracket pair, so
                // a name such as db..T is read as a single identifier. Unlike the other queries
                // here, the table carries no database prefix.
                sbMaxSQL.AppendLine("SELECT MAX([" + I_strField.Replace("]", "]]") + "]) AS MAXVAL FROM [" + I_strTable.Replace("]", "]]") + "] " + DB_Com_Methods.WNLC());

                dtNextVal = oMaxConn.GetDataTable(sbMaxSQL.ToString());
                if (dtNextVal.Rows.Count > 0 )
                {
                    if (dtNextVal.Rows[0]["MAXVAL"].ToString() != "")
                        return Convert.ToDouble(dtNextVal.Rows[0]["MAXVAL"]);
                    else
                        return 0;
                }
                else
                    return 0;
            }
            catch (Exception e)
            {
                // Unlike every other method here, failures reach the caller as exceptions instead
                // of a response code, so callers must catch them.
                throw e;
            }
            finally
            {
                dtNextVal = null;
            }
        }

        /// <summary>
        ///Function  to Check if user has already Liked or Disliked the Same Product
        /// </summary>
        /// <param name="Note_Master_Id"></param>
        /// <param name="I_Login_Id"></param>
        /// <param name="dtLikes"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_ChkLike_Dislike_Products(string Note_Master_Id, string I_Login_Id, ref DataTable dtLikes)
        {
            // The accessor is created before the try block, so a failure here reaches the caller
            // as an exception instead of dtrUnknownError.
            SQL = new StringBuilder();
            if (this.oConn == null)
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            IDbDataParameter[] arrDBParams = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                // This is the same join as the visit lookup: it matches one user's detail rows for
                // one note, with Type_VL at index 0.
                SQL.AppendLine(" SELECT PLD.Type_VL,PL.Number_Of_Visits [Total Visits],PL.Number_Of_Likes [Total Likes] FROM " + Environment.NewLine + PELRORIO_DBN.Instance().CommonDBName +  "..[Product_Likes] PL" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ," + "Product_Like_Details PLD " + Environment.NewLine + DB_Com_Methods.WNLC() + " where PL.PL_ID=PLD.PL_ID ");
                SQL.AppendLine(" And Note_Master_Id=@Note_Master_Id  and Login_ID=@I_Login_Id  ");

                arrDBParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                arrDBParams[1] = oConn.GetINParameter("@I_Login_Id", I_Login_Id, DbType.String);

                dtLikes = oConn.GetDataTable(SQL.ToString(), arrDBParams);
                // When no joined row exists, the result is Db_No_Data and dtLikes holds the empty
                // result table.
                if (dtLikes.Rows.Count > 0)
                {
                    // Only the first row's Type_VL is tested, after trimming and upper-casing. A
                    // stored " l " counts as liked; a 'V' row written by DB_Update_Visit_Count
                    // gives "Not Liked Yet".
                    if (dtLikes.Rows[0][0].ToString().Trim().ToUpper() == "L")
                    {
                        // The status column is added to the returned table and filled only in row
                        // 0; any further rows keep a null value in it. Both outcomes return
                        // Success, so callers must read this column to tell them apart.
                        dtLikes.Columns.Add("Like/Dislike");
                        dtLikes.Rows[0]["Like/Dislike"] = "Alreday Liked";
                        return Database_Transaction_Response.Success; //already liked this product
                    }
                    else
                    {
                        dtLikes.Columns.Add("Like/Dislike");
                        dtLikes.Rows[0]["Like/Dislike"] = "Not Liked Yet";
                        return Database_Transaction_Response.Success;
                    }
                }
                else
                    return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            { return Database_Transaction_Response.dtrUnknownError; }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        ///Function to get Total Visits and Likes for a particular Note
        /// </summary>
        /// <param name="Note_Master_Id"></param>
        /// <param name="dtGetVistorsCount"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Get_Visit_Likes_Count(string Note_Master_Id, ref DataTable dtGetVistorsCount)
        {
            IDbDataParameter[] arrDBParams = new IDbDataParameter[1];
            try
            {
                // The ref table is replaced first, so an exception before the query completes
                // leaves the caller with an empty table instead of its earlier contents.
                dtGetVistorsCount = new DataTable("DUMMY");
                SQL = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // ISNULL turns each NULL count into 0 before summing. For example, two rows with
                // visits 1 and 1 and likes NULL and NULL give Total Visits 2 and Total Likes 0.
                SQL.AppendLine(" SELECT SUM(ISNULL(PL.Number_Of_Visits,0)) [Total Visits],SUM(ISNULL(PL.Number_Of_Likes,0)) [Total Likes] FROM "+PELRORIO_DBN.Instance().CommonDBName+ "..[Product_Likes] PL "+DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Note_Master_Id=@Note_Master_Id ");
                arrDBParams[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);

                dtGetVistorsCount = oConn.GetDataTable(SQL.ToString(), arrDBParams);
                // An aggregate without GROUP BY yields one row even when no Product_Likes row
                // matches. In that case the check passes and the caller gets Success with DBNull
                // sums instead of Db_No_Data.
                if (dtGetVistorsCount.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        ///  Function to Get Note_ID
        /// </summary>
        /// <param name="noteid"></param>
        /// <param name="dt_Note_ID"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Get_Note_ID(long noteid,ref DataTable dt_Note_ID)
        {

            IDbDataParameter[] arrDBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Note_Master_Id is placed first, ahead of every note_Master column, so callers
                // can read it at index 0.
                SQL.AppendLine("SELECT Note_Master_Id,*");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName +"..note_Master  " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Note_Master_Id =@noteid ");


                // The long id is sent as its decimal text with DbType.String; for example, 1234
                // goes as "1234", and the server compares it against Note_Master_Id.
                arrDBParams[0] = oConn.GetINParameter("@noteid", noteid.ToString(), DbType.String);
                dt_Note_ID = oConn.GetDataTable(SQL.ToString(), arrDBParams);
                if (dt_Note_ID.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }

        /// <summary>
        /// Function to Get Child Products
        /// </summary>
        /// <param name="isin_no"></param>
        /// <param name="dtUDF"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_GetChildProducts(string isin_no,
            ref DataTable dtUDF)
        {

            IDbDataParameter[] arrDBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT Reference_Number,Note_Master_Id,Template_Sr_No ,ISIN");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master" + DB_Com_Methods.WNLC());
                // The parameter is matched against Reference_Number, not against the ISIN column,
                // even though ISIN is among the returned columns.
                SQL.AppendLine(" where Reference_Number =@isin_no");

                // ToString() on a null isin_no throws before the query runs; the catch below then
                // reports dtrUnknownError.
                arrDBParams[0] = oConn.GetINParameter("@isin_no", isin_no.ToString(), DbType.String);
                dtUDF = oConn.GetDataTable(SQL.ToString(), arrDBParams);
                if (dtUDF.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }

        }


        internal Database_Transaction_Response DB_Get_Scheme_Code_From_Template_ID(string Template_ID, ref DataTable dtSchemeData)
        {
            IDbDataParameter[] arrDBParams = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //QueryToGetSchemeCode -- To get Scheme_Code based on Template_Id

                SQL.AppendLine("SELECT SC.Scheme_Code,SC.Scheme_Alias, tm.Template_id, tm.Template_Name,TM.Template_Code,TM.Layout_Size, TM.Layout_Style FROM ");
                // Scheme_Template links schemes to templates. Scheme_Codes is joined on the scheme
                // code and Template_Master on the template id, giving one row per scheme linked to
                // the template.
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + Environment.NewLine + "..Scheme_Template ST " + DB_Com_Methods.WNLC() + " JOIN ");
                // Append adds no line break here, but the next fragment starts with a space, so
                // the ON clause and the following JOIN stay separated.
                SQL.Append(PELRORIO_DBN.Instance().CommonDBName + Environment.NewLine + "..Scheme_Codes SC " + DB_Com_Methods.WNLC() + Environment.NewLine + " ON SC.Scheme_Code = ST.ST_Scheme_Code ");
                SQL.AppendLine(" JOIN " + Environment.NewLine + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC() + " ON ST.ST_Template_ID = TM.Template_id ");
                // The template filter sits in the ON clause of an inner join, so only rows for
                // Template_ID survive, just as with a WHERE clause.
                SQL.AppendLine(" AND tm.Template_ID = @Template_ID");

                arrDBParams[0] = oConn.GetINParameter("@Template_ID", Template_ID, DbType.String);

                dtSchemeData = oConn.GetDataTable(SQL.ToString(), arrDBParams);
                // A null table and an empty table are both reported as Db_No_Data.
                if (dtSchemeData != null && dtSchemeData.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Function to Get ACtive Scheme Codes
        /// </summary>
        /// <param name="dtScheme"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Get_Scheme_Code(ref DataTable dtScheme)
        {
            try
            {
                SQL = new StringBuilder();

                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT Scheme_Code,Scheme_Alias,Scheme_Name ,Product_Name,Product_Id,PC_Misc1,Strategy_Prefix");
                // The inner join on SC.Misc2 = PC.Product_Id leaves out active schemes whose Misc2
                // has no matching Product_Class row. Results are ordered by Scheme_Alias for
                // display.
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC " + DB_Com_Methods.WNLC() + " inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC  " + DB_Com_Methods.WNLC() + " on SC.Misc2=PC.Product_Id  where Active_YN='Y' order by Scheme_Alias");
                dtScheme = oConn.GetDataTable(SQL.ToString());
                if (dtScheme.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;

            }

            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        ///To get Schemecode details for View
        /// </summary>
        /// <param name="tempalte_id_View"></param>
        /// <param name="dtScheme_View"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Get_Scheme_Code_View
            (long tempalte_id_View, ref DataTable dtScheme_View)
        {
            IDbDataParameter[] arrDBParams = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Several columns are aliased for callers: Series_No appears twice, the second
                // time as Investment_Code, and Value_Date is returned as start_Date.
                SQL.AppendLine("select  NM.Strategy_Code,NM.Reference_Number,NM.Series_No,NM.Secret_Key1,SC.Scheme_Alias, SC.Scheme_Name, TM.Template_Code, TM.Template_Id, NM.Template_Sr_No ,  NM.Series_No as Investment_Code, NM.Value_Date as start_Date, NM.Maturity_Date,NM.GFM_Distributors,");
                // NULL as Share_Settlement always adds a column of that name with no value, so
                // callers can read it without a lookup.
                SQL.AppendLine("NM.Product_Name, NM.Open_Date as Offer_Start_Date, NM.Close_Date as Offer_End_Date , NM.denomination_Ccy, NULL as Share_Settlement, NM.CutOff_Time,");
                SQL.AppendLine("NM.Note_Issuer_Date_Offset, NM.Note_Product_Rating, NM.PerUnit_Equivalent_Amount as Denomination_Amt, Minimum_Issue_Size as Minimum_Launch_Amt, Maximum_Issue_Size as Maximum_Launch_Amt,");
                SQL.AppendLine("Minimum_Investment_Amount, NM.Max_Orders_Per_Product, NM.Minimum_Tolerence_Amount, NM. Maximum_Tolerence_Amount, NM.Trigger_Amount_Warning, NM.Remarks,");
                SQL.AppendLine("NM.Soft_Tenor,NM .Redemption_Basis,NM.Active_YN_Flag,NM.Trade_Date");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..scheme_Codes SC " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM " + DB_Com_Methods.WNLC());
                // The id parameter is compared with NM.Note_Master_Id. A note is returned only if
                // its Type equals some Scheme_Alias and its Template_ID exists in Template_Master;
                // otherwise the result is Db_No_Data even though the note exists.
                SQL.AppendLine(" where NM.Type = SC.Scheme_Alias AND TM.Template_Id = NM.Template_ID AND NM.Note_Master_Id =@tempalte_id_View ");

                // The long id travels as decimal text with DbType.String, as in DB_Get_Note_ID.
                arrDBParams[0] = oConn.GetINParameter("@tempalte_id_View", tempalte_id_View.ToString(), DbType.String);
                dtScheme_View = oConn.GetDataTable(SQL.ToString(), arrDBParams);
                if (dtScheme_View.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;

            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        ///Function to get Product_Group
        /// </summary>
        /// <param name="dt_Productgrp"></param>
        /// <returns></returns>

        internal Database_Transaction_Response DB_Get_ProductGroup(ref DataTable dt_Productgrp)
        {
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine("SELECT PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating,PGM_Product_Group__Soft_Rating");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Group_Master " + Environment.NewLine + DB_Com_Methods.WNLC());
                // Only groups whose active flag is exactly 'Y' are listed.
                SQL.AppendLine(" WHERE PGM_Product_Group_ActiveYN_Flag = 'Y' ");

                dt_Productgrp = oConn.GetDataTable(SQL.ToString());
                if (dt_Productgrp.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }


        /// <summary>
        ///[UCPQEN\Service_Ep.cs\DB_Get_ISIN] function to Get ISIN
        /// </summary>
        /// <param name="investment_code"></param>
        /// <param name="dt_ISIN"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Get_ISIN(string investment_code, ref DataTable dt_ISIN)
        {
            IDbDataParameter[] arDBParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // ISIN is placed first, ahead of every note_master column, so callers can read it
                // at index 0.
                SQL.AppendLine("SELECT ISIN,* ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master " + DB_Com_Methods.WNLC());
                // This is an exact match on ISIN; no row for the code gives Db_No_Data.
                SQL.AppendLine(" WHERE ISIN = @investment_code  ");

                arDBParameters[0] = oConn.GetINParameter("@investment_code", investment_code, DbType.String);
                dt_ISIN = oConn.GetDataTable(SQL.ToString(), arDBParameters);
                if (dt_ISIN.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }
        /// <summary>
        /// Function to update Remark on Reject or Cancel
        /// </summary>       
        /// <param name="Note_Id"></param>
        /// <param name="Remark"></param>
        /// <param name="dtRemark"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Update_Remark(long Note_Id, string Remark, ref DataTable dtRemark)
        {
            IDbDataParameter[] arDBParameters = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Replaces the whole Remarks text of the note_Master row whose Note_Master_Id
                // equals Note_Id; the previous remark is not kept.
                SQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Remarks = @Remark  ");
                SQL.AppendLine("where Note_Master_Id= @Note_Id ");

                arDBParameters[0] = oConn.GetINParameter("@Remark", Remark, DbType.String);
                arDBParameters[1] = oConn.GetINParameter("@Note_Id", Note_Id.ToString(), DbType.String);

                // The outcome is taken from the accessor's result for the UPDATE.
                if (oConn.ExecuteSQL(SQL.ToString(), arDBParameters))
                {
                    // A false from ExecuteSQL is returned as Db_No_Data, not Db_Error as in
                    // DB_Update_Visit_Count, so callers see the same code as a lookup that found
                    // nothing.
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }

        /// <summary>
        /// Update TemplateName
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <param name="notemasteriad"></param>
        /// <param name="dt_TemplateName"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Update_TemplateName(string TemplateName, long notemasteriad, ref DataTable dt_TemplateName)
        {
            IDbDataParameter[] arDBParameters = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Sets the note's Product_Name column to TemplateName; the Template_Master row
                // itself is not changed.
                SQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Product_Name =@TemplateName");
                SQL.AppendLine("where Note_Master_Id=@notemasteriad");

                arDBParameters[0] = oConn.GetINParameter("@TemplateName", TemplateName, DbType.String);
                arDBParameters[1] = oConn.GetINParameter("@notemasteriad", notemasteriad.ToString(), DbType.String);

                bool blnUpdated = oConn.ExecuteSQL(SQL.ToString(), arDBParameters);

                // True from the accessor gives Success; false gives Db_No_Data, the same mapping
                // as DB_Update_Remark.
                if (blnUpdated)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }


        /// <summary>
        /// To Get Product_Rating
        /// </summary>
        /// <param name="GroupName"></param>
        /// <param name="dt_Rating"></param>
        /// <returns></returns>
        internal Database_Transaction_Response DB_Get_Product_Rating(string GroupName, ref DataTable dt_Rating)
        {
            IDbDataParameter[] arDBParameters = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Unlike DB_Get_ProductGroup, this query has no active-flag filter, so inactive
                // groups with the same name are returned too, with every column.
                SQL.AppendLine("SELECT * ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Group_Master " + DB_Com_Methods.WNLC());
                // This is an exact match on the group name, so a name differing in spelling
                // returns Db_No_Data.
                SQL.AppendLine(" WHERE PGM_Product_Group_Name = @GroupName ");

                arDBParameters[0] = oConn.GetINParameter("@GroupName", GroupName, DbType.String);

                dt_Rating = oConn.GetDataTable(SQL.ToString(), arDBParameters);
                if (dt_Rating.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;

            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }

        /// <summary>
        /// Works like DB_Update_Remark but also sets Verified_By and Verified_At in the same
        /// UPDATE, so all three columns change in one statement.
        /// </summary>
        internal Database_Transaction_Response DB_Update_Remark_PRDCPY(long Note_Id, string Remark, string username, string modify_time, ref DataTable dtRemark)
        {
            IDbDataParameter[] arDBParameters = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();
                if (this.oConn == null)
                {
                    this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master " + DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Remarks =@Remark,Verified_By =@username ,Verified_At =@modify_time ");

                SQL.AppendLine("where Note_Master_Id= @Note_Id ");

                arDBParameters[0] = oConn.GetINParameter("@Remark", Remark, DbType.String);
                arDBParameters[1] = oConn.GetINParameter("@username", username, DbType.String);
                // modify_time is sent unchanged as text, with no parsing or format check here;
                // converting it to the Verified_At column's type is left to the database.
                arDBParameters[2] = oConn.GetINParameter("@modify_time", modify_time, DbType.String);
                arDBParameters[3] = oConn.GetINParameter("@Note_Id", Note_Id.ToString(), DbType.String);

                // As in DB_Update_Remark, a false result is returned as Db_No_Data.
                if (oConn.ExecuteSQL(SQL.ToString(), arDBParameters))
                {
                    return Database_Transaction_Response.Success;
                }
                else return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception e)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;

            }
        }
    }
}
