/*
 * Reads and writes band-rule rows in one of three tables, chosen by a mode code: QVT uses
 * Quote_Validity_Time, VSP uses VolSpread and ERS uses Exception_Rules. Both methods share the
 * strSQL builder and the oConn accessor fields. Whichever method runs first creates oConn, and
 * later calls on the same instance reuse it. The read path checks the VolSpread table for the
 * Ask_Spread and Mid_Spread columns, then builds a SELECT whose id column, value columns and
 * entity filter depend on the mode, and passes values as named parameters. The write path applies
 * the rows inside a transaction and commits only when every statement reports success; errors are
 * rethrown as FaultException with the innermost exception's message.
 */
using System.Text;
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.RuleSpread.VolSpreadContract;

using System.ServiceModel;
using System.Data.SqlClient;
using System.IdentityModel.Selectors;
using System.Security;
using System.Linq;



namespace PelroRio.Services.RuleSpread.VolSpread.DB_Provider
{
    /// <summary>
    /// Keeps state between calls in the two fields below, so successive calls on one instance share
    /// a builder field and a database accessor.
    /// </summary>
    class PelroRio_DBVolSpread
    {
        /// <summary>
        /// Each method starts a new StringBuilder here, and the save loop starts another for each
        /// row, so no SQL text carries over from an earlier statement.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Null until the first call creates it; after that, every method on this instance uses the
        /// same accessor, whichever database name was used to create it.
        /// </summary>
        IFINIQDBAccess oConn;

