/*
 * Reads bond-maintenance lookup and reference data from the common and definition databases,
 * updates guarantor ratings and inserts rule schedule rows. Most methods follow the same pattern:
 * build SQL in the shared SQL builder, get an accessor from the database factory into the shared
 * oConn field, run the query with optional parameters, and return a DataTable or a success flag.
 * Every method logs any exception under its own name and rethrows it wrapped in
 * PelroRioServiceException. Those that use the shared fields clear them in finally, so an instance
 * serves one call at a time. DB_Insert_Rule_Schedule_Data is the only method that opens a
 * transaction. It calls GetNextValue and GetMaxValue, which use a local builder and accessor so
 * the insert statement being built is left intact.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Bonds.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.Bonds.DBProvider
{
    partial class DB_PelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Returns the distinct non-empty Credit_Rating2 values in Guarantor_Master. Under SQL
        /// comparison rules, rows whose Credit_Rating2 is NULL fail the &lt;&gt; '' test as well,
        /// so only real values come back.
        /// </summary>
        public DataTable DB_Get_GuarantorRating2 ()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            try
            {
                // The accessor is opened on the common database, and each table name is also
                // qualified as database..table, which in this SQL dialect means the default schema
                // of that database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select distinct Credit_Rating2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Guarantor_Master " + DB_Com_Methods.WNLC() + "where Credit_Rating2 <> '' ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_GuarantorRating2' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Writes all three rating columns on every Guarantor_Master row whose Guarantor_Name
        /// equals the given name. The three column values are set together, so a caller changing
        /// one rating must pass the current values of the other two or they will be overwritten.
        /// </summary>
        public bool DB_Update_GuarantorRating (string guarantor_Name, string credit_Rating, string credit_Rating1, string credit_Rating2)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[4];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("update " + PELRORIO_DBN.Instance().CommonDBName + "..Guarantor_Master " + DB_Com_Methods.WRLC() + " set Credit_Rating = @credit_Rating,Credit_Rating1 = @credit_Rating1 , Credit_Rating2 = @credit_Rating2 where Guarantor_Name = @guarantor_Name" );
                // Null arguments are bound as empty strings, not NULL. A null credit_Rating1
                // stores '' in Credit_Rating1, and a null guarantor name matches only rows whose
                // name is ''.
                parms[0] = oConn.GetINParameter("@credit_Rating", credit_Rating ?? "", DbType.String);
                parms[1] = oConn.GetINParameter("@credit_Rating1", credit_Rating1 ?? "", DbType.String);
                parms[2] = oConn.GetINParameter("@credit_Rating2", credit_Rating2 ?? "", DbType.String);
                parms[3] = oConn.GetINParameter("@guarantor_Name", guarantor_Name ?? "", DbType.String);
                // The method returns ExecuteSQL's boolean unchanged, so callers see exactly what
                // the accessor reports for the update.
                if (oConn.ExecuteSQL(SQL.ToString(), parms))
                {
                     return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Update_GuarantorRating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns Credit_Rating, credit_Rating1 and credit_Rating2 for the Issuer_Master row with
        /// this Issuer_Id, and only when the row is flagged active with 'Y'. If no active issuer
        /// matches, the table has no rows.
        /// </summary>
        public DataTable DB_CreditRating_Addon(string strissuer)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Credit_Rating,credit_Rating1,credit_Rating2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master " + DB_Com_Methods.WNLC() + " where Issuer_Id = @issuer");
                SQL.AppendLine(" And Active_YN ='Y' ");
                // strissuer is bound as given, without the null-to-empty mapping that
                // DB_Update_GuarantorRating applies.
                parms[2] = oConn.GetINParameter("@issuer", strissuer,  DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_CreditRating_Addon' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Bom _strNoteMasterID is Optional 
        /// </summary>
        /// <param name="I_strNoteMasterID"></param>
        /// <returns></returns>   
        public DataTable DB_Get_Note_Master_Data(string I_strNoteMasterID)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Returns every Note_Master column plus the issuer name and price provider. Notes
                // are kept only when their Type is the Scheme_Alias of an active scheme whose
                // Misc2 points to a Product_Class with BOND anywhere in its name. Note_MTM_Price
                // has no database prefix, so it resolves in the database the connection is
                // currently using.
                SQL.AppendLine(" Select NM.*, IM.Issuer_Name,NMP.NMP_Price_Provider from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(nolock),Note_MTM_Price NMP with(nolock),");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(nolock) Where Type IN");
                SQL.AppendLine("(SELECT SC.Scheme_Alias FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes AS SC " + DB_Com_Methods.WNLC() + " INNER JOIN " );
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class AS PC  " + DB_Com_Methods.WNLC() + "  ON SC.Misc2 = PC.Product_Id  WHERE PC.Product_Name LIKE '%BOND%' AND SC.Active_YN = 'Y')" );
                // The ID is optional: empty or whitespace returns all qualifying bond notes. Null
                // is not accepted, because Trim throws and the catch wraps that error. Only this
                // test trims the value. The parameter is bound with the text exactly as passed.
                if (I_strNoteMasterID.Trim() != "")
                {
                    SQL.AppendLine(" AND Note_Master_ID =@I_strNoteMasterID ");
                    parms[0] = oConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                }
                // The join predicates come after the optional ID filter, so the filter can be
                // inserted straight after the IN subquery. The three comma-listed tables are tied
                // together only by these two conditions.
                SQL.AppendLine(" AND NM.issuer=IM.issuer_id ");
                SQL.AppendLine(" AND NM.Note_Master_Id=NMP.NMP_Note_master_id ");
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Note_Master_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns every Frequency_Master id and code, sorted by code, with no active-flag filter.
        /// </summary>
        public DataTable DB_Get_Frequency()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select FM_Id,FM_Code From " + PELRORIO_DBN.Instance().CommonDBName + "..Frequency_Master " + DB_Com_Methods.WNLC() + " order by FM_Code ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Frequency' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns Rule_Schedule rows for one or more rule master IDs passed as one comma-separated
        /// string. Each ID gets its own bound parameter, so the list length is not fixed.
        /// </summary>
        public DataTable DB_Get_Rule_Schedule(string i_strRuleID)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select RS_Id, RS_RM_Id, RS_Schedule_PreDate, RS_Schedule_Date, RS_Status,RS_Accrual_StartDate,RS_Accrual_EndDate, ");
                SQL.AppendLine("  RS_Misc1, RS_Misc2, RS_Misc3,RS_Exclude_YN , RS_Active_YN, RS_Remarks FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM ");
                // A null argument becomes "", which splits into one empty element and binds a
                // single empty parameter, so the call still builds a valid IN list.
                string[] ruleIds = (i_strRuleID ?? "").Split(',');
                // The array is resized to one slot per ID, replacing the two-slot array allocated
                // above.
                parms = new IDbDataParameter[ruleIds.Length];
                StringBuilder inList = new StringBuilder();
                for (int i = 0; i < ruleIds.Length; i++)
                {
                    // The names are numbered by position. For input "'12', 15" the clause becomes
                    // IN(@RuleID0,@RuleID1), with "12" and "15" bound.
                    string parmName = "@RuleID" + i.ToString();
                    if (i > 0)
                    {
                        inList.Append(",");
                    }
                    inList.Append(parmName);
                    // The value is trimmed, stripped of single quotes, then trimmed again, so "
                    // '12' " and "12" both bind as "12". This lets callers pass the list already
                    // quoted for SQL.
                    parms[i] = oConn.GetINParameter(parmName, ruleIds[i].Trim().Trim('\'').Trim(), DbType.String);
                }
                // The IN list is added after the FROM clause and after all parameters are created,
                // because it needs the final count of names.
                SQL.AppendLine("  WHERE RS.RS_RM_Id IN(" + inList.ToString() + ") ");
                SQL.AppendLine(" order by RS_Misc1, RS_Misc2, RS_Misc3,RS_Exclude_YN , RS_Active_YN, RS_Remarks  ");
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rule_Schedule' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }


        /// <summary>
        /// Returns active FX assets with their code and decimal precision, sorted by code. The
        /// table is qualified with the definition database name, so this query reaches that
        /// database through the accessor opened on the common database.
        /// </summary>
        public DataTable DB_Get_CCY_Data()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Id,Code,DecimalAmount from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef " + DB_Com_Methods.WNLC() + " Where TypeMarket='FX' and ActivationFlag = '1' Order By Code ");               
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CCY_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns each currency that appears in Additional_Yield_Curve once, in alphabetical
        /// order.
        /// </summary>
        public DataTable DB_Get_Curve_Code()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Distinct AYCCurrency from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Additional_Yield_Curve " + DB_Com_Methods.WNLC() + " Order By AYCCurrency ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Curve_Code' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        public DataTable DB_Get_bond_Fav()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select distinct  PFM_Favourite_Name ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Favorite_Mapping " + DB_Com_Methods.WNLC() + "  ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_bond_Fav' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns the id and name of every custodian flagged active with 'Y'. No order is
        /// requested.
        /// </summary>
        public DataTable DB_Get_Custodian()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select CM_ID,CM_custodian_Name from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Custodian_Master " + DB_Com_Methods.WNLC() + " Where CM_Active_YN='Y'  ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Custodian' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns the code and name of every country flagged active with 'Y'. No order is
        /// requested.
        /// </summary>
        public DataTable DB_Get_Country()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Country_Code,Country_Name from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Country_Master " + DB_Com_Methods.WNLC() + " Where Active_YN_Flag='Y'  ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Country' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns the active product groups whose PGM_Product_Group_Rating equals product_Rating.
        /// The value is bound as given, including null.
        /// </summary>
        public DataTable DB_Get_ProductGroup_Name(String product_Rating)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating,PGM_Product_Group__Soft_Rating from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Group_Master " + DB_Com_Methods.WNLC() + "  WHERE PGM_Product_Group_ActiveYN_Flag = 'Y'  ");
                SQL.AppendLine(" and PGM_Product_Group_Rating = @product_Rating ");

                parms[0] =oConn.GetINParameter("@product_Rating", product_Rating , DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ProductGroup_Name' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                parms = null;
            }

        }
        /// <summary>
        /// Returns all active product groups sorted by name. It uses the same columns as the rating
        /// and name lookups that follow, so their tables share one shape.
        /// </summary>
        public DataTable DB_Get_ProductGroup()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating,PGM_Product_Group__Soft_Rating from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Group_Master " + DB_Com_Methods.WNLC() + "  WHERE PGM_Product_Group_ActiveYN_Flag = 'Y' order by  PGM_Product_Group_Name asc  ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ProductGroup' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns the active product groups whose name matches GroupName exactly. The columns
        /// match DB_Get_ProductGroup, so a caller can read a group's ratings from either result.
        /// </summary>
        public DataTable DB_Get_Product_Rating(string GroupName)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT PGM_Product_Group_Code,PGM_Product_Group_Name,PGM_Product_Group_Rating,PGM_Product_Group__Soft_Rating from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Group_Master " + DB_Com_Methods.WNLC() + "  WHERE PGM_Product_Group_ActiveYN_Flag = 'Y'   ");
                SQL.AppendLine(" and PGM_Product_Group_Name = @GroupName ");
                parms[0] = oConn.GetINParameter("@GroupName", GroupName, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Product_Rating' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                parms = null;
            }

        }
        /// <summary>
        /// Returns portfolio names of type TRADER. Only the PM_Type literal differs from
        /// DB_Get_SalesPortfolio.
        /// </summary>
        public DataTable DB_Get_TraderPortfolio()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select PM_Name from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Portfolio_Master " + DB_Com_Methods.WNLC() + "  where PM_Type='TRADER'   ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_TraderPortfolio' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Returns portfolio names of type SALES. Only the PM_Type literal differs from
        /// DB_Get_TraderPortfolio.
        /// </summary>
        public DataTable DB_Get_SalesPortfolio()
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select PM_Name from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Portfolio_Master " + DB_Com_Methods.WNLC() + "  where PM_Type='SALES'   ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_SalesPortfolio' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// BOM-1457 (Issue- rule_schedule row exceed more than 5000)
        /// </summary>
        /// <param name="RM_ID"></param>
        /// <param name="RM_Active_YN"></param>
        /// <param name="objRule_Schedule_Data"></param>
        /// <returns></returns>
        public bool DB_Insert_Rule_Schedule_Data(String RM_ID,String RM_Active_YN,PelroRio_Bonds_Rule_Scheudule_Data[] objRule_Schedule_Data)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            bool blnFlag =false;
            IDbDataParameter[] parms = new IDbDataParameter[12];
            DataTable RSDT = new DataTable();
            try
            {               
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction opens before any statement runs. The catch below rolls it back
                // on any exception, including a failure inside one of the .ToString() calls on the
                // input items.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                DataTable dtRS = objRule_Schedule_Data.ToDataTable<PelroRio_Bonds_Rule_Scheudule_Data>();
                // Each array element produces one INSERT statement. The loop relies on the builder
                // being emptied after a successful execute, so that the next element starts a
                // fresh statement.
                for (int i = 0; i <= objRule_Schedule_Data.Length - 1; i++)
                {
                    SQL.AppendLine(" Insert into ");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WRLC() + " ( ");
                    // When RS_Id is not an identity column, the key is supplied explicitly: the
                    // column name here, and a value from GetNextValue below. Both use the same
                    // test, so the column list and the value list stay aligned.
                    if (!oConn.IsIdentitySet("Rule_Schedule", "RS_Id"))
                    {
                        SQL.AppendLine(" RS_ID, ");
                    }
                    SQL.AppendLine(" RS_RM_Id,RS_Schedule_PreDate,RS_Schedule_Date,RSL_Exclude_YN,RS_Active_YN,RS_Accrual_StartDate,RS_Accrual_EndDate,RS_Remarks, RS_Misc2,RS_Exclude_YN,RS_Status) ");
                    SQL.AppendLine(" Values ( ");
                    if (!oConn.IsIdentitySet("Rule_Schedule", "RS_Id"))
                    {
                        // GetNextValue returns the largest RS_Id plus one. If the largest is 41,
                        // this row is given 42. It queries through its own accessor and returns
                        // the number, which is written as literal text.
                        SQL.AppendLine(GetNextValue("Rule_Schedule", "RS_Id").ToString() + ",");
                    }
                    SQL.AppendLine("@NextRM_ID,'@Period_End_Date','@Period_End_Date'");
                    SQL.AppendLine(", 'N','Y','@Period_Start_Date','@Period_End_Date',");
                    SQL.AppendLine("'@RS_Misc2','@RS_Misc3','@coupon_type')");
                                     

                    // The rule master key is the highest RM_Id in Rule_Master, read again for each
                    // row. If it is 57, the value is bound as the string "57". An empty
                    // Rule_Master yields "1".
                    parms[0] = oConn.GetINParameter("@NextRM_ID", this.GetMaxValue("Rule_Master", "RM_Id").ToString(), DbType.String);
                    // Dates are converted from their ToString() text by Core_Date.PelroRioDate and
                    // bound as strings, not as date types.
                    parms[1] = oConn.GetINParameter("@Period_End_Date", Core_Date.PelroRioDate(objRule_Schedule_Data[i].Period_End_Date.ToString()), DbType.String);
                    parms[2] = oConn.GetINParameter("@Period_Start_Date", Core_Date.PelroRioDate(objRule_Schedule_Data[i].Period_Start_Date.ToString()), DbType.String);
                    // RS_Misc2, RS_Misc3 and coupon_type must be non-null. A null throws here,
                    // which sends control to the catch, rolls back and rethrows.
                    parms[3] = oConn.GetINParameter("@RS_Misc2", objRule_Schedule_Data[i].RS_Misc2.ToString(), DbType.String);
                    parms[4] = oConn.GetINParameter("@RS_Misc3", objRule_Schedule_Data[i].RS_Misc3.ToString(), DbType.String);
                    parms[5]  = oConn.GetINParameter("@coupon_type", objRule_Schedule_Data[i].coupon_type.ToString(), DbType.String);
                    if (oConn.ExecuteSQL(SQL.ToString(), parms))
                    {
                        // On success the work is committed and the builder emptied. Rows that
                        // succeeded in earlier iterations therefore stay committed even if a later
                        // element fails.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        SQL.Remove(0, SQL.Length);
                        blnFlag = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnFlag = false;
                    }

                }
                // blnFlag holds only the last iteration's result. An empty array never enters the
                // loop, so it returns false without committing. If three elements are given and
                // only the last succeeds, the result is true.
                if(blnFlag)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Rule_Schedule_Data' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                parms = null;
            }

        }
        /// <summary>
        /// Returns MAX(field) + 1 for the named table, or 1 when the table is empty. Table and
        /// field names are placed straight into the SQL text, so they must be plain identifiers.
        /// The table has no database prefix, so it resolves in the connection's database.
        /// </summary>
        public int GetNextValue(string I_strTable, string I_strField)
        {
            // Its own builder and accessor: the caller's, mid-statement, stay as they are.
            StringBuilder SQL = new StringBuilder(); IFINIQDBAccess oConn;
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT MAX(" + I_strField + ") AS MAXVAL FROM " + I_strTable);

                oDT = oConn.GetDataTable(SQL.ToString());
                if (oDT.Rows.Count > 0)
                {
                    // MAX without GROUP BY always returns one row. On an empty table that row
                    // holds a database null, whose ToString() is "", so this branch returns 1. A
                    // maximum of 41 returns 42.
                    if (oDT.Rows[0]["MAXVAL"].ToString() != "")
                    {
                        return Convert.ToInt32(oDT.Rows[0]["MAXVAL"]) + 1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetNextValue' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns MAX(field) without adding one, and 1 when the table is empty or the value is
        /// null. An empty table and a table whose largest value is 1 therefore return the same 1.
        /// If the maximum is 57, this returns 57, while GetNextValue returns 58.
        /// </summary>
        public int GetMaxValue(string I_strTable, string I_strField)
        {
            // Its own builder and accessor: the caller's, mid-statement, stay as they are.
            StringBuilder SQL = new StringBuilder(); IFINIQDBAccess oConn;
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT MAX(" + I_strField + ") AS MAXVAL FROM " + I_strTable);

                oDT = oConn.GetDataTable(SQL.ToString());
                if (oDT.Rows.Count > 0)
                {
                    // A database null converts to "", so an empty table falls through to the
                    // fallback value 1 rather than failing in Convert.ToInt32.
                    if (oDT.Rows[0]["MAXVAL"].ToString() != "")
                    {
                        return Convert.ToInt32(oDT.Rows[0]["MAXVAL"]);
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetMaxValue' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Returns the note's rule masters, sorted by RM_Id, that have at least one schedule row
        /// whose RS_Status is NULL or empty. The columns are renamed to display names such as
        /// EventName, Freq and Offset_Days. The tab characters inside the literal act only as SQL
        /// whitespace.
        /// </summary>
        public DataTable DB_Get_Rule_Master_Details(string note_master_id)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select rm_id, RM_Action_Class as EventName, RM_Description as Description, RM_Frequency as Freq, RM_Pre_Days as Offset_Days, RM_Start_Date as StartDate, RM_End_Date as EndDate, RM_Active_YN FROM  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master " + DB_Com_Methods.WNLC() + " ");
                SQL.AppendLine(" WHERE exists  (SELECT RS_RM_Id\tFROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE (RS_Status IS NULL OR RS_Status = ''\t) AND rm_id=RS_RM_Id) ");
                SQL.AppendLine(" And RM_Note_Master_ID =@note_master_id  order by RM_Id ");
                parms[0] = oConn.GetINParameter("@note_master_id", note_master_id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rule_Master_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                parms = null;
            }

        }
        /// <summary>
        /// Returns the note's schedule rows whose RS_Status is NULL or empty, joined to their rule
        /// master. RowNum uses the same ordering as ORDER BY, so it runs 1..n in row order. In the
        /// column aliases, Schedule_Date is RS_Schedule_Date and Payment_Date is
        /// RS_Schedule_PreDate.
        /// </summary>
        public DataTable DB_Get_Rule_Schedule_Details(string note_master_id)
        {
            SQL = new StringBuilder();
            DataTable oDT = new DataTable("DUMMY");
            IDbDataParameter[] parms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select Row_Number() Over ( Order By   RM.RM_Id, RM.RM_Action_Class,RS.RS_Accrual_StartDate  ) As RowNum,  RM_Action_Class as Event, RS.RS_Schedule_Date as Schedule_Date, RS.RS_Schedule_PreDate as Payment_Date,coupon_Type,");
                SQL.AppendLine(" RS.RS_Accrual_StartDate as Period_Start_Date, RS.RS_Accrual_EndDate as Period_End_Date, RS_Id, RM_Frequency as Freq,  ");
                SQL.AppendLine(" RS_Active_YN,RS_Remarks, RS_Misc1, RS_Misc2,RS_Misc3, RS_Principle_Repayment, RS_Coupon_Payment  from " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule  RS " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM " + DB_Com_Methods.WNLC());
                // The status test is wrapped in parentheses so that its OR applies only to
                // RS_Status. The note filter and the RS_RM_Id = RM_Id join on the next line must
                // hold for every row.
                SQL.AppendLine(" where RM.RM_Note_Master_ID =@note_master_id and (\tRS_Status IS NULL OR RS_Status = ''\t)  ");
                SQL.AppendLine(" And RS.RS_RM_Id = RM.RM_Id order by RM.RM_Id,RM.RM_Action_Class,RS.RS_Accrual_StartDate ");
                parms[0] = oConn.GetINParameter("@note_master_id", note_master_id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), parms);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Rule_Schedule_Details' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                parms = null;
            }

        }
    }
}
