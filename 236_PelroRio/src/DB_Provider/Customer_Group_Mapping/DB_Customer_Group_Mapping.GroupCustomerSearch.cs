/*
 * Builds and runs SQL SELECT queries that list the customers of one customer group, or search
 * customers directly, and return the rows as a DataTable. Each method assembles its query text in
 * the shared SQL builder, picks the tables and columns from the filter enum and configuration
 * flags, and checks at run time whether optional columns exist before selecting them. The group
 * name and search text are always passed as bound parameters. Cross-database tables are named as
 * CustomerDbName plus "..Table", and the returned column set changes with the flags, so callers
 * must read columns by the names chosen here.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.DataContracts.Customer_Group_Mapping;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.DB_Provider.Customer_Group_Mapping
{
    public partial class DB_Customer_Group_Mapping
    {
           #region " Group Customer"
        /// <summary>
        /// For Mass Market, Customer Group - Customer Mapping
        /// </summary>
        /// <param name="I_optFilter"></param>
        /// <param name="I_GroupName"></param>
        /// <param name="I_strSearchString"></param>
        /// <param name="I_EntityID"></param>
        /// <returns></returns>
        public System.Data.DataTable DB_Get_Group_Customer_Mass_Market(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig)
        {
            // Two slots, one each for @I_GroupName and @I_strSearchString, filled just before the
            // query runs.
            IDbDataParameter[] oDbPara = new IDbDataParameter[2];
            SQL = new StringBuilder();
            try
            {
                // Sets the class member oConn to an accessor for the DCD database. ColumnExists
                // and GetDataTable below both go through it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // Only optCustomerName and optAIOAcNo add SQL text in this method.
                if (I_optFilter == CustomerGroup_Customer_SearchEnum.optCustomerName)
                {
                    // With the flag set to "Y", the account number comes from CustomerDetails_Misc
                    // through a join. Otherwise the group table is read on its own.
                    if (oConfig.sCaptureAIOAccountNoInCustomerSetup == "Y")
                    {
                        SQL.AppendLine("Select CDM.CDM_AIO_Account_NO [AIO_Account_No], CG.CustomerName,CG.CustomerId ");
                        // PrimaryPool_YN is selected only when the configuration asks for it and
                        // the column is actually present. This lets the same code run against
                        // databases that lack the column.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                        {
                            SQL.AppendLine(",PrimaryPool_YN");
                        }
                        // Comma join: the second table is reached through the customer database
                        // name plus "..", meaning the default schema. NOLOCK reads without taking
                        // shared locks, so uncommitted rows can appear.
                        SQL.AppendLine(" FROM CustomerGroup_MassMarket CG WITH (NOLOCK)," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                        SQL.AppendLine(" WHERE CG.CustomerGroup= @I_GroupName ");
                        // This predicate is what turns the comma join into an inner join. Without
                        // it, every group row would pair with every CustomerDetails_Misc row.
                        SQL.AppendLine(" AND CDM.CDM_Customer_Id = CG.CustomerID ");

                        // A blank or whitespace-only search adds no condition, so every customer
                        // in the group is returned.
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            // If the caller supplies a %, the text is used as their own LIKE
                            // pattern. For example, "Ra%" matches names starting with "Ra".
                            if (I_strSearchString.Contains("%"))
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE @I_strSearchString");
                            }
                            else
                            {
                                // Otherwise the text is wrapped on both sides for a substring
                                // match. For example, "ram" becomes '%ram%' and matches "Sriram".
                                SQL.AppendLine(" AND CG.CustomerName LIKE '%' + @I_strSearchString + '%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                    }
                    else
                    {
                        // Single-table query with no join, so no account number column is
                        // returned.
                        SQL.AppendLine(" Select CustomerName,CustomerId ");
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN")))
                        {
                            SQL.AppendLine(",PrimaryPool_YN");
                        }
                        SQL.AppendLine(" FROM CustomerGroup_MassMarket WITH (NOLOCK) ");
                        SQL.AppendLine(" WHERE CustomerGroup= @I_GroupName ");

                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%"))
                            {
                                SQL.AppendLine(" AND CustomerName LIKE @I_strSearchString");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CustomerName LIKE '%' + @I_strSearchString + '%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CustomerName");
                    }
                }
                else if (I_optFilter == CustomerGroup_Customer_SearchEnum.optAIOAcNo)
                {
                    // The alias here is "AIO A/C No", while the optCustomerName branch uses
                    // "AIO_Account_No". Callers see a different column name depending on the
                    // filter.
                    SQL.AppendLine("Select CDM.CDM_AIO_Account_NO [AIO A/C No],CG.CustomerName,CG.CustomerId ");
                    if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN")))
                    {
                        SQL.AppendLine(",PrimaryPool_YN");
                    }
                    SQL.AppendLine(" FROM CustomerGroup_MassMarket CG WITH (NOLOCK)," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                    // CustomerGroup is left unqualified, which works because only the group table
                    // has that column in this join.
                    SQL.AppendLine(" WHERE CustomerGroup= @I_GroupName ");
                    SQL.AppendLine(" AND CDM.CDM_Customer_Id = CG.CustomerID ");

                    if (I_strSearchString.Trim().Length > 0)
                    {
                        if (I_strSearchString.Contains("%"))
                        {
                            SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE @I_strSearchString");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE '%' + @I_strSearchString + '%'");
                        }
                    }
                    // Rows are sorted by account number rather than by name for this filter.
                    SQL.AppendLine(" ORDER BY CDM.CDM_AIO_Account_NO");
                }
                // Both parameters are bound even when the query text never mentions
                // @I_strSearchString. Their names must match the placeholders appended above.
                oDbPara[0] = oConn.GetINParameter("@I_GroupName", I_GroupName, DbType.String);
                oDbPara[1] = oConn.GetINParameter("@I_strSearchString", I_strSearchString, DbType.String);
                // Runs the assembled text and returns the result table, whose columns depend on
                // the branches taken above.
                return oConn.GetDataTable(SQL.ToString(), oDbPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// For Mass Market, Customer Group - Customer Mapping
        /// </summary>
        /// <param name="I_optFilter"></param>
        /// <param name="I_GroupName"></param>
        /// <param name="I_strSearchString"></param>
        /// <param name="I_EntityID"></param>
        /// <param name="oConfig"></param>
        /// <returns></returns>
        public System.Data.DataTable DB_Get_Group_Customer_New_Mass_Market(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig,bool IsMass_Market)
        {
            // Two parameter slots, matching the two placeholders bound at the end.
            IDbDataParameter[] oDbPara = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The query is built in order: SELECT list, then the FROM list of tables, then
                // WHERE conditions, then a filter-specific ORDER BY.
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT ");
                // The account column ends with a comma because CustomerName always follows. It
                // needs the CDM table, which is added further down under the same flag.
                if (oConfig.sCaptureAIOAccountNoInCustomerSetup == "Y")
                {
                    SQL.AppendLine(" CDM.CDM_AIO_Account_NO [AIO_Account_No],");
                }
                SQL.AppendLine(" CG.CustomerName,CG.CustomerId ");
                // IsMass_Market picks which group table becomes alias CG. Everything after this
                // point refers only to CG, so both tables share one query shape.
                if (IsMass_Market)
                {
                 
                        // The column check names the same table that is queried in this branch.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup_MassMarket", "PrimaryPool_YN")))
                        {
                            SQL.AppendLine(",CG.PrimaryPool_YN");
                        }

                        SQL.AppendLine(" FROM CustomerGroup_MassMarket CG WITH (NOLOCK) ");
                    
                    
                }
                else
                {
                   
                        // Same PrimaryPool_YN gate, checked against CustomerGroup for the
                        // non-mass-market table.
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                        {
                            SQL.AppendLine(",CG.PrimaryPool_YN");
                        }

                        SQL.AppendLine(" FROM CustomerGroup CG WITH (NOLOCK) ");
                    
                }
                // CustomerDetails is joined only for optDocId, since that is the only filter that
                // reads CD.ExternalId.
                if (I_optFilter == CustomerGroup_Customer_SearchEnum.optDocId)
                {
                    SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK) ");


                }

                // Must stay in step with the SELECT-list check above. Selecting CDM without
                // listing it here, or the reverse, would break the query.
                if (oConfig.sCaptureAIOAccountNoInCustomerSetup == "Y")
                {
                    SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                }
                SQL.AppendLine(" WHERE CG.CustomerGroup= @I_GroupName ");
                // Join predicate for CD. It is added under the same condition as the table itself.
                if (I_optFilter == CustomerGroup_Customer_SearchEnum.optDocId)
                {
                    SQL.AppendLine(" AND CD.CustomerId = CG.CustomerID ");


                }
                // Join predicate for CDM, paired with the FROM entry under the same flag.
                if (oConfig.sCaptureAIOAccountNoInCustomerSetup == "Y")
                {
                    SQL.AppendLine(" AND CDM.CDM_Customer_Id = CG.CustomerID ");
                }
                // Each case adds its own condition and ORDER BY. A filter value with no case gets
                // neither and returns the whole group unsorted.
                switch (I_optFilter)
                {
                    case CustomerGroup_Customer_SearchEnum.optCustomerName:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%"))
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE @I_strSearchString");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE '%' + @I_strSearchString + '%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // The PAN filter matches against CustomerID. There is no blank check here, so
                    // an empty search becomes '%' + '' + '%', which matches every non-null ID.
                    case CustomerGroup_Customer_SearchEnum.optCustomerPAN:
                        if (I_strSearchString.Contains("%"))
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE @I_strSearchString");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE '%' + @I_strSearchString + '%'");
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // This filter relies on the CD alias joined above for optDocId.
                    case CustomerGroup_Customer_SearchEnum.optDocId:
                        if (I_strSearchString.Contains("%"))
                        {
                            SQL.AppendLine(" AND CD.ExternalId LIKE @I_strSearchString");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CD.ExternalId LIKE '%' + @I_strSearchString + '%'");
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                        break;
                    // This filter reads the CDM alias, which is in the FROM list only when
                    // sCaptureAIOAccountNoInCustomerSetup is "Y".
                    case CustomerGroup_Customer_SearchEnum.optAIOAcNo:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%"))
                            {
                                SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE @I_strSearchString");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE '%' + @I_strSearchString + '%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CDM.CDM_AIO_Account_NO");
                        break;
                }
                // Both parameters are bound whichever case ran.
                oDbPara[0] = oConn.GetINParameter("@I_GroupName", I_GroupName, DbType.String);
                oDbPara[1] = oConn.GetINParameter("@I_strSearchString", I_strSearchString, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oDbPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// For other Customers Customer Group-Customer Mapping
        /// </summary>
        /// <param name="I_optFilter"></param>
        /// <param name="I_GroupName"></param>
        /// <param name="I_strSearchString"></param>
        /// <param name="I_EntityID"></param>
        /// <param name="oConfig"></param>
        /// <returns></returns>
        public System.Data.DataTable DB_Get_Group_Customer(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig)
        {
            // Two slots for the group name and search text parameters.
            IDbDataParameter[] oDbPara = new IDbDataParameter[2];
            try
            {
                // Stores the DCD accessor in oConn for the column checks and the final query.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();

                // Same structure as the mass-market version, but reads the CustomerGroup table.
                // Only optCustomerName and optAIOAcNo add SQL text.
                if (I_optFilter == CustomerGroup_Customer_SearchEnum.optCustomerName)
                {
                    if (oConfig.sCaptureAIOAccountNoInCustomerSetup == "Y")
                    {
                        // The alias is "AIO_Account_No" in both branches of this method.
                        SQL.AppendLine("Select CDM.CDM_AIO_Account_NO [AIO_Account_No], CG.CustomerName,CG.CustomerId ");
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                        {
                            SQL.AppendLine(",PrimaryPool_YN");
                        }
                        // Comma join to CustomerDetails_Misc in the customer database. The
                        // predicate two lines down makes it an inner join, so group members
                        // without a Misc row drop out.
                        SQL.AppendLine(" FROM CustomerGroup CG WITH (NOLOCK)," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                        SQL.AppendLine(" WHERE CG.CustomerGroup= @I_GroupName ");
                        SQL.AppendLine(" AND CDM.CDM_Customer_Id = CG.CustomerID ");

                        // Blank search text leaves only the group condition, returning all members
                        // ordered by name.
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            // Trimming first does not change the result, since % is not
                            // whitespace. Any % makes the text a caller-supplied pattern.
                            if (I_strSearchString.Trim().Contains("%"))
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE @I_strSearchString");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CG.CustomerName LIKE '%' + @I_strSearchString + '%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CG.CustomerName");
                    }
                    else
                    {
                        // Plain single-table read when account numbers are not captured.
                        SQL.AppendLine("Select CustomerName,CustomerId ");
                        if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                        {
                            SQL.AppendLine(",PrimaryPool_YN");
                        }
                        SQL.AppendLine(" FROM CustomerGroup WITH (NOLOCK) ");
                        SQL.AppendLine(" WHERE CustomerGroup= @I_GroupName ");

                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Trim().Contains("%"))
                            {
                                SQL.AppendLine(" AND CustomerName LIKE @I_strSearchString");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CustomerName LIKE '%' + @I_strSearchString + '%'");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CustomerName");
                    }
                }
                else if (I_optFilter == CustomerGroup_Customer_SearchEnum.optAIOAcNo)
                {
                    // Account-number search always joins CDM, regardless of the capture flag.
                    SQL.AppendLine("Select CDM.CDM_AIO_Account_NO [AIO_Account_No],CG.CustomerName,CG.CustomerId ");
                    if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                    {
                        SQL.AppendLine(",PrimaryPool_YN");
                    }
                    // Same comma-join form as above, keyed on CDM_Customer_Id.
                    SQL.AppendLine(" FROM CustomerGroup CG WITH (NOLOCK)," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK) ");
                    SQL.AppendLine(" WHERE CustomerGroup= @I_GroupName ");
                    SQL.AppendLine(" AND CDM.CDM_Customer_Id = CG.CustomerID ");

                    // Blank search text lists every member of the group, ordered by account
                    // number.
                    if (I_strSearchString.Trim().Length > 0)
                    {
                        if (I_strSearchString.Trim().Contains("%"))
                        {
                            SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE @I_strSearchString");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE '%' + @I_strSearchString + '%'");
                        }
                    }
                    SQL.AppendLine(" ORDER BY CDM.CDM_AIO_Account_NO");
                }
                // The parameter names must match the @ placeholders appended above.
                oDbPara[0] = oConn.GetINParameter("@I_GroupName", I_GroupName, DbType.String);
                oDbPara[1] = oConn.GetINParameter("@I_strSearchString", I_strSearchString, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oDbPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For other Customers Customer Group-Customer Mapping
        /// </summary>
        /// <param name="I_optFilter"></param>
        /// <param name="I_GroupName"></param>
        /// <param name="I_strSearchString"></param>
        /// <param name="I_EntityID"></param>
        /// <param name="oConfig"></param>
        /// <returns></returns>
        public System.Data.DataTable DB_Get_Group_Customer_New(CustomerGroup_Customer_SearchEnum I_optFilter, string I_GroupName, string I_strSearchString, int I_EntityID, ConfigVariable_Data oConfig)
        {
            // Two slots; the entity id is not passed as a parameter.
            IDbDataParameter[] oDbPara = new IDbDataParameter[2];
            try
            {
                // Assigns oConn, which the finally block clears once the method ends.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();
                // The SELECT list is built first, then three always-joined tables, then conditions
                // and the switch-specific filter.
                SQL.AppendLine(" SELECT ");
                if (oConfig.sCaptureAIOAccountNoInCustomerSetup == "Y")
                {
                    // This method uses the alias "AIO A/C No", unlike "AIO_Account_No" in
                    // DB_Get_Group_Customer.
                    SQL.AppendLine(" CDM.CDM_AIO_Account_NO [AIO A/C No],");
                }
                // The name is taken from CustomerDetails rather than the group table, so it
                // reflects the customer record.
                SQL.AppendLine(" CD.CustomerName,CG.CustomerId ");
                // PrimaryPool_YN is added only when both the configuration flag and the column are
                // present.
                if (oConfig.sAutoCreateCustomerGroupOnAccountCreation == "Y" && (oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                {
                    SQL.AppendLine(",CG.PrimaryPool_YN ");
                }
                SQL.AppendLine(" FROM CustomerGroup CG WITH (NOLOCK) ");
                // CustomerDetails and CustomerDetails_Misc are always joined here, followed by the
                // text from DB_Com_Methods.WNLC().
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CG.CustomerGroup= @I_GroupName ");
                // The entity filter applies only when CustomerGroup has an EntityID column. The id
                // is written into the text as a quoted literal, for example 5 becomes
                // EntityID='5'.
                if ((oConn.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "EntityID")))
                {
                    SQL.AppendLine(" AND EntityID='" + I_EntityID + "' ");
                }
                // Keeps only customer rows whose CustomerActivationFlag is 0.
                SQL.AppendLine(" AND CD.CustomerActivationFlag = 0 ");
                // These two predicates chain CG to CD to CDM. A group member missing either detail
                // row is left out of the result.
                SQL.AppendLine(" AND CD.CustomerId = CG.CustomerID ");
                SQL.AppendLine(" AND CDM.CDM_Customer_Id = CD.CustomerId ");
                // A filter value without a case adds no search condition and no ORDER BY.
                switch (I_optFilter)
                {
                    case CustomerGroup_Customer_SearchEnum.optCustomerName:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Trim().Contains("%"))
                            {
                                SQL.AppendLine(" AND CD.CustomerName LIKE @I_strSearchString");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CD.CustomerName LIKE '%' + @I_strSearchString + '%'");
                            }
                        }

                        SQL.AppendLine(" ORDER BY CD.CustomerName");
                        break;
                    // Without a %, this filter prefixes only, giving a suffix match. For example,
                    // "1234" becomes '%1234' and matches IDs ending in 1234. Blank text becomes
                    // '%' and matches every non-null ID.
                    case CustomerGroup_Customer_SearchEnum.optCustomerPAN:
                        if (I_strSearchString.Contains("%"))
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE  @I_strSearchString ");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CG.CustomerID LIKE '%' + @I_strSearchString");
                        }
                        SQL.AppendLine(" ORDER BY CD.CustomerName");
                        break;
                    // Same suffix-only wrapping, applied to CD.ExternalId.
                    case CustomerGroup_Customer_SearchEnum.optDocId:
                        if (I_strSearchString.Contains("%"))
                        {
                            SQL.AppendLine(" AND CD.ExternalId LIKE  @I_strSearchString ");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CD.ExternalId LIKE '%' + @I_strSearchString");
                        }
                        SQL.AppendLine(" ORDER BY CD.CustomerName");
                        break;
                    // Blank text skips the condition. Otherwise this is a suffix match on the
                    // account number unless the caller supplies a %.
                    case CustomerGroup_Customer_SearchEnum.optAIOAcNo:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%"))
                            {
                                SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE  @I_strSearchString ");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CDM.CDM_AIO_Account_NO LIKE '%' + @I_strSearchString");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CDM.CDM_AIO_Account_NO");
                        break;
                    // The CIF number is read from CDM_External_Id_1, with the same blank check and
                    // suffix matching as the account filter.
                    case CustomerGroup_Customer_SearchEnum.optCIFNo:
                        if (I_strSearchString.Trim().Length > 0)
                        {
                            if (I_strSearchString.Contains("%"))
                            {
                                SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE  @I_strSearchString ");
                            }
                            else
                            {
                                SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE '%' + @I_strSearchString");
                            }
                        }
                        SQL.AppendLine(" ORDER BY CDM.CDM_External_Id_1");
                        break;
                }
                // Both parameters are bound for every filter.
                oDbPara[0] = oConn.GetINParameter("@I_GroupName", I_GroupName, DbType.String);
                oDbPara[1] = oConn.GetINParameter("@I_strSearchString", I_strSearchString, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oDbPara);
            }

            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                // Runs on both return and throw, clearing the shared members after the DataTable
                // has been obtained.
                oConn = null;
                SQL = null;
            }
        }
        #endregion
           #region " Search Customer"
        /// <summary>
        /// Used to get Data from Database after search with text
        /// </summary>
        /// <param name="I_strSearchText"></param>
        /// <param name="I_Entity_ID"></param>
        /// <param name="I_CustomerSearchFilter"></param>
        /// <returns></returns>
        public DataTable DB_Get_Search_Result_New(string I_strSearchText, int I_Entity_ID, CustomerSearchFilter I_CustomerSearchFilter)
        {
            // One slot: this search binds only @I_strSearchText.
            IDbDataParameter[] oDbPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                // The accessor targets the customer database, but tables below are still fully
                // qualified with CustomerDbName.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT ");
                // The account number is selected only for the AIOAccountNo filter, the only case
                // where CDM is both joined and read.
                if (I_CustomerSearchFilter == CustomerSearchFilter.AIOAccountNo)
                {
                    SQL.AppendLine("CDM.CDM_AIO_Account_No [AIO_Account_No] ,");
                }
                SQL.AppendLine(" CD.CustomerName ,CD.CustomerId  ");
                // Every case starts from CustomerDetails. The cases below add any join and the
                // WHERE keyword.
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC());
                // Each case writes its own WHERE, so the entity and activation conditions appended
                // after the switch can start with AND.
                switch (I_CustomerSearchFilter)
                {
                    case CustomerSearchFilter.AIOAccountNo:
                        // Comma join to CustomerDetails_Misc. The predicate under WHERE makes it
                        // an inner join on customer id.
                        SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM" + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE ");
                        SQL.AppendLine(" CD.CustomerId = CDM.CDM_Customer_ID");
                        // IndexOf > 0 counts a % only after the first character. "12%" is used as
                        // given, while "%12" is wrapped to '%%12%'.
                        if (I_strSearchText.IndexOf("%") > 0)
                        {
                            SQL.AppendLine(" AND CDM.CDM_AIO_Account_No LIKE @I_strSearchText");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CDM.CDM_AIO_Account_No LIKE '%' + @I_strSearchText + '%'");
                        }

                        break;
                    case CustomerSearchFilter.CIFNo:
                        // The CIF filter needs the same Misc join, but selects no extra column.
                        SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM" + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" WHERE ");
                        SQL.AppendLine(" CD.CustomerId = CDM.CDM_Customer_ID");
                        if (I_strSearchText.IndexOf("%") > 0)
                        {
                            SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE @I_strSearchText");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CDM.CDM_External_Id_1 LIKE '%' + @I_strSearchText + '%'");
                        }
                        break;
                    // Name, PAN and DocId read CustomerDetails alone, so their columns can stay
                    // unqualified.
                    case CustomerSearchFilter.CustomerName:
                        if (I_strSearchText.IndexOf("%") > 0)
                        {
                            SQL.AppendLine(" WHERE CustomerName LIKE @I_strSearchText");
                        }
                        else
                        {
                            SQL.AppendLine(" WHERE CustomerName LIKE '%' + @I_strSearchText + '%'");
                        }
                        break;
                    case CustomerSearchFilter.CustomerPan:
                        if (I_strSearchText.IndexOf("%") > 0)
                        {
                            SQL.AppendLine(" WHERE CustomerID LIKE @I_strSearchText");
                        }
                        else
                        {
                            SQL.AppendLine(" WHERE CustomerID LIKE '%' + @I_strSearchText + '%'");
                        }
                        break;
                    case CustomerSearchFilter.DocId:
                        if (I_strSearchText.IndexOf("%") > 0)
                        {
                            SQL.AppendLine(" WHERE ExternalId LIKE @I_strSearchText");
                        }
                        else
                        {
                            SQL.AppendLine(" WHERE ExternalId LIKE '%' + @I_strSearchText + '%'");

                        }
                        break;

                }


                // An entity id of 0 skips this condition and searches across all entities.
                if (I_Entity_ID != 0)
                {
                    SQL.AppendLine(" AND Customer_Entity_Id ='" + I_Entity_ID + "'");

                }
                // Only customers whose CustomerActivationFlag equals '0' are returned, whatever
                // the filter.
                SQL.AppendLine(" AND CustomerActivationFlag ='0'");

                // Binds the raw search text. Any % wrapping happens inside the SQL, not in this
                // value.
                oDbPara[0] = oConn.GetINParameter("@I_strSearchText", I_strSearchText, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oDbPara);

            }
            catch (Exception ex)
            {
                throw ex;

            }


        }
        #endregion


    }
}
