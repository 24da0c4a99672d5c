/*
 * Reads and writes customer rows across the common, customer, collateral and deal databases, using
 * SQL built in StringBuilders with bound parameters. The price-provider and counterparty upserts
 * each probe for an existing row by customer id and then build either an INSERT or an UPDATE. The
 * counterparty insert takes its CM_Id from the sPP_ID argument, which can be the id returned by
 * the price-provider upsert. Two queue methods copy the newest audit-log entry into
 * Q_InfoChanged_Customer and mark pending log rows as authorized. Several lookups assign the
 * class's oConn and SQL members, so concurrent calls on one instance would share them. The upsert
 * and queue methods commit when ExecuteSQL reports success and roll back otherwise;
 * UpdateCustomerNameInDealDetails does neither.
 */
using System;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal partial class CustomerManager
    {
        /// <summary>
        /// Upserts the Price_Provider row for I_oCustomer.CustomerID and returns the PP_Id it
        /// inserted, or 0 when an existing row was updated. When oConn is null it opens a
        /// common-database accessor and begins its own transaction; a supplied connection is used
        /// as given. Example: a customer with no Price_Provider row and a next value of 42 from
        /// GetNextValue is inserted with PP_Id 42, and 42 is returned. A second call for the same
        /// customer takes the update path and returns 0.
        /// </summary>
        internal long DB_Insert_Update_Price_Provider(CustomerManagerData I_oCustomer, IFINIQDBAccess oConn = null,string LoginID=null)
        {
            
            StringBuilder tsSQLString = new StringBuilder();
            long Inline_ID=0;
            bool isOwnTransaction = false;
            string InsertOrUpdateFlag = null;
            try
            {
                tsSQLString = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    isOwnTransaction = true;
                }
                else { isOwnTransaction = false; }



                IDbDataParameter[] parameters = new IDbDataParameter[1];
                // The transaction is opened before the existence probe, so the probe and the write
                // below run in the same transaction on this accessor.
                if (isOwnTransaction) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                tsSQLString.AppendLine("");
                tsSQLString.AppendLine("SELECT PP_Id ");
                tsSQLString.AppendLine("  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider ").Append(DB_Com_Methods.WNLC());
                tsSQLString.AppendLine("  WHERE PP_Customer_Id = @CustomerID ");
                parameters[0] = oConn.GetINParameter("@CustomerID", I_oCustomer.CustomerID.ToString(), DbType.String);                


                // Any row at all selects the update path because only the count is checked. If
                // several rows share the customer id, the UPDATE below touches every one of them.
                if (oConn.GetDataTable(tsSQLString.ToString(), parameters).Rows.Count > 0)
                {
                    InsertOrUpdateFlag = "U";
                }
                else
                {
                    InsertOrUpdateFlag = "I";
                }
                // A fresh builder is needed because the probe text is still in tsSQLString;
                // appending to it would send the SELECT and the write as one batch.
                tsSQLString = new StringBuilder();

                // Array.Resize keeps element 0 and adds three empty slots. All four slots are
                // assigned again below, so either statement finds @CustomerID,
                // @CDM_Internal_External_Type, @ShortName and @LoginID bound.
                Array.Resize(ref parameters, 4);
              


                if (InsertOrUpdateFlag == "I")
                {
                    tsSQLString.AppendLine("");
                    tsSQLString.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider ");
                    tsSQLString.AppendLine(" (");
                    tsSQLString.AppendLine("PP_Id,PP_CODE,PP_Name,");
                    tsSQLString.AppendLine("PP_Created_By,PP_Created_At,");
                    tsSQLString.AppendLine("PP_Type,PP_Customer_ID");
                    tsSQLString.AppendLine(" )");
                    tsSQLString.AppendLine(" Values ( ");
                    // The next PP_Id is read through the same accessor and written into the VALUES
                    // list as a literal number rather than a parameter. It is also the value the
                    // method returns.
                    Inline_ID = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider", "PP_Id");
                    tsSQLString.AppendLine(Inline_ID.ToString());
                    // PP_CODE and PP_Name both receive the short name.
                    tsSQLString.AppendLine(",@ShortName,@ShortName ");
                    tsSQLString.AppendLine(",@LoginID ,getdate() ");
                    // CustomerType is compared after ToString().ToUpper(), so 'Error' or 'error'
                    // also store the literal 'ERROR' in PP_Type instead of
                    // @CDM_Internal_External_Type.
                    if (I_oCustomer.CustomerType.ToString().ToUpper() == "ERROR")
                    {
                        tsSQLString.AppendLine(",'ERROR'");
                    }
                    else
                    {
                        tsSQLString.AppendLine(",@CDM_Internal_External_Type ");
                    }
                    tsSQLString.AppendLine(",@CustomerID ");
                    tsSQLString.AppendLine(")");
                }
                else if (InsertOrUpdateFlag == "U")
                {
                    tsSQLString.AppendLine("");
                    // The update rewrites code, name, the updated-by/at columns and PP_Type. It
                    // leaves PP_Id and the created columns as stored, so an existing provider
                    // keeps its id.
                    tsSQLString.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider ").Append(DB_Com_Methods.WRLC());
                    tsSQLString.AppendLine("SET");
                    tsSQLString.AppendLine("PP_CODE = @ShortName ,");
                    tsSQLString.AppendLine("PP_Name = @ShortName ,");
                    tsSQLString.AppendLine("PP_Updated_By = @LoginID ,");
                    tsSQLString.AppendLine("PP_Updated_At = getdate(),");
                    if (I_oCustomer.CustomerType.ToString().ToUpper() == "ERROR")
                    {
                        tsSQLString.AppendLine(" PP_Type = 'ERROR'");
                    }
                    else
                    {
                        tsSQLString.AppendLine("PP_Type = @CDM_Internal_External_Type ");
                    }
                    tsSQLString.AppendLine(" WHERE PP_Customer_ID = @CustomerID ");
                }

                // Parameters are bound after the statement text is chosen. Both branches use the
                // same four names, so one binding set serves either statement.
                parameters[0] = oConn.GetINParameter("@CustomerID", I_oCustomer.CustomerID.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@CDM_Internal_External_Type", I_oCustomer.CDM_Internal_External_Type.ToString(), DbType.String);
                //Insert or Update columns starts here
                parameters[2] = oConn.GetINParameter("@ShortName", I_oCustomer.ShortName.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@LoginID", LoginID.ToString(), DbType.String);

                //Insert or Update columns ends here

                if (oConn.ExecuteSQL(tsSQLString.ToString(), parameters))
                {
                    // A true result from ExecuteSQL commits; a false result rolls back, and
                    // Inline_ID is still returned as set above.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);

                throw ex;
            }
            finally
            {
                // Clearing oConn only drops this local reference. SQL is the class member shared
                // with the lookup methods and is cleared here, although this method builds its
                // text in tsSQLString.
                oConn = null;
                SQL = null;
            }
            return Inline_ID;
        }

        /// <summary>
        /// Upserts the Counterparty_Master row for I_oCustomer.CustomerID and returns true only
        /// when ExecuteSQL reports success. Connection and transaction handling match
        /// DB_Insert_Update_Price_Provider. On insert, CM_Id is taken from sPP_ID, so passing the
        /// PP_Id returned by that method gives the counterparty the same id as its price provider.
        /// The update path ignores sPP_ID. Example: sPP_ID 42 with no existing row inserts CM_Id
        /// 42.
        /// </summary>
        internal bool DB_Insert_Update_Counterparty_Master(CustomerManagerData I_oCustomer, IFINIQDBAccess oConn = null, string LoginID = null,long sPP_ID=0)
        {
            StringBuilder tsSQLString = new StringBuilder();
            bool blnReturn = false;
            bool isOwnTransaction = false;
            string InsertOrUpdateFlag = null;
            try
            {
                tsSQLString = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    isOwnTransaction = true;
                }
                else { isOwnTransaction = false; }



                IDbDataParameter[] parameters = new IDbDataParameter[1];
                if (isOwnTransaction) { oConn.BeginTransaction(OnErrorAction.RollBack); }
                tsSQLString.AppendLine("");
                tsSQLString.AppendLine("SELECT CM_Id ");
                tsSQLString.AppendLine("  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Counterparty_Master ").Append(DB_Com_Methods.WNLC());
                tsSQLString.AppendLine("  WHERE CM_Customer_Id = @CustomerID ");
                parameters[0] = oConn.GetINParameter("@CustomerID", I_oCustomer.CustomerID.ToString(), DbType.String);


                // This is the same probe as in the price-provider upsert. Any matching row selects
                // the update path, and that update then applies to all rows for the customer.
                if (oConn.GetDataTable(tsSQLString.ToString(), parameters).Rows.Count > 0)
                {
                    InsertOrUpdateFlag = "U";
                }
                else
                {
                    InsertOrUpdateFlag = "I";
                }
                tsSQLString = new StringBuilder();

                // There are five slots: the four shared with the price-provider write, plus
                // @Customer_Entity_Id, which only the INSERT text references.
                Array.Resize(ref parameters, 5);



                if (InsertOrUpdateFlag == "I")
                {
                    tsSQLString.AppendLine("");
                    tsSQLString.AppendLine("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Counterparty_Master ");
                    tsSQLString.AppendLine(" (");
                    tsSQLString.AppendLine("CM_Id,CM_CODE,CM_Name,");
                    tsSQLString.AppendLine("Created_By,Created_At,");
                    tsSQLString.AppendLine("CM_Counterparty_Type,CM_Customer_ID,CM_Entity_ID,CM_Active_YN,Misc1 ");
                    tsSQLString.AppendLine(" )");
                    tsSQLString.AppendLine(" Values ( ");                    
                    // sPP_ID goes into the VALUES list as a literal, so with the default of 0 the
                    // row is inserted with CM_Id 0.
                    tsSQLString.AppendLine(sPP_ID.ToString());
                    tsSQLString.AppendLine(",@ShortName,@ShortName ");
                    // The insert fixes CM_Counterparty_Type to 'Counterparty' and CM_Active_YN to
                    // 'Y'. Misc1, appended next, carries either 'ERROR' or
                    // @CDM_Internal_External_Type, using the same test as PP_Type.
                    tsSQLString.AppendLine(",@LoginID ,getdate(), 'Counterparty' , @CustomerID , @Customer_Entity_Id ,'Y' ");
                    if (I_oCustomer.CustomerType.ToString().ToUpper() == "ERROR")
                    {
                        tsSQLString.AppendLine(",'ERROR'");
                    }
                    else
                    {
                        tsSQLString.AppendLine(",@CDM_Internal_External_Type ");
                    }
                    tsSQLString.AppendLine(")");
                }
                else if (InsertOrUpdateFlag == "U")
                {
                    tsSQLString.AppendLine("");
                    // The update resets CM_Counterparty_Type to 'Counterparty' but leaves CM_Id,
                    // CM_Entity_ID and CM_Active_YN as stored.
                    tsSQLString.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Counterparty_Master ").Append(DB_Com_Methods.WRLC());
                    tsSQLString.AppendLine("SET");
                    tsSQLString.AppendLine("CM_Code = @ShortName ,");
                    tsSQLString.AppendLine("CM_Name = @ShortName ,");
                    tsSQLString.AppendLine("Updated_By = @LoginID ,");
                    tsSQLString.AppendLine("Updated_At = getdate(),CM_Counterparty_Type = 'Counterparty', ");
                    if (I_oCustomer.CustomerType.ToString().ToUpper() == "ERROR")
                    {
                        tsSQLString.AppendLine(" Misc1 = 'ERROR'");
                    }
                    else
                    {
                        tsSQLString.AppendLine("Misc1 = @CDM_Internal_External_Type ");
                    }
                    tsSQLString.AppendLine(" WHERE CM_Customer_ID = @CustomerID ");
                }

                parameters[0] = oConn.GetINParameter("@CustomerID", I_oCustomer.CustomerID.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@CDM_Internal_External_Type", I_oCustomer.CDM_Internal_External_Type.ToString(), DbType.String);
                //Insert or Update columns starts here
                parameters[2] = oConn.GetINParameter("@ShortName", I_oCustomer.ShortName.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@LoginID", LoginID.ToString(), DbType.String);                
                parameters[4] = oConn.GetINParameter("@Customer_Entity_Id", I_oCustomer.Customer_Entity_Id.ToString(), DbType.String);

                //Insert or Update columns ends here

                if (oConn.ExecuteSQL(tsSQLString.ToString(), parameters))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    // A false result means ExecuteSQL reported failure; exceptions never reach the
                    // return statement.
                    blnReturn = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    blnReturn = false;
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                // The failure is wrapped in PelroRioServiceException, whereas the sibling methods
                // rethrow the original exception.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return blnReturn;
        }

        /// <summary>
        /// Looks up Data_Value in Common_Data by Misc1 and returns the first row's value as text,
        /// or the string "0" when nothing matches. Each call opens a new common-database accessor
        /// into the shared oConn member and clears it in finally. Example: no row with that Misc1
        /// returns "0"; several rows return the value from whichever comes first in the result.
        /// </summary>
        internal string DB_Get_CommonDataMiscValue(string Misc1)
        {
            try
            {

                DataTable dtGetDataType = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("");
                // Misc1 is bound as a parameter, while the database name is spliced into the text.
                SQL.AppendLine(" SELECT Data_Value from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Common_Data where Misc1=@Misc1");
                parameters[0] = oConn.GetINParameter("@Misc1", Misc1, DbType.String);

                dtGetDataType = oConn.GetDataTable(SQL.ToString(), parameters);


                if (dtGetDataType.Rows.Count > 0)
                {
                    // Rows[0][0] is the first column of the first row. A DBNull there becomes an
                    // empty string through ToString, which is distinct from the "0" returned for
                    // no rows.
                    return dtGetDataType.Rows[0][0].ToString();
                }
                else
                {
                    return "0";
                }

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
        /// Returns one LD_ID from limit_deals in the collateral database whose FacDesc equals
        /// FacDesc and whose upper-cased LD_Facility_code equals Product, or "0" when none matches.
        /// Product is compared against UPPER(LD_Facility_code), so an upper-case Product lines up
        /// with it.
        /// </summary>
        internal string DB_Get_FacilityLinkNo(string Product,string FacDesc)
        {
            try
            {

                DataTable dtGetFac = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine(" SELECT TOP 1 (LD_ID) FROM ").Append(PELRORIO_DBN.Instance().CollateralDBName).Append("..limit_deals WITH(NOLOCK) WHERE FacDesc=@FacDesc AND UPPER(LD_Facility_code) =@Product ");

                parameters[0] = oConn.GetINParameter("@FacDesc",FacDesc, DbType.String);
                parameters[1] = oConn.GetINParameter("@Product", Product, DbType.String);

                dtGetFac = oConn.GetDataTable(SQL.ToString(), parameters);


                if (dtGetFac.Rows.Count > 0)
                {
                    return dtGetFac.Rows[0][0].ToString();
                }
                else
                {
                    return "0";
                }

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
        /// Returns every Common_Data Data_Value whose Data_Type is 'Collateral_Type', as a
        /// one-column DataTable, which is empty when there are none. The filter is a literal, so no
        /// parameters are bound.
        /// </summary>
        internal DataTable DB_Get_CommonDatacollateralValue()
        {
            try
            {

                DataTable dtGetDataType = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine(" SELECT Data_Value from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..Common_Data where Data_Type ='Collateral_Type'");
                dtGetDataType = oConn.GetDataTable(SQL.ToString());

                return dtGetDataType;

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
        /// Renames a customer in the deal database's Deals table. When the entity flag
        /// UpdateELNTablesWhenAHNameChangedInCustomerProfile is on for I_lngEntityID, it also
        /// renames the customer in Note_Deals and Notes_Fixing_Results. All statements go out as
        /// one batch in a single ExecuteSQL call. This method starts no transaction, so a caller
        /// that needs one passes its own oConn. It returns ExecuteSQL's result.
        /// </summary>
        public bool UpdateCustomerNameInDealDetails(string strCustomerName, string customerid, long I_lngEntityID, IFINIQDBAccess oConn = null)
        {
            StringBuilder strBuilderQuery;
            bool bResult = false;
            try
            {
                strBuilderQuery = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                // Deals receives the name exactly as given, without trimming.
                strBuilderQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Deals");
                strBuilderQuery.AppendLine(" SET Customer=@CustomerName");
                strBuilderQuery.AppendLine(" WHERE CustomerID = @CustomerID ; ");
                parameters[0] = oConn.GetINParameter("@CustomerName", strCustomerName, DbType.String);
                parameters[1] = oConn.GetINParameter("@CustomerID", customerid, DbType.String);

                // With the flag on, the other tables get the trimmed name. For example, ' ABC ' is
                // stored as ' ABC ' in Deals but as 'ABC' in Customer_Name, Customer_Cash_AC_Name
                // and NFR_Customer_Name.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("UpdateELNTablesWhenAHNameChangedInCustomerProfile", I_lngEntityID, ""))
                {
                    // The third parameter is added only on this path, because only these extra
                    // statements reference @CustomerNameTrimmed.
                    Array.Resize(ref parameters, 3);
                    parameters[2] = oConn.GetINParameter("@CustomerNameTrimmed", strCustomerName.ToString().Trim(), DbType.String);

                    strBuilderQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals");
                    strBuilderQuery.AppendLine(" SET Customer_Name = @CustomerNameTrimmed");
                    strBuilderQuery.AppendLine(",Customer_Cash_AC_Name = @CustomerNameTrimmed");
                    strBuilderQuery.AppendLine(" WHERE Customer_Id = @CustomerID ;");


                    strBuilderQuery.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Notes_Fixing_Results SET NFR_Customer_Name = @CustomerNameTrimmed");
                    strBuilderQuery.AppendLine(" WHERE NFR_Customer_Id = @CustomerID ;");
                }

                if (oConn.ExecuteSQL(strBuilderQuery.ToString(), parameters))
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strBuilderQuery = null;
            }
            return bResult;
        }


        /// <summary>
        /// Returns true when at least one CustomerDetails row joined to CustomerDetails_Misc has
        /// CDM_External_Id_1 equal to CIFNo, CustomerActivationFlag '0' and CustomerType 'SINGLE'
        /// in any letter case. It uses the shared oConn and SQL members and, unlike the lookups
        /// above, does not clear them afterwards.
        /// </summary>
        public bool CheckSingleCustomerByCIFNo(string CIFNo)
        {
            bool bResult = false;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                // CIFNo goes through Core_String.gFixSQLString before binding, so the value
                // compared is that function's output, not the raw argument.
                parameters[0] = oConn.GetINParameter("@CIFNo", Core_String.gFixSQLString(CIFNo), DbType.String);


                SQL.AppendLine("");
                SQL.AppendLine(" SELECT CustomerID,CDM_External_Id_1 FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD WITH (NOLOCK) ");
                SQL.AppendLine(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM WITH (NOLOCK) ON CD.CustomerID = CDM.CDM_Customer_Id ");
                SQL.AppendLine(" WHERE CDM.CDM_External_Id_1 = @CIFNo AND CD.CustomerActivationFlag = '0' AND UPPER(CD.CustomerType) ='SINGLE' ");

                // Only the row count is read: one or more matching rows give true.
                if (oConn.GetDataTable(SQL.ToString(), parameters).Rows.Count > 0)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// Returns true when any SSIDefinition row in the deal database has an AccountNo equal to
        /// AccountNo. Only the row count is read, so the selected columns play no part in the
        /// result.
        /// </summary>
        public bool CheckDuplicateAccountNumberForCustomer(string AccountNo, string EntityID)
        {
            bool bResult = false;
            try
            {

                StringBuilder sbSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];

                parameters[0] = oConn.GetINParameter("@AccountNo", AccountNo, DbType.String);
                parameters[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                sbSQL.AppendLine("");
                sbSQL.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SI WITH (NOLOCK) ");
                sbSQL.AppendLine(" WHERE SI.AccountNo = @AccountNo ");
                if (oConn.GetDataTable(sbSQL.ToString(), parameters).Rows.Count > 0)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }

            }
            catch (Exception ex)
            {
                bResult = false;
                throw ex;
            }
            return bResult;
        }

        /// <summary>
        /// Copies the newest audit-log entry for one record into the customer database's
        /// Q_InfoChanged_Customer. Q_ActionSource chooses the source table and id column; it must
        /// be ACCOUNT, PROFILE, SSI, PRODUCTMAPPING or KYC, matched case-sensitively. The work runs
        /// in a transaction on a new common-database accessor. It is committed when ExecuteSQL
        /// reports success and rolled back otherwise.
        /// </summary>
        internal bool DB_Q_Insert_InfoChanged_Customer(string Q_CustomerId, string Q_ActionSource)
        {
            StringBuilder tgSQLString = null;
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parameters = new IDbDataParameter[2];

                tgSQLString = new StringBuilder();

                oConn.BeginTransaction(OnErrorAction.RollBack);

                tgSQLString.AppendLine(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..Q_InfoChanged_Customer ");
                // Each Q_ActionSource value must pick matching branches here and in the SELECT
                // chain below, because the column list and the selected columns line up by
                // position. For example, SSI lists Q_CustomerId, Q_SSIID and selects
                // SIL.CustomerId, SIL.InstructionID.
                if (Q_ActionSource == "ACCOUNT")
                {
                    tgSQLString.AppendLine(" (Q_CustomerId, ");
                }
                else if (Q_ActionSource == "PROFILE")
                {
                    tgSQLString.AppendLine(" (Q_ProfileID, ");
                }
                else if (Q_ActionSource == "SSI")
                {
                    tgSQLString.AppendLine(" (Q_CustomerId,Q_SSIID, ");
                }
                else if (Q_ActionSource == "PRODUCTMAPPING")
                {
                    tgSQLString.AppendLine(" (Q_CustomerId,Q_ProductMapID, ");
                }
                else if (Q_ActionSource == "KYC")
                {
                    tgSQLString.AppendLine(" (Q_CustomerId,Q_ProductKYCID, ");
                }
                // Every source shares these trailing columns. Each SELECT supplies them in this
                // order: AuditId, the action source, the action time and user, then the three
                // authorize fields.
                tgSQLString.AppendLine(" Q_AuditID,Q_ActionSource,Q_ActionDoneAt,Q_ActionDoneBy,Q_AuthorizeAt,Q_AuthorizeBy,Q_AuthorizeYN) ");
                if (Q_ActionSource == "ACCOUNT")
                {
                    // Only an update entry (IUDType 'U') flagged 'N' qualifies, and only if it
                    // also has the highest AuditID for the customer. Example: log AuditIDs 7 and 9
                    // exist for one customer; only 9 is considered, and if 9 is not a 'U'/'N' row
                    // nothing is inserted.
                    tgSQLString.AppendLine(" SELECT CDL.CustomerID,CDL.AuditId,@Q_ActionSource,CDL.AuditActionAt,CDL.AuditActionBy,CDL.AuthorizeAt,CDL.AuthorizeBy,CDL.AuthorizeYN FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Log CDL WITH(NOLOCK) ");
                    tgSQLString.AppendLine("  WHERE CDL.IUDType = 'U' AND CDL.Old_New_Flag = 'N' AND CDL.CustomerID = @Q_CustomerId AND AuditId IN ( Select Max(CDL1.AuditID) FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Log CDL1 WITH(NOLOCK) Where CDL1.CustomerID = @Q_CustomerId ) ");
                }
                else if (Q_ActionSource == "PROFILE")
                {
                    // For PROFILE the value in Q_CustomerId is matched against AH_ID and stored in
                    // Q_ProfileID, so the caller passes an account holder id.
                    tgSQLString.AppendLine(" SELECT AHL.AH_ID,AHL.AuditId,@Q_ActionSource,AHL.AuditActionAt,AHL.AuditActionBy,AHL.AH_AuthorizeAt,AHL.AH_AuthorizeBy,AHL.AH_AuthorizeYN  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Log AHL WITH(NOLOCK)  ");
                    tgSQLString.AppendLine(" WHERE AHL.IUDType = 'U' AND AHL.Old_New_Flag = 'N' AND AHL.AH_ID = @Q_CustomerId AND AuditId IN ( Select Max(AHL1.AuditID) FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder_Log AHL1 WITH(NOLOCK)  Where AHL1.AH_ID = @Q_CustomerId ) ");
                }
                else if (Q_ActionSource == "SSI")
                {
                    // For SSI the value in Q_CustomerId is matched against InstructionID, so it
                    // carries an instruction id here; the customer id comes from the log row.
                    // Unlike ACCOUNT and PROFILE, this branch and the two below apply no IUDType
                    // filter.
                    tgSQLString.AppendLine(" SELECT SIL.CustomerId, SIL.InstructionID,SIL.AuditId,@Q_ActionSource,SIL.AuditActionAt,SIL.AuditActionBy,SIL.AuthorizeAt,SIL.AuthorizeBy,SIL.AuthorizeYN  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition_Log SIL WITH(NOLOCK)  ");
                    tgSQLString.AppendLine(" WHERE SIL.Old_New_Flag = 'N' AND SIL.InstructionID = @Q_CustomerId AND AuditId IN ( Select Max(SIL1.AuditID) FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition_Log SIL1 WITH(NOLOCK)  Where SIL1.InstructionID = @Q_CustomerId ) ");
                }
                else if (Q_ActionSource == "PRODUCTMAPPING")
                {
                    tgSQLString.AppendLine(" SELECT CPML.CP_Customer_Id,CPML.CP_Product_Id, CPML.AuditId,@Q_ActionSource,CPML.AuditActionAt,CPML.AuditActionBy,CPML.AuthorizeAt,CPML.AuthorizeBy,CPML.AuthorizeYN  FROM " + PELRORIO_DBN.Instance().CommonDBName + " ..Customer_Product_Map_Log CPML WITH(NOLOCK) ");
                    tgSQLString.AppendLine(" WHERE CPML.Old_New_Flag = 'N' AND CPML.CP_Customer_Id = @Q_CustomerId AND AuditId IN ( Select Max(CPML1.AuditID) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map_Log CPML1 WITH(NOLOCK)  Where CPML1.CP_Customer_Id = @Q_CustomerId ) ");
                }
                else if (Q_ActionSource == "KYC")
                {
                    tgSQLString.AppendLine(" SELECT CPKL.Customer_Id ,CPKL.PKL_ID, CPKL.AuditId,@Q_ActionSource,CPKL.AuditActionAt,CPKL.AuditActionBy,CPKL.AuthorizeAt,CPKL.AuthorizeBy,CPKL.AuthorizeYN  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_KYC_log CPKL WITH(NOLOCK) ");
                    tgSQLString.AppendLine(" WHERE   CPKL.Old_New_Flag = 'N' AND CPKL.Customer_Id = @Q_CustomerId AND AuditId IN ( Select Max(CPKL1.AuditID) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_KYC_log CPKL1 WITH(NOLOCK)  Where CPKL1.Customer_Id = @Q_CustomerId ) ");
                }

                // Every branch references both @Q_CustomerId and @Q_ActionSource, so the same two
                // bindings serve any source.
                parameters[0] = oConn.GetINParameter("@Q_CustomerId", Q_CustomerId, DbType.String);
                parameters[1] = oConn.GetINParameter("@Q_ActionSource", Q_ActionSource, DbType.String);

                if (oConn.ExecuteSQL(tgSQLString.ToString(), parameters))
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
                oConn.RollBackTransaction(true);

                throw ex;
            }
            finally
            {
                oConn = null;
                tgSQLString = null;
            }
        }

        /// <summary>
        /// Marks every not-yet-authorized row for one customer as authorized by UserID at the
        /// server's current time. It covers five log tables in three databases, all in one batch
        /// and one transaction. Either all the updates commit, or ExecuteSQL's failure rolls them
        /// all back.
        /// </summary>
        internal bool DB_Update_AuditTrailForQ_InfoChanged_Customer(string Q_CustomerId, string Q_ActionSource , string UserID)
        {

            StringBuilder tgSQLString = null;
            IFINIQDBAccess oConn = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parameters = new IDbDataParameter[3];

                tgSQLString = new StringBuilder();



                oConn.BeginTransaction(OnErrorAction.RollBack);

                 tgSQLString.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Log WITH(ROWLOCK) ");
                 tgSQLString.AppendLine(" SET AuthorizeAt=GETDATE(),AuthorizeBy=@UserID,AuthorizeYN='Y' ");
                 tgSQLString.AppendLine(" WHERE CustomerID = @Q_CustomerId ");
                 // A row is pending when AuthorizeYN is NULL, 'N' or an empty string: COALESCE
                 // turns NULL into 'N' for the first test, and the second test catches ''. Rows
                 // holding 'Y' or any other value are left alone, so repeating the call does not
                 // restamp them.
                 tgSQLString.AppendLine(" AND (COALESCE(AuthorizeYN,'N') = 'N' or COALESCE(AuthorizeYN,'N') = '') ;");

                 tgSQLString.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition_Log WITH(ROWLOCK) ");
                 tgSQLString.AppendLine(" SET AuthorizeAt=GETDATE(),AuthorizeBy=@UserID,AuthorizeYN='Y' ");
                 // SSIDefinition_Log is filtered by CustomerID here, whereas the queue insert
                 // above matches it by InstructionID.
                 tgSQLString.AppendLine(" WHERE CustomerID = @Q_CustomerId ");
                 tgSQLString.AppendLine(" AND (COALESCE(AuthorizeYN,'N') = 'N' or COALESCE(AuthorizeYN,'N') = '') ;");



                 tgSQLString.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Product_Map_Log WITH(ROWLOCK) ");
                 tgSQLString.AppendLine(" SET AuthorizeAt=GETDATE(),AuthorizeBy=@UserID,AuthorizeYN='Y' ");
                 tgSQLString.AppendLine(" WHERE CP_Customer_ID = @Q_CustomerId ");
                 tgSQLString.AppendLine(" AND (COALESCE(AuthorizeYN,'N') = 'N' or COALESCE(AuthorizeYN,'N') = '') ;");

                 tgSQLString.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder_Log WITH(ROWLOCK) ");
                 tgSQLString.AppendLine(" SET AH_AuthorizeAt=GETDATE(),AH_AuthorizeBy=@UserID,AH_AuthorizeYN='Y' ");
                 // Account holder log rows are found through Customer_Account_Holder, and only for
                 // the holder with CAH_Sequence_Id 1. Other holders linked to the customer stay
                 // pending.
                 tgSQLString.AppendLine(" WHERE AH_ID in ( SELECT CAH_Account_Holder_Id From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder WITH(ROWLOCK) WHERE CAH_Customer_ID = @Q_CustomerId  AND CAH_Sequence_Id = 1 ) ");
                 tgSQLString.AppendLine(" AND (COALESCE(AH_AuthorizeYN,'N') = 'N' or COALESCE(AH_AuthorizeYN,'N') = '') ;");

                 tgSQLString.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Product_KYC_log WITH(ROWLOCK) ");
                 tgSQLString.AppendLine(" SET AuthorizeAt=GETDATE(),AuthorizeBy=@UserID,AuthorizeYN='Y' ");
                 tgSQLString.AppendLine(" WHERE Customer_Id = @Q_CustomerId ");
                 tgSQLString.AppendLine(" AND (COALESCE(AuthorizeYN,'N') = 'N' or COALESCE(AuthorizeYN,'N') = '') ;");

                parameters[0] = oConn.GetINParameter("@Q_CustomerId", Q_CustomerId, DbType.String);
                parameters[1] = oConn.GetINParameter("@Q_ActionSource", Q_ActionSource, DbType.String);
                parameters[2] = oConn.GetINParameter("@UserID", UserID, DbType.String);

                if (oConn.ExecuteSQL(tgSQLString.ToString(), parameters))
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
                oConn.RollBackTransaction(true);

                throw ex;
            }
            finally
            {
                oConn = null;
                tgSQLString = null;
            }
        }

        /// <summary>
        /// Returns the DealerName column of DealerMisc rows in the deal database whose DealerType
        /// equals DealerType, or an empty table when none match.
        /// </summary>
        internal DataTable DB_Get_DealerName(string DealerType)
        {
            try
            {

                DataTable dtGetDataType = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine(" SELECT DealerName from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append(" ..DealerMisc where DealerType =@DealerType");
                parameters[0] = oConn.GetINParameter("@DealerType", DealerType, DbType.String);
                dtGetDataType = oConn.GetDataTable(SQL.ToString(), parameters);

                return dtGetDataType;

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
        /// Returns the distinct risk_profile values from kyc_avg_score_details, one per row, with
        /// no parameters bound.
        /// </summary>
        internal DataTable DB_Get_RiskProfile()
        {
            try
            {

                DataTable dtGetDataType = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("");
                SQL.AppendLine(" SELECT distinct(risk_profile) from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(" ..kyc_avg_score_details with (NOLOCK)");
                dtGetDataType = oConn.GetDataTable(SQL.ToString());

                return dtGetDataType;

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
    }
}
