/*
 * Reads and writes regulatory limit rows and related lookup data in the common and definition
 * databases, using accessors from PELRORIO_DB_FACTORY. Each method gets its own accessor, builds
 * its SQL text in a StringBuilder, runs it, and clears the oConn and SQL fields in its finally
 * block, so the methods need no particular call order. The lookup reads return null when no row
 * comes back, while the deal-acceptance history reads return the table as it is, even when it is
 * empty. The delete runs inside a transaction that is rolled back on error, but the save loop runs
 * its inserts and updates without one.
 */
namespace PelroRio.Services.MarketServices.DB
{
    using System;
    using System.Data;
    using System.Text;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.NDLib.Core.Com;

    internal class LimitSetUp_DB
    {
        /// <summary>
        /// Scratch buffer for the SQL text of the current call; methods that use it give it a new
        /// builder before appending and set it to null in their finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the current call, taken from PELRORIO_DB_FACTORY for either
        /// DBN.CommonDBName or DBN.DefinitionDBName, and set to null in every method's finally
        /// block, so each call starts without one.
        /// </summary>
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Holds the instance most recently handed out by GetInstance.
        /// </summary>
        private static LimitSetUp_DB _Instance;

        /// <summary>
        /// Builds a new LimitSetUp_DB on every call and stores it in _Instance before returning it,
        /// so two callers get separate instances with their own oConn and SQL fields.
        /// </summary>
        internal static LimitSetUp_DB GetInstance()
        {
            try
            {
                _Instance = new LimitSetUp_DB();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }

        /// <summary>
        /// Regulatory check at deal PreTrade time
        /// </summary>
        public DataTable DB_Get_RegulatoryLimit(string I_str1 = "", string I_str2 = "", string I_str3 = "", string I_str4 = "", string I_str5 = "", string I_str6 = "", string I_str7 = "", string I_str8 = "", string RSID = "")
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // No argument may be null, because each one is trimmed while this array is built;
                // the empty-string defaults are what mark a filter as unused.
                IDbDataParameter[] Prm = {
                    oConn.GetINParameter("@I_str1", I_str1.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str2", I_str2.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str3", I_str3.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str4", I_str4.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str5", I_str5.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str6", I_str6.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str7", I_str7.Trim(), DbType.String),
                    oConn.GetINParameter("@I_str8", I_str8.Trim(), DbType.String),
                    oConn.GetINParameter("@RSID", RSID.Trim(), DbType.String)
                };
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT *");
                // AppendLine is called before the table name is appended, so the name and WITH
                // (NOLOCK) end up on the line after FROM, followed by an always-true WHERE.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Regulatory_Limits WITH (NOLOCK) Where 1 = 1");
                // Every filter clause starts with "And", so any combination of filters forms valid
                // SQL.
                if (!string.IsNullOrEmpty(I_str1))
                {
                    // Example: I_str1 "P1" and I_str3 "EURUSD" with the rest empty add only the
                    // Purpose_Code and CCY_Pair filters, and the other bound parameters go
                    // unreferenced in the text.
                    SQL.AppendLine("And Purpose_Code = @I_str1");
                }
                if (!string.IsNullOrEmpty(I_str2))
                {
                    SQL.AppendLine("And Customer_Type = @I_str2");
                }
                if (!string.IsNullOrEmpty(I_str3))
                {
                    SQL.AppendLine("And CCY_Pair = @I_str3");
                }
                if (!string.IsNullOrEmpty(I_str4))
                {
                    SQL.AppendLine("And Direction = @I_str4");
                }

                if (!string.IsNullOrEmpty(I_str5))
                {
                    SQL.AppendLine("And Value_Date_Check = @I_str5");
                }
                if (!string.IsNullOrEmpty(I_str6))
                {
                    SQL.AppendLine("And Value_Date_Convention = @I_str6");
                }
                if (!string.IsNullOrEmpty(RSID))
                {
                    // Leaves out the row whose Limit_ID equals RSID; with RSID "12", every other
                    // matching limit is still returned.
                    SQL.AppendLine("And Limit_ID <> @RSID");
                }
                DataTable recordCountResult = oConn.GetDataTable(SQL.ToString(), Prm);

                // An empty result becomes null, so callers must test for null rather than for zero
                // rows.
                if (recordCountResult.Rows.Count != 0)
                {
                    return recordCountResult;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public DataTable DB_Get_CCY_Common_Data()
        {
            try
            {
                // Uses the definition database, while every other method here goes to the common
                // database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                // Each AssetDef row comes back with ID aliased as Value and Code as Code, with no
                // filter or ordering; null again stands for no rows.
                SQL.AppendLine("SELECT ID as Value ,Code as Code");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef WITH (NOLOCK)");
                DataTable recordCountResult = oConn.GetDataTable(SQL.ToString());
                if (recordCountResult.Rows.Count != 0)
                {
                    return recordCountResult;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public DataTable DB_Get_Purpose_Code_Data()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // Returns the Template_Code of every template_master row under the column name
                // Code, with no filter.
                SQL.AppendLine("SELECT TM.Template_Code as Code ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_master TM WITH (NOLOCK)");
                DataTable recordCountResult = oConn.GetDataTable(SQL.ToString());
                if (recordCountResult.Rows.Count != 0)
                {
                    return recordCountResult;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Delete Regulatory Data
        /// </summary>
        public bool DB_Delete_RegulatoryData(string I_Limit_Id)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Prm = { oConn.GetINParameter("@I_Limit_Id", I_Limit_Id, DbType.String) };
                SQL = new StringBuilder();
                // The delete runs between BeginTransaction and CommitTransaction; any exception
                // before the commit finishes lands in the catch block, which rolls back and
                // returns false instead of rethrowing.
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                SQL = new StringBuilder();
                SQL.Append("DELETE ");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Regulatory_Limits ");
                // The whole id string is bound as one parameter and handed to ParmsToList with ','
                // as its second argument, and each row whose Limit_ID is in that function's Value
                // column is deleted.
                SQL.Append("Where Limit_ID IN (").Append("SELECT Value FROM [dbo].[ParmsToList] (").Append("@I_Limit_Id").Append(",',')").AppendLine(")");
                oConn.ExecuteSQL(SQL.ToString(), Prm);
                oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                // true is returned once the commit returns, whether or not any row matched.
                return true;
            }
            catch (Exception)
            {
                // ---- Handle Rollback ------
                oConn.RollBackTransaction(true);
                // Callers see only false; the exception itself is discarded.
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// ADD,MODIFY_DATA Regulatory_Limits Data
        /// </summary>
        public bool DB_Save_Regulatory_Limit(DataContract.DC_SaveRegulatoryLimit[] I_UdtFX_RegulatoryData)
        {
            // Holds the key from DB_Com_Methods.GetNextValue for the current insert; it reaches
            // the SQL only when Limit_ID is not an identity column.
            int Limit_ID = 0;
            try
            {
                // One accessor serves every element. No transaction is opened here, so rows saved
                // before a failing element stay written.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // Each element is saved in turn and the method returns false as soon as one save
                // fails. An empty array skips the loop and returns false. SQL is rebuilt for each
                // element.
                for (int i = 0; i < I_UdtFX_RegulatoryData.Length; i++)
                {
                    SQL = new StringBuilder();
                    // Purpose_Code passes through Core_String.gFixSQLString before binding; the
                    // other twelve values are bound as given, all typed as strings, including the
                    // amount.
                    IDbDataParameter[] Prm = { oConn.GetINParameter("@Purpose_Code", Core_String.gFixSQLString(I_UdtFX_RegulatoryData[i].Str_Purpose_Code), DbType.String),
                                               oConn.GetINParameter("@Customer_Type", I_UdtFX_RegulatoryData[i].Str_Customer_Type, DbType.String),
                                               oConn.GetINParameter("@CCY_Pair", I_UdtFX_RegulatoryData[i].Str_Ccy_Pair, DbType.String),
                                               oConn.GetINParameter("@Underlying_YN", I_UdtFX_RegulatoryData[i].Str_Underlying, DbType.String),
                                               oConn.GetINParameter("@Direction", I_UdtFX_RegulatoryData[i].Str_Bank_Direction_FCY, DbType.String),
                                               oConn.GetINParameter("@Value_Date_Check", I_UdtFX_RegulatoryData[i].Str_Value_Date_Chk, DbType.String),
                                               oConn.GetINParameter("@Value_Date_Convention", I_UdtFX_RegulatoryData[i].Str_Value_Date, DbType.String),
                                               oConn.GetINParameter("@Limit_Applicable_YN", I_UdtFX_RegulatoryData[i].Str_Limit_Applicable, DbType.String),
                                               oConn.GetINParameter("@Limit_CCY", I_UdtFX_RegulatoryData[i].Str_Limit_CCY, DbType.String),
                                               oConn.GetINParameter("@Limit_Amount", I_UdtFX_RegulatoryData[i].Str_Limit_Amount, DbType.String),
                                               oConn.GetINParameter("@Frequency", I_UdtFX_RegulatoryData[i].Str_Frequency, DbType.String),
                                               oConn.GetINParameter("@ActiveYN", I_UdtFX_RegulatoryData[i].Str_ActiveYN, DbType.String),
                                               oConn.GetINParameter("@Limit_ID", I_UdtFX_RegulatoryData[i].Str_Limit_ID, DbType.String) };
                    // An element with a null or empty Str_Limit_ID is inserted; any other value
                    // makes it an update of the row with that Limit_ID.
                    if (I_UdtFX_RegulatoryData[i].Str_Limit_ID == null | string.IsNullOrEmpty(I_UdtFX_RegulatoryData[i].Str_Limit_ID))
                    {
                        // The next key is fetched for every insert, even when the database will
                        // assign the key itself.
                        Limit_ID = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits", "Limit_ID");

                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits(");
                        // This check and the one before the values list must give the same answer,
                        // so the Limit_ID column and its value are both present or both absent;
                        // with an identity column the database supplies the key.
                        if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits", "Limit_ID"))
                        {
                            SQL.AppendLine("Limit_ID,");
                        }
                        SQL.AppendLine("  Purpose_Code,");
                        SQL.AppendLine(" Customer_Type,");
                        SQL.AppendLine(" CCY_Pair,");
                        SQL.AppendLine(" Underlying_YN,");
                        SQL.AppendLine(" Direction,");
                        SQL.AppendLine(" Value_Date_Check,");
                        SQL.AppendLine(" Value_Date_Convention,");
                        SQL.AppendLine(" Limit_Applicable_YN,");
                        SQL.AppendLine(" Limit_CCY,");
                        SQL.AppendLine("Limit_Amount,");
                        SQL.AppendLine("Frequency,");
                        SQL.AppendLine("ActiveYN");
                        SQL.AppendLine(" )");
                        SQL.AppendLine(" Values");
                        SQL.AppendLine(" (");
                        if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits", "Limit_ID"))
                        {
                            // The key goes into the SQL text as a quoted literal rather than a
                            // parameter; for example, 41 from GetNextValue becomes '41' as the
                            // first value.
                            SQL.AppendLine(" '" + Limit_ID.ToString() + "',");
                        }
                        SQL.AppendLine(" @Purpose_Code,");
                        SQL.AppendLine(" @Customer_Type,");
                        SQL.AppendLine(" @CCY_Pair,");
                        SQL.AppendLine(" @Underlying_YN,");
                        SQL.AppendLine(" @Direction,");
                        SQL.AppendLine(" @Value_Date_Check,");
                        SQL.AppendLine(" @Value_Date_Convention,");
                        SQL.AppendLine(" @Limit_Applicable_YN,");
                        SQL.AppendLine(" @Limit_CCY,");
                        SQL.AppendLine(" @Limit_Amount,");
                        SQL.AppendLine(" @Frequency,");
                        SQL.AppendLine(" @ActiveYN");
                        SQL.AppendLine(")");
                        if (oConn.ExecuteSQL(SQL.ToString(), Prm))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The update overwrites all twelve data columns of the row matched by
                        // Limit_ID, so empty fields in the element are written as they are, not
                        // skipped.
                        SQL.AppendLine("UPDATE");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits");
                        SQL.AppendLine(" SET");
                        SQL.AppendLine(" Purpose_Code = @Purpose_Code");
                        SQL.AppendLine(" ,Customer_Type = @Customer_Type");
                        SQL.AppendLine(" ,CCY_Pair = @CCY_Pair");
                        SQL.AppendLine(" ,Underlying_YN = @Underlying_YN");
                        SQL.AppendLine(" ,Direction = @Direction");
                        SQL.AppendLine(" ,Value_Date_Check = @Value_Date_Check");
                        SQL.AppendLine(" ,Value_Date_Convention = @Value_Date_Convention");
                        SQL.AppendLine(" ,Limit_Applicable_YN = @Limit_Applicable_YN");
                        SQL.AppendLine(" ,Limit_CCY = @Limit_CCY");
                        SQL.AppendLine(" ,Limit_Amount = @Limit_Amount");
                        SQL.AppendLine(" ,Frequency = @Frequency");
                        SQL.AppendLine(" ,ActiveYN = @ActiveYN");
                        SQL.AppendLine(" WHERE");
                        SQL.AppendLine(" Limit_ID = @Limit_ID");
                        if (oConn.ExecuteSQL(SQL.ToString(), Prm))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return I_UdtFX_RegulatoryData.Length > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        #region "DEALACCEPTANCE"
        /// <summary>
        /// Reads FX_Regulatory_Limit_History_Log with the amount columns converted to
        /// decimal(23,5). When isREG_Normal_Mode is true, every row is returned. When it is false,
        /// the rows are limited to Agg_ID, unless Agg_ID is empty, in which case every row is
        /// returned as well.
        /// </summary>
        public DataTable DB_Get_RegulatoryLimit_Log(string Agg_ID, bool isREG_Normal_Mode)
        {
            IDbDataParameter[] Prm = new IDbDataParameter[1];
            StringBuilder SQLString = new StringBuilder();
            try
            {
                // Creates an accessor only when none is held; every method clears oConn in its
                // finally block, so on entry this normally creates one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                Prm[0] = oConn.GetINParameter("@Agg_ID", Agg_ID, DbType.String);
                SQLString.AppendLine("SELECT  Deal_Id,Customer_Id,Transaction_Date,Limit_Id,Limit_CCY,Convert(decimal(23,5),Limit_Amount) As Limit_Amount,Convert(decimal(23,5),Pre_Deal_Limit_Usage) As Pre_Deal_Limit_Usage,Convert(decimal(23,5),Pre_Deal_Limit_Available) As Pre_Deal_Limit_Available,Convert(decimal(23,5),Current_Deal_Limit_Usge) As Current_Deal_Limit_Usge, Convert(decimal(23,5),Post_Deal_Limit_Usge) AS Post_Deal_Limit_Usge,Convert(decimal(23,5),Post_Deal_Limit_Available) As Post_Deal_Limit_Available,Product,Bank_Direction,Limit_Type,UserId,Misc1,Misc2,Misc3,Misc4,Agg_Id,Trade_Type,Limit_Released,Limit_Released_By,Limit_Released_At,Orig_Deal_Limit_Usage,Initial_Notional_CCY1,Initial_Notional_CCY2,Deal_Event,Limit_Event");
                SQLString.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Regulatory_Limit_History_Log WITH (NOLOCK)  ");
                if (!isREG_Normal_Mode)
                {
                    if (Agg_ID != "")
                    {
                        SQLString.AppendLine(" WHERE  Agg_ID =@Agg_ID ");
                    }
                    return oConn.GetDataTable(SQLString.ToString(), Prm);
                }
                else
                {
                    // Unlike the lookup methods above, these reads return the table even when it
                    // has no rows.
                    return oConn.GetDataTable(SQLString.ToString());
                }
            }
            catch (Exception ex)
            {
                // The method name is put before the message, and the original exception is not
                // attached as InnerException.
                throw new Exception("Error while : DB_Get_RegulatoryLimit_Log : " + ex.Message);
            }
            finally
            {
                oConn = null;
                SQLString = null;
                Prm = null;
            }
        }

        /// <summary>
        /// When blnIsLog is true it reads Regulatory_Customer_Limit_log, and when false it reads
        /// Regulatory_Customer_Limit. Both get the DB_Com_Methods.WNLC text after the table name
        /// and are sorted by Limit_ID ascending.
        /// </summary>
        internal DataTable DB_IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(bool blnIsLog)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select * ");
                if (blnIsLog == true)
                {
                    strSQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Customer_Limit_log ").AppendLine(DB_Com_Methods.WNLC());
                }
                else
                {
                    strSQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Customer_Limit ").AppendLine(DB_Com_Methods.WNLC());
                }

                strSQL.AppendLine(" ORDER BY Limit_ID ASC ");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // When the failure carries an inner exception, that exception's full ToString
                // text, stack trace included, becomes the new message; otherwise the outer message
                // is used.
                throw new Exception(ex.InnerException != null ? ex.InnerException.ToString() : ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Same query shape and mode rules as DB_Get_RegulatoryLimit_Log, but against
        /// FX_Regulatory_Limit_History. A call with a string and a bool resolves to this overload,
        /// not to the public one whose parameters are all optional strings.
        /// </summary>
        internal DataTable DB_Get_RegulatoryLimit(string Agg_ID, bool isREG_Normal_Mode)
        {
            IDbDataParameter[] Prm = new IDbDataParameter[2];
            StringBuilder SQLString = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                Prm[0] = oConn.GetINParameter("@Agg_ID", Agg_ID, DbType.String);
                SQLString.AppendLine("SELECT  Deal_Id,Customer_Id,Transaction_Date,Limit_Id,Limit_CCY,Convert(decimal(23,5),Limit_Amount) As Limit_Amount,Convert(decimal(23,5),Pre_Deal_Limit_Usage) As Pre_Deal_Limit_Usage,Convert(decimal(23,5),Pre_Deal_Limit_Available) As Pre_Deal_Limit_Available,Convert(decimal(23,5),Current_Deal_Limit_Usge) As Current_Deal_Limit_Usge, Convert(decimal(23,5),Post_Deal_Limit_Usge) AS Post_Deal_Limit_Usge,Convert(decimal(23,5),Post_Deal_Limit_Available) As Post_Deal_Limit_Available,Product,Bank_Direction,Limit_Type,UserId,Misc1,Misc2,Misc3,Misc4,Agg_Id,Trade_Type,Limit_Released,Limit_Released_By,Limit_Released_At,Orig_Deal_Limit_Usage,Initial_Notional_CCY1,Initial_Notional_CCY2,Deal_Event,Limit_Event");
                SQLString.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Regulatory_Limit_History WITH (NOLOCK)  ");
                if (!isREG_Normal_Mode)
                {
                    if (Agg_ID != "")
                    {
                        SQLString.AppendLine(" where  Agg_ID =@Agg_ID ");
                    }
                    return oConn.GetDataTable(SQLString.ToString(), Prm);

                }
                else
                {
                    return oConn.GetDataTable(SQLString.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_RegulatoryLimit : " + ex.Message);
            }
            finally
            {
                oConn = null;
                SQLString = null;
                Prm = null;
            }
        }

        /// <summary>
        /// Returns every Regulatory_Consol_Type row, with the DB_Com_Methods.WNLC text after the
        /// table name, and sets no ordering.
        /// </summary>
        internal DataTable DB_IXVITO_Regulatory_Consol_Type_Get_Type_Details()
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("select * ");
                strSQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Consol_Type ").AppendLine(DB_Com_Methods.WNLC());
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // Same rewrapping as the customer limit read: the inner exception text if present,
                // otherwise the outer message.
                throw new Exception(ex.InnerException != null ? ex.InnerException.ToString() : ex.Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion
    }
}