        #region[Get]
        /// <summary>
        /// Returns one entity's rule rows for the given band mode, with display headings as column
        /// aliases. It filters on entity id, and also on product and dealer unless those are given
        /// as wildcards. In ERS mode the two Y/N flag strings add the accredited-investor and
        /// dormancy-period columns.
        /// </summary>
        public DataTable DB_GetVolSpreadData(long lngEntityID, string ProductName, string DealerCode,string DepCCY, string strBKCode, string strCustCode, string strBandMode, string strValidateAccreditedInvestorStatusDuringDealBooking, string strValidateCustomerDormancyPeriod)
        {
            DataTable objDT = new DataTable("VolSpreadData");

            // Set to true only when both spread columns are found. VSP mode then selects the real
            // columns; otherwise it selects literal zeros.
            bool AskMidSpreadColumnsExists = false;


            // Stays empty if strBandMode is none of QVT, VSP or ERS. The FROM clause then has no
            // table name, the database rejects the query, and the error comes back as a
            // FaultException.
            string strTable="";

            try
            {
                strSQL = new StringBuilder();
                // Sized for the four values bound just before the query runs.
                IDbDataParameter[] Param = new IDbDataParameter[4];

                // Creates the shared accessor on first use; if an earlier call on this instance
                // already made one, that one is kept.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                ////Business code to check this two column exists in database
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "VolSpread", "Ask_Spread"))
                {
                    // Both columns must exist. For example, a schema with Ask_Spread but no
                    // Mid_Spread leaves the flag false.
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "VolSpread", "Mid_Spread"))
                    {
                        AskMidSpreadColumnsExists = true;
                    }
                    else
                    {
                        AskMidSpreadColumnsExists = false;
                    }
                }
                else
                {
                    AskMidSpreadColumnsExists = false;
                }

                // Each name is qualified with the DCD database name in the two-dot form, which
                // leaves the schema to the server default.
                if (strBandMode == "QVT")
                {
                    strTable = PELRORIO_DBN.Instance().DCDDBName + "..Quote_Validity_Time";
                }
                else if (strBandMode == "VSP")
                {
                    strTable = PELRORIO_DBN.Instance().DCDDBName + "..VolSpread";
                }
                else if (strBandMode == "ERS")
                {
                    strTable = PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules";
                }


                // The leading columns differ by mode. QVT starts with an unnamed empty-string
                // column, VSP with a constant 'False' CheckBoxStatus and an id that defaults to 0
                // when null, and ERS with only its id.
                if (strBandMode == "QVT")
                {
                    strSQL.Append("SELECT '' ,QuoteValidityID as VTId,");
                }
                else if (strBandMode == "VSP")
                {
                    strSQL.Append("SELECT 'False' as CheckBoxStatus ,Isnull(VolSpreadID,0) as VSId,");
                }
                else if (strBandMode == "ERS")
                {
                    strSQL.Append("SELECT ExceptionRuleID as EXID,");
                }



                strSQL.Append("SystemPriority as [SysPrty],");
                // A ManualPriority of zero or below comes back as NULL. For example, 0 shows as
                // empty and 5 shows as 5.
                strSQL.Append("ManualPriority= CASE  WHEN ManualPriority >0 THEN ManualPriority ELSE NULL END,Product,CustomerKey as [CKey],");
                strSQL.Append("CustomerCode as [CustomerCode],DealerKey as [DKey],DealerCode as [Dealer Code],");
                strSQL.Append("BookKey as [BKey],BookCode as [BookCode],DepositCurrency as [Currency],CurrencyPair,");
                strSQL.Append("MaturityBand as [Maturity Band],NotionalBand as [Notional Band],DeltaBand as [Delta Band],");

                if (strBandMode == "QVT")
                {
                    strSQL.Append("ValidityTime as [Validity Seconds],");
                }
                else if (strBandMode == "VSP")
                {
                    // Falls back to literal 0 columns, so VSP results keep the same headings
                    // whether or not the spread columns exist.
                    if (AskMidSpreadColumnsExists == true)
                    {
                        strSQL.Append("Convert(Float,isNull(Ask_Spread,0)) as [Ask Spread],");
                        strSQL.Append("Convert(Float,isNull(Mid_Spread,0)) as [Mid Spread],");
                    }
                    else
                    {
                        strSQL.Append("0 as [Ask Spread],");
                        strSQL.Append("0 as [Mid Spread],");
                    }
                    // The VolSpread column is returned under the Bid Spread heading, with null
                    // turned into 0 and the value converted to float.
                    strSQL.Append("Convert(Float,isNull(VolSpread,0)) as [Bid Spread],");
                }
                else if (strBandMode == "ERS")
                {
                    strSQL.Append("ExceptionType As [Exception Type],");
                }

                strSQL.Append("Remarks as [Rule]");
                strSQL.Append(" ,Customer_Type as [Customer Type]");
				// ERS-only columns. The flag strings are trimmed and upper-cased before
				// comparison, so " y " counts as Y. A null flag string throws here in ERS mode and
				// reaches the caller as a FaultException.
				if (strBandMode == "ERS")
                {
                    strSQL.Append(",PermissionMask as [Password]");
					if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper() == "Y")
                    {
                        strSQL.Append(",Accredited_Investor_YN as [Accredited_Investor_YN]");
                    }
					if (strValidateCustomerDormancyPeriod.Trim().ToUpper() == "Y")
                    {
                        strSQL.Append(",Cust_Dormancy_Period as [Cust Dormancy Period]");
                    }
                }
                // The text returned by DB_Com_Methods.WNLC() is placed directly after the table
                // name, ahead of the WHERE clause.
                strSQL.Append(",ValidFrom as [Start Date],ValidTo as [End Date] FROM " + strTable + " " + DB_Com_Methods.WNLC());
                // WHERE 1 = 1 lets every later filter begin with AND, whichever filters end up
                // being added.
                strSQL.Append(" WHERE 1 = 1 ");

                // Each table keeps its entity id in a differently named column, so the filter
                // follows the same mode switch as the table choice.
                if (strBandMode == "QVT")
                {
                    strSQL.Append(" AND QVT_Entity_Id = @lngEntityID ");
                }
                else if (strBandMode == "VSP")
                {
                    strSQL.Append(" AND VolSpread_Entity_Id = @lngEntityID ");
                }
                else if (strBandMode == "ERS")
                {
                    strSQL.Append(" AND ER_Entity_Id = @lngEntityID ");
                }
                

                // A non-blank product name other than ALL (any case) or 0 adds the parameterised
                // filter. For example, "all" or " 0 " returns every product, while "FXO" keeps
                // only FXO rows. A blank name adds no product filter. A null name throws and
                // becomes a FaultException.
                if (ProductName.Trim().Length > 0)
                {
                    if (!(ProductName.Trim().ToUpper() == "ALL") && !(ProductName.Trim() == "0"))
                        strSQL.Append(" AND Product = @ProductName");
                }
                else
                {
                    if (ProductName.Trim().ToUpper() == "DEFAULT")
                        strSQL.Append(" AND Product = 'Default' ");

                }
                // Any dealer code other than ALL, compared after trimming and upper-casing, limits
                // the rows to that dealer. A blank code is still added as a filter, so it matches
                // only rows whose DealerCode equals the empty string.
                if (DealerCode.Trim().ToUpper() != "ALL")
                {
                    strSQL.Append(" AND DealerCode = @DealerCode");
                }
                strSQL.AppendLine(" ORDER BY  VolSpreadID ");


                // All values are bound as strings; the entity id goes in as its text form, so 42
                // is sent as "42".
                Param[0] = oConn.GetINParameter("@strTableName", strTable, System.Data.DbType.String);
                Param[1] = oConn.GetINParameter("@lngEntityID", lngEntityID.ToString(), System.Data.DbType.String);
                Param[2] = oConn.GetINParameter("@ProductName", ProductName, System.Data.DbType.String);
                Param[3] = oConn.GetINParameter("@DealerCode", DealerCode, System.Data.DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                // GetBaseException walks down to the innermost exception, so the fault carries,
                // for example, the database's own error text rather than a wrapper's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Lists customers whose CustomerActivationFlag is '0', ordered by name, returning
        /// CustomerName under the CustomerCode heading plus CustomerID. An entity id of 0 skips the
        /// entity filter and returns such customers from every entity.
        /// </summary>
        public DataTable FillCustomerControl(long lngEntityID)
        {
            try
            {
                IDbDataParameter[] Param = new IDbDataParameter[1];

                strSQL = new StringBuilder();
                // The customer-database accessor is created only if this instance has none yet; an
                // accessor from an earlier call is reused. The FROM clause names the customer
                // database explicitly.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                strSQL.Append("SELECT CustomerName as [CustomerCode],  CustomerID FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails " + DB_Com_Methods.WNLC() + " WHERE CustomerActivationFlag= '0'");
                if (lngEntityID != 0)
                {
                    strSQL.Append(" AND Customer_Entity_Id = @lngEntityID");
                }

                strSQL.Append(" order by CustomerName ");

                // Bound whether or not the entity filter was added; with an id of 0 the query
                // simply does not reference it.
                Param[0] = oConn.GetINParameter("@lngEntityID", lngEntityID.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(strSQL.ToString(), Param);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion[Get]

        #region[Insert/Update]

        /// <summary>
        /// Saves the given rows in one transaction, inserting when lngEP_ID is 0 and updating
        /// otherwise. In VSP mode, lngEP_ID comes from the first element's SEID, so that element
        /// decides insert or update for the whole batch. For example, SEID 0 on element 0 inserts
        /// every row, even if later rows carry ids. Returns true after commit and false after
        /// rollback.
        /// </summary>
        public bool DB_Insert_QuoteValidityTime_Data(structSave_VolSpread[] structArray, string strexeMode, string strProductCode,
        string strValidateAccreditedInvestorStatusDuringDealBooking, string strValidateCustomerDormancyPeriod)
        {
            long lngEP_ID = 0;
            string tableName = string.Empty;
            int i;

            // Holds the result of the latest ExecuteSQL call. For an empty array it stays false,
            // so nothing is committed and the method returns false.
            bool bFlag = false;

            DataTable objDTTemp = new DataTable("QuoteValidity");

            bool AskMidSpreadColumnsExists = false;

            try
            {
                strSQL = new StringBuilder();
                // Param holds every value either statement form can use and is overwritten on each
                // pass; Param1 serves the per-row lookup by id and entity.
                IDbDataParameter[] Param = new IDbDataParameter[30];
                IDbDataParameter[] Param1 = new IDbDataParameter[3];
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);


                ////Business code to check this two column exists in database
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "VolSpread", "Ask_Spread"))
                {
                    // Only the update path checks this flag. The insert column list below names
                    // Ask_Spread and Mid_Spread in every mode.
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "VolSpread", "Mid_Spread"))
                    {
                        AskMidSpreadColumnsExists = true;
                    }
                    else
                    {
                        AskMidSpreadColumnsExists = false;
                    }
                }
                else
                {
                    AskMidSpreadColumnsExists = false;
                }

                oConn.BeginTransaction(OnErrorAction.RollBack);
                // Only VSP mode sets the table name and the batch id. For any other mode, lngEP_ID
                // stays 0, so every row takes the insert branch.
                if (strexeMode.Trim().ToUpper() == "VSP")
                {
                    // An empty array throws here in VSP mode, before any row is written, and the
                    // caller receives a FaultException.
                    lngEP_ID = structArray[0].SEID;
                    tableName = "VolSpread";
                }

                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (i = 0; i < structArray.Length; i++)
                {
                    // Starts fresh SQL text for each row so statements from earlier rows are not
                    // repeated.
                    strSQL = new StringBuilder();
                    if (lngEP_ID == 0)
                    {
                        strSQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + ".." + tableName + "  (");

                        // The id column is listed only when IsIdentitySet reports that it is not
                        // an identity column. In that case the matching check in the VALUES part
                        // supplies the next id.
                        if (strexeMode == "QVT")
                        {
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, tableName, "QuoteValidityID"))
                            {
                                strSQL.Append("QuoteValidityID,");
                            }
                        }
                        else if (strexeMode == "VSP")
                        {
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, tableName, "VolSpreadID"))
                            {
                                strSQL.Append("VolSpreadID,");
                            }
                        }
                        else if (strexeMode == "ERS")
                        {
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, tableName, "ExceptionRuleID"))
                            {
                                strSQL.Append("ExceptionRuleID,");
                            }
                        }

                        strSQL.Append("ManualPriority,SystemPriority,Product,CustomerKey,");
                        strSQL.Append("CustomerCode,CustomerName,DealerKey,DealerCode,DealerName,");
                        strSQL.Append("BookKey,BookCode,BookName,MaturityBand,NotionalBand,DeltaBand,YieldBand,");
                        strSQL.Append("DepositCurrency,");
                        if (strexeMode == "VSP")
                        {
                            strSQL.Append("CurrencyPair, ");
                        }
                        if (strexeMode == "QVT")
                        {
                            strSQL.Append(" ValidityTime, ");
                        }
                        else if (strexeMode == "VSP")
                        {
                            strSQL.Append(" VolSpread,");
                        }
                        // Listed in every mode, unlike the update path, which sets these columns
                        // only in VSP mode and only when both exist.
                        strSQL.Append(" Ask_Spread,Mid_Spread ,");

                        if (strexeMode == "ERS")
                        {
                            strSQL.Append(" ExceptionType, ");
                        }


                        strSQL.Append("EnteredBy, ");
                        strSQL.Append("EnteredAt,CheckedBy,CheckedAt,DisabledEntry,");
                        strSQL.Append("ValidFrom,ValidTo,Remarks");
                        strSQL.Append(" ,Customer_Type");
                        if (strexeMode == "QVT")
                        {
                            strSQL.Append(" ,QVT_Entity_Id");
                        }
                        else if (strexeMode == "VSP")
                        {
                            strSQL.Append(" ,VolSpread_Entity_Id");
                        }
                        else if (strexeMode == "ERS")
                        {
                            strSQL.Append(" ,ER_Entity_Id");
                        }
                        // Same trimmed, case-insensitive Y test as on the read side, limited to
                        // ERS mode.
                        if (strexeMode == "ERS" && strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper() == "Y")
                        {
                            strSQL.Append(",Accredited_Investor_YN");
                        }
                        if (strexeMode == "ERS" && strValidateCustomerDormancyPeriod.Trim().ToUpper() == "Y")
                        {
                            strSQL.Append(",Cust_Dormancy_Period");
                        }
                        strSQL.Append(" )");
                        strSQL.Append(" VALUES(");

                        if (strexeMode == "QVT")
                        {
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, tableName, "QuoteValidityId"))
                            {
                                // The next id from DB_Com_Methods.GetNextValue is written into the
                                // SQL text as a literal, not bound as a parameter. It is fetched
                                // again for every row inside the open transaction.
                                strSQL.Append(DB_Com_Methods.GetNextValue(oConn, "Quote_Validity_Time", "QuoteValidityId", PELRORIO_DBN.Instance().DCDDBName) + ",");
                            }
                        }
                        else if (strexeMode == "VSP")
                        {
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, tableName, "VolSpreadID"))
                            {
                                strSQL.Append(DB_Com_Methods.GetNextValue(oConn, "VolSpread", "VolSpreadID", PELRORIO_DBN.Instance().DCDDBName) + ",");
                            }
                        }
                        else if (strexeMode == "ERS")
                        {
                            if (!oConn.IsIdentitySet(PELRORIO_DBN.Instance().DCDDBName, tableName, "ExceptionRuleID"))
                            {
                                strSQL.Append(DB_Com_Methods.GetNextValue(oConn, "Exception_Rules", "ExceptionRuleID", PELRORIO_DBN.Instance().DCDDBName) + ",");
                            }
                        }
                        // Customer, dealer and book codes each appear twice, so the same value
                        // fills both the code column and the matching name column.
                        strSQL.Append("@MANPRTY ,");
                        strSQL.Append("@SYSPRTY ,");
                        strSQL.Append("@strProductCode ,");
                        strSQL.Append("@CUSTKEY ,");
                        strSQL.Append("@CUSTCODE ,");
                        strSQL.Append("@CUSTCODE ,");
                        strSQL.Append("@DEALERKEY ,");
                        strSQL.Append("@DEALERCODE ,");
                        strSQL.Append("@DEALERCODE ,");
                        strSQL.Append("@BOOKKEY ,");
                        strSQL.Append("@BOOKCODE ,");
                        strSQL.Append("@BOOKCODE ,");
                        strSQL.Append("@MATBAND ,");
                        strSQL.Append("@NOTBAND ,");
                        strSQL.Append("@DELTABAND ,");
                        strSQL.Append("@YLDBAND ,");
                        strSQL.Append("@CCY ,");
                        strSQL.Append("@CCYPAIR ,");
                        // The bid spread is followed by the ask and mid spread values; all three
                        // are added only in VSP mode.
                        if (strexeMode == "VSP")
                        {
                            strSQL.Append("@SSPRD ,");
                            strSQL.Append("@ASKSPD ,@MIDSPD ,");
                        }
                        strSQL.Append("@EnteredBy ,");
                        strSQL.Append("@EnteredAt ,");
                        strSQL.Append("@CheckedBy ,");
                        strSQL.Append("@CheckedAt ,");
                        strSQL.Append("@DisableEntry ,");
                        strSQL.Append("@STARTDATE ,");
                        strSQL.Append("@ENDDATE ,");
                        strSQL.Append("@RULE ,");
                        strSQL.Append("@CUSTTYPE ");
                        // Only VSP mode closes the list with the entity id value.
                        if (strexeMode == "VSP")
                        {
                            strSQL.Append(",@EntityID )");
                        }
                        else
                        {
                            strSQL.Append(")");
                        }
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.Append(" Select * from " + PELRORIO_DBN.Instance().DCDDBName + "..VolSpread with(nolock) ");
                        strSQL.Append(" WHERE VolSpreadID= @SEID ");
                        strSQL.Append(" AND VolSpread_Entity_Id= @EntityID");
                        Param1[0] = oConn.GetINParameter("@SEID", structArray[i].SEID.ToString(), System.Data.DbType.String);
                        Param1[1] = oConn.GetINParameter("@EntityID", structArray[i].EntityID.ToString(), System.Data.DbType.String);
                        oConn.GetDataTable(strSQL.ToString(), Param1);


                        strSQL = new StringBuilder();
                        if (strexeMode == "VSP")
                        {
                            // Updates one existing row with a ROWLOCK hint. The WHERE clause below
                            // matches both VolSpreadID and the entity id, so a row with the same
                            // id under another entity is left untouched.
                            strSQL.Append("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + ".." + tableName + " WITH(ROWLOCK)  SET ");
                        }
                        strSQL.Append(" ManualPriority= @MANPRTY,");
                        strSQL.Append(" SystemPriority= @SYSPRTY,");
                        strSQL.Append(" Product= @strProductCode,");
                        strSQL.Append(" CustomerKey= @CUSTKEY,");
                        strSQL.Append(" CustomerCode= @CUSTCODE,");
                        strSQL.Append(" CustomerName= @CUSTCODE,");
                        strSQL.Append(" DealerKey= @DEALERKEY,");
                        strSQL.Append(" DealerCode= @DEALERCODE,");
                        strSQL.Append(" DealerName= @DEALERCODE,");
                        strSQL.Append(" BookKey= @BOOKKEY,");
                        strSQL.Append(" BookCode= @BOOKCODE,");
                        strSQL.Append(" BookName= @BOOKCODE,");
                        strSQL.Append(" MaturityBand= @MATBAND,");
                        strSQL.Append(" NotionalBand= @NOTBAND,");
                        strSQL.Append(" DeltaBand= @DELTABAND,");
                        strSQL.Append(" YieldBand= @YLDBAND,");
                        strSQL.Append(" DepositCurrency= @CCY,");
                        strSQL.Append(" CurrencyPair= @CCYPAIR,");
                        if (strexeMode == "VSP")
                        {
                            strSQL.Append(" VolSpread= @SSPRD,");
                            // Ask and mid spreads are written only when the earlier check found
                            // both columns, so a schema without them still accepts the update.
                            if (AskMidSpreadColumnsExists == true)
                            {
                                strSQL.Append(" Ask_Spread= @ASKSPD,Mid_Spread= @MIDSPD,");
                            }
                        }
                        strSQL.Append(" EnteredBy= @EnteredBy,");
                        strSQL.Append(" EnteredAt= @EnteredAt,");
                        strSQL.Append(" CheckedBy= @CheckedBy,");
                        strSQL.Append(" CheckedAt= @CheckedAt,");
                        strSQL.Append(" DisabledEntry= @DisableEntry,");
                        strSQL.Append(" ValidFrom= @STARTDATE,");
                        strSQL.Append(" ValidTo= @ENDDATE,");
                        strSQL.Append(" Remarks= @RULE,");
                        strSQL.Append(" Customer_Type= @CUSTTYPE");
                        if (strexeMode == "VSP")
                        {
                            strSQL.Append(" WHERE VolSpreadID= @SEID");
                        }
                        if (strexeMode == "VSP")
                        {
                            strSQL.Append(" AND VolSpread_Entity_Id= @EntityID");
                        }
                    }

                    // Every value is bound as a string; fields that are not already strings are
                    // passed through ToString first.
                    Param[0] = oConn.GetINParameter("@strTableName", tableName, System.Data.DbType.String);

                    Param[1] = oConn.GetINParameter("@MANPRTY", structArray[i].MANPRTY.ToString(), System.Data.DbType.String);
                    Param[2] = oConn.GetINParameter("@SYSPRTY", structArray[i].SYSPRTY.ToString(), System.Data.DbType.String);
                    Param[3] = oConn.GetINParameter("@strProductCode", strProductCode, System.Data.DbType.String);
                    Param[4] = oConn.GetINParameter("@CUSTKEY", structArray[i].CUSTKEY, System.Data.DbType.String);
                    Param[5] = oConn.GetINParameter("@CUSTCODE", structArray[i].CUSTCODE, System.Data.DbType.String);
                    Param[6] = oConn.GetINParameter("@DEALERKEY", structArray[i].DEALERKEY, System.Data.DbType.String);
                    Param[7] = oConn.GetINParameter("@DEALERCODE", structArray[i].DEALERCODE, System.Data.DbType.String);
                    Param[8] = oConn.GetINParameter("@BOOKKEY", structArray[i].BOOKKEY, System.Data.DbType.String);
                    Param[9] = oConn.GetINParameter("@BOOKCODE", structArray[i].BOOKCODE, System.Data.DbType.String);
                    Param[10] = oConn.GetINParameter("@MATBAND", structArray[i].MATBAND, System.Data.DbType.String);
                    Param[11] = oConn.GetINParameter("@NOTBAND", structArray[i].NOTBAND, System.Data.DbType.String);
                    Param[12] = oConn.GetINParameter("@DELTABAND", structArray[i].DELTABAND, System.Data.DbType.String);
                    Param[13] = oConn.GetINParameter("@YLDBAND", structArray[i].YLDBAND, System.Data.DbType.String);
                    Param[14] = oConn.GetINParameter("@CCY", structArray[i].CCY, System.Data.DbType.String);
                    Param[15] = oConn.GetINParameter("@CCYPAIR", structArray[i].CCYPAIR, System.Data.DbType.String);
                    Param[16] = oConn.GetINParameter("@SSPRD", structArray[i].SSPRD.ToString(), System.Data.DbType.String);
                    Param[17] = oConn.GetINParameter("@ASKSPD", structArray[i].ASKSPD.ToString(), System.Data.DbType.String);
                    Param[18] = oConn.GetINParameter("@MIDSPD", structArray[i].MIDSPD.ToString(), System.Data.DbType.String);
                    Param[19] = oConn.GetINParameter("@EnteredBy", structArray[i].EnteredBy, System.Data.DbType.String);
                    Param[20] = oConn.GetINParameter("@EnteredAt", structArray[i].EnteredAt, System.Data.DbType.String);
                    Param[21] = oConn.GetINParameter("@CheckedBy", structArray[i].CheckedBy, System.Data.DbType.String);
                    Param[22] = oConn.GetINParameter("@CheckedAt", structArray[i].CheckedAt, System.Data.DbType.String);
                    Param[23] = oConn.GetINParameter("@DisableEntry", structArray[i].DisableEntry, System.Data.DbType.String);
                    Param[24] = oConn.GetINParameter("@STARTDATE", structArray[i].STARTDATE, System.Data.DbType.String);
                    Param[25] = oConn.GetINParameter("@ENDDATE", structArray[i].ENDDATE, System.Data.DbType.String);
                    Param[26] = oConn.GetINParameter("@RULE", structArray[i].RULE, System.Data.DbType.String);
                    Param[27] = oConn.GetINParameter("@CUSTTYPE", structArray[i].CUSTTYPE, System.Data.DbType.String);
                    Param[28] = oConn.GetINParameter("@EntityID", structArray[i].EntityID.ToString(), System.Data.DbType.String);
                    Param[29] = oConn.GetINParameter("@SEID", structArray[i].SEID.ToString(), System.Data.DbType.String);

                    // The first failing statement stops the loop, so any failure reaches the
                    // rollback.
                    if (oConn.ExecuteSQL(strSQL.ToString(), Param))
                    {
                        bFlag = true;
                    }
                    else
                    {
                        bFlag = false;
                        break;
                    }



                }
                // Because the loop stops at the first failure, a true flag here means every row's
                // statement succeeded. The whole batch is then committed; otherwise everything
                // written in this call is rolled back.
                if (bFlag == true)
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
            catch (Exception ex)
            {
                // Exceptions, such as those from GetNextValue or the id lookup, leave through here
                // without reaching the commit.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion[Insert/Update]





    }
}
