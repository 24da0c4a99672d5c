/*
 * Stores and reads downstream position-transfer settings for FX currency pairs in the
 * FX_Counterparty_Pair_Scheme table, and manages the time-of-day rows in FX_CPS_Time_Interval.
 * Save and update first run a duplicate check on the key of currency pair, entity, risk book and
 * downstream book, then send a parameterised insert or update. Save numbers each new row as one
 * more than the highest FCS_ID. Every method takes a fresh accessor from the factory and builds
 * its SQL in instance fields that the private check helpers also overwrite, so those fields carry
 * nothing from one call to the next. Most public methods turn failures into a FaultException with
 * the innermost message, but the grid read returns null and the currency-pair read rethrows the
 * exception unchanged.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContract.FXDownStreamSetUp;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;
using System.Linq;

namespace PelroRio.Services.DB_Provider.DownStreamSetUp
{
    class DB_DownStreamSetUp
    {
        /// <summary>
        /// Scratch builder for the current query. chkRecordExists and chkRecordExists_ForUpdate
        /// replace it and set it to null, so a caller must finish using it before calling either
        /// helper.
        /// </summary>
        StringBuilder strSQl;
        /// <summary>
        /// Holds only the MAX(FCS_ID) query in DB_Save. It is kept apart from strSQl so that the
        /// duplicate-check helper cannot clear it.
        /// </summary>
        StringBuilder strSQl1;
        /// <summary>
        /// Holds the insert or update statement in DB_Save and DB_Update, outside the reach of the
        /// helpers that reset strSQl.
        /// </summary>
        StringBuilder strSQl2;
        /// <summary>
        /// Accessor for the database the running method targets. It is reassigned at the start of
        /// every method and by chkRecordExists_ForUpdate, so after that helper runs, DB_Update
        /// executes on the accessor the helper obtained.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Returns the scheme rows that already hold the same currency pair, entity, risk book and
        /// downstream book; DB_Save treats any returned row as a duplicate. A null or empty book is
        /// compared as an empty string, not as NULL. Window and rateset filters are added only when
        /// those arguments are non-empty.
        /// </summary>
        private DataTable chkRecordExists(long EntityID, string currencyPair, string ActiveYN, string Risk_book, string DownStramBook, string PositionTransferType, string ProductID = "", string RatesetID = "", string CounterpartyID = "", string WindowID = "", string RatesetType = "")
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] oParameter = new IDbDataParameter[9];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oParameter[0] = oConn.GetINParameter("@Risk_book", (string.IsNullOrEmpty(Risk_book) ? string.Empty : Risk_book), DbType.String);
                oParameter[1] = oConn.GetINParameter("@currencyPair", currencyPair, DbType.String);
                oParameter[2] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                oParameter[3] = oConn.GetINParameter("@DownStramBook", (string.IsNullOrEmpty(DownStramBook) ? string.Empty : DownStramBook), DbType.String);
                // NOLOCK reads without shared locks, so rows that another transaction has not yet
                // committed can be seen or missed by this check.
                strSQl.AppendLine("select * from " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme WITH(NOLOCK) where ");
                strSQl.AppendLine("  FCS_Ccypair_Code=@currencyPair ");
                strSQl.AppendLine(" AND FCS_Entity_ID = @EntityID  ");
                strSQl.AppendLine(" AND FCS_Risk_Book = @Risk_book  ");
                strSQl.AppendLine(" AND FCS_DownStream_Book = @DownStramBook  ");

                if (!string.IsNullOrEmpty(WindowID))
                {
                    oParameter[7] = oConn.GetINParameter("@WindowID", WindowID, DbType.String);
                    strSQl.AppendLine(" AND FCS_Window_ID=@WindowID ");
				}

				if (!string.IsNullOrEmpty(RatesetType))
				{
					oParameter[8] = oConn.GetINParameter("@RatesetType", RatesetType, DbType.String);
					// The RatesetType argument is matched against the fcs_rateset_id column.
					strSQl.AppendLine(" AND fcs_rateset_id=@RatesetType ");
				}
                DataTable dt = oConn.GetDataTable(strSQl.ToString(), oParameter);
                return dt;

			}
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                strSQl = null;
            }

        }

        /// <summary>
        /// Inserts a new scheme row unless its key already exists. It returns ALREADY_EXISTS,
        /// Success or DB_Unsuccessful, and any exception becomes a FaultException carrying the
        /// innermost message.
        /// </summary>
        internal Database_Transaction_Response DB_Save(CounterParty_Parameter oCounterParty_Parameter, bool resultFlag)
        {
            strSQl = new StringBuilder();
            strSQl1 = new StringBuilder();
            strSQl2 = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] Iparameter1 = new IDbDataParameter[15];
                DataTable dtResult;
                // Every value, including the numeric amounts and IDs, is bound as a string through
                // ToString, and the database converts it to the column type.
                Iparameter1[0] = oConn.GetINParameter("@NetMaximumAmount", oCounterParty_Parameter.NetMaximumAmount.ToString(), DbType.String);
                Iparameter1[1] = oConn.GetINParameter("@NetMinimumAmount", oCounterParty_Parameter.NetMinimumAmount.ToString(), DbType.String);
                Iparameter1[2] = oConn.GetINParameter("@Position_Transfer_Type", oCounterParty_Parameter.Position_Transfer_Type, DbType.String);
                Iparameter1[3] = oConn.GetINParameter("@EntityID", oCounterParty_Parameter.EntityID.ToString(), DbType.String);
                Iparameter1[4] = oConn.GetINParameter("@currencyPair", oCounterParty_Parameter.currencyPair, DbType.String);
                Iparameter1[5] = oConn.GetINParameter("@DownStream_Book", oCounterParty_Parameter.DownStream_Book, DbType.String);
                Iparameter1[6] = oConn.GetINParameter("@SkipThresholdCheck", oCounterParty_Parameter.SkipThresholdCheck, DbType.String);
                Iparameter1[7] = oConn.GetINParameter("@ActiveYN", oCounterParty_Parameter.ActiveYN, DbType.String);
                Iparameter1[8] = oConn.GetINParameter("@LoginID", oCounterParty_Parameter.LoginID, DbType.String);
                Iparameter1[9] = oConn.GetINParameter("@RiskBook", oCounterParty_Parameter.RiskBook, DbType.String);
                Iparameter1[10] = oConn.GetINParameter("@CurrencyPair_Id", oCounterParty_Parameter.CurrencyPair_Id.ToString(), DbType.String);
                Iparameter1[11] = oConn.GetINParameter("@Pips_Per", oCounterParty_Parameter.Pips_Per.ToString(), DbType.String);
                Iparameter1[12] = oConn.GetINParameter("@Hedge_Spread", oCounterParty_Parameter.Hedge_Spread.ToString(), DbType.String);
                
                // The duplicate check runs before the new ID is read, so an existing key ends the
                // call early. The four empty strings plus the defaulted last argument leave both
                // optional filters of the check off.
                dtResult = chkRecordExists(oCounterParty_Parameter.EntityID, oCounterParty_Parameter.currencyPair, oCounterParty_Parameter.ActiveYN,
                oCounterParty_Parameter.RiskBook, oCounterParty_Parameter.DownStream_Book, oCounterParty_Parameter.Position_Transfer_Type,
                "", "", "", "");
                if (dtResult.Rows.Count > 0)
                {
                    return Database_Transaction_Response.ALREADY_EXISTS;
                }
                // The new FCS_ID is derived from this maximum rather than supplied by the caller.
                strSQl1.AppendLine(" SELECT MAX(FCS_ID) AS MAXVAL FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme  ");
                dtResult = oConn.GetDataTable(strSQl1.ToString());
                if (dtResult.Rows.Count > 0 || dtResult.Rows[0]["MAXVAL"] == DBNull.Value)
                {
                    // On an empty table MAX returns NULL. It is replaced by 0, so the first row
                    // gets FCS_ID 1.
                    if (dtResult.Rows[0]["MAXVAL"] == DBNull.Value)
                    {
                        dtResult.Rows[0]["MAXVAL"] = 0;
                    }
                    strSQl2.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme ");
                    strSQl2.AppendLine(" (FCS_ID,FCS_Net_Maximum_Amount,FCS_Net_Minimum_Amount,FCS_Position_Transfer_Type,FCS_Entity_ID,FCS_Ccypair_Code,FCS_DownStream_Book, ");
                    strSQl2.AppendLine("  FCS_Skip_Threshold_Check,FCS_Active_YN,FCS_Created_At,FCS_Created_By,fcs_risk_book,FCS_Ccypair_ID,Hedge_Spread,Pips_Per ) ");
                    // The new ID goes into the SQL text as a literal, not as a parameter. For
                    // example, MAXVAL 41 produces an insert of FCS_ID 42.
                    strSQl2.AppendLine(" VALUES (" + (Convert.ToInt64(dtResult.Rows[0]["MAXVAL"]) + 1).ToString() + ",@NetMaximumAmount,@NetMinimumAmount,@Position_Transfer_Type " +
                                        " ,@EntityID ,@currencyPair ");
                    // The creation time comes from the database server clock through getdate(),
                    // and LoginID fills FCS_Created_By.
                    strSQl2.AppendLine(",@DownStream_Book ,@SkipThresholdCheck, @ActiveYN ,getdate(),@LoginID ,@RiskBook ,@CurrencyPair_Id,@Hedge_Spread,@Pips_Per)");
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

                // ExecuteSQL's boolean result alone decides between Success and DB_Unsuccessful.
                if (oConn.ExecuteSQL(strSQl2.ToString(), Iparameter1))
                {
                    resultFlag = true;
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    resultFlag = false;
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
                strSQl1 = null;
                strSQl2 = null;
            }

        }

        /// <summary>
        /// Rewrites every editable column of the row chosen by FCS_ID. It returns ALREADY_EXISTS
        /// when a different row already holds the new key; otherwise the execute result decides
        /// between Success and DB_Unsuccessful.
        /// </summary>
        internal Database_Transaction_Response DB_Update(CounterParty_Parameter oCounterParty_Parameter, bool updateResult)
        {
            strSQl = new StringBuilder();
            strSQl1 = new StringBuilder();
            strSQl2 = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] Iparameter = new IDbDataParameter[13];
                IDbDataParameter[] Iparameter2 = new IDbDataParameter[1];
                DataTable dt = new DataTable();
                DataTable dt2 = new DataTable();
                Iparameter[0] = oConn.GetINParameter("@RiskBook", oCounterParty_Parameter.RiskBook, DbType.String);
                Iparameter[1] = oConn.GetINParameter("@currencyPair", oCounterParty_Parameter.currencyPair, DbType.String);
                Iparameter[2] = oConn.GetINParameter("@DownStream_Book", oCounterParty_Parameter.DownStream_Book, DbType.String);
                Iparameter[3] = oConn.GetINParameter("@Position_Transfer_Type", oCounterParty_Parameter.Position_Transfer_Type, DbType.String);
                Iparameter[4] = oConn.GetINParameter("@NetMaximumAmount", oCounterParty_Parameter.NetMaximumAmount.ToString(), DbType.String);
                Iparameter[5] = oConn.GetINParameter("@NetMinimumAmount", oCounterParty_Parameter.NetMinimumAmount.ToString(), DbType.String);
                Iparameter[6] = oConn.GetINParameter("@ActiveYN", oCounterParty_Parameter.ActiveYN, DbType.String);
                Iparameter[7] = oConn.GetINParameter("@LoginID", oCounterParty_Parameter.LoginID, DbType.String);
                Iparameter[8] = oConn.GetINParameter("@CurrencyPair_Id", oCounterParty_Parameter.CurrencyPair_Id.ToString(), DbType.String);
                Iparameter[9] = oConn.GetINParameter("@SkipThresholdCheck", oCounterParty_Parameter.SkipThresholdCheck, DbType.String);
                Iparameter[10] = oConn.GetINParameter("@FCS_ID", oCounterParty_Parameter.FCS_ID.ToString(), DbType.String);
                Iparameter[11] = oConn.GetINParameter("@Pips_Per", oCounterParty_Parameter.Pips_Per.ToString(), DbType.String);
                Iparameter[12] = oConn.GetINParameter("@Hedge_Spread", oCounterParty_Parameter.Hedge_Spread.ToString(), DbType.String);
                // The existence select takes @FCS_ID as its only parameter, so it gets its own
                // one-slot array.
                Iparameter2[0] = oConn.GetINParameter("@FCS_ID", oCounterParty_Parameter.FCS_ID.ToString(), DbType.String);
                strSQl.AppendLine("Select * from " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme WHERE FCS_ID =@FCS_ID ");
                // This select must finish before chkRecordExists_ForUpdate runs, because that
                // helper replaces strSQl and oConn.
                dt = oConn.GetDataTable(strSQl.ToString(), Iparameter2);
                // When no row has this FCS_ID, the duplicate check is skipped and the update is
                // still sent, matching no row.
                if (dt.Rows.Count > 0)
                {
                    // Example: editing row 7 to a pair, entity, risk book and downstream book
                    // already stored on row 9 makes the helper return true, so the call returns
                    // ALREADY_EXISTS and nothing is written.
                    if (chkRecordExists_ForUpdate(oCounterParty_Parameter.FCS_ID, oCounterParty_Parameter.EntityID, oCounterParty_Parameter.RiskBook,
                        oCounterParty_Parameter.currencyPair, oCounterParty_Parameter.Position_Transfer_Type, oCounterParty_Parameter.DownStream_Book,
                        "", "", "", "", ""))
                    {
                        updateResult = false;
                        return Database_Transaction_Response.ALREADY_EXISTS;
                    }
                }
                strSQl2.AppendLine("Update " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme SET");
                // The key columns are themselves rewritten here, which is why the new values are
                // checked against every other row first.
                strSQl2.AppendLine(" FCS_Risk_Book =@RiskBook  ,FCS_Ccypair_Code=@currencyPair ,FCS_DownStream_Book=@DownStream_Book ,FCS_Position_Transfer_Type =@Position_Transfer_Type ");
                strSQl2.AppendLine(",FCS_Net_Maximum_Amount=@NetMaximumAmount,FCS_Net_Minimum_Amount=@NetMinimumAmount,FCS_Active_YN=@ActiveYN ,FCS_Updated_At=getdate(),FCS_Updated_By =@LoginID ,");
                strSQl2.AppendLine(" FCS_Ccypair_ID =@CurrencyPair_Id ,FCS_Skip_Threshold_Check =@SkipThresholdCheck ,Hedge_Spread=@Hedge_Spread,Pips_Per=@Pips_Per Where FCS_ID=@FCS_ID ");

                if (oConn.ExecuteSQL(strSQl2.ToString(), Iparameter))
                {
                    updateResult = true;
                    return Database_Transaction_Response.Success;
                }

                else
                {
                    updateResult = false;
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

            }
            catch (Exception exp)
            {
                // The rollback is on a fresh accessor for CYBEVEX_USERLOGIN, not the repository
                // connection used for the update.
                PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName).RollBackTransaction(true);
                throw new FaultException(exp.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
                strSQl1 = null;
                strSQl2 = null;
            }

        }

        //FOR UPDATE PURPOSE
        private bool chkRecordExists_ForUpdate(long FCS_ID, long EntityID, string Risk_Book, string currencyPair, string PositionTransferType, string DownStreaBook,
           string ProductID = "", string RatesetID = "", string RatesetType = "", string WindowID = "", string CounterpartyID = "")
        {
            // Asks the database whether any row other than FCS_ID has the same currency pair,
            // entity, risk book and downstream book. The T-SQL IF returns the answer as the text
            // 'true' or 'false'.
            strSQl = new StringBuilder();
            try
            {
                IDbDataParameter[] oParameter = new IDbDataParameter[8];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // A null or empty risk book is bound as an empty string, while the downstream book
                // is bound as given.
                oParameter[0] = oConn.GetINParameter("@Risk_Book", (string.IsNullOrEmpty(Risk_Book)?string.Empty:Risk_Book), DbType.String);
                oParameter[1] = oConn.GetINParameter("@currencyPair", currencyPair, DbType.String);
                oParameter[2] = oConn.GetINParameter("@FCS_ID", FCS_ID.ToString(), DbType.String);
                oParameter[3] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                oParameter[4] = oConn.GetINParameter("@DownStreaBook", DownStreaBook, DbType.String);
                strSQl.AppendLine("if exists(select FCS_ID,FCS_Ccypair_Code from " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme where ");
                strSQl.AppendLine(" FCS_Ccypair_Code = @currencyPair AND  FCS_Entity_ID = @EntityID ");
                strSQl.AppendLine(" AND FCS_Risk_Book = @Risk_Book     AND FCS_DownStream_Book =@DownStreaBook ");
                // Excluding the edited row's own FCS_ID stops an unchanged key from counting as a
                // duplicate of itself.
                strSQl.AppendLine("  AND  FCS_ID not in (@FCS_ID )) ");
                strSQl.AppendLine(" begin");
                strSQl.AppendLine(" select 'true' ");
                strSQl.AppendLine(" End");
                strSQl.AppendLine(" else");
                strSQl.AppendLine(" begin");
                strSQl.AppendLine(" select 'false'");
                strSQl.AppendLine(" End");

                // ExecuteScalar yields the single selected text, and only the exact string "true"
                // counts as a duplicate.
                if (oConn.ExecuteScalar(strSQl.ToString(), oParameter, string.Empty).ToString() == "true")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                strSQl = null;
            }

        }

        /// <summary>
        /// Returns code and ID rows for a currency-pair list. The list is drawn from active
        /// standard FX entries in Crossdef, plus synthetic ANY rows with IDs 0, -1, -2 or -3.
        /// </summary>
        internal DataTable DB_FillCurrencyPair(string Riskmember = "",string BankBaseCurrency="")
        {
            strSQl = new StringBuilder();
            try
            {
                String product = "Flexi Swap";
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] oParameter = new IDbDataParameter[1];
                // A null base currency is bound as empty, so each LIKE pattern becomes '%%' and
                // matches every code.
                oParameter[0] = oConn.GetINParameter("@BankBaseCurrency", BankBaseCurrency ?? string.Empty, DbType.String);

                // Only the exact Riskmember "Flexi Swap" takes this branch. It gives one 'ANY -
                // <base>' row with ID 0 plus crosses whose code contains the base currency, with
                // no extra USD rows.
                if (product == Riskmember)
                {
                    strSQl.AppendLine("Select 'ANY - ' + @BankBaseCurrency as Code , 0 as ID union  select Code,ID from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Crossdef  WITH (NOLOCK) " +
                    " where typeasset='FX' AND Assetorder='Standard' AND Activationflag=1 and code like '%' + @BankBaseCurrency + '%' order by code");
                }
                else
                {
					// Example: base "EUR" gives 'ANY - EUR' (0), 'ANY - USD' (-2), 'USD - ANY'
					// (-3) and the crosses containing EUR or USD. Base "USD" puts 'ANY - ANY' (-1)
					// in place of the first row.
					if (BankBaseCurrency == "USD")
					{
						strSQl.AppendLine(" Select 'ANY - ANY' as Code , -1 as ID union  select 'ANY - USD' as Code , -2 as ID "+
										  "union  select 'USD - ANY' as Code , -3 as ID UNION  select Code,ID from  "+ PELRORIO_DBN.Instance().DefinitionDBName + "..Crossdef  WITH (NOLOCK) ");
					}
					else
					{
						strSQl.AppendLine(" Select 'ANY - ' + @BankBaseCurrency as Code , 0 as ID union  select 'ANY - USD' as Code , -2 as ID union  select 'USD - ANY' as Code , -3 as ID UNION  select Code,ID from  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Crossdef  WITH (NOLOCK) ");
					}
					// This WHERE applies only to the last SELECT of the union, while ORDER BY
					// sorts the whole combined list by code. UNION also drops repeated code and ID
					// pairs.
					strSQl.AppendLine(" where typeasset='FX' AND Assetorder='Standard' AND Activationflag=1 and (code like '%' + @BankBaseCurrency + '%' or Code like '%USD%') order by code ");

                }
                DataTable dtResult = oConn.GetDataTable(strSQl.ToString(), oParameter);
                return dtResult;

            }
            catch (Exception exp)
            {
                throw exp;
            }

            finally
            {
                oConn = null;
                strSQl = null;

            }

        }

        /// <summary>
        /// Returns every scheme row of the entity with the grid's columns, including threshold,
        /// bucket and audit fields. Any failure yields null instead of an exception, so callers
        /// must check for null.
        /// </summary>
        internal DataTable DB_Fill_GrdData(long EntityID)
        {
            strSQl = new StringBuilder();
            IDbDataParameter[] oParameter = new IDbDataParameter[3];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oParameter[0] = oConn.GetINParameter("EntityID",EntityID.ToString() , DbType.String);
                strSQl.AppendLine(" SELECT FCS_Ccypair_ID,FCS_Risk_Book ,FCS_Entity_ID,FCS_Position_Transfer_Type,FCS_ID,FCS_Ccypair_Code ,FCS_DownStream_Book,FCS_Threshold_Short_Amount ,FCS_Threshold_Long_Amount ,FCS_Sell_Min_Threshold,FCS_Sell_Max_Threshold,FCS_Position_Amount_Type ,FCS_Skip_Threshold_Check ,FCS_Active_YN ,");
                strSQl.AppendLine("  FCS_specified_Time,FCS_Updated_By,FCS_Net_Maximum_Amount,FCS_Net_Minimum_Amount,FCS_Updated_At,FCS_Created_By,FCS_Created_At,FCS_bucket_Tenor,Hedge_Spread,Pips_Per FROM " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme CP WITH(NOLOCK) ");
                strSQl.AppendLine(" where CP.FCS_Entity_ID = @EntityID ");
                DataTable dtResult = oConn.GetDataTable(strSQl.ToString(), oParameter);
                return dtResult;

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }

        }

        internal Database_Transaction_Response DB_SaveTimeInterval(string Time_Based, long EntityID)
        {
            strSQl = new StringBuilder();
            // The accessor is obtained before the try block, so a factory failure escapes as its
            // own exception rather than as a FaultException.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            try
            {
                IDbDataParameter[] oParameter = new IDbDataParameter[2];
                oParameter[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                oParameter[1] = oConn.GetINParameter("@Time_Based", Time_Based, DbType.String);
                strSQl.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..FX_CPS_Time_Interval ");
                // The entity ID is written into the FCS_ID column, and DB_fillTimeInterval reads
                // rows back by matching FCS_ID to an entity ID, so the two methods depend on that
                // pairing.
                strSQl.AppendLine(" (FCS_ID,[FCS_Time_AMPM]) VALUES  (@EntityID , @Time_Based )");

                if (oConn.ExecuteSQL(strSQl.ToString(), oParameter))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);

            }
            finally
            {
                oConn = null;
                strSQl = null;

            }

        }

        internal DataTable DB_fillTimeInterval(long EntityId)
        {
            strSQl = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] oParameter = new IDbDataParameter[1];
                oParameter[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                // Converting FCS_Time_AMPM to time makes the sort chronological. For stored values
                // like '09:30 AM' and '02:00 PM', the morning row comes first, whereas plain text
                // order would put '02:00 PM' first.
                strSQl.AppendLine("select Convert(Time,FCS_Time_AMPM) as FCS_TIME,*  from " + PELRORIO_DBN.Instance().DCDDBName + "..FX_CPS_Time_Interval WITH (NOLOCK)");
                strSQl.AppendLine(" where FCS_ID=@EntityId order  by FCS_TIME asc  ");
                DataTable dtResult = oConn.GetDataTable(strSQl.ToString(),oParameter);
                return dtResult;

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                strSQl = null;

            }

        }

        /// <summary>
        /// Deletes by the time value alone, so every row holding that exact value is removed,
        /// whatever its FCS_ID.
        /// </summary>
        internal Database_Transaction_Response DB_DeleteIn_TimeInterval(string Time_Interval)
        {
            strSQl = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] oParameter = new IDbDataParameter[1];
                oParameter[0] = oConn.GetINParameter("@Time_Interval", Time_Interval, DbType.String);
                strSQl.AppendLine("delete  from " + PELRORIO_DBN.Instance().DCDDBName + "..FX_CPS_Time_Interval ");
                strSQl.AppendLine(" where FCS_Time_AMPM=@Time_Interval");
                if (oConn.ExecuteSQL(strSQl.ToString(), oParameter))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Writes one time into FCS_Specified_Time. The statement has no WHERE clause, so every row
        /// of the scheme table receives the same value.
        /// </summary>
        internal Database_Transaction_Response DB_Set_Specified_Time(string SpecifiedTime)
        {
            strSQl = new StringBuilder();
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] oParameter = new IDbDataParameter[1];
                oParameter[0] = oConn.GetINParameter("@SpecifiedTime", SpecifiedTime, DbType.String);
                strSQl.AppendLine("Update  " + PELRORIO_DBN.Instance().DCDDBName + "..FX_Counterparty_Pair_Scheme ");
                strSQl.AppendLine(" set  FCS_Specified_Time=@SpecifiedTime");
                if (oConn.ExecuteSQL(strSQl.ToString(), oParameter))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }

            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);

            }

        }

    }
}
