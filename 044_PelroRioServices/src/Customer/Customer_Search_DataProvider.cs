/*
 * Builds and runs the SQL behind a customer picker search, and supplies the search-field captions
 * and result-column captions the picker offers. Get_Search_Result is the entry point. It works out
 * a paging window, then either hands the whole search to one of two stored procedures when
 * group-based mapping is configured, or assembles a paged SELECT over customer or account-holder
 * tables. The SQL text grows by string concatenation across helpers such as Get_LRCSQL and
 * Get_MassMarketSQL, while bound values collect in one shared parameter list used by the final
 * query. Entity configuration flags and table and column existence checks decide which joins,
 * columns and filters appear.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.DataContracts.CustomerPicker;
using PelroRio.DataContracts.Enums;
using PelroRio.DataContracts.Enums.CustomerPicker;
using PelroRio.DataContracts.Enums.CVP;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.CVP;
using PelroRio.Services.CVP;

namespace PelroRio.Services.Customer
{
    /// <summary>
    /// Every method of this type is static, so it can be called without an instance; the only
    /// instance member is the DataTable field below.
    /// </summary>
    class Customer_Search_DataProvider
    {
        DataTable dtSearchResult;

        /// <summary>
        /// Holds the paging window handed both to the SQL builder and to the stored-procedure XML.
        /// EnablePagination starts false. Get_Search_Result fills the other fields so that the rows
        /// with MinRecordNumber &lt; RecordNumber &lt;= MaxRecordNumber form one page.
        /// </summary>
        private class PaginationData
        {
            internal bool EnablePagination;
            internal int MinRecordNumber;
            internal int MaxRecordNumber;
            internal int PageSize;
            public PaginationData()
            {
                this.EnablePagination = false;
            }
        }
        /// <summary>
        /// Returns true only when the CustomerDetails_Misc table exists in the customer database
        /// and the entity's SaveAdditionalCustomerDetails setting starts with "Y" after trimming
        /// and upper-casing, so "yes" or " y" also count. Any exception, from the config lookup or
        /// from the existence check, yields false instead of propagating. The result decides
        /// whether the search SQL joins CustomerDetails_Misc as CDM and selects its columns.
        /// </summary>
        internal static bool UseCustomerDetail_MiscTable(int EntityID, IFINIQDBAccess oDBAccessor = null)
        {
            bool functionReturnValue = false;
            bool bClean = false;
            try
            {
                // With no accessor passed, one is created for the customer database just for this
                // check, and bClean records that it was created here.
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    bClean = true;
                }
                if ((oDBAccessor.IsTableExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails_Misc")) && (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveAdditionalCustomerDetails", (long)EntityID, "").Trim().ToUpper().StartsWith("Y")))
                {
                    functionReturnValue = true;
                }
                else
                {
                    functionReturnValue = false;
                }
            }
             catch (Exception ex)
            {
                 functionReturnValue = false;
            }
            finally
            {
                if (bClean == true) { oDBAccessor = null; }
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Reports whether CustomerDetails_Misc exists and also has a Limit_Status_Indicator
        /// column. The result is returned straight from the try block, and an exception from either
        /// check lands in the catch, which gives false. Get_Search_Result ANDs this with the
        /// request's UseLimitStatusIndicatorForCustomer, so the limit-status column and its 'D'
        /// filter are written only when the column is there.
        /// </summary>
        private static bool CheckLimitStatusColumnExists(IFINIQDBAccess oDBAccessor)
        {
            bool functionReturnValue = false;
            bool bClean = false;
            try
            {
                if (oDBAccessor == null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                    bClean = true;
                }
                // && short-circuits, so the column check runs only when the table exists.
                return (oDBAccessor.IsTableExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails_Misc") && oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails_Misc", "Limit_Status_Indicator"));
            }
             catch (Exception ex)
            {
                functionReturnValue = false;
            }
            finally
            {
                if (bClean == true) { oDBAccessor = null; }
            }
            return functionReturnValue;
        }
        private static string AddINParameterList(string[] Values, string NamePrefix, IList<IDbDataParameter> Parameters, IFINIQDBAccess oDBAccess)
        {
            List<string> names = new List<string>();
            for (int i = 0; i < Values.Length; i++)
            {
                string name = NamePrefix + i.ToString();
                Parameters.Add(oDBAccess.GetINParameter(name, Values[i], DbType.String));
                names.Add(name);
            }
            return string.Join(", ", names);
        }
        private static string CreateParamsXML(CustomerPickerParams CPP, Customer_Search_DataProvider.PaginationData Pagination, string FilterString)
        {
            string functionReturnValue = null;
            DataSet dsParam = null;

            DataTable paramTable = null;
            DataTable paginationTable = null;
            DataRow row;
            EN_ActivationFilter Deactivated = CPP.Deactivated;
            EN_Unverified_Filter Unverified = CPP.Unverified;

            try
            {
                dsParam = new DataSet("XMLParam");

                paramTable = new DataTable("GroupBased_LC_Customers_Param");
                paramTable.Columns.Add("Deactivated", typeof(string));
                paramTable.Columns.Add("Unverified_For_DisableFlag", typeof(string));
                paramTable.Columns.Add("AccountHolderIDFilter", typeof(string));
                paramTable.Columns.Add("ParentCompanyIDFilter", typeof(string));
                paramTable.Columns.Add("FilterString", typeof(string));
                paramTable.Columns.Add("IncludeChildCustomers",typeof(bool));
                row = paramTable.NewRow();

                // "N" is written only for X_Deactivations_N_Not_Approved and for All. Any other filter value sends an
                // empty string.
                row["Deactivated"] = (Deactivated == EN_ActivationFilter.X_Deactivations_N_Not_Approved ? "N" : "");
                // Unverified_For_DisableFlag gets "N" only for EN_Unverified_Filter.All. Exclude,
                // Only and any other value send an empty string.
                row["Unverified_For_DisableFlag"] = (Unverified == EN_Unverified_Filter.All ? "N" : "");
                row["AccountHolderIDFilter"] = (CPP.AccountHolderIDFilter == null ? string.Empty : CPP.AccountHolderIDFilter);
                // A null ParentCompanyIDFilter array becomes an empty string. Otherwise the array
                // is stored through ToQuotedCSV. AccountHolderIDFilter on the line above is stored
                // as it is, and as an empty string when null.
                row["ParentCompanyIDFilter"] = (CPP.ParentCompanyIDFilter == null ? string.Empty : CPP.ParentCompanyIDFilter.ToQuotedCSV());
                row["FilterString"] = FilterString ;
                row["IncludeChildCustomers"] = CPP.IncludeChildCustomers;
                paramTable.Rows.Add(row);
                paramTable.AcceptChanges();
                dsParam.Tables.Add(paramTable);

                paginationTable = new DataTable("PaginationData");
                paginationTable.Columns.Add("EnablePagination", typeof(bool));
                paginationTable.Columns.Add("PageSize", typeof(int));
                paginationTable.Columns.Add("MinRecordNumber", typeof(int));
                paginationTable.Columns.Add("MaxRecordNumber", typeof(int));

                // The row is positional, so the object order must match the order in which the
                // columns were added: EnablePagination, PageSize, MinRecordNumber,
                // MaxRecordNumber. Example: page 2 with a page size of 10 writes true, 10, 10, 20.
                // PageNumber 0 writes false, 10, -10, 0.
                paginationTable.Rows.Add(new object[] { Pagination.EnablePagination, Pagination.PageSize, Pagination.MinRecordNumber, Pagination.MaxRecordNumber });
                paginationTable.AcceptChanges();
                dsParam.Tables.Add(paginationTable);

                functionReturnValue =  dsParam.GetXml().Replace("xmlns=", "").Replace(@"http://tempuri.org/XMLParam.xsd", "").Replace("\"","");
            }
             catch (Exception ex)
            {
                throw;
            }
            finally
            {
                paramTable = null;
                dsParam = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Builds the mass-market half of a customer search. It appends the CustomerGroup table to
        /// the FROM list that strSELECTClause ends with. It then writes a WHERE that keeps enabled,
        /// active customers of the entity whose group is flagged misc3=1 in customer_segment for
        /// that entity. Account-type, product and caller filters follow, then the GROUP BY list.
        /// Unlike Get_LRCSQL it adds no parameters: the entity id is written as an integer literal
        /// and the product code as a quoted literal.
        /// </summary>
        private static string Get_MassMarketSQL(string strSELECTClause, string strSearchString, int I_Entity_Id, EN_Account_Type I_Account_Type, string I_Login_Id, bool isCol_EitherToSign_Exist = false, bool ShowCounterpartyCode = false, bool bUseCustomerDetailsMiscTable = false, bool bUseLimitStatusIndicatorForCustomer = false, string _Product_Filter = "")
        {
            string functionReturnValue = "";

            functionReturnValue = strSELECTClause;

            // strSELECTClause must end with a comma-separated FROM list with no WHERE, as
            // SELECT_PAGING does, because the group table is appended after a comma and all joins
            // are written as WHERE conditions.
            functionReturnValue += " , " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup as CG " + DB_Com_Methods.WNLC() + "\r";
            
            // Customers are matched to their group by customer name, not by id.
            functionReturnValue += " Where CD.CustomerName = cg.CustomerName\r";

            // The subquery restricts groups to those that appear in customer_segment with misc3=1
            // for this entity and also exist in customergroup.
            functionReturnValue += " AND CG.CustomerGroup IN ( SELECT DISTINCT Group_Name\r";
            functionReturnValue += "                       FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..customer_segment cs " + DB_Com_Methods.WNLC() + ", " + PELRORIO_DBN.Instance().DCDDBName + "..customergroup cg " + DB_Com_Methods.WNLC() + "\r";
            functionReturnValue += "                       Where cs.Group_Name = cg.CustomerGroup\r";
            functionReturnValue += "                       AND cs.misc3=1\r";
            functionReturnValue += "                       AND cs.cs_entity_id=" + Convert.ToString(I_Entity_Id) + ")\r";
            // Disabled and deactivated customers are excluded here in every case. The Deactivated
            // and Unverified request filters are not passed to this builder.
            functionReturnValue += " AND CD.DisabledFlag='0'\r";
            functionReturnValue += " AND CD.CustomerActivationFlag='0'\r";
            functionReturnValue += " AND CD.Customer_Entity_Id=" + Convert.ToString(I_Entity_Id) + "\r";

            // The CDM join is added only when the misc table is in use. Get_Search_Result adds
            // CustomerDetails_Misc CDM to the FROM list under the same flag, so the two must stay
            // in step.
            if (bUseCustomerDetailsMiscTable == true)
            {
                functionReturnValue += " AND CD.CustomerID = CDM.CDM_Customer_ID ";
            }

            // Customer keeps every type except INTERBANK, COUNTERPARTY and the normalised forms of
            // Parent Bank and Bank Group. Normalising trims the type, drops spaces, hyphens and
            // underscores and upper-cases it, so "Parent-Bank" and "parent bank" both become
            // PARENTBANK. Account types without a case here, such as All, Bank_Group and
            // Parent_Bank, add no type condition.
            switch (I_Account_Type)
            {
                case EN_Account_Type.Customer:
                    functionReturnValue += " AND ( Upper(CD.customerType) NOT IN ('INTERBANK','COUNTERPARTY') ";
                    functionReturnValue += " AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) <> 'PARENTBANK' ";
                    functionReturnValue += " AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) <> 'BANKGROUP' ";
                    functionReturnValue += "  ) ";
                    // The 'D' limit-status condition applies only to the Customer type. It is
                    // written only when the misc table is joined, because it reads
                    // CDM.Limit_Status_Indicator.
                    if (bUseLimitStatusIndicatorForCustomer == true)
                    {
                        if (bUseCustomerDetailsMiscTable)
                        {
                            functionReturnValue += " AND  (CDM.Limit_Status_Indicator = 'D') ";
                        }
                        
                    }
                    break;

                case EN_Account_Type.InterBank:
                case EN_Account_Type.CounterpartyOrError:
                    // The parenthesis opened here closes after the BANKGROUP test. This keeps the
                    // IN list and the two OR alternatives in one group, so the ORs cannot bypass
                    // the ANDs written before them. CounterpartyOrError adds 'ERROR' to the IN
                    // list.
                    functionReturnValue += " AND ( Upper(CD.customerType) IN ('INTERBANK','COUNTERPARTY'  ";
                    if (I_Account_Type == EN_Account_Type.CounterpartyOrError)
                    {
                        functionReturnValue += " , 'ERROR' ";
                    }
                    functionReturnValue += "  ) ";
                    functionReturnValue += " OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) = 'PARENTBANK' ";
                    functionReturnValue += " OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) = 'BANKGROUP' ";
                    functionReturnValue += "  ) ";
                    break;

                case EN_Account_Type.Booking_Branch:
                    // The += inside the conditional appends " AND " to functionReturnValue and
                    // yields the new text, which is then joined to the clause and assigned back.
                    // Because the SQL is never blank at this point, the net result is "<sql> AND
                    // <clause>". The same idiom is used for Proxy, Consol and the product filter.
                    functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " LTRIM(RTRIM(Upper(CD.customerType))) IN ('INTERBANK') ";
                    break;

                case EN_Account_Type.Error:
                    // Error filters on 'ERROR' only when the entity's
                    // EnableErrorACTypeInCustomerPicker starts with "Y". Otherwise no type
                    // condition is added.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableErrorACTypeInCustomerPicker", (long)I_Entity_Id, "").Trim().ToUpper().StartsWith("Y"))
                    {
                        functionReturnValue += " AND Upper(CD.customerType) = 'ERROR'  ";
                    }
                    break;
                case EN_Account_Type.Proxy:
                    functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " LTRIM(RTRIM(Upper(CD.customerType))) IN ('PROXY') ";
                    break;
                case EN_Account_Type.Consol:
                    functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " LTRIM(RTRIM(Upper(CD.customerType))) IN ('CONSOL') ";
                    break;
            }

            if (!string.IsNullOrEmpty(_Product_Filter))
            {
                // The product condition relies on Product_Class PC and Customer_Product_Map CPM
                // being in the FROM list, which Get_Search_Result adds when Produt_Filter is
                // non-empty. The code is upper-cased and each apostrophe doubled before it is
                // placed between quotes. Example: o'k is written as 'O''K'.
                functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " PC.Product_Id = CPM.CP_Product_Id AND UPPER(PC.Product_Code) = '" + Strings.UCase(_Product_Filter).Replace("'", "''") + "'";
                functionReturnValue += " AND CD.CustomerId = CPM.CP_Customer_Id";
            }

            // strSearchString is the filter already built by Get_Search_Result, which is at least
            // "( 1 = 1)". It must not be null, because its Length is read.
            if (strSearchString.Length > 0)
            {
                functionReturnValue += " AND " + strSearchString;
            }

            // GROUP BY must list every non-aggregated selected column, or SQL Server rejects the
            // query. Each optional column below mirrors a column that Get_Search_Result can put in
            // SELECT_PAGING, so adding a selected column means adding its GROUP BY counterpart
            // here and in Get_LRCSQL.
            functionReturnValue += " GROUP BY CD.CustomerId,CD.CustomerName,CD.Externalkey,CD.ExternalId,CD.CustomerStatus, CD.CustomerType, ";
            if (bUseCustomerDetailsMiscTable == true)
            {
                functionReturnValue += " CDM.CDM_External_Id_1 , ";
            }

            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSubStatus", (long)I_Entity_Id, "").Trim().ToUpper().StartsWith("Y")) {
                functionReturnValue += " CD.CustomerCategory, ";
            }

            if (isCol_EitherToSign_Exist == true)
            {
                if (bUseCustomerDetailsMiscTable == true)
                {
                    functionReturnValue += " CDM.CDM_Either_To_Sign_YN, ";
                }
                
            }
            // CustomerRegisterDate closes the comma-terminated list above, which is why every
            // column added after it starts with a comma.
            functionReturnValue += " CD.CustomerRegisterDate ";
            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", (long)I_Entity_Id, "").ToUpper().Trim().StartsWith("Y"))
            {
                if (bUseCustomerDetailsMiscTable == true)
                {
                    functionReturnValue += " ,CDM.CDM_AIO_Account_No";
                }
                
            }
            if (ShowCounterpartyCode == true)
            {
                if (bUseCustomerDetailsMiscTable == true)
                {
                    functionReturnValue += " ,CDM.CDM_Counterparty_Code ";
                }
                
            }

            if (bUseCustomerDetailsMiscTable == true)
            {
                // A fresh customer-database accessor is created for this column check.
                // Credit_AC_NO is grouped only for Bank_Group and Parent_Bank, matching the
                // [Credit Account No] column selected under the same test.
                if ((PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ColumnExists("CustomerDetails_Misc", "Credit_AC_No")))
                {
                    if ((I_Account_Type == EN_Account_Type.Bank_Group || I_Account_Type == EN_Account_Type.Parent_Bank))
                    {
                        functionReturnValue += " ,CDM.Credit_AC_NO ";
                    }

                }
            }

            if (bUseCustomerDetailsMiscTable == true)
            {
                if ((PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ColumnExists("CustomerDetails_Misc", "CDM_AIO_Account_No")) && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", (long)I_Entity_Id, "").ToUpper().Trim().StartsWith("Y")) 
                {
                    functionReturnValue += " ,CDM.CDM_AIO_Account_No ";
                }
            }

            if (bUseLimitStatusIndicatorForCustomer == true)
            {
                if (bUseCustomerDetailsMiscTable)
                {
                    functionReturnValue += " ,CDM.Limit_Status_Indicator ";
                }
            }

            return functionReturnValue;
        }

        private static string Get_LRCSQL(string strSELECTClause, string strSearchString, int I_Entity_Id, string I_Login_Id, EN_Account_Type I_Account_Type, IList<IDbDataParameter> Parameters, IFINIQDBAccess oDBAccess, string I_RM_Id = "", bool isCol_EitherToSign_Exist = false, bool ShowCounterpartyCode = false, bool bUseCustomerDetailsMiscTable = false, bool bUseLimitStatusIndicatorForCustomer = false, EN_ActivationFilter I_Deactivated = EN_ActivationFilter.Exclude, EN_Unverified_Filter I_Unverified_For_DisableFlag = EN_Unverified_Filter.All, string _Product_Filter = "")
        {
            string functionReturnValue = "";
            functionReturnValue = strSELECTClause + " ," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RMC " + DB_Com_Methods.WNLC();
            functionReturnValue += " WHERE ";
            // The CDM join ends with "AND " so that the manager condition can follow it directly.
            if (bUseCustomerDetailsMiscTable)
            {
                functionReturnValue += "CDM.CDM_Customer_Id = CD.CustomerId AND ";
            }
            // Both sides are trimmed, so padding differences between the two mapping tables do not
            // prevent a match.
            functionReturnValue += "  LTRIM(RTRIM(Rel_Manager_Name)) IN (SELECT DISTINCT LTRIM(RTRIM(Rel_Manager_Name))\r";
            functionReturnValue += "                                   FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map " + DB_Com_Methods.WNLC() + "\r";
            Parameters.Add(oDBAccess.GetINParameter("@LoginID", I_Login_Id, DbType.String));
            functionReturnValue += "                                   WHERE LoginID=@LoginID\r";
            functionReturnValue += ")\r";
            // With EnableCustomerRMMapHistory on, only rows marked as the main manager (MainRM_YN
            // = 'Y') count. Otherwise Access_Type must be 'Y'.
            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerRMMapHistory", I_Entity_Id, ""))
            {
                functionReturnValue += "     AND MainRM_YN = 'Y'\r";
            }
            else
            {
                functionReturnValue += "     AND Access_Type = 'Y'\r";
            }
            
            // StoreIDFieldsInLRCMappingTables switches the RMC join from customer name to customer
            // id.
            if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", I_Entity_Id, ""))
            {
                functionReturnValue += "     AND RMC.CustomerID = CD.CustomerID \r";
            }
            else
            {
                functionReturnValue += "     AND RMC.Customer_Name=CD.CustomerName \r";
            }

            // Exclude and X_Deactivations_N_Not_Approved both keep active customers ('0'), and
            // Only keeps deactivated ones ('1'). Any other value adds no activation condition.
            EN_ActivationFilter switchExpr = I_Deactivated;
            switch (switchExpr)
            {
                case EN_ActivationFilter.Exclude:
                case EN_ActivationFilter.X_Deactivations_N_Not_Approved:
                    functionReturnValue += " AND CD.CustomerActivationFlag = '0' ";
                    break;
                case EN_ActivationFilter.Only:
                    functionReturnValue += " AND CD.CustomerActivationFlag = '1' ";
                    break;
            }

            // Exclude requires DisabledFlag = 0 and Only requires DisabledFlag = 1. Any other
            // value adds nothing. Here the flag is compared as a number, while the mass-market
            // builder compares it with the string '0'.
            EN_Unverified_Filter switchExpr1 = I_Unverified_For_DisableFlag;
            switch (switchExpr1)
            {
                case EN_Unverified_Filter.Exclude:
                    functionReturnValue += " AND CD.DisabledFlag = 0 ";
                    break;
                case EN_Unverified_Filter.Only:
                    functionReturnValue += " AND CD.DisabledFlag = 1 ";
                    break;
            }

            switch (I_Account_Type)
            {
                case EN_Account_Type.Customer:
                    functionReturnValue += " AND ( Upper(CD.customerType) NOT IN ('INTERBANK','COUNTERPARTY') ";
                    functionReturnValue += " AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) <> 'PARENTBANK' ";
                    functionReturnValue += " AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) <> 'BANKGROUP' ";
                    functionReturnValue += "  ) ";

                    if (bUseLimitStatusIndicatorForCustomer == true)
                    {
                        if (bUseCustomerDetailsMiscTable)
                        {
                            functionReturnValue += " AND  (CDM.Limit_Status_Indicator = 'D') ";
                        }
                       
                    }

                    break;
                case EN_Account_Type.InterBank:
                case EN_Account_Type.CounterpartyOrError:
                    functionReturnValue += " AND ( Upper(CD.customerType) IN ('INTERBANK','COUNTERPARTY'  ";
                    if (I_Account_Type == EN_Account_Type.CounterpartyOrError)
                    {
                        functionReturnValue += " , 'ERROR' ";
                    }
                    functionReturnValue += "  ) ";
                    functionReturnValue += " OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) = 'PARENTBANK' ";
                    functionReturnValue += " OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) = 'BANKGROUP' ";
                    functionReturnValue += "  ) ";
                    break;
                case EN_Account_Type.Booking_Branch:
                    functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " LTRIM(RTRIM(Upper(CD.customerType))) IN ('INTERBANK') ";
                    break;
                case EN_Account_Type.Proxy:
                    functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " LTRIM(RTRIM(Upper(CD.customerType))) IN ('PROXY') ";
                    break;
                case EN_Account_Type.Consol:
                    functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " LTRIM(RTRIM(Upper(CD.customerType))) IN ('CONSOL') ";
                    break;
            }

            // Only the ENTITY_LRC_SELECTED_RM path passes a manager name. The other calls pass "",
            // so no manager condition is added for them.
            if (!string.IsNullOrEmpty(I_RM_Id))
            {
                Parameters.Add(oDBAccess.GetINParameter("@Rel_Manager_Name", I_RM_Id, DbType.String));
                functionReturnValue += " AND Rel_Manager_Name = @Rel_Manager_Name";
            }

            // Entity ids of zero or less skip this condition, so no entity restriction applies to
            // the relationship-manager rows.
            if (I_Entity_Id > 0)
            {
                Parameters.Add(oDBAccess.GetIntParameter("@Customer_Entity_Id", I_Entity_Id));
                functionReturnValue += " AND Customer_Entity_Id= @Customer_Entity_Id";
            }

            if (!string.IsNullOrEmpty(_Product_Filter))
            {
                // This parameter is named @Product_Code_LRC, which differs from the @Product_Code
                // that the default branch of Get_Search_Result binds instead.
                Parameters.Add(oDBAccess.GetINParameter("@Product_Code_LRC", Strings.UCase(_Product_Filter), DbType.String));
                functionReturnValue = (functionReturnValue.Trim() == "" ? "" : functionReturnValue += " AND ") + " PC.Product_Id = CPM.CP_Product_Id AND UPPER(PC.Product_Code) = @Product_Code_LRC";
                functionReturnValue += " AND CD.CustomerId = CPM.CP_Customer_Id";
            }

            if (strSearchString.Length > 0)
            {
                functionReturnValue += " AND " + strSearchString;
            }

            // In the LRC_AND_MASSMARKET union, this half and the mass-market half receive the same
            // SELECT_PAGING. Their selected column lists, which UNION requires to match, are
            // therefore identical.
            functionReturnValue += " GROUP BY CD.CustomerId,CD.CustomerName,CD.Externalkey,CD.ExternalId,CD.CustomerStatus, CD.CustomerType, ";
            if (bUseCustomerDetailsMiscTable)
            {
                functionReturnValue += " CDM.CDM_External_Id_1 , ";
            }
            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSubStatus", (long)I_Entity_Id, "").Trim().ToUpper().StartsWith("Y")) {
                functionReturnValue += " CD.CustomerCategory, ";
            }

            if (isCol_EitherToSign_Exist)
            {
                if (bUseCustomerDetailsMiscTable)
                {
                    functionReturnValue += "  CDM.CDM_Either_To_Sign_YN, ";
                }
                
            }

            functionReturnValue += " CD.CustomerRegisterDate ";

            if (ShowCounterpartyCode)
            {
                if (bUseCustomerDetailsMiscTable)
                {
                    functionReturnValue += " ,CDM.CDM_Counterparty_Code ";
                }

            }

            if (bUseCustomerDetailsMiscTable == true)
            {
                if ((PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ColumnExists("CustomerDetails_Misc", "Credit_AC_No")))
                {
                    if ((I_Account_Type == EN_Account_Type.Bank_Group || I_Account_Type == EN_Account_Type.Parent_Bank))
                    {
                        functionReturnValue += " ,CDM.Credit_AC_NO ";
                    }

                }
            }

            if (bUseCustomerDetailsMiscTable == true)
            {
                if ((PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ColumnExists("CustomerDetails_Misc", "CDM_AIO_Account_No")) && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", (long)I_Entity_Id, "").ToUpper().Trim().StartsWith("Y"))
                {
                    functionReturnValue += " ,CDM.CDM_AIO_Account_No ";
                }
            }

            if (bUseLimitStatusIndicatorForCustomer == true)
            {
                if ((bUseCustomerDetailsMiscTable))
                {
                    functionReturnValue += " ,CDM.Limit_Status_Indicator ";
                }
            }

            return functionReturnValue;
        }
        private static DataTable GetCustomerGroupData(string RMName, string EntityID, string Product_Code)
        {
            DataTable functionReturnValue;
            IFINIQDBAccess oDBAccessor = null;
            string CaptureDynamicAlertReasonForAccount = "";

            try
            {
                if (RMName == null)
                {
                    RMName = "";
                }
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Convert.ToInt64 parses the entity id that the caller turned into text, so a
                // non-numeric EntityID throws here.
                CaptureDynamicAlertReasonForAccount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureDynamicAlertReasonForAccount", Convert.ToInt64(EntityID), "").Trim().ToUpper();
                if (CaptureDynamicAlertReasonForAccount.StartsWith("Y"))
                {
                    CaptureDynamicAlertReasonForAccount = "Y";
                }
                else
                {
                    CaptureDynamicAlertReasonForAccount = "N";
                }

                // The array has six slots. Only the first three are always filled, the fourth only
                // when the product check is on, and the remaining slots stay null and are passed
                // on as they are.
                IDbDataParameter[] prams = new IDbDataParameter[6];
                prams[0] = oDBAccessor.GetINParameter("@RM_Name", RMName, DbType.String);
                prams[1] = oDBAccessor.GetINParameter("@EntityId", EntityID, DbType.String);
                prams[2] = oDBAccessor.GetINParameter("@CaptureDynamicAlertReasonForAccount", CaptureDynamicAlertReasonForAccount, DbType.String);
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerProductCodeInNDLib", Convert.ToInt64(EntityID), "").Trim().ToUpper().StartsWith("Y"))
                {
                    prams[3] = oDBAccessor.GetINParameter("@Product_Code", Product_Code, DbType.String);
                }

                functionReturnValue = oDBAccessor.GetDataTableFromStProc("usp_Get_GroupBased_RC_Customers", prams);
            }
             catch (Exception ex)
            {
                throw;
            }
            finally
            {
                oDBAccessor = null;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Login-based counterpart of GetCustomerGroupData. It calls
        /// usp_Get_GroupBased_LC_Customers with the login id, the entity, the alert-reason flag and
        /// the XML from CreateParamsXML, which carries the filters, the search predicate and the
        /// paging window. When CheckCustomerProductCodeInNDLib is on, it also passes the product
        /// code. A null LoginID becomes an empty string.
        /// </summary>
        private static DataTable GetCustomerGroupData_LC(string LoginID, string EntityID, string ParamsXML, string Product_Code)
        {
            DataTable functionReturnValue;
            IFINIQDBAccess oDBAccessor = null;
            string CaptureDynamicAlertReasonForAccount = "";            
            try
            {
                if (LoginID == null)
                {
                    LoginID = "";
                }
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                CaptureDynamicAlertReasonForAccount = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureDynamicAlertReasonForAccount", Convert.ToInt64(EntityID), "").Trim().ToUpper();
                if (CaptureDynamicAlertReasonForAccount.StartsWith("Y"))
                {
                    CaptureDynamicAlertReasonForAccount = "Y";
                }
                else
                {
                    CaptureDynamicAlertReasonForAccount = "N";
                }

                // Of the six slots, the fifth is filled only when the product check is on, and the
                // sixth always stays null.
                IDbDataParameter[] prams = new IDbDataParameter[6];
                prams[0] = oDBAccessor.GetINParameter("@LoginID", LoginID, DbType.String);
                prams[1] = oDBAccessor.GetINParameter("@EntityId", EntityID, DbType.String);
                prams[2] = oDBAccessor.GetINParameter("@CaptureDynamicAlertReasonForAccount", CaptureDynamicAlertReasonForAccount, DbType.String);
                prams[3] = oDBAccessor.GetINParameter("@xmlParam", ParamsXML, DbType.String);
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CheckCustomerProductCodeInNDLib", Convert.ToInt64(EntityID), "").Trim().ToUpper().StartsWith("Y"))
                {
                    prams[4] = oDBAccessor.GetINParameter("@Product_Code", Product_Code, DbType.String);
                }

                functionReturnValue = oDBAccessor.GetDataTableFromStProc("usp_Get_GroupBased_LC_Customers", prams);
            }
             catch (Exception ex)
            {
                throw;
            }
            finally
            {
                oDBAccessor = null;
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Builds, for the group-based path, a complete SQL predicate with the search text inlined
        /// as a quoted literal, and reports through OutputFieldName which column it targets. The
        /// search type is upper-cased, trimmed and matched against fixed labels and the entity's
        /// configured labels, and the first match wins. When nothing matches, the result is an
        /// empty string and OutputFieldName keeps its incoming value. Get_Search_Result later looks
        /// the field name up among the columns of the returned table.
        /// </summary>
        private static string GetFilterTextForGroupBasedMapping(CustomerPickerParams CustPickerAttrib, string SearchType, string SearchText, bool SearchExactMatch, ref string OutputFieldName)
        {
            string functionReturnValue = string.Empty;
            SearchText = Core_String.ChkApostrophe(SearchText);
            // Without exact match, the text is wrapped in % on both sides unless it already
            // contains a %, in which case the caller's own wildcards are kept: "abc" becomes
            // "%abc%", while "ab%" stays as it is. With exact match, [, _ and % are bracketed so
            // LIKE treats them literally. [ is escaped first, so the brackets added for _ and %
            // are not escaped again: "A_1%" becomes "A[_]1[%]".
            if (SearchExactMatch == false)
            {
                if ((Strings.InStr(1, SearchText, "%") <= 0))
                {
                    SearchText = "%" + SearchText + "%";
                }
            }
            else
            {
                SearchText = SearchText.Replace("[", "[[]").Replace("_", "[_]").Replace("%", "[%]");
            }
            // The text is inlined between single quotes rather than bound as a parameter, because
            // it is sent inside the XML as part of FilterString.
            SearchText = "\'" + SearchText + "\'";

            string val = SearchType.ToUpper().Trim();
            // The configured captions are trimmed and upper-cased like val, so they match in any
            // case. The fixed labels are accepted in addition to the configured ones.
            if (val == "CUSTOMER NAME" || val == "COUNTERPARTY NAME" || val == (get_CustPicker_CustomerNameHeaderText(CustPickerAttrib.Entity_Id).Trim().ToUpper()))
            {
                functionReturnValue = " Name LIKE " + SearchText;
                OutputFieldName = "Name";
            }
            else if (val == "CUSTOMER PAN" || val == "COUNTERPARTY PAN" || val == (get_CustPicker_CustomerPANFilterText(CustPickerAttrib.Entity_Id).Trim().ToUpper()))
            {
                functionReturnValue = " PAN LIKE " + SearchText;
                OutputFieldName = "PAN";
            }
            else if (val == "CIN" || val == ("DOCUMENT ID") || val == (get_CustPicker_CINFilterText(CustPickerAttrib.Entity_Id).Trim().ToUpper()))
            {
                functionReturnValue = " [Doc Id] LIKE " + SearchText;
                OutputFieldName = "Doc Id";
            }
            else if ((val == "CIF NO.") || (val == (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdLabel", (long)CustPickerAttrib.Entity_Id, "").Trim().ToUpper())))
            {
                // The CIF match accepts the fixed "CIF NO." with its dot, as offered by
                // GetDefaultSearchCriteria, or the entity's CustomerExternalIdLabel.
                functionReturnValue = " CDM_External_ID_1 LIKE " + SearchText;
                OutputFieldName = "CDM_External_ID_1";
            }
            else if (val == ("AIO ACCOUNT NUMBER"))
            {
                functionReturnValue = " [AIO Account No] LIKE " + SearchText;
                OutputFieldName = "AIO Account No";
            }
            else if (val == ("HOGAN SHORT NAME"))
            {
                functionReturnValue = " [ShortName] LIKE " + SearchText;
                OutputFieldName = "ShortName";
            }
            else if (val == "TLT ID")
            {
                functionReturnValue = " CDM_TLT_Id Like " + SearchText;
                OutputFieldName = "CDM_TLT_Id";
            }
            else if (val == "ALLOCATION CODE")
            {
                functionReturnValue = " AH_Allocation_Code Like " + SearchText;
                OutputFieldName = "AH_Allocation_Code";
            }
            else if (val == ("SETTLEMENT ACCOUNT"))
            {
                functionReturnValue = " SI_AccountNo LIKE " + SearchText;
                OutputFieldName = "SI_AccountNo";
            }
            else if (val == ("OPTIONAL ID"))
            {
                functionReturnValue = " OptionalID LIKE " + SearchText;
                OutputFieldName = "OptionalID";
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Main search. The paging window comes first, from PageNumber and the entity's page size.
        /// When EnableGroupBasedMapping is on and the filter is ENTITY_LRC, ENTITY_LRC_SELECTED_RM
        /// or LRC_AND_MASSMARKET, a stored procedure handles the search and the method returns
        /// early. Otherwise SQL is assembled for accounts (customers) or for account holders. It is
        /// a ROW_NUMBER-numbered inner SELECT with a [Searched By] placeholder, wrapped as RSLT and
        /// cut to the page, with values bound through Params. A PageNumber of zero or less returns
        /// every matching row.
        /// </summary>
        public static DataTable Get_Search_Result(CustomerPickerParams CustPickerAttrib, string SearchText, string SearchType, int PageNumber, bool SearchExactMatch)
        {
            DataTable functionReturnValue;
            string query = "";
            string SELECT_PAGING = "";
            string OPTIONALID_WITH_RECORDNO = "";
            string filterSQL = "";
            bool UseCounterparty = false;
            IFINIQDBAccess oDBAccessor = null;
            bool bUseCustomerDetailsMiscTable = false;
            string strFilter = string.Empty;

            try
            {
                PaginationData Pagination = new PaginationData();
                Pagination.EnablePagination = (PageNumber > 0);
                Pagination.PageSize = PageSizeOfCustomerSearch(CustPickerAttrib.Entity_Id);
                // Example: PageNumber 3 with a page size of 10 gives MaxRecordNumber 30 and
                // MinRecordNumber 20, so rows 21 to 30 come back. PageNumber 0 gives 0 and -10,
                // but paging is off, so these values only travel inside the XML.
                Pagination.MaxRecordNumber = Pagination.PageSize * PageNumber;
                Pagination.MinRecordNumber = Pagination.MaxRecordNumber - Pagination.PageSize;

                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                // Conversion.Val and Math.Round turn Entity_Id into the long that the config
                // lookup takes. Other customer filters skip the early return and fall through to
                // the SQL builder even when group-based mapping is on.
                if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableGroupBasedMapping", (long)Math.Round(Conversion.Val(CustPickerAttrib.Entity_Id)), "").ToUpper().Trim().StartsWith("Y")))
                {
                    if (CustPickerAttrib.Customer_Filter == EN_Customer_Filter.ENTITY_LRC || CustPickerAttrib.Customer_Filter == EN_Customer_Filter.ENTITY_LRC_SELECTED_RM || CustPickerAttrib.Customer_Filter == EN_Customer_Filter.LRC_AND_MASSMARKET)
                    {
                        DataTable dt = null;
                        string strSearchText = string.Empty;
                        string strOutputSearchFieldName = string.Empty;
                        if (SearchText.Trim() != "")
                        {
                            strSearchText = GetFilterTextForGroupBasedMapping(CustPickerAttrib, SearchType, SearchText, SearchExactMatch, ref strOutputSearchFieldName);
                        }
                        // For a non-null string, CompareTo("") is 0 only when the string is empty
                        // and positive otherwise, so this tests for a null or empty manager.
                        // Without a manager, the login-based procedure is called with the XML.
                        // With a manager, the manager-based procedure is called without search or
                        // paging.
                        if ((CustPickerAttrib.RM_Name == null) || CustPickerAttrib.RM_Name.CompareTo(("")) <= 0)
                        {
                            string xmlParam = CreateParamsXML(CustPickerAttrib, Pagination, strSearchText);
                            dt = GetCustomerGroupData_LC(CustPickerAttrib.Login_Id, CustPickerAttrib.Entity_Id.ToString(), xmlParam, CustPickerAttrib.Produt_Filter);
                            // The renames give the procedure's column names the captions the SQL
                            // path uses, so CDM_External_Id_1 becomes "CIF No" just as in
                            // SELECT_PAGING. They are applied only on the login-based path.
                            if (dt.Columns.Contains("CDM_External_Id_1"))
                            {
                                dt.Columns["CDM_External_Id_1"].ColumnName = "CIF No";
                            }
                            if (dt.Columns.Contains("CDM_Either_To_Sign_YN"))
                            {
                                dt.Columns["CDM_Either_To_Sign_YN"].ColumnName = "Either To Sign";
                            }
                            if (dt.Columns.Contains("SubStatus"))
                            {
                                dt.Columns["SubStatus"].ColumnName = "Sub Status";
                            }
                            
                            if (dt.Columns.Contains("Limit_Status_Indicator"))
                            {
                                dt.Columns["Limit_Status_Indicator"].ColumnName = "Limit Status";
                            }
                        }
                        else
                        {
                            dt = GetCustomerGroupData(CustPickerAttrib.RM_Name, CustPickerAttrib.Entity_Id.ToString(), CustPickerAttrib.Produt_Filter);
                        }
                        // A non-empty field name means a search predicate was built. When the
                        // table has that column, a computed "Searched By" column is added whose
                        // expression is the column name itself, so it repeats the searched value
                        // like the [Searched By] column of the SQL path.
                        if (strOutputSearchFieldName.CompareTo(string.Empty) > 0)
                        {
                            int nSearchColIndex = dt.Columns.IndexOf(strOutputSearchFieldName);
                            if (nSearchColIndex >= 0)
                            {
                                dt.Columns.Add("Searched By", dt.Columns[nSearchColIndex].DataType, strOutputSearchFieldName);
                            }
                        }
                        functionReturnValue = dt;
                        return functionReturnValue;
                    }
                }

                List<IDbDataParameter> Params = new List<IDbDataParameter>();

                // From here on the SQL path shares one accessor and one parameter list. The
                // misc-table flag is computed once and passed to every builder, so joins and
                // selected columns agree.
                bUseCustomerDetailsMiscTable = UseCustomerDetail_MiscTable(CustPickerAttrib.Entity_Id, oDBAccessor);

                // The request flag is narrowed in place: it stays true only when the caller asked
                // for it and Limit_Status_Indicator exists. Every later test reads this narrowed
                // value.
                CustPickerAttrib.UseLimitStatusIndicatorForCustomer = CustPickerAttrib.UseLimitStatusIndicatorForCustomer && CheckLimitStatusColumnExists(oDBAccessor);

                switch (CustPickerAttrib.CA_Filter)
                {
                    case EN_Customer_Or_Account_Filter.Account:
                        // CallDB marks searches that need the account-holder tables: a phone,
                        // allocation-code or optional-id search, or an account-holder or
                        // parent-company filter. CallDB2 marks a settlement-account search, which
                        // needs vw_SSIDefinition. Both decide FROM tables and filter conditions
                        // further down, so they are computed before the SQL is built. SearchType
                        // must not be null, because ToUpper is called on it.
                        bool CallDB = (SearchType.ToUpper().CompareTo(("PHONE NO")) == 0) || (!string.IsNullOrEmpty(CustPickerAttrib.AccountHolderIDFilter)) || (CustPickerAttrib.ParentCompanyIDFilter != null && CustPickerAttrib.ParentCompanyIDFilter.Length > 0) || (SearchType.ToUpper().CompareTo(("ALLOCATION CODE")) == 0) || (SearchType.ToUpper().CompareTo(("OPTIONAL ID")) == 0);
                        bool CallDB2 = (SearchType.ToUpper().CompareTo(("SETTLEMENT ACCOUNT")) == 0);

                        // With paging, TOP PageSize caps the outer query and the RecordNumber
                        // range added after " ) RSLT " selects the page. ROW_NUMBER ordered by
                        // customer name fixes which rows fall on each page, and TotalCount is a
                        // window count over the rows of the inner SELECT, repeated on every row.
                        if (Pagination.EnablePagination)
                        {
                            SELECT_PAGING = "SELECT TOP " + Convert.ToString(Pagination.PageSize) + " * FROM ";
                        }
                        else
                        {
                            SELECT_PAGING = "SELECT * FROM ";
                        }

                        SELECT_PAGING += " ( ";
                        SELECT_PAGING += " SELECT ROW_NUMBER() OVER (ORDER BY CD.CustomerName ASC) [RecordNumber] ,Count(CD.CustomerID) OVER () as TotalCount ";
                        SELECT_PAGING += " ,CD.CustomerId [PAN] ";
                        SELECT_PAGING += " ,CD.CustomerName [Name] ";

                        // UseCounterparty needs all three: the request's ShowCounterpartyCode, the
                        // misc table and the CDM_Counterparty_Code column. The same flag adds the
                        // column to the builders' GROUP BY and enables the counterparty-code
                        // filter in the default branch.
                        UseCounterparty = CustPickerAttrib.ShowCounterpartyCode && (bUseCustomerDetailsMiscTable != false && oDBAccessor.ColumnExists("CustomerDetails_Misc", "CDM_Counterparty_Code"));
                        if (UseCounterparty == true)
                        {
                            SELECT_PAGING += ", CDM.CDM_Counterparty_Code  [Counterparty Code]";
                        }

                        SELECT_PAGING += ", CD.Externalkey [Doc Type] ";

                        SELECT_PAGING += ", CD.ExternalId [Doc Id] ";

                        // With CaptureCustomerSubStatus on, [Sub Status] is added. When dynamic
                        // alert reasons are also on and CustomerCategory is numeric, it shows the
                        // Return_Reason of the matching account-level ('AC') Alert_Reason_Master
                        // row for entity 0 or this entity, and otherwise the raw category.
                        // Example: category "12" shows the reason text of ARM_ID 12, while "VIP"
                        // shows "VIP". The entity id is embedded as text.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureCustomerSubStatus", (long)CustPickerAttrib.Entity_Id, "").Trim().ToUpper().StartsWith("Y"))
                        {
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureDynamicAlertReasonForAccount", (long)CustPickerAttrib.Entity_Id, "").Trim().ToUpper().StartsWith("Y"))
                            {
                                SELECT_PAGING += ", ( ";
                                SELECT_PAGING += " \tCASE WHEN ";
                                SELECT_PAGING += " \t\t\tISNUMERIC(ISNULL(CD.CustomerCategory,'')) = 1  ";
                                SELECT_PAGING += " \t\tTHEN  ";
                                SELECT_PAGING += " \t\t\t(Select  ";
                                SELECT_PAGING += " \t\t\t\tReturn_Reason  ";
                                SELECT_PAGING += " \t\t\tFrom  ";
                                SELECT_PAGING += " \t\t\t\t" + PELRORIO_DBN.Instance().CommonDBName + "..Alert_Reason_Master WITH(NOLOCK) ";
                                SELECT_PAGING += " \t\t\tWHERE ";
                                SELECT_PAGING += " \t\t\t\tARM_ID = CONVERT(BIGINT,ISNULL(CD.CustomerCategory,0)) ";
                                SELECT_PAGING += " \t\t\t\tAND UPPER(Alert_Level) = 'AC' ";
                                SELECT_PAGING += " \t\t\t\tAND ARM_Entity_ID IN (0, " + CustPickerAttrib.Entity_Id + " ) ";
                                SELECT_PAGING += " \t\t\t) ";
                                SELECT_PAGING += " \t\tELSE ";
                                SELECT_PAGING += " \t\t\tCD.CustomerCategory\t ";
                                SELECT_PAGING += " \t\tEND ";
                                SELECT_PAGING += " ) [Sub Status] ";
                            }
                            else
                            {
                                SELECT_PAGING += ", CD.CustomerCategory [Sub Status] ";
                            }
                        }


                        // [Type] combines type and status when they differ: type "Corporate" with
                        // status "Active" gives "Corporate:Active". When both are equal, only the
                        // status is shown.
                        SELECT_PAGING += ", CASE WHEN CD.CustomerStatus <> CD.CustomerType THEN CD.CustomerType + ':' + CD.CustomerStatus ELSE CD.CustomerStatus END [Type] ";

                        if (bUseCustomerDetailsMiscTable != false)
                        {
                            SELECT_PAGING += ", CDM.CDM_External_Id_1 AS [CIF No] ";
                        }

                        if ((bUseCustomerDetailsMiscTable != false && oDBAccessor.ColumnExists("CustomerDetails_Misc", "Credit_AC_No")))
                        {
                            if ((CustPickerAttrib.Account_Type == EN_Account_Type.Bank_Group || CustPickerAttrib.Account_Type == EN_Account_Type.Parent_Bank))
                            {
                                SELECT_PAGING += ", CDM.Credit_AC_NO AS [Credit Account No]  ";
                            }
                        }

                        // The AIO column needs the misc table, the CDM_AIO_Account_No column and
                        // CaptureAIOAccountNoInCustomerSetup. The builders apply the same three
                        // tests before grouping by it.
                        if ((bUseCustomerDetailsMiscTable != false && oDBAccessor.ColumnExists("CustomerDetails_Misc", "CDM_AIO_Account_No")) && PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", (long)CustPickerAttrib.Entity_Id, "").ToUpper().Trim().StartsWith("Y"))
                        {
                            SELECT_PAGING += ", CDM.CDM_AIO_Account_No AS [AIO Account no]  ";
                        }

                        bool isCol_EitherToSign_Exist = false;

                        // This flag is passed to the builders, so Either To Sign is grouped
                        // exactly when it is selected here.
                        isCol_EitherToSign_Exist = bUseCustomerDetailsMiscTable != false && oDBAccessor.ColumnExists("CustomerDetails_Misc", "CDM_Either_To_Sign_YN");

                        if (isCol_EitherToSign_Exist == true)
                        {
                            SELECT_PAGING += ", CDM.CDM_Either_To_Sign_YN [Either To Sign]   ";
                        }

                        SELECT_PAGING += ", CD.CustomerRegisterDate AS RegisterDate ";

                        if (CustPickerAttrib.UseLimitStatusIndicatorForCustomer == true)
                        {
                            if (bUseCustomerDetailsMiscTable == true)
                            {
                                SELECT_PAGING += ", CDM.Limit_Status_Indicator [Limit Status]";
                            }
                            
                        }

                        // The placeholder keeps a [Searched By] column in every result. A matching
                        // search branch below replaces it with the searched expression, and any
                        // placeholder still left afterwards becomes ''.
                        SELECT_PAGING += ", <<SEARCHED_FIELD_NAME>>  [Searched By]";

                        // strFilter starts as an always-true "( 1 = 1)", so every later condition
                        // can be prefixed with AND and the filter is never empty when handed to
                        // the builders.
                        strFilter = " ( 1 = 1) ";
                        // Tables are listed with commas and joined in the WHERE. The builders
                        // append more tables to this list, so it must end with a table and contain
                        // no WHERE.
                        SELECT_PAGING += " FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC();

                        if (bUseCustomerDetailsMiscTable != false)
                        {
                            SELECT_PAGING += " , " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM " + DB_Com_Methods.WNLC();
                        }

                        // For ENTITY_LRC_SELECTED_RM, the pool options add CustomerGroup (as
                        // CusGrp1 and CusGrp) and Customer_Segment (as CusSeg), and only when both
                        // Collateral_CalculationYN and PrimaryPool_YN exist. The matching join
                        // conditions are added in the ENTITY_LRC_SELECTED_RM case further down and
                        // use the same aliases. The at-least-one-pool option is checked first and
                        // takes precedence.
                        if (CustPickerAttrib.Customer_Filter == EN_Customer_Filter.ENTITY_LRC_SELECTED_RM )
                        {
                            if ((CustPickerAttrib.ShowCustomerHavingAtleastOnePool) && (oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Collateral_CalculationYN")) && (oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                            {
                                SELECT_PAGING += ", " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CusGrp1 " + DB_Com_Methods.WNLC();
                                SELECT_PAGING += ", " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CusGrp " + DB_Com_Methods.WNLC();
                                SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CusSeg " + DB_Com_Methods.WNLC();
                            }
                            else if ((CustPickerAttrib.ShowOnlyCollateralPoolCustomers) || (CustPickerAttrib.ShowOnlyPrimaryPool)) 
                            {
                                if ((oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "Customer_Segment", "Collateral_CalculationYN")) && (oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                                {
                                    SELECT_PAGING += ", " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CusGrp " + DB_Com_Methods.WNLC();
                                    SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CusSeg " + DB_Com_Methods.WNLC();
                                }
                            }
                        }
                        
                        // The account-holder tables are joined for CallDB searches. The
                        // optional-id view PCO is joined to AH only for an Optional ID search.
                        if (CallDB == true)
                        {
                            SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH " + DB_Com_Methods.WNLC();
                            SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH " + DB_Com_Methods.WNLC();
                            if (SearchType.ToUpper().CompareTo(("OPTIONAL ID")) == 0)
                            {
                                SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CustomerDbName + "..vw_ProfileConcatOptionalID PCO " + DB_Com_Methods.WNLC();
                                strFilter += " AND (PCO.AH_ID = AH.AH_Id)  ";
                            }
                        }

                        // Only a settlement-account search sets CallDB2, so the inner check always
                        // holds here and SI is joined on CustomerID.
                        if (CallDB2 == true)
                        {
                            SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CustomerDbName + "..vw_SSIDefinition SI " + DB_Com_Methods.WNLC();

                            if (SearchType.ToUpper().CompareTo(("SETTLEMENT ACCOUNT")) == 0)
                            {
                                strFilter += " AND (SI.CustomerID = CD.CustomerID)  ";
                            }
                        }

                        // PC and CPM are needed by the product conditions that the builders or the
                        // default branch write.
                        if (!string.IsNullOrEmpty(CustPickerAttrib.Produt_Filter))
                        {
                            SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC();
                            SELECT_PAGING += ", " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map CPM " + DB_Com_Methods.WNLC();
                        }

                        // Each customer is linked through Customer_Account_Holder to an account
                        // holder, and only the link with CAH_Sequence_Id 1 is used.
                        if (CallDB == true)
                        {
                            strFilter += " AND CD.CustomerId = CAH.CAH_Customer_Id AND AH.AH_Id = CAH.CAH_Account_Holder_Id ";
                            strFilter += " AND CAH.CAH_Sequence_Id = 1";
                            if (!string.IsNullOrEmpty(CustPickerAttrib.AccountHolderIDFilter))
                            {
                                Params.Add(oDBAccessor.GetINParameter("@CAH_Account_Holder_Id", CustPickerAttrib.AccountHolderIDFilter, DbType.String));
                                strFilter += " AND CAH.CAH_Account_Holder_Id =  @CAH_Account_Holder_Id";
                            }

                            // With IncludeChildCustomers, the IN lists match holders whose parent
                            // company is one of the ids as well as the listed ids themselves;
                            // otherwise only the listed ids match. The same parameter names appear
                            // twice in the OR, which SQL allows for one parameter.
                            string[] AH_IDs = CustPickerAttrib.ParentCompanyIDFilter;
                            if (AH_IDs != null && AH_IDs.Length > 0)
                            {
                                string sAH_IDs = AddINParameterList(AH_IDs, "@AH_ID_", Params, oDBAccessor);
                                if (CustPickerAttrib.IncludeChildCustomers == true)
                                {
                                    strFilter = strFilter + " AND (AH.AH_Parent_Company IN  ( " + sAH_IDs + " ) OR AH.AH_ID IN ( " + sAH_IDs + " ))";
                                }
                                else
                                {
                                    strFilter = strFilter + " AND (AH.AH_ID IN ( " + sAH_IDs + " ))";
                                }
                            }
                        }

                        // SSICheck keeps only customers that have at least one SSIDefinition row
                        // whose Direction contains "Receive".
                        if (CustPickerAttrib.SSICheck)
                        {
                            if (strFilter.Trim() != "")
                            {
                                strFilter += " AND ";
                            }
                            strFilter += " CD.CustomerId IN (SELECT SI.CustomerID FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SI " + DB_Com_Methods.WNLC() + " WHERE SI.CustomerID = CD.CustomerID AND SI.Direction LIKE '%Receive%') ";
                        }

                        // val is declared in this switch section and reused in the AccountHolder
                        // section, which C# allows because all sections of a switch share one
                        // scope.
                        string val;
                        // The wildcard rules match GetFilterTextForGroupBasedMapping, but here the
                        // text is bound as @SearchText instead of being inlined. " AND " is
                        // appended before any branch is chosen.
                        if (!string.IsNullOrEmpty(SearchText))
                        {
                            if (strFilter.Trim() != "")
                            {
                                strFilter += " AND ";
                            }

                            if (SearchExactMatch == false)
                            {
                                if ((Strings.InStr(1, SearchText, "%") <= 0))
                                {
                                    SearchText = "%" + SearchText + "%";
                                }
                            }
                            else
                            {
                                SearchText = SearchText.Replace("[", "[[]").Replace("_", "[_]").Replace("%", "[%]");
                            }

                            val = SearchType.ToUpper();
                            // Whichever branch matches adds a single @SearchText parameter and a
                            // condition. The labels tested mirror the captions from
                            // GetDefaultSearchCriteria after upper-casing, so "Customer Name"
                            // arrives as "CUSTOMER NAME".
                            if (val == "CUSTOMER NAME" || val == "COUNTERPARTY NAME" || val == (get_CustPicker_CustomerNameHeaderText(CustPickerAttrib.Entity_Id).ToUpper()))
                            {
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " CD.CustomerName LIKE @SearchText ";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "CD.CustomerName");
                            }
                            else if (val == ("CIN") || val == ("DOCUMENT ID") || val == (get_CustPicker_CINFilterText(CustPickerAttrib.Entity_Id).Trim().ToUpper()))
                            {
                                // A CIN search matches any of five identity columns. [Searched By]
                                // shows them joined by '/', with '<>' for each null, e.g.
                                // "A123/<>/<>/<>/<>".
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " (ExternalId LIKE @SearchText OR CreditRating1 LIKE @SearchText OR CreditRating2 LIKE @SearchText\r";
                                strFilter += " OR JAH_ID_No3 LIKE @SearchText OR JAH_ID_No4 LIKE @SearchText) \r\n";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "COALESCE(ExternalId, '<>') + '/' + COALESCE(CreditRating1, '<>') + '/' + COALESCE(CreditRating2, '<>') + '/' + COALESCE(JAH_ID_No3, '<>') + '/' + COALESCE(JAH_ID_No4, '<>')"); 

                            }
                            else if (val == "CUSTOMER PAN" || val == "COUNTERPARTY PAN" || val == (get_CustPicker_CustomerPANFilterText(CustPickerAttrib.Entity_Id).ToUpper()))
                            {
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " CD.CustomerID LIKE @SearchText ";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "CD.CustomerID");
                            }
                            else if (val == "PHONE NO")
                            {
                                // The contact columns come from Account_Holder, which is in the
                                // FROM list because a PHONE NO search sets CallDB.
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " ( (AH_Contact_1 LIKE @SearchText) OR (AH_Contact_2 LIKE @SearchText) OR (AH_Contact_3 LIKE @SearchText) )";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>",  "COALESCE(AH_Contact_1, '<>') + '/' + COALESCE(AH_Contact_2, '<>') + '/' + COALESCE(AH_Contact_3, '<>')");
                            }

                            else if (val == ("ELN SUB AC NO"))
                            {
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " AccountNo LIKE @SearchText ";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "AccountNo"); 

                            }
                            else if ((val == "CIF NO.") || (val == (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdLabel", (long)CustPickerAttrib.Entity_Id, "").Trim().ToUpper())))
                            {
                                // The CIF, AIO, TLT, allocation and settlement branches add a
                                // condition only when their table is present. Otherwise strFilter
                                // is left ending in " AND " and [Searched By] later becomes ''.
                                if (bUseCustomerDetailsMiscTable != false)
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    strFilter += " CDM.CDM_External_Id_1 Like @SearchText ";
                                    SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "CDM.CDM_External_Id_1");
                                }

                            }
                            else if (val == ("AIO ACCOUNT NUMBER"))
                            {
                                if ((bUseCustomerDetailsMiscTable != false && oDBAccessor.ColumnExists("CustomerDetails_Misc", "CDM_AIO_Account_No")))
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    strFilter += " CDM.CDM_AIO_Account_No Like @SearchText ";
                                    SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "CDM.CDM_AIO_Account_No");
                                }

                            }
                            else if (val == ("HOGAN SHORT NAME"))
                            {
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " CD.ShortName Like @SearchText ";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "CD.ShortName");
                            }
                            else if (val == "TLT ID")
                            {
                                if (bUseCustomerDetailsMiscTable != false)
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    strFilter += " CDM.CDM_TLT_Id Like @SearchText ";
                                    SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "CDM.CDM_TLT_Id");
                                }

                            }
                            else if (val == "ALLOCATION CODE")
                            {
                                if ((CallDB == true))
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    strFilter += " AH.AH_Allocation_Code Like @SearchText ";
                                    SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "AH.AH_Allocation_Code");
                                }

                            }
                            else if (val == ("SETTLEMENT ACCOUNT"))
                            {
                                if ((CallDB2 == true))
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    strFilter += " (SI.AccountNo LIKE @SearchText)";
                                    SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "SI.AccountNo");
                                }

                            }
                            else if (val == ("OPTIONAL ID"))
                            {
                                Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                strFilter += " PCO.OptionalID Like @SearchText ";
                                SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "PCO.OptionalID");
                            }
                        }

                        // Closes a dangling AND. Example: a CIF search without the misc table
                        // leaves "( 1 = 1)  AND ", which becomes "( 1 = 1)  AND  1 = 1 ".
                        if (strFilter.EndsWith(" AND "))
                        {
                            strFilter += " 1 = 1 ";
                        }
                        // A branch that already replaced the placeholder leaves nothing for this
                        // call to change. When no branch matched, or SearchText was empty, the
                        // column becomes an empty literal.
                        SELECT_PAGING = SELECT_PAGING.Replace("<<SEARCHED_FIELD_NAME>>", "''");

                        StringBuilder BankingFilter = new StringBuilder();
                        // Private keeps customers whose BookName appears among the
                        // Book_Group_Details rows of the named book group, and NonPrivate keeps
                        // the rest. Any other Banking_Type_Filter value leaves BankingFilter
                        // empty.
                        if (CustPickerAttrib.Banking_Type_Filter == EN_Banking_Type_Filter.Private)
                        {
                            BankingFilter.Append(" BookName IN(Select BGD.BookName ");
                            BankingFilter.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Master BGM ").Append(DB_Com_Methods.WNLC()).Append(", ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Details BGD ").Append(DB_Com_Methods.WNLC());
                            BankingFilter.Append(" WHERE BGD.Book_Group_Key = BGM.Book_Group_Key  ");
                            BankingFilter.Append(" AND Book_Group_Name = '").Append(string.Empty).Append("')");
                        }
                        else if (CustPickerAttrib.Banking_Type_Filter == EN_Banking_Type_Filter.NonPrivate)
                        {
                            BankingFilter.Append(" BookName NOT IN(Select BGD.BookName ");
                            BankingFilter.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Master BGM ").Append(DB_Com_Methods.WNLC()).Append(", ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Book_Group_Details BGD ").Append(DB_Com_Methods.WNLC());
                            BankingFilter.Append(" WHERE BGD.Book_Group_Key = BGM.Book_Group_Key ");
                            BankingFilter.Append(" AND Book_Group_Name = '").Append(string.Empty).Append("')");
                        }

                        // The banking condition is joined with AND when both parts have text;
                        // otherwise whichever part exists is used.
                        if (strFilter.CompareTo("") != 0)
                        {
                            if (BankingFilter.ToString().CompareTo("") != 0)
                            {
                                strFilter = strFilter + " AND " + BankingFilter.ToString();
                            }
                            else
                            {
                                strFilter += BankingFilter.ToString();
                            }
                        }
                        else
                        {
                            strFilter += BankingFilter.ToString();
                        }
                        BankingFilter = null;

                        // Customer_Filter picks the query shape. LRC_AND_MASSMARKET unions the
                        // relationship-manager and mass-market halves. ONLY_MASSMARKET and
                        // ENTITY_LRC use one builder each. ENTITY_LRC_SELECTED_RM first adds pool
                        // and group conditions and passes RM_Name. Any other value takes the
                        // default branch, which filters CustomerDetails directly.
                        switch (CustPickerAttrib.Customer_Filter)
                        {
                            case EN_Customer_Filter.LRC_AND_MASSMARKET:
                                query = Get_LRCSQL(SELECT_PAGING, strFilter, (int)Math.Round((double)CustPickerAttrib.Entity_Id), CustPickerAttrib.Login_Id, CustPickerAttrib.Account_Type, Params, oDBAccessor, "", isCol_EitherToSign_Exist, UseCounterparty, bUseCustomerDetailsMiscTable, CustPickerAttrib.UseLimitStatusIndicatorForCustomer, CustPickerAttrib.Deactivated, CustPickerAttrib.Unverified, CustPickerAttrib.Produt_Filter);
                                // UNION, unlike UNION ALL, also drops rows that are identical in
                                // every column across the two halves. Each half keeps its own
                                // GROUP BY, and the ") RSLT" added after the switch wraps the
                                // whole union.
                                query = query + " " + "UNION" + " ";
                                query = query + Get_MassMarketSQL(SELECT_PAGING, strFilter, (int)Math.Round((double)CustPickerAttrib.Entity_Id), CustPickerAttrib.Account_Type, CustPickerAttrib.Login_Id, isCol_EitherToSign_Exist, UseCounterparty, bUseCustomerDetailsMiscTable, CustPickerAttrib.UseLimitStatusIndicatorForCustomer, CustPickerAttrib.Produt_Filter);
                                break;
                            case EN_Customer_Filter.ONLY_MASSMARKET:
                                query = Get_MassMarketSQL(SELECT_PAGING, strFilter, (int)Math.Round((double)CustPickerAttrib.Entity_Id), CustPickerAttrib.Account_Type, CustPickerAttrib.Login_Id, isCol_EitherToSign_Exist, UseCounterparty, bUseCustomerDetailsMiscTable, CustPickerAttrib.UseLimitStatusIndicatorForCustomer, CustPickerAttrib.Produt_Filter);
                                break;
                            case EN_Customer_Filter.ENTITY_LRC:
                                query = Get_LRCSQL(SELECT_PAGING, strFilter, (int)Math.Round((double)CustPickerAttrib.Entity_Id), CustPickerAttrib.Login_Id, CustPickerAttrib.Account_Type, Params, oDBAccessor, "", isCol_EitherToSign_Exist, UseCounterparty, bUseCustomerDetailsMiscTable, CustPickerAttrib.UseLimitStatusIndicatorForCustomer, CustPickerAttrib.Deactivated, CustPickerAttrib.Unverified, CustPickerAttrib.Produt_Filter);
                                break;
                            case EN_Customer_Filter.ENTITY_LRC_SELECTED_RM:
                                // These conditions use CusGrp1, CusGrp and CusSeg from the FROM
                                // list and RMC from Get_LRCSQL. They are appended to strFilter,
                                // which Get_LRCSQL places after its own conditions with AND.
                                if (CustPickerAttrib.ShowCustomerHavingAtleastOnePool == true && (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ColumnExists("Customer_Segment", "Collateral_CalculationYN")))
                                {
                                    strFilter = (Strings.Trim(strFilter) == "" ? "" : strFilter + " AND ");
                                    strFilter += "  ISNULL(CusSeg.Collateral_CalculationYN,'') = 'Y'";
                                    strFilter += " AND ISNULL(CusGrp1.PrimaryPool_YN,'') = 'Y'";
                                    strFilter += "  and CusGrp1.CustomerId = CusGrp.CustomerId ";
                                    strFilter += " AND CusGrp.CustomerGroup = CusSeg.Group_Name";
                                    strFilter += " and CusSeg.Group_Name = RMC.Customer_Group_Name";                                    
                                }
                                if (CustPickerAttrib.ShowOnlyCollateralPoolCustomers == true && (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName).ColumnExists("Customer_Segment", "Collateral_CalculationYN")))
                                {
                                    strFilter = (Strings.Trim(strFilter) == "" ? "" : strFilter + " AND ");
                                    strFilter += " CD.CustomerID = CusGrp.CustomerId ";
                                    strFilter += " AND CusGrp.CustomerGroup = CusSeg.Group_Name";
                                    strFilter += " AND ISNULL(CusSeg.Collateral_CalculationYN,'') = 'Y'";
                                    strFilter += " and CusSeg.Group_Name = RMC.Customer_Group_Name";                                    
                                }

                                // When the entity's ExcludeCustomerInterfaceDefaultCustGroup
                                // starts with "Y" and the request asks for collateral-pool
                                // customers or for the exclusion, customers whose RMC group equals
                                // the configured CustomerInterfaceDefaultCustomerGroupName are
                                // left out. The name is trimmed, upper-cased and bound as
                                // @ExcludeCustGroupName.
                                if ((CustPickerAttrib.ShowOnlyCollateralPoolCustomers == true) || (CustPickerAttrib.ExcludeCustomerInterfaceDefaultCustGroup == true))
                                {
                                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ExcludeCustomerInterfaceDefaultCustGroup", (long)Math.Round(Conversion.Val(CustPickerAttrib.Entity_Id)), "").ToUpper().Trim().StartsWith("Y"))
                                    {
                                        string strCustGroupName = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerInterfaceDefaultCustomerGroupName", (long)Math.Round(Conversion.Val(CustPickerAttrib.Entity_Id)), "").ToUpper().Trim();

                                        strFilter = (Strings.Trim(strFilter) == "" ? "" : strFilter + " AND ");

                                        Params.Add(oDBAccessor.GetINParameter("@ExcludeCustGroupName", strCustGroupName, DbType.String));

                                        strFilter += " RMC.Customer_Group_Name <> @ExcludeCustGroupName ";
                                    }
                                }
                                // Primary-pool filtering applies only when the at-least-one-pool
                                // option is off, because that option already adds its own
                                // primary-pool test on CusGrp1.
                                if ((CustPickerAttrib.ShowCustomerHavingAtleastOnePool == false && CustPickerAttrib.ShowOnlyPrimaryPool == true) && (oDBAccessor.ColumnExists(PELRORIO_DBN.Instance().DCDDBName, "CustomerGroup", "PrimaryPool_YN")))
                                {
                                    strFilter = (Strings.Trim(strFilter) == "" ? "" : strFilter + " AND ");
                                    strFilter += " CD.CustomerID = CusGrp.CustomerId ";
                                    strFilter += " AND CusGrp.CustomerGroup = CusSeg.Group_Name";
                                    strFilter += " AND ISNULL(CusGrp.PrimaryPool_YN,'') = 'Y'";
                                }

                                query = Get_LRCSQL(SELECT_PAGING, strFilter, (int)Math.Round((double)CustPickerAttrib.Entity_Id), CustPickerAttrib.Login_Id, CustPickerAttrib.Account_Type, Params, oDBAccessor, CustPickerAttrib.RM_Name, isCol_EitherToSign_Exist, UseCounterparty, bUseCustomerDetailsMiscTable, CustPickerAttrib.UseLimitStatusIndicatorForCustomer, CustPickerAttrib.Deactivated, CustPickerAttrib.Unverified, CustPickerAttrib.Produt_Filter);
                                break;
                            // Default branch: the query is the SELECT plus a WHERE built from
                            // strFilter and the conditions below. Each condition is joined with
                            // the conditional idiom, which prefixes AND only when the filter
                            // already has text.
                            default:
                                query = SELECT_PAGING + OPTIONALID_WITH_RECORDNO;
                                string filter = "";
                                if (strFilter.Length > 0)
                                {
                                    filter += strFilter;
                                }
                                // An entity id above zero adds a bound entity condition; otherwise
                                // customers of every entity qualify.
                                if ((CustPickerAttrib.Entity_Id > 0))
                                {
                                    Params.Add(oDBAccessor.GetIntParameter("@Customer_Entity_Id", CustPickerAttrib.Entity_Id));
                                    filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ") + " Customer_Entity_Id = @Customer_Entity_Id";
                                }
                                if (!string.IsNullOrEmpty(CustPickerAttrib.Produt_Filter))
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@Product_Code", Strings.UCase(CustPickerAttrib.Produt_Filter), DbType.String));
                                    filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ") + " PC.Product_Id = CPM.CP_Product_Id AND UPPER(PC.Product_Code) = @Product_Code";
                                    filter = filter + " AND CD.CustomerId = CPM.CP_Customer_Id";
                                }
                                switch (CustPickerAttrib.Deactivated)
                                {
                                    case EN_ActivationFilter.Only:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ") + " CD.CustomerActivationFlag = '1' ";
                                        break;
                                    case EN_ActivationFilter.Exclude:
                                    case EN_ActivationFilter.X_Deactivations_N_Not_Approved:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ") + " CD.CustomerActivationFlag = '0' ";
                                        break;
                                }

                                switch (CustPickerAttrib.Unverified)
                                {
                                    case EN_Unverified_Filter.Only:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ") + " DisabledFlag = 1 ";
                                        break;
                                    case EN_Unverified_Filter.Exclude:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ") + " DisabledFlag = 0 ";
                                        break;
                                }
                                // With no builder involved, each account-type case here also
                                // writes the CDM join condition, and All adds only that join. The
                                // type tests match those of the builders, with Bank_Group and
                                // Parent_Bank handled as explicit spellings.
                                switch (CustPickerAttrib.Account_Type)
                                {
                                    case EN_Account_Type.Customer:
                                        filter = (Strings.Trim(filter) == "" ? " " : filter + " AND ");
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += "  CD.CustomerID = CDM.CDM_Customer_ID  AND ";
                                        }
                                        filter += "( Upper(CD.customerType) NOT IN ('INTERBANK', 'COUNTERPARTY') ";
                                        filter += " AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) <> 'PARENTBANK' ";
                                        filter += " AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) <> 'BANKGROUP' ";
                                        filter += "  ) ";

                                        if (CustPickerAttrib.UseLimitStatusIndicatorForCustomer == true)
                                        {
                                            if (bUseCustomerDetailsMiscTable != false)
                                            {
                                                filter += " AND  (CDM.Limit_Status_Indicator = 'D') ";
                                            }
                                        }

                                        break;
                                    case EN_Account_Type.InterBank:
                                    case EN_Account_Type.CounterpartyOrError:
                                        filter = (Strings.Trim(filter) == "" ? " " : filter + " AND ");
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += " CD.CustomerID = CDM.CDM_Customer_ID AND ";
                                        }
                                        filter += "( Upper(CD.customerType) IN ('INTERBANK', 'COUNTERPARTY'  ";
                                        if (CustPickerAttrib.Account_Type == EN_Account_Type.CounterpartyOrError)
                                        {
                                            filter += " , 'ERROR' ";
                                        }
                                        filter += " ) ";
                                        filter += " OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) = 'PARENTBANK' ";
                                        filter += " OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ',''), '-', ''), '_','')) = 'BANKGROUP'  ";
                                        filter += "  ) ";
                                        break;
                                    case EN_Account_Type.Booking_Branch:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                        filter += " LTRIM(RTRIM(Upper(CD.customerType))) IN ('INTERBANK') ";
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += "AND CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                    case EN_Account_Type.All:
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                            filter += " CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                    case EN_Account_Type.Bank_Group:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                        // Bank_Group and Parent_Bank each accept four spellings
                                        // after trimming and upper-casing, so "bank-group "
                                        // matches BANK-GROUP.
                                        filter += " LTRIM(RTRIM(Upper(CD.customerType))) IN ('BANK_GROUP','BANK GROUP', 'BANKGROUP','BANK-GROUP') ";
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += " AND CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                    case EN_Account_Type.Parent_Bank:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                        filter += " LTRIM(RTRIM(Upper(CD.customerType))) IN ('PARENT_BANK','PARENT BANK', 'PARENTBANK','PARENT-BANK') ";
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += " AND CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                    case EN_Account_Type.Error:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableErrorACTypeInCustomerPicker", (long)CustPickerAttrib.Entity_Id, "").Trim().ToUpper().StartsWith("Y"))
                                        {
                                            filter += " LTRIM(RTRIM(Upper(CD.customerType))) = 'ERROR' ";
                                        }
                                        else
                                        {
                                            filter += " 1 = 1 ";
                                        }
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += " AND CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                    case EN_Account_Type.Proxy:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                        filter += " LTRIM(RTRIM(Upper(CD.customerType))) IN ('PROXY') ";
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += "AND CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                    case EN_Account_Type.Consol:
                                        filter = (Strings.Trim(filter) == "" ? "" : filter + " AND ");
                                        filter += " LTRIM(RTRIM(Upper(CD.customerType))) IN ('CONSOL') ";
                                        if (bUseCustomerDetailsMiscTable != false)
                                        {
                                            filter += "AND CD.CustomerID = CDM.CDM_Customer_ID ";
                                        }
                                        break;
                                }

                                // The counterparty-code equality needs the counterparty column
                                // (UseCounterparty), the request's UseCounterPartyFilter and a
                                // non-empty code. The code is trimmed before it is bound.
                                if (UseCounterparty == true)
                                {
                                    if (CustPickerAttrib.UseCounterPartyFilter && !string.IsNullOrEmpty(CustPickerAttrib.CounterPartyFilter))
                                    {
                                        filter = Conversions.ToString((Strings.Trim(filter).CompareTo(("")) <= 0 ? "" : filter + " AND "));
                                        Params.Add(oDBAccessor.GetINParameter("@CDM_Counterparty_Code", CustPickerAttrib.CounterPartyFilter.Trim(), DbType.String));
                                        filter += " CDM.CDM_Counterparty_Code = @CDM_Counterparty_Code ";
                                    }
                                }

                                // WHERE is written only when the filter has text after trimming.
                                query += Conversions.ToString(filter.Trim() == "" ? "" : " WHERE " + filter);
                                break;
                        }

                        // Closes the inner SELECT opened in SELECT_PAGING and names it RSLT. With
                        // paging, the outer WHERE keeps RecordNumber in (MinRecordNumber,
                        // MaxRecordNumber], so page 2 of size 10 keeps rows 11 to 20.
                        query += " ) RSLT ";

                        if (Pagination.EnablePagination)
                        {
                            query = query + " WHERE  RSLT.RecordNumber > " + Convert.ToString(Pagination.MinRecordNumber) + " AND RSLT.RecordNumber <= " + Convert.ToString(Pagination.MaxRecordNumber);
                        }
                        break;
                    // The account-holder search reads Account_Holder, plus the optional-id view
                    // when needed, numbers the rows by holder name and returns fixed columns, with
                    // [Either To Sign] always an empty string.
                    case EN_Customer_Or_Account_Filter.AccountHolder:
                        {
                            // filterSQL starts with an always-true WHERE, so every later condition
                            // can begin with AND.
                            filterSQL = " WHERE 1 = 1 ";
                            if (Pagination.EnablePagination)
                            {
                                query = "SELECT TOP " + Convert.ToString(Pagination.PageSize) + " * FROM ";
                            }
                            else
                            {
                                query = "SELECT * FROM ";
                            }

                            query += " ( ";
                            query += "SELECT ROW_NUMBER() OVER (ORDER BY AH.AH_Name ASC) [RecordNumber], Count(AH.AH_ID) OVER () as TotalCount";
                            query += ", AH.AH_Id [AH Id], AH.AH_Name [Name], (AH.AH_Doc_Type) as [Doc Type], AH.AH_Doc_Id [Doc Id], AH.AH_Type_1 AS [Type], ISNULL(AH.AH_CIF_No,'') AS [CIF No], '' [Either To Sign] ";
                            query += ", <<SEARCHED_FIELD_NAME>>  [Searched By]";

                            query += " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH " + DB_Com_Methods.WNLC();
                            if (SearchType.ToUpper().CompareTo(("OPTIONAL ID")) == 0)
                            {
                                query += ", " + PELRORIO_DBN.Instance().CustomerDbName + "..vw_ProfileConcatOptionalID PCO " + DB_Com_Methods.WNLC();
                                filterSQL += " AND (PCO.AH_ID = AH.AH_Id)  ";
                            }
                            string[] AH_IDs = CustPickerAttrib.ParentCompanyIDFilter;

                            if (AH_IDs != null && AH_IDs.Length > 0)
                            {
                                string sAH_IDs = AddINParameterList(AH_IDs, "@AH_ID_", Params, oDBAccessor);
                                if (CustPickerAttrib.IncludeChildCustomers == true)
                                {
                                    filterSQL = filterSQL + " AND (AH.AH_Parent_Company IN  ( " + sAH_IDs + " ) OR AH.AH_ID IN ( " + sAH_IDs + " ))";
                                }
                                else
                                {
                                    filterSQL = filterSQL + " AND (AH.AH_ID IN ( " + sAH_IDs + " ))";
                                }
                            }

                            // The same entity, activation, verification and customer-type
                            // conditions are applied with and without search text. The search
                            // branch first adds one search condition and binds @SearchText.
                            if (string.IsNullOrEmpty(SearchText))
                            {
                                if ((CustPickerAttrib.Entity_Id > 0))
                                {
                                    Params.Add(oDBAccessor.GetIntParameter("@AH_Entity_Id", CustPickerAttrib.Entity_Id));
                                    filterSQL += " AND AH.AH_Entity_Id = @AH_Entity_Id";
                                }
                                switch (CustPickerAttrib.Deactivated)
                                {
                                    case EN_ActivationFilter.Only:
                                        filterSQL += " AND AH.AH_Activation_Flag = 1 ";
                                        break;
                                    case EN_ActivationFilter.Exclude:
                                    case EN_ActivationFilter.X_Deactivations_N_Not_Approved:
                                        filterSQL += " AND AH.AH_Activation_Flag = 0 ";
                                        break;
                                }

                                // Only writes AH_Verified_YN_FLag = 1 and Exclude writes 0. Any
                                // other value adds nothing.
                                switch (CustPickerAttrib.Unverified)
                                {
                                    case EN_Unverified_Filter.Only:
                                        filterSQL += " AND AH.AH_Verified_YN_FLag = 1 ";
                                        break;
                                    case EN_Unverified_Filter.Exclude:
                                        filterSQL += " AND AH.AH_Verified_YN_FLag = 0 ";
                                        break;
                                }
                                // Customer_Type narrows AH_Type_1 to 'Individual' or
                                // 'Non-Individual'. Other values keep both.
                                switch (CustPickerAttrib.Customer_Type)
                                {
                                    case EN_Customer_Type.Individual:
                                        filterSQL += " AND AH.AH_Type_1 = 'Individual' ";
                                        break;
                                    case EN_Customer_Type.NonIndividual:
                                        filterSQL += " AND AH.AH_Type_1 = 'Non-Individual' ";
                                        break;
                                }
                                query += filterSQL;
                            }
                            else
                            {
                                if (SearchExactMatch == false)
                                {
                                    if ((Strings.InStr(1, SearchText, "%") <= 0))
                                    {
                                        SearchText = "%" + SearchText + "%";
                                    }
                                }
                                else
                                {
                                    SearchText = SearchText.Replace("[", "[[]").Replace("_", "[_]").Replace("%", "[%]");
                                }

                                val = SearchType.ToUpper();
                                // Only name, PAN, CIN or document id (including the configured CIN
                                // label), CIF and optional id are searchable here. Name and PAN
                                // match only their fixed labels. Any other search type adds no
                                // search condition, so the remaining filters alone decide the
                                // rows.
                                if (val == "CUSTOMER NAME" || val == "COUNTERPARTY NAME")
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    filterSQL += " AND AH.AH_Name LIKE @SearchText";
                                    query = query.Replace("<<SEARCHED_FIELD_NAME>>", "AH.AH_Name");
                                }
                                else if (val == "CUSTOMER PAN" || val == "COUNTERPARTY PAN")
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    filterSQL += " AND AH.AH_ID LIKE @SearchText";
                                    query = query.Replace("<<SEARCHED_FIELD_NAME>>", "AH.AH_ID");
                                }
                                else if (val == "CIN" || val == "DOCUMENT ID" || val == (get_CustPicker_CINFilterText(CustPickerAttrib.Entity_Id).Trim().ToUpper()))
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    // CIN matches the concatenation of document type and id. Type
                                    // "PP" with id "123" gives "PP123", which "%123%" finds.
                                    filterSQL += " AND (AH.AH_Doc_Type + AH.AH_Doc_Id) LIKE @SearchText";
                                    query = query.Replace("<<SEARCHED_FIELD_NAME>>", "AH.AH_Doc_Type + AH.AH_Doc_Id");
                                }
                                else if ((val == "CIF NO.") || (val == (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdLabel", (long)CustPickerAttrib.Entity_Id, "").Trim().ToUpper())))
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    filterSQL += " AND AH.AH_CIF_No LIKE @SearchText";
                                    query = query.Replace("<<SEARCHED_FIELD_NAME>>", "AH.AH_CIF_No");
                                }
                                else if (val == "OPTIONAL ID")
                                {
                                    Params.Add(oDBAccessor.GetINParameter("@SearchText", SearchText, DbType.String));
                                    filterSQL += " AND PCO.OptionalID Like @SearchText ";
                                    query = query.Replace("<<SEARCHED_FIELD_NAME>>", "PCO.OptionalID");
                                }

                                if ((CustPickerAttrib.Entity_Id > 0))
                                {
                                    Params.Add(oDBAccessor.GetIntParameter("@AH_Entity_Id", CustPickerAttrib.Entity_Id));
                                    filterSQL += " AND AH.AH_Entity_Id = @AH_Entity_Id";
                                }
                                switch (CustPickerAttrib.Deactivated)
                                {
                                    case EN_ActivationFilter.Only:
                                        filterSQL += " AND AH.AH_Activation_Flag = 1 ";
                                        break;
                                    case EN_ActivationFilter.Exclude:
                                    case EN_ActivationFilter.X_Deactivations_N_Not_Approved:
                                        filterSQL += " AND AH.AH_Activation_Flag = 0 ";
                                        break;
                                }

                                switch (CustPickerAttrib.Unverified)
                                {
                                    case EN_Unverified_Filter.Only:
                                        filterSQL += " AND AH.AH_Verified_YN_FLag = 1 ";
                                        break;
                                    case EN_Unverified_Filter.Exclude:
                                        filterSQL += " AND AH.AH_Verified_YN_FLag = 0 ";
                                        break;
                                }
                                switch (CustPickerAttrib.Customer_Type)
                                {
                                    case EN_Customer_Type.Individual:
                                        filterSQL += "  AND AH.AH_Type_1 = 'Individual' ";
                                        break;
                                    case EN_Customer_Type.NonIndividual:
                                        filterSQL += "  AND AH.AH_Type_1 = 'Non-Individual' ";
                                        break;
                                }
                                query += filterSQL;
                            }
                            // An empty or unmatched search leaves the placeholder, which becomes
                            // ''.
                            query = query.Replace("<<SEARCHED_FIELD_NAME>>", "''");
                            query += " ) RSLT ";

                            if (Pagination.EnablePagination)
                            {
                                query = query + " WHERE  RSLT.RecordNumber > " + Convert.ToString(Pagination.MinRecordNumber) + " AND RSLT.RecordNumber <= " + Convert.ToString(Pagination.MaxRecordNumber);
                            }
                        }

                        break;
                }

                // Every path runs through this one call with the collected parameters. When
                // CA_Filter is neither Account nor AccountHolder, query is still the empty string
                // here.
                functionReturnValue = oDBAccessor.GetDataTable(query, Params.ToArray());
            }
             catch (Exception Ex)
            {
                throw;
            }
            finally
            {
                oDBAccessor = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Same search with SearchExactMatch false, so text without % is matched as a substring.
        /// </summary>
        public static DataTable Get_Search_Result(CustomerPickerParams CustPickerAttrib, string SearchText, string SearchType, int PageNumber)
        {
            try
            {
                return Get_Search_Result(CustPickerAttrib, SearchText, SearchType, PageNumber, false);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the Data_Value and Misc1 columns of the Common_Data rows of the given type. It
        /// reports Misc1 as the column to display and Data_Value as the value column. The ref names
        /// are set only after the query returns; on an exception they keep the caller's values and
        /// the exception is rethrown.
        /// </summary>
        internal static DataTable GetSearchCriteriaFromCommonData(string DataType, ref string DisplayMember, ref string ValueMember)
        {
            DataTable functionReturnValue;
            StringBuilder sSQL = null;
            IFINIQDBAccess oDBAccessor = null;
            try
            {
                sSQL = new StringBuilder();
                sSQL.Append(" SELECT Data_Value, Misc1 FROM ");
                sSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ").Append(DB_Com_Methods.WNLC());
                sSQL.Append(" WHERE Data_Type = @CommonDataType ");

                List<IDbDataParameter> Params = new List<IDbDataParameter>();
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                Params.Add(oDBAccessor.GetINParameter("@CommonDataType", DataType, DbType.String));
                functionReturnValue = oDBAccessor.GetDataTable(sSQL.ToString(), Params.ToArray());
                DisplayMember = "Misc1";
                ValueMember = "Data_Value";
            }
             catch (Exception ex)
            {
                throw;
            }
            finally
            {
                sSQL = null;
                oDBAccessor = null;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns the entity's configured caption for the customer-name search, trimmed, or
        /// "Customer Name" when none is set. Callers upper-case the result before comparing, so the
        /// caption matches in any case.
        /// </summary>
        private static string get_CustPicker_CustomerNameHeaderText(int EntityID)
        {
            string ValueOf_CustPicker_CustomerNameHeaderText = null;
            ValueOf_CustPicker_CustomerNameHeaderText = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustPicker_CustomerNameHeaderText", (long)EntityID, "").Trim();
            if ((ValueOf_CustPicker_CustomerNameHeaderText.Trim().CompareTo((""))) == 0)
                ValueOf_CustPicker_CustomerNameHeaderText = "Customer Name";

            return ValueOf_CustPicker_CustomerNameHeaderText;
        }

        /// <summary>
        /// Same pattern for the PAN search label, with "Customer PAN" as the fallback.
        /// </summary>
        private static string get_CustPicker_CustomerPANFilterText(int EntityID)
        {
            string ValueOf_CustPicker_CustomerPANFilterText = null;
            ValueOf_CustPicker_CustomerPANFilterText = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustPicker_CustomerPANFilterText", (long)EntityID, "").Trim();
            if ((ValueOf_CustPicker_CustomerPANFilterText.Trim().CompareTo((""))) == 0)
                ValueOf_CustPicker_CustomerPANFilterText = "Customer PAN";

            return ValueOf_CustPicker_CustomerPANFilterText;
        }

        /// <summary>
        /// Same pattern for the CIN search label, with "CIN" as the fallback.
        /// </summary>
        private static string get_CustPicker_CINFilterText(int EntityID)
        {
            string ValueOf_CustPicker_CINFilterText = null;
            ValueOf_CustPicker_CINFilterText = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustPicker_CINFilterText", (long)EntityID, "").Trim();
            if ((ValueOf_CustPicker_CINFilterText.Trim().CompareTo((""))) == 0)
                ValueOf_CustPicker_CINFilterText = "CIN";

            return ValueOf_CustPicker_CINFilterText;
        }

        /// <summary>
        /// Picks how the search-field list is built. A CustomerPickerSearchCriteriaSource of
        /// exactly "DYNAMIC" reads it from Common_Data, while "DEFAULT" or any other value,
        /// including "dynamic" in lower case, uses the built-in list. DefaultSearchFieldIndex
        /// passes through by reference and may come back unchanged.
        /// </summary>
        internal static List<string> SearchFieldList(int EntityID, EN_Customer_Or_Account_Filter C_Or_A_Filter, EN_Account_Type Account_Type, ref int DefaultSearchFieldIndex)
        {
            List<string> functionReturnValue;
            string SearchCriteriaMode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerPickerSearchCriteriaSource", (long)EntityID, "");
            if (SearchCriteriaMode == "DEFAULT")
            {
                functionReturnValue = GetDefaultSearchCriteria(C_Or_A_Filter, Account_Type, EntityID, ref DefaultSearchFieldIndex);
            }
            else if (SearchCriteriaMode == "DYNAMIC")
            {
                functionReturnValue = GetCommonDataBasedSearchCriteria(C_Or_A_Filter, Account_Type, ref DefaultSearchFieldIndex);
            }
            else
            {
                functionReturnValue = GetDefaultSearchCriteria(C_Or_A_Filter, Account_Type, EntityID, ref DefaultSearchFieldIndex);
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Builds the built-in search-field captions, prefixed "Customer" for the Customer and All
        /// account types and "Counterparty" otherwise. Account gets name, CIN and PAN,
        /// AccountHolder gets name and CIN, and other filters start empty. A CIF entry follows when
        /// the misc table is used. "AIO Account Number" comes last and becomes the default when
        /// CaptureAIOAccountNoInCustomerSetup is on. Example: Account, Customer, misc table, no
        /// label configured, AIO on gives five entries with default index 4. Upper-cased, these
        /// captions are the search types Get_Search_Result tests.
        /// </summary>
        private static List<string> GetDefaultSearchCriteria(EN_Customer_Or_Account_Filter C_Or_A_Filter, EN_Account_Type Account_Type, int EntityID, ref int DefaultSearchFieldIndex)
        {
            List<string> functionReturnValue;
            string prefix = "";
            if (Account_Type == EN_Account_Type.Customer || Account_Type == EN_Account_Type.All)
            {
                prefix = "Customer";
            }
            else
            {
                prefix = "Counterparty";
            }

            functionReturnValue = new List<string>();

            switch (C_Or_A_Filter)
            {
                case EN_Customer_Or_Account_Filter.AccountHolder:
                    functionReturnValue.Add(prefix + " Name");
                    functionReturnValue.Add("CIN");
                    break;
                case EN_Customer_Or_Account_Filter.Account:
                    functionReturnValue.Add(prefix + " Name");
                    functionReturnValue.Add("CIN");
                    functionReturnValue.Add(prefix + " PAN");
                    break;
            }

            // Called without an accessor, UseCustomerDetail_MiscTable creates its own for this
            // check.
            if (UseCustomerDetail_MiscTable(EntityID) != false)
            {
                if ((PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdLabel", (long)EntityID, "").Trim().CompareTo((""))) != 0)
                {
                    // A configured CustomerExternalIdLabel replaces the fixed "CIF No." caption.
                    // Get_Search_Result accepts either one.
                    functionReturnValue.Add(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CustomerExternalIdLabel", (long)EntityID, "").Trim());
                }
                else
                {
                    functionReturnValue.Add("CIF No.");
                }
            }

            int defaultIndex = 0;

            // Add "Account Number" option only for those entities who want to capture "AIO Account No" in "Customer Setup" page.
            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureAIOAccountNoInCustomerSetup", (long)EntityID, "").ToUpper().Trim().StartsWith("Y"))
            {
                // The AIO entry is added last, so Count - 1 is its index, and it becomes the
                // default selection.
                functionReturnValue.Add("AIO Account Number");
                defaultIndex = functionReturnValue.Count - 1;
            }

            // When the list is empty, the caller's index is left as it was instead of being set to
            // 0.
            if (functionReturnValue.Count > 0)
            {
                DefaultSearchFieldIndex = defaultIndex;
            }

            return functionReturnValue;
        }
        /// <summary>
        /// Reads the search-field captions from Common_Data. Customer and All use the Find_Cust_
        /// types and every other account type uses Find_CPTY_, with the _AC suffix for Account and
        /// _AH for anything else. The index is set to 0 only when rows exist, and an empty list
        /// comes back when none do.
        /// </summary>
        private static List<string> GetCommonDataBasedSearchCriteria(EN_Customer_Or_Account_Filter C_Or_A_Filter, EN_Account_Type _Account_Type, ref int DefaultSearchFieldIndex)
        {
            List<string> functionReturnValue = null;
            string FilterType;
            FilterType = null;
            string DisplayMember;
            DisplayMember = string.Empty;
            string ValueMember;
            ValueMember = string.Empty;
            try
            {
                switch (_Account_Type)
                {
                    case EN_Account_Type.Customer:
                    case EN_Account_Type.All:
                        FilterType = Conversions.ToString(C_Or_A_Filter == EN_Customer_Or_Account_Filter.Account ? "Find_Cust_Filter_Type_AC" : "Find_Cust_Filter_Type_AH");
                        break;
                    default:
                        FilterType = Conversions.ToString(C_Or_A_Filter == EN_Customer_Or_Account_Filter.Account ? "Find_CPTY_Filter_Type_AC" : "Find_CPTY_Filter_Type_AH");
                        break;
                }

                DataTable dtSearchCriteria = GetSearchCriteriaFromCommonData(FilterType, ref DisplayMember, ref ValueMember);
                List<string> SearchCriteria = new List<string>();
                if (dtSearchCriteria != null && dtSearchCriteria.Rows.Count > 0)
                {
                    foreach (DataRow searchCriteria in dtSearchCriteria.Rows)
                    {
                        // Each caption is read from the display column that
                        // GetSearchCriteriaFromCommonData reported, which is Misc1.
                        SearchCriteria.Add(Conversions.ToString(searchCriteria[DisplayMember]));
                    }
                    DefaultSearchFieldIndex = 0;
                }

                functionReturnValue = SearchCriteria;
            }
             catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Reads DataPageSize for the entity and clamps it. A non-numeric value gives 5, a negative
        /// value is made positive, anything above 50 becomes 10 and anything below 5 becomes 5.
        /// Examples: "-20" gives 20, "100" gives 10, "3" gives 5 and "25" gives 25. int.MinValue
        /// makes Math.Abs throw OverflowException.
        /// </summary>
        internal static int PageSizeOfCustomerSearch(int EntityID)
        {
            int PageSize;
            if (int.TryParse(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DataPageSize", (long)EntityID, ""), out PageSize))
            {
                PageSize = Math.Abs(PageSize);
            }
            else
            {
                PageSize = 5;
            }
            if (PageSize > 50) PageSize = 10;
            if (PageSize < 5) PageSize = 5;
            return PageSize;
        }

        /// <summary>
        /// Returns code and value pairs of result-column captions from the CVP picker-names source.
        /// Customer and All use the CUST common-data types, InterBank uses the CPTY types, and
        /// every other account type falls back to CUST. The _AC or _AH suffix follows whether the
        /// filter is Account.
        /// </summary>
        internal static CVPair[] CustomColumnNameList(SearchResultFieldNamesRequest Request)
        {
            CVPair[] functionReturnValue = null;
            try
            {
                CVPBoxDataProvider oCVPBoxDataProvider = null;
                CVPRequest cvpr = new CVPRequest();
                cvpr.TypeOfCVP = CVPType.CVP_PICKER_NAMES;
                cvpr.SortBy = CVPSortType.BY_ID;

                CVPCommonDataFilterArgs cdFilter = new CVPCommonDataFilterArgs();
                switch (Request.AccountType)
                {
                    case EN_Account_Type.Customer:
                    case EN_Account_Type.All:
                        cdFilter.CommonDataType = Conversions.ToString(Request.C_Or_A_Filter == EN_Customer_Or_Account_Filter.Account ? "SRCHRSLT_CUST_COL_NAMES_AC" : "SRCHRSLT_CUST_COL_NAMES_AH");
                        break;
                    case EN_Account_Type.InterBank:
                        cdFilter.CommonDataType = Conversions.ToString(Request.C_Or_A_Filter == EN_Customer_Or_Account_Filter.Account ? "SRCHRSLT_CPTY_COL_NAMES_AC" : "SRCHRSLT_CPTY_COL_NAMES_AH");
                        break;
                    default:
                        cdFilter.CommonDataType = Conversions.ToString(Request.C_Or_A_Filter == EN_Customer_Or_Account_Filter.Account ? "SRCHRSLT_CUST_COL_NAMES_AC" : "SRCHRSLT_CUST_COL_NAMES_AH");
                        break;
                }
                cvpr.Filter = cdFilter as CVPFilterArgs;
                oCVPBoxDataProvider = new CVPBoxDataProvider();
                // Only the CVP type and the filter string reach GetDataViewForCVPBox. The select
                // reads the provider's ValueMember and DisplayMember for each row after that call
                // has run, and ToArray evaluates the query inside the try, so any error is
                // rethrown here.
                functionReturnValue = (from DataRowView dr in oCVPBoxDataProvider.GetDataViewForCVPBox(cvpr.TypeOfCVP, cvpr.Filter.FilterString(), false) select new CVPair() { Code = Conversions.ToString(dr[oCVPBoxDataProvider.ValueMember]), Value = Conversions.ToString(dr[oCVPBoxDataProvider.DisplayMember]) }).ToArray();
            }
             catch (Exception ex)
            {
                throw;
            }
            return functionReturnValue;
        }
    }
}
