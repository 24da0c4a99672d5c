/*
 * Stores and reads promotion codes and the currency pairs linked to them, building each SQL
 * statement as text and running it through an accessor from PELRORIO_DB_FACTORY opened on the
 * common database. The SQL and oConn fields are shared by the methods of one instance: each method
 * creates the accessor only when oConn is null and clears both fields in finally, so each call
 * starts with a fresh accessor. Inserts, updates and deletes of promotion codes, and the insert of
 * pairs, run inside a transaction that is committed when ExecuteSQL succeeds and rolled back
 * otherwise; DeleteUncheckedCcy runs without one. Methods returning a DataTable return null
 * instead of an empty table. Text passes through SqlText, dates through SqlDate and comma lists
 * through ToSqlInList before being placed in quotes.
 */
using System.Data;
using System.Text;
using System;
using System.Globalization;
using PelroRio.DataContracts.PromotionCode;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.PromotionCode.DB_Provider
{
    internal class DB_PromotionCode
    {
        /// <summary>
        /// Statement text for the current call; each method builds a new one and sets it to null in
        /// finally.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call; left null between calls so the next method fetches a new
        /// one.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Doubles each single quote so a value stays inside one SQL literal; for example it's
        /// becomes it''s. Null input returns null, and concatenating null in C# adds nothing, so a
        /// null field is written as the empty literal ''.
        /// </summary>
        private static string SqlText(object value)
        {
            return value?.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Formats a date as ISO 8601 text, which the server reads the same way under any language.
        /// </summary>
        private static string SqlDate(object value)
        {
            return value is DateTime d ? d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) : SqlText(value);
        }

        /// <summary>
        /// Same conversion as the book-deal provider uses: items are split on commas, trimmed of
        /// spaces and outer single quotes, have inner quotes doubled and are wrapped in quotes, so
        /// "a,'b'" becomes 'a','b'. Null, empty or whitespace-only input comes back unchanged.
        /// </summary>
        private static string ToSqlInList(string values)
        {
            if (string.IsNullOrWhiteSpace(values)) { return values; }
            string[] parts = values.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = "'" + parts[i].Trim().Trim('\'').Replace("'", "''") + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Inserts one promotion code built from strAddQueue[0]; intSucessTransaction stays 0, so
        /// later array entries are not written. Returns true after a commit when ExecuteSQL
        /// succeeds and false after a rollback when it does not.
        /// </summary>
        internal bool InsertPromoCode(PromoCodeDetail[] strAddQueue)
        {
            int intSucessTransaction = 0;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("([Code], [Desc], [Start_Date], [End_Date], [Amt_Ccy], [Min_Amt], [Max_Amt], [Customer_Id], [Cust_Type],");
                SQL.AppendLine("[Product], [Spread], [Cust_Name], [Basis], [Applicable_For], [Spread_ccy], [Rule_Priority], [Deal_Direction], [Active_YN])");
                SQL.AppendLine(" Values (");
                // Code and Desc are written as N'' literals, so they are sent as Unicode text; the
                // remaining columns use plain literals.
                SQL.AppendLine("N'" + SqlText(strAddQueue[intSucessTransaction].Code) + "',");
                SQL.AppendLine("N'" + SqlText(strAddQueue[intSucessTransaction].Description) + "',");
                // Dates are sent as ISO 8601 text; numbers are sent as text from ToString, so the
                // server parses them by its own culture and language settings.
                SQL.AppendLine("'" + SqlDate(strAddQueue[intSucessTransaction].Start_Date) + "',");
                SQL.AppendLine("'" + SqlDate(strAddQueue[intSucessTransaction].End_Date) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Amt_Ccy) + "',");
                SQL.AppendLine("'" + SqlText((strAddQueue[intSucessTransaction].Min_Amt).ToString()) + "',");
                SQL.AppendLine("'" + SqlText((strAddQueue[intSucessTransaction].Max_Amt).ToString()) + "',");
                SQL.AppendLine("'" + SqlText((strAddQueue[intSucessTransaction].Cust_Id).ToString()) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Cust_Type) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Product) + "',");
                SQL.AppendLine("'" + SqlText((strAddQueue[intSucessTransaction].Spread).ToString()) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].CustName) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Basis) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Applicable_For) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Spread_Ccy) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Rule_Priority) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Deal_Direction) + "',");
                SQL.AppendLine("'" + SqlText(strAddQueue[intSucessTransaction].Active_YN) + "')");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, including the index error from an empty strAddQueue, rolls the
                // transaction back before being rethrown to the service layer, which wraps it in a
                // FaultException.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Overwrites every listed column of the Promotion_Code row whose ID equals id with the
        /// values in strAddQueue[0], inside a transaction committed when ExecuteSQL succeeds and
        /// rolled back otherwise. id is an int, so it goes into the WHERE clause without escaping.
        /// </summary>
        internal bool UpdatePromoCode(int id, PromoCodeDetail[] strAddQueue)
        {
            int intSucessTransaction = 0;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code WITH (ROWLOCK) ");
                SQL.AppendLine("SET ");
                SQL.AppendLine(" [Code] = N'" + SqlText(strAddQueue[intSucessTransaction].Code) + "'");
                SQL.AppendLine(", [Desc] = N'" + SqlText(strAddQueue[intSucessTransaction].Description) + "'");
                SQL.AppendLine(", [Start_Date] = N'" + SqlDate(strAddQueue[intSucessTransaction].Start_Date) + "'");
                SQL.AppendLine(", [End_Date] = N'" + SqlDate(strAddQueue[intSucessTransaction].End_Date) + "'");
                SQL.AppendLine(", [Amt_Ccy] = '" + SqlText(strAddQueue[intSucessTransaction].Amt_Ccy) + "'");
                SQL.AppendLine(", [Min_Amt] = N'" + SqlText((strAddQueue[intSucessTransaction].Min_Amt).ToString()) + "'");
                SQL.AppendLine(", [Max_Amt] = N'" + SqlText((strAddQueue[intSucessTransaction].Max_Amt).ToString()) + "'");
                SQL.AppendLine(", [Customer_Id] = '" + SqlText((strAddQueue[intSucessTransaction].Cust_Id).ToString()) + "'");
                SQL.AppendLine(", [Cust_Type] = '" + SqlText(strAddQueue[intSucessTransaction].Cust_Type) + "'");
                SQL.AppendLine(", [Product] = N'" + SqlText(strAddQueue[intSucessTransaction].Product) + "'");
                SQL.AppendLine(", [Spread] = '" + SqlText((strAddQueue[intSucessTransaction].Spread).ToString()) + "'");
                SQL.AppendLine(", [Cust_Name] = '" + SqlText(strAddQueue[intSucessTransaction].CustName) + "'");
                SQL.AppendLine(", [Basis] = '" + SqlText(strAddQueue[intSucessTransaction].Basis) + "'");
                SQL.AppendLine(", [Applicable_For] = N'" + SqlText(strAddQueue[intSucessTransaction].Applicable_For) + "'");
                SQL.AppendLine(", [Spread_ccy] = '" + SqlText(strAddQueue[intSucessTransaction].Spread_Ccy) + "'");
                SQL.AppendLine(", [Rule_Priority] = '" + SqlText(strAddQueue[intSucessTransaction].Rule_Priority) + "'");
                SQL.AppendLine(", [Deal_Direction] = '" + SqlText(strAddQueue[intSucessTransaction].Deal_Direction) + "'");
                SQL.AppendLine(", [Active_YN] = N'" + SqlText(strAddQueue[intSucessTransaction].Active_YN) + "'");
                SQL.AppendLine(" where [ID] = '" + id.ToString() + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns all promotion codes ordered by ID, or null when the query yields no rows.
        /// ROWNUMBER counts in End_Date order, so it need not follow the listed order; for example,
        /// if ID 1 ends after ID 2, ID 1 is listed first but gets ROWNUMBER 2. Min_Amt and Max_Amt
        /// come back as nvarchar text, and Desc, Customer_Id and Cust_Name are renamed to
        /// Description, Cust_Id and CustName, the PromoCodeDetail member names used when writing.
        /// </summary>
        internal DataTable DisplayPromoCode()
        {
            DataTable dtPromoCodeDetails = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL.AppendLine(" SELECT  row_number() over(order by [End_Date]) as [ROWNUMBER], [ID], [Code], [Desc] as [Description], [Start_Date], [End_Date], [Amt_Ccy], convert(nvarchar,Min_Amt) [Min_Amt], convert(nvarchar,Max_Amt) [Max_Amt], Customer_Id as [Cust_Id]");
                SQL.AppendLine(" , [Cust_Type], Cust_Name as [CustName], [Product], [Spread], [Basis], [Applicable_For], [Spread_ccy], [Rule_Priority], [Active_YN], [Deal_Direction], [Verify_YN], [Verified_By], [Verified_At]");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code ").Append(DB_Com_Methods.WNLC()).Append(" order by ID asc");

                dtPromoCodeDetails = oConn.GetDataTable(SQL.ToString());
                if ((dtPromoCodeDetails != null) && (dtPromoCodeDetails.Rows.Count > 0))
                {
                    return dtPromoCodeDetails;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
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
        /// Deletes the Promotion_Code row whose ID equals Promo_ID, with its quotes doubled, inside
        /// a transaction committed on success and rolled back otherwise.
        /// </summary>
        internal bool DeletePromoCode(string Promo_ID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL = new StringBuilder();
                SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code  ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" where ID='" + SqlText(Promo_ID) + "'");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the product acronym, rate type and side of active Channel_Product_Rel rows whose
        /// product matches a product name in Login_ChannelProduct_Map, joining the common and
        /// definition databases, or null when there are none.
        /// </summary>
        internal DataTable GetProductDetails(string LoginID)
        {
            DataTable dtProductDetails = new DataTable("ProductDetails");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL = new StringBuilder();
                SQL.Append("SELECT CPR.Product_acrynm,CPR.Rate_Type,CPR.Side from " + PELRORIO_DBN.Instance().CommonDBName + "..Channel_Product_Rel CPR " + DB_Com_Methods.WNLC() + " inner join " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_ChannelProduct_Map LCM  " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" on CPR.Product = LCM.Product_name AND CPR.Active_y_n = 'Y' ");
                dtProductDetails = oConn.GetDataTable(SQL.ToString());
                if ((dtProductDetails != null) && (dtProductDetails.Rows.Count > 0))
                {
                    return dtProductDetails;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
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
        /// Returns Code and ID of AssetDef rows whose ActivationFlag is 1, or null when there are
        /// none. AssetDef is named with the definition database prefix, while the accessor is
        /// opened on the common database.
        /// </summary>
        internal DataTable GetAssetCcy(string LoginID)
        {
            DataTable dtAssetCcy = new DataTable("AssetCcy");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }

                SQL = new StringBuilder();
                SQL.Append("SELECT Code, ID From " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                SQL.AppendLine("Where ActivationFlag = 1 ");

                dtAssetCcy = oConn.GetDataTable(SQL.ToString());
                if ((dtAssetCcy != null) && (dtAssetCcy.Rows.Count > 0))
                {
                    return dtAssetCcy;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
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
        /// Lists currency pairs for promotion code intQueueID in two parts joined by UNION ALL:
        /// first the pairs already linked to that code in Promotion_Code_Ccy, then the FX,
        /// Standard, non-cross codes of CrossDef not yet linked to it, whose PCC_ID and PC_ID are
        /// empty text. A non-empty strCcyName narrows both parts by substring; for example USD adds
        /// CCY_Pair like ('%USD%') to the first and Code like ('%USD%') to the second. Returns null
        /// when no rows come back.
        /// </summary>
        internal DataTable GETCcyPairs(string strCcyName, int intQueueID)
        {
            DataTable dtPromoCodeCcyPairs = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); };

                SQL.AppendLine("SELECT ID, PCC_ID, PC_ID, CCY_Pair");
                SQL.AppendLine("From  " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code PC ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code_Ccy PCC ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE 1 = 1");
                SQL.AppendLine("AND PC.ID = PCC.PC_ID");
                // intQueueID is an int, so it is placed in the literal without escaping.
                SQL.AppendLine("AND PCC.PC_Id = '" + intQueueID.ToString() + "'");
                // A null strCcyName also differs from string.Empty and adds the filter, which
                // SqlText turns into '%%'.
                if (strCcyName != string.Empty)
                {
                    SQL.AppendLine("  AND CCY_Pair like ('%" + SqlText(strCcyName) + "%')");
                }
                SQL.AppendLine("UNION ALL");
                SQL.AppendLine("SELECT ID, '' AS PCC_ID, '' AS PC_ID, Code AS CCY_Pair");
                SQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE 1 = 1");
                SQL.AppendLine("AND TypeMarket = 'FX' AND TypeAsset = 'FX' AND AssetOrder = 'Standard' AND AssetCross = 'N'");
                // The subquery drops codes already linked to this promotion code, so a pair does
                // not appear in both parts.
                SQL.AppendLine("AND CD.Code NOT IN (SELECT CCY_Pair ");
                SQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code_Ccy PCC  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE 1 = 1");
                SQL.AppendLine("AND PCC.PC_Id = '" + intQueueID.ToString() + "')");

                // This filter follows the closing parenthesis of the subquery, so it narrows the
                // CrossDef rows, not the subquery.
                if (strCcyName != string.Empty)
                {
                    SQL.AppendLine("  AND Code like ('%" + SqlText(strCcyName) + "%')");
                }
                dtPromoCodeCcyPairs = oConn.GetDataTable(SQL.ToString());
                if (dtPromoCodeCcyPairs.Rows.Count > 0)
                {
                    return dtPromoCodeCcyPairs;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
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
        /// Returns true when Promotion_Code_Ccy has any row for PC_ID; with chkONGrp true the row
        /// must also have CCY_Pair equal to Ccypair. With chkONGrp false, then, a code that already
        /// has any pair counts as a duplicate. The count comes from ExecuteIntegerScalar.
        /// </summary>
        internal bool CheckDuplicatePromoCodeCcy(string PC_ID, string Ccypair, bool chkONGrp, string I_forAllowedQueue = "")
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); };

                SQL.AppendLine("  SELECT COUNT(*) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code_Ccy PCC ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("  WHERE PC_ID ='" + SqlText(PC_ID) + "'");
                if (chkONGrp == true)
                {
                    SQL.AppendLine(" AND CCY_Pair ='" + SqlText(Ccypair) + "'");
                }

                if (oConn.ExecuteIntegerScalar(SQL.ToString()) > 0)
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

                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes the Promotion_Code_Ccy rows whose PCC_ID appears in the comma-separated
        /// I_UnchkedCcy; for example "3,5" gives IN('3','5'). It runs without a transaction and
        /// returns the ExecuteSQL result.
        /// </summary>
        internal bool DeleteUncheckedCcy(string I_UnchkedCcy, string I_QueueID = "", string I_forAllowedQueue = "")
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); };

                SQL.AppendLine(" DELETE from " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code_Ccy ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE  PCC_ID IN(" + ToSqlInList(I_UnchkedCcy) + ")");

                if (oConn.ExecuteSQL(SQL.ToString()))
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
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Inserts one Promotion_Code_Ccy row per CcyInput entry, each as its own statement but all
        /// in one transaction. The first failing ExecuteSQL rolls the transaction back and returns
        /// false; when every insert succeeds the count equals CcyInput.Length and the transaction
        /// is committed. For example, three entries that all succeed bring intSucessTransaction to
        /// 3, matching a length of 3. An empty array skips the loop, so 0 equals 0 and the empty
        /// transaction is committed with true.
        /// </summary>
        internal bool SaveCcyDetails(CcyDetail[] CcyInput)
        {
            int intSucessTransaction = 0;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                oConn.BeginTransaction(OnErrorAction.RollBack);

                int submittedMaxInt = CcyInput.Length - 1;
                for (int i = 0; i <= submittedMaxInt; i++)
                {
                    // A new builder per entry, so each ExecuteSQL call runs only the current
                    // entry's INSERT.
                    SQL = new StringBuilder();
                    SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code_Ccy  ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("     (PC_ID, ");
                    SQL.AppendLine("      CCY_Pair)");
                    SQL.AppendLine("  VALUES(");
                    SQL.AppendLine("      '" + SqlText((CcyInput[i].PC_ID).ToString()) + "' ");
                    SQL.AppendLine("      ,'" + SqlText(CcyInput[i].CCY_Pair) + "')");


                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        intSucessTransaction++;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                if (intSucessTransaction == CcyInput.Length)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // An exception from any entry rolls back the transaction, which holds the rows
                // inserted for earlier entries, before it is rethrown.
                oConn.RollBackTransaction(true);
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
