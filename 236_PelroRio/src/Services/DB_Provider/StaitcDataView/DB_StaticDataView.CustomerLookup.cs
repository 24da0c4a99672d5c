/*
 * Builds and runs the SQL lookups behind static-data screens: customers with per-entity column
 * labels, dealers, books, customer groups, customer SSIs, counterparty SSIs and customer identity
 * rows. Each internal reader takes an entity id and an optional name search, gets a database
 * accessor from the factory, wraps the search text in % wildcards for LIKE, appends SQL text line
 * by line and returns the accessor's DataTable. Optional columns and joins depend on per-entity
 * config switches or on asking the accessor whether a column exists, so the set of result columns
 * varies. The oConn and strSQL fields are shared by all methods, and every finally block nulls
 * oConn, so a caller must re-acquire it after a nested call. The customer select text takes its
 * column aliases from a header-label object that Get_Customer_Header_Text fills from rows returned
 * by Get_Customer_Definition_Locale.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;
using PelroRio.StaticDataView.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.DB_Provider.StaitcDataView
{
    /// <summary>
    /// Groups the lookup queries for one service. Its methods share the connection and SQL-builder
    /// fields below instead of using locals (Customer Identity uses its own builder), so the order
    /// of nested calls matters.
    /// </summary>
    internal class DB_StaticDataView
    {
        /// <summary>
        /// Accessor for the current query. Each method fetches it for its own database name
        /// (common, customer or the DCD database) and sets it back to null in its finally block.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Builder for the current query's text, created at the start of a method and usually set
        /// to null in its finally block. A nested call therefore leaves it null for the caller.
        /// </summary>
        private StringBuilder strSQL;

        /// <summary>
        /// to get customized header lable for customer lookup based on the entity id.
        /// </summary>
        /// <param name="dtCDL"></param>
        /// <param name="EntityId"></param>
        /// <returns></returns>
        private Database_Transaction_Response Get_Customer_Definition_Locale(ref DataTable dtCDL, long EntityId)
        {
            // Loads the label rows for every customer field, paired with that entity's local
            // override where one exists. The result goes back through the ref table and the status
            // is returned.
            strSQL = new StringBuilder();
            // Holds one parameter, the entity id, which is bound as a string.
            IDbDataParameter[] oParams = new IDbDataParameter[1];
            try
            {                
                // The label tables are read from the common database, not the customer database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The long entity id is passed as text. For example, 42 goes in as "42".
                oParams[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                // Selects the field key, its default label, and the local label and display
                // settings. Only the key and the two labels are read by the caller.
                strSQL.AppendLine("SELECT CDM_DB_Field_Name,CDM_Default_Screen_Label,CDL_Screen_Label,CDL_Field_Length_On_Screen,CDL_FOrmat,CDL_Bitmap");
                // The table hint comes from the factory's non-database accessor and is inserted
                // right after each table alias.
                strSQL.AppendLine(" FROM Customer_Definition_Master CDM "
                        + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause()
                        + " LEFT OUTER JOIN ");
                // The join keeps every master row. Local columns are DBNull where no local row
                // matches.
                strSQL.AppendLine(" Customer_Definition_Local CDL "
                        + PELRORIO_DB_FACTORY.CreateFactory().NoNDatabaseAccessor().WITHNOLOCKClause()
                        + "ON CDM_Id = CDL_CDM_Id");
                // The entity filter is part of the ON clause, not a WHERE clause, so it only
                // limits which local rows attach. For example, if the master holds 5 fields and
                // the entity has local labels for 2, all 5 rows still return, and 3 of them have a
                // DBNull CDL_Screen_Label.
                strSQL.AppendLine(" AND CDL_Entity_Id=@EntityId");
                // The accessor runs the text with the single @EntityId parameter and fills the
                // caller's table.
                dtCDL = oConn.GetDataTable(strSQL.ToString(), oParams);
                // Because of the outer join, the row count depends only on the master table, so an
                // entity with no local labels still gets Db_Successful when master rows exist.
                if (dtCDL.Rows.Count > 0)
                    return Database_Transaction_Response.Db_Successful;
                // Only reached when the master table itself returned no rows.
                return Database_Transaction_Response.Db_No_Data;
            }
            catch (Exception ex)
            {
                // Any failure becomes a FaultException that carries the innermost exception's
                // message. Get_Customer_Header_Text wraps it again.
                throw new FaultException("Error occurred at Get_Customer_Definition_Locale : " + ex.GetBaseException().Message);
            }
            finally
            {
                // Clears the shared fields even on success. Callers that go on to build SQL must
                // create the builder and fetch the accessor again.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Customer Header Text.
        /// </summary>
        private StaticDataView_Customer_Column_Header udtCustomer_Col_Header = new StaticDataView_Customer_Column_Header();

        /// <summary>
        /// For Getting Customer Header Text.
        /// </summary>
        /// <param name="EntityID"></param>
        private void Get_Customer_Header_Text(long EntityID)
        {
            // Holds the label chosen for the current row. It is set on every loop pass, so it is
            // never null when the switch reads it.
            string strDBFieldName = null;            
            // Filled by Get_Customer_Definition_Locale through its ref parameter.
            DataTable dtCDL_Heading = null;
            DataRow dr = null;
            // This value is what gets passed to Get_Customer_Definition_Locale as its entity
            // filter. EntityID also decides the config switch below.
            long lLocaleId = EntityID;
            // Fills the shared header-label field for one entity. Defaults are set first, and
            // local or default screen labels from the database replace them only when the entity's
            // advanced metadata switch is on.
            try
            {
                // Resets the working label before any rows are read.
                strDBFieldName = "";
                // Every header is reset to its built-in default on each call. The field lives on
                // the instance, so without this reset labels from an earlier entity would carry
                // into the next select clause.
                udtCustomer_Col_Header.LongName = "Main_AC_holder";
                udtCustomer_Col_Header.PrintName = "Print_Name_Line1";
                udtCustomer_Col_Header.PrintName_Line2 = "Print_Name_Line2";
                udtCustomer_Col_Header.ShortName = "Short_Name";
                udtCustomer_Col_Header.CustomerMisc1 = "Agreement_Date";
                udtCustomer_Col_Header.CustomerMisc2 = "Suitability_Date";
                udtCustomer_Col_Header.State = "State";
                udtCustomer_Col_Header.ZipCode = "Zip_Code";
                udtCustomer_Col_Header.ConfirmationType = "Mail_Code";
                udtCustomer_Col_Header.FaxNumber = "Fax_No";
                udtCustomer_Col_Header.ContactPerson = "Contact_Person";
                udtCustomer_Col_Header.Country = "Country";
                udtCustomer_Col_Header.Address = "Address_line1";
                udtCustomer_Col_Header.Building = "Address_line2";
                udtCustomer_Col_Header.Street = "Address_line3";
                udtCustomer_Col_Header.City = "City";
                udtCustomer_Col_Header.OptionCutLocation = "Option_Cut_location";
                udtCustomer_Col_Header.OptionCutTime = "Option_Cut_time";
                // The ReadAccess column is shown under the Remarks heading by default. Its case
                // below falls back to this same text when the database gives a blank label.
                udtCustomer_Col_Header.ReadAccess = "Remarks";
                udtCustomer_Col_Header.Language_Id = "Language";
                // BranchCode is labelled as the customer service channel by default.
                udtCustomer_Col_Header.BranchCode = "Customer_service_channel";
                // When this per-entity switch is off, no database read happens and every header
                // keeps the default set above.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableAdvancedCustomerMetaDataSetup", EntityID, ""))
                {
                    //if entity id enabled advanced customer meta data view
                    //to get locale customized lable to the particular customer lookup header.
                    //if entity id not enabled the advanced customer meta data
                    //return deafult conventional customer lookup column header.
                    //assign values to the variables based on the db table columns.
                    if (Get_Customer_Definition_Locale(ref dtCDL_Heading, lLocaleId) == Database_Transaction_Response.Db_Successful)
                    {
                        // Each row describes one customer field. Rows are applied in table order,
                        // so if two rows share a field key, the last one wins.
                        foreach (object itemdr_loopVariable in dtCDL_Heading.Rows)
                        {
                            // DataTable.Rows yields untyped objects here, so each one is cast back
                            // to DataRow.
                            dr = (DataRow)itemdr_loopVariable;
                            // A DBNull local screen label falls back to the default screen label,
                            // and failing that to an empty label.
                            if (!(dr["CDL_Screen_Label"] is DBNull) && !string.IsNullOrEmpty(dr["CDL_Screen_Label"].ToString()))
                            {
                                // The entity's own label takes priority over the master default.
                                strDBFieldName = dr["CDL_Screen_Label"].ToString();
                            }
                            else if (!(dr["CDM_Default_Screen_Label"] is DBNull) && !string.IsNullOrEmpty(dr["CDM_Default_Screen_Label"].ToString()))
                            {
                                // The master default is used when the local label is DBNull or
                                // empty, which includes every field the entity never customised.
                                strDBFieldName = dr["CDM_Default_Screen_Label"].ToString();
                            }
                            else
                            {
                                // With neither label present, the matched header is set to an
                                // empty string, not left at its code default. READACCESS is the
                                // only field that falls back to its default in that case.
                                strDBFieldName = "";
                            }
                            // The switch keys on the raw CDM_DB_Field_Name, not on strDBFieldName.
                            // A row whose field name is null or empty matches no case and leaves
                            // that header at its default. When a case does match, strDBFieldName
                            // holds the local or default screen label for that field.
                            switch (dr["CDM_DB_Field_Name"].ToString())
                            {
                                // Field keys are matched case-sensitively against upper-case text,
                                // so a key stored in another case is ignored.
                                case "LONGNAME":
                                    udtCustomer_Col_Header.LongName = strDBFieldName;
                                    break;
                                case "PRINTNAME":
                                    udtCustomer_Col_Header.PrintName = strDBFieldName;
                                    break;
                                case "PRINTNAME_LINE2":
                                    udtCustomer_Col_Header.PrintName_Line2 = strDBFieldName;
                                    break;
                                case "SHORTNAME":
                                    udtCustomer_Col_Header.ShortName = strDBFieldName;
                                    break;
                                case "CUSTOMERMISC1":
                                    udtCustomer_Col_Header.CustomerMisc1 = strDBFieldName;
                                    break;
                                case "CUSTOMERMISC2":
                                    udtCustomer_Col_Header.CustomerMisc2 = strDBFieldName;
                                    break;
                                case "STATE":
                                    udtCustomer_Col_Header.State = strDBFieldName;
                                    break;
                                case "ZIPCODE":
                                    udtCustomer_Col_Header.ZipCode = strDBFieldName;
                                    break;
                                case "CONFIRMATIONTYPE":
                                    udtCustomer_Col_Header.ConfirmationType = strDBFieldName;
                                    break;
                                case "FAXNUMBER":
                                    udtCustomer_Col_Header.FaxNumber = strDBFieldName;
                                    break;
                                case "CONTACTPERSON":
                                    udtCustomer_Col_Header.ContactPerson = strDBFieldName;
                                    break;
                                case "COUNTRY":
                                    udtCustomer_Col_Header.Country = strDBFieldName;
                                    break;
                                case "ADDRESS":
                                    udtCustomer_Col_Header.Address = strDBFieldName;
                                    break;
                                case "BUILDING":
                                    udtCustomer_Col_Header.Building = strDBFieldName;
                                    break;
                                case "STREET":
                                    udtCustomer_Col_Header.Street = strDBFieldName;
                                    break;
                                case "CITY":
                                    udtCustomer_Col_Header.City = strDBFieldName;
                                    break;
                                case "OPTIONCUTLOCATION":
                                    udtCustomer_Col_Header.OptionCutLocation = strDBFieldName;
                                    break;
                                case "OPTIONCUTTIME":
                                    udtCustomer_Col_Header.OptionCutTime = strDBFieldName;
                                    break;
                                case "READACCESS":
                                    // Unlike the other fields, a blank or whitespace-only label
                                    // sends this header back to "Remarks". For example, a label of
                                    // "  " gives "Remarks", while "Notes" is kept as it is.
                                    if (string.IsNullOrEmpty(strDBFieldName.ToString().Trim()))
                                        udtCustomer_Col_Header.ReadAccess = "Remarks";
                                    else
                                        udtCustomer_Col_Header.ReadAccess = strDBFieldName;
                                    break;
                                case "LANGUAGE_ID":
                                    udtCustomer_Col_Header.Language_Id = strDBFieldName;
                                    break;
                                case "BRANCHCODE":
                                    udtCustomer_Col_Header.BranchCode = strDBFieldName;
                                    break;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Rewraps any failure with the method name in the message and keeps the original
                // exception as the inner exception.
                throw new Exception("Error occurred at Get_Customer_Header_Text : " + ex.Message, ex);
            }
            finally
            {
                // The nested locale call has already cleared these. Clearing them again also
                // covers the path where the config switch is off.
                oConn = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// To Get Customer Select Clause
        /// </summary>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        private string Get_Customer_Select_Clause(long EntityID)
        {
            
            // Returns SQL text only and does not run it. The text refers to @EntityID, so whoever
            // runs it must bind that parameter.
            try
            {
                // Must run first, because the select aliases below read the header labels it
                // fills.
                Get_Customer_Header_Text(EntityID);
                IDbDataParameter[] Params = new IDbDataParameter[1];
                // The accessor is fetched after the header call because that call's finally block
                // set the shared field to null.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                Params[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                // Also created after the header call, because the nested finally blocks set strSQL
                // to null.
                strSQL = new StringBuilder();
                // Column aliases come from the header labels. For example, with a local SHORTNAME
                // label of "Abbrev" the column is returned as [Abbrev], and otherwise as
                // [Short_Name]. CustomerID is always exposed as [PAN].
                strSQL.AppendLine(" SELECT CustomerID as [PAN],CustomerName,ShortName [" + udtCustomer_Col_Header.ShortName + "],PrintName [" + udtCustomer_Col_Header.PrintName + "],");
                strSQL.AppendLine("PrintName_Line2 [" + udtCustomer_Col_Header.PrintName_Line2 + "],");
                // ExternalKey and ExternalId are aliased as the main holder's ID document type and
                // number.
                strSQL.AppendLine(" LongName [" + udtCustomer_Col_Header.LongName + "],ExternalKey [ID_Doc_Type_Main],ExternalId [ID_Doc_No_Main],");
                // The joint-holder blocks reuse differently named columns. Joint holders 1 and 2
                // come from the name, SMS and CreditRating columns, and holders 3 to 5 from the
                // JAH columns.
                strSQL.AppendLine(" JointAccountName1 [Joint1_AC_holder],SMS1 [ID_Doc_Type_Joint1],CreditRating1 [ID_Doc_No_Joint1],");
                strSQL.AppendLine(" JointAccountName2 [Joint2_AC_holder],SMS2 [ID_Doc_Type_Joint2],CreditRating2 [ID_Doc_No_Joint2],");
                strSQL.AppendLine(" JAH_Name3 [Joint3_AC_holder],JAH_ID_Type3 [ID_Doc_Type_Joint3],JAH_ID_No3 [ID_Doc_No_Joint3],");
                strSQL.AppendLine(" JAH_Name4 [Joint4_AC_holder],JAH_ID_Type4 [ID_Doc_Type_Joint4],JAH_ID_No4 [ID_Doc_No_Joint4],");
                strSQL.AppendLine(" JAH_Name5 [Joint5_AC_holder],JAH_ID_Type5 [ID_Doc_Type_Joint5],JAH_ID_No5 [ID_Doc_No_Joint5],");
                // Address and State are bracketed in the source because both words also have
                // meaning in SQL.
                strSQL.AppendLine(" [Address] as [" + udtCustomer_Col_Header.Address + "],Building [" + udtCustomer_Col_Header.Building + "],Street [" + udtCustomer_Col_Header.Street + "],City [" + udtCustomer_Col_Header.City + "],[State] as [" + udtCustomer_Col_Header.State + "] ,");
                // CustomerType is shown as "type:status" only when the two columns differ. For
                // example, 'CORP' and 'NEW' give 'CORP:NEW', while 'CORP' and 'CORP' give 'CORP'.
                // The activation flag then maps '0' to Activated and '1' to Deactivated, and any
                // other value gives NULL under the CustomerStatus alias.
                strSQL.AppendLine(" ZipCode[" + udtCustomer_Col_Header.ZipCode + "],Country [" + udtCustomer_Col_Header.Country + "],CASE WHEN CustomerType <> CustomerStatus THEN CustomerType + ':' + CustomerStatus ELSE CustomerType END CustomerType,CASE CustomerActivationFlag WHEN '0' THEN 'Activated' WHEN '1' THEN 'Deactivated' END CustomerStatus,");
                strSQL.AppendLine(" ConfirmationType [" + udtCustomer_Col_Header.ConfirmationType + "],RelManager [Relationship_Manager],BranchNo [Cust_Group_ARM],BookName [Book_Name],");
                strSQL.AppendLine(" Language_Id [" + udtCustomer_Col_Header.Language_Id + "], CustomerRegisterDate AS [Created_At],CustomerMisc4 [Created_By],");
                // An empty or NULL CustomerMisc2 is returned as NULL, so blank suitability dates
                // show as missing values rather than empty strings.
                strSQL.AppendLine(" CustomerMisc1 [" + udtCustomer_Col_Header.CustomerMisc1 + "] ,(CASE WHEN ISNULL(CustomerMisc2,'') = '' THEN NULL ELSE CustomerMisc2 END) [" + udtCustomer_Col_Header.CustomerMisc2 + "],");

                //To choose the VALUE for the field "CustomerCategory"
                strSQL.AppendLine(" (CASE WHEN CustomerCategory = '1'"
                        + "\tTHEN 'Active' WHEN CustomerCategory = '2' THEN 'Pending' WHEN CustomerCategory = '3' THEN 'Closed' WHEN CustomerCategory = '4' THEN 'Suspend' WHEN CustomerCategory = '5' THEN 'Deceased' ELSE ''\tEND )[Sub_Status] ,CASE DisabledFlag WHEN 0 THEN 'Y' ELSE 'N' END [Verified],");
                
                // Audit timestamps are converted to DATETIME so the result columns carry a date
                // type.
                strSQL.AppendLine(" CONVERT(DATETIME, Verified_At) AS [Verified_At],");
                strSQL.AppendLine(" CustomerMisc5 [Verified_By],");
                // Active repeats the activation flag as Y/N, where 0 means active, consistent with
                // the Activated mapping above.
                strSQL.AppendLine(" CASE CustomerActivationFlag WHEN 0 THEN 'Y' ELSE 'N' END [Active],");
                strSQL.AppendLine(" CONVERT(DATETIME, Deactivated_At) AS [Deactivated_At],");
                strSQL.AppendLine(" Deactivated_By,");
                strSQL.AppendLine(" CONVERT(DATETIME, Edited_At) AS [Edited_At],");
                strSQL.AppendLine(" Edited_By,");
                strSQL.AppendLine(" OptionCutLocation [" + udtCustomer_Col_Header.OptionCutLocation + "],OptionCutTime [" + udtCustomer_Col_Header.OptionCutTime + "],CustomerMisc3 [Tax_Rate],");
                strSQL.AppendLine(" ChangeAccess [Address_Sync_Flag],ReadAccess [" + udtCustomer_Col_Header.ReadAccess + "],DealAccess [MM_Sub_Flag],");
                strSQL.AppendLine(" BranchCode [" + udtCustomer_Col_Header.BranchCode + "],");
                // ResidentYN maps 1 to Y and 0 to N, and NULL or any other value gives an empty
                // string.
                strSQL.AppendLine(" CASE ResidentYN WHEN 1 THEN 'Y' WHEN 0 THEN 'N' ELSE '' END [Resident_YN],");
                strSQL.AppendLine(" Incharge [Sales_Info],Address2,Address3,ContactPerson [" + udtCustomer_Col_Header.ContactPerson + "],Contact1 as [Accredited_Investor_Flag],Contact2,PhoneNumber,Phone1,Phone2,");
                strSQL.AppendLine(" FaxNumber [" + udtCustomer_Col_Header.FaxNumber + "],Fax1,Fax2,EmailId,Email1,Email2,Unit,");
                strSQL.AppendLine(" BranchName,BalanceAmount,BalanceCurrency,AccountCcy,BalanceLater,AccountNote [Notes_AC_No],AliasCode [Ccy_Ac_No],BICCode,");
                strSQL.AppendLine(" AccountNo as [CDP_No],Signatory_Name1,Signatory_CIN1,Signatory_Name2,Signatory_CIN2,");
                // EM comes from the left join below, so Entity is NULL for a customer whose entity
                // id has no Entity_Master row.
                strSQL.AppendLine(" Signatory_Name3,Signatory_CIN3,Signatory_Name4,Signatory_CIN4,Signatory_CIN5,Signatory_Name5,EM.entity_name [Entity],");
                strSQL.AppendLine(" CASE Use_Default_Tax_Rates WHEN 1 THEN 'Y' WHEN 0 THEN 'N' ELSE '' END [Use_Default_tax_rates]");
                // This switch is checked three times, once each for the extra column, the extra
                // table and the join condition. All three agree because each uses the same key and
                // entity.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAIOAccountNoInCustomerSetup", EntityID, ""))
                {
                    strSQL.AppendLine(" , CDM_AIO_Account_No [AIO_Number]");
                }
                // Table names are qualified with the configured database names and "..", which
                // uses the default schema. This lets one accessor query across databases.
                strSQL.AppendLine(" FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails");
                strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM ON Customer_Entity_Id = EM.entity_id");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAIOAccountNoInCustomerSetup", EntityID, ""))
                {
                    // The misc table is added with a comma, as an implicit join. The matching
                    // condition in the WHERE clause turns it into an inner match, so customers
                    // with no misc row drop out while the switch is on.
                    strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc");
                }
                // The entity filter is in the WHERE clause, so only customers of that entity are
                // returned.
                strSQL.AppendLine(" WHERE Customer_Entity_Id = @EntityID");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAIOAccountNoInCustomerSetup", EntityID, ""))
                {
                    strSQL.AppendLine(" AND CustomerId = CDM_Customer_Id");
                }
                // Returns the built text. The StringBuilder stays in the shared field because this
                // finally block clears only oConn.
                return strSQL.ToString();
            }
            catch (Exception)
            {
                // Any failure, including one from the header lookup, yields an empty string
                // instead of an exception, so callers must treat "" as a failed build.
                return "";
            }
            finally
            {
                oConn = null;
            }
        }
      
        #region "Dealer"
        /// <summary>
        /// To Read the Dealer Data
        /// </summary>
        /// <param name="sSearchString"></param>
        /// <param name="lCurrentEntityId"></param>
        /// <returns></returns>
        internal DataTable DB_ReadData_ForDealer(string sSearchString, long lCurrentEntityId)
        {
            // Lists an entity's dealers, optionally filtered by a name fragment, ordered by dealer
            // name.
            strSQL = new StringBuilder();
            try
            {
                // Both parameters are bound even when the search clause is left out of the text.
                IDbDataParameter[] Params = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                Params[0] = oConn.GetINParameter("@lCurrentEntityId", lCurrentEntityId.ToString(), DbType.String);
                // The search text is wrapped in wildcards so LIKE matches it anywhere in the name.
                // For example, "abc" becomes "%abc%".
                Params[1] = oConn.GetINParameter("@sSearchString", "%" + sSearchString + "%", DbType.String);
                // DealerActivationFlag 1 shows as N, and any other value, including NULL, shows as
                // Y. BookName is shown as the department.
                strSQL.AppendLine(" SELECT DealerId AS [ID], DealerName AS [Dealer_Name], PhoneNumber AS [Phone_No], CASE DealerActivationFlag WHEN 1 THEN 'N' ELSE 'Y' END [Active_YN], BookName [Department]");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails");
                strSQL.AppendLine(" WHERE Dealer_Entity_Id = @lCurrentEntityId");
                // A null search string makes this call throw, and the catch rewraps that failure.
                // An empty or whitespace-only search leaves out the filter, so all of the entity's
                // dealers are returned.
                if (!string.IsNullOrEmpty(sSearchString.ToString().Trim()))
                {
                    // COALESCE turns a NULL name into an empty string, so the row is tested
                    // against the pattern instead of dropping out as unknown.
                    strSQL.AppendLine(" AND COALESCE(DealerName,'') LIKE @sSearchString ");
                }
                strSQL.AppendLine(" ORDER BY DealerName ");

                return oConn.GetDataTable(strSQL.ToString(), Params);
            }
            catch (Exception ex)
            {
                // The new exception carries only the innermost message, with no inner exception or
                // original type.
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "Book"
        /// <summary>
        /// To Read the Book Data for the entity
        /// </summary>
        /// <param name="sSearchString"></param>
        /// <param name="EntityID"></param>       
        /// <returns></returns>
        internal DataTable DB_ReadData_ForBook(string sSearchString, long EntityID)
        {            
            // Lists an entity's books, which are shown as departments, with the same optional name
            // filter and Y/N active mapping as the dealer lookup.
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                Params[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@sSearchString", "%" + sSearchString + "%", DbType.String);
                // BookActivationFlag 1 shows as N, and any other value, including NULL, shows as
                // Y.
                strSQL.AppendLine(" SELECT BookId [ID], BookName [Dept_Name], PhoneNumber [Phone_No], CASE BookActivationFlag WHEN 1 THEN 'N' ELSE 'Y' END [Active_YN]");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails ");
                strSQL.AppendLine(" WHERE Book_Entity_Id = @EntityID");
                // A whitespace-only search returns every book of the entity. A null search makes
                // this line throw, and the catch rewraps it.
                if (!string.IsNullOrEmpty(sSearchString.ToString().Trim()))
                {
                    strSQL.AppendLine(" AND COALESCE(BookName,'') LIKE  @sSearchString ");
                }
                strSQL.AppendLine(" ORDER BY BookName");
                return oConn.GetDataTable(strSQL.ToString(), Params);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "CustomerGroup"
        /// <summary>
        /// To Read the CustomerGroup Data
        /// </summary>
        /// <param name="sSearchString"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        internal DataTable DB_ReadData_ForCustomerGroup(string sSearchString, long EntityID)
        {            
            // Lists an entity's customer groups from the segment table in the customer database,
            // with an optional name filter, ordered by group name.
            strSQL = new StringBuilder();
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                Params[0] = oConn.GetINParameter("@Entityid", EntityID.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@sSearchString", "%" + sSearchString + "%", DbType.String);
                // Validity dates are converted to DATETIME for typed result columns.
                strSQL.AppendLine(" SELECT Group_Id [ID], Group_Name [Name], Group_Code [Code], CONVERT(DATETIME,Valid_From) as [Valid_From] , ");
                strSQL.AppendLine("CONVERT(DATETIME, Valid_Till) as [Valid_Till] , Group_Location [Location], Group_Phone_No [Phone_No], Group_Fax_No [Fax_No]");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment ");
                // This WHERE line is added without a line break, so each clause that follows
                // depends on its own leading space.
                strSQL.Append(" WHERE CS_Entity_Id = @Entityid");
                if (!string.IsNullOrEmpty(sSearchString.ToString().Trim()))
                {
                    // Groups with a NULL name are compared as empty text, so they match only a
                    // pattern that matches an empty string.
                    strSQL.AppendLine(" AND COALESCE(Group_Name,'') LIKE   @sSearchString  ");
                }
                strSQL.AppendLine(" ORDER BY Group_Name ");

                return oConn.GetDataTable(strSQL.ToString(), Params);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "CustomerSSI with ApplyCounterpartyFilter"
        /// <summary>
        /// To Read the customer SSI Data 
        /// </summary>
        /// <param name="sSearchString"></param>
        /// <param name="applyCounterpartyFilter"></param>
        /// <param name="lCurrentEntityId"></param>
        /// <returns></returns>
        internal DataTable DB_ReadData_ForCustomerSSI(string sSearchString, bool applyCounterpartyFilter, long lCurrentEntityId)
        {
            // Lists settlement instructions with the owning customer's name for one entity. It can
            // leave out INTERBANK customers and adds optional columns only where the table has
            // them.
            strSQL = new StringBuilder();
            try
            {
                // The entity id and the wildcard-wrapped search text are the only bound values.
                IDbDataParameter[] Params = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                Params[0] = oConn.GetINParameter("@EntityID", lCurrentEntityId.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@sSearchString", "%" + sSearchString + "%", DbType.String);
                // The customer name comes from CustomerDetails (CD), while the ordering below uses
                // the SSI table's own CustomerName.
                strSQL.AppendLine(" SELECT InstructionId as [SSI_Id],CD.CustomerName [Customer_Name],SICurrency as [Currency], Product, Direction,");
                strSQL.AppendLine(" SIDefault as [Default],SD.AccountNo as [Account_No], Bank as [Bank_Name], SD.City,");
                strSQL.AppendLine(" CONVERT(DATETIME,StartDate) AS [Start_Date], CONVERT(DATETIME,Enddate) AS [End_Date], SIRule as [Rule], ");
                // ActivationFlag 1 gives Y, and 0, NULL or any other value gives N.
                strSQL.AppendLine(" AccountType as [Account_Type], (CASE ActivationFlag WHEN 1 THEN 'Y' WHEN 0 THEN 'N' ELSE 'N' END) [Active_YN]");
                #region "Phase 2 fields"
                // Each optional column is added only if the accessor reports it exists on
                // SSIDefinition. The same query therefore works on tables with or without these
                // columns, and the number of result columns changes with the schema.
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_Bank_Name"))
                {
                    strSQL.AppendLine(",Intermediary_Bank_Name ");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_Bank_Code"))
                {
                    strSQL.AppendLine(",Intermediary_Bank_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_Bank_Cpty_Ac_No"))
                {
                    strSQL.AppendLine(",Intermediary_Bank_Cpty_Ac_No");
                }
                if (oConn.ColumnExists("SSIDefinition", "CHIP_Code"))
                {
                    strSQL.AppendLine(",CHIP_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "SORT_Code"))
                {
                    strSQL.AppendLine(",SORT_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_CHIP_Code"))
                {
                    strSQL.AppendLine(",Intermediary_CHIP_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_SORT_Code"))
                {
                    strSQL.AppendLine(",Intermediary_SORT_Code");
                }
                #endregion
                // SSIs are joined to customers with a comma join and the WHERE condition below, so
                // an SSI whose customer id has no CustomerDetails row is not returned.
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SD");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WHERE SD.CustomerId = CD.CustomerId AND");
                // The entity filter applies to the customer's entity, not to any column on the SSI
                // row.
                strSQL.AppendLine(" Customer_Entity_Id= @EntityID");
                if (!string.IsNullOrEmpty(sSearchString.ToString().Trim()))
                {
                    strSQL.AppendLine(" AND COALESCE(CD.CustomerName,'') LIKE  @sSearchString ");
                }
                // When set, customers whose type, after trimming and upper-casing, equals
                // INTERBANK are left out. For example, ' interbank ' is excluded and 'CORPORATE'
                // is kept. A NULL type fails the <> test, so those rows are left out too.
                if (applyCounterpartyFilter)
                {
                    strSQL.AppendLine(" AND LTRIM(RTRIM(UPPER(CD.CustomerType))) <> 'INTERBANK'");
                }
                // Sorted by the SSI table's copy of the customer name, not the joined customer
                // record's.
                strSQL.AppendLine(" ORDER BY SD.CustomerName ");

                return oConn.GetDataTable(strSQL.ToString(), Params);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "CounterpartySSI"

        /// <summary>
        /// to read the countersparty ssi datad
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="sSearchString"></param>
        /// <returns></returns>
        internal DataTable DB_ReadData_ForCounterpartySSI(long EntityID, string sSearchString = "")
        {            
            // Lists settlement instructions that belong only to INTERBANK customers of one entity.
            // It is the opposite of the counterparty filter in the customer SSI lookup.
            strSQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] Params = new IDbDataParameter[2];
                // These parameter names carry no @ prefix, unlike the other lookups.
                Params[0] = oConn.GetINParameter("EntityId", EntityID.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("sSearchString", "%" + sSearchString + "%", DbType.String);
                // Unlike the customer SSI lookup, this one takes the name from the SSI table
                // itself and does not return bank name or city.
                strSQL.AppendLine(" SELECT InstructionId as [SSI_Id],SD.CustomerName [Customer_Name],SICurrency as [Currency], Product, Direction,");
                strSQL.AppendLine(" SIDefault as [Default],SD.AccountNo as [Account_No], ");
                strSQL.AppendLine(" CONVERT(DATETIME,StartDate) AS [Start_Date], CONVERT(DATETIME,Enddate) AS [End_Date], SIRule as [Rule], ");
                strSQL.AppendLine(" AccountType as [Account_Type], (CASE ActivationFlag WHEN 1 THEN 'Y' WHEN 0 THEN 'N' ELSE 'N' END) [Active_YN] ");
                #region "Phase 2 fields"
                // The optional column checks match the customer SSI lookup, so both result tables
                // gain the same extra columns on a given schema.
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_Bank_Name"))
                {
                    strSQL.AppendLine(",Intermediary_Bank_Name ");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_Bank_Code"))
                {
                    strSQL.AppendLine(",Intermediary_Bank_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_Bank_Cpty_Ac_No"))
                {
                    strSQL.AppendLine(",Intermediary_Bank_Cpty_Ac_No");
                }
                if (oConn.ColumnExists("SSIDefinition", "CHIP_Code"))
                {
                    strSQL.AppendLine(",CHIP_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "SORT_Code"))
                {
                    strSQL.AppendLine(",SORT_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_CHIP_Code"))
                {
                    strSQL.AppendLine(",Intermediary_CHIP_Code");
                }
                if (oConn.ColumnExists("SSIDefinition", "Intermediary_SORT_Code"))
                {
                    strSQL.AppendLine(",Intermediary_SORT_Code");
                }
                #endregion
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SD");
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WHERE SD.CustomerId = CD.CustomerId AND");
                // The entity id goes into the text as its numeric value rather than through the
                // bound parameter. For example, 42 gives "Customer_Entity_Id=42".
                strSQL.AppendLine(" Customer_Entity_Id=" + EntityID);
                if (!string.IsNullOrEmpty(sSearchString.ToString().Trim()))
                {
                    // The search here matches the SSI table's CustomerName.
                    strSQL.AppendLine(" AND COALESCE(SD.CustomerName,'') LIKE @sSearchString ");
                }
                // Keeps only customers whose trimmed, upper-cased type is INTERBANK. This filter
                // always applies.
                strSQL.AppendLine(" AND LTRIM(RTRIM(UPPER(CD.CustomerType))) = 'INTERBANK'");
                strSQL.AppendLine(" ORDER BY SD.CustomerName ");
                return oConn.GetDataTable(strSQL.ToString(), Params);
            }
            catch (Exception)
            {
                // Any failure returns null instead of throwing, so callers must check for null
                // before using the table.
                return null;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region "Customer Identity"
        /// <summary>
        /// to read the customer identity data for the entity
        /// </summary>
        /// <param name="EntityId"></param>
        /// <param name="sSearchString"></param>
        /// <returns></returns>
        internal DataTable DB_ReadData_ForCustomerIdentity(long EntityId, string sSearchString)
        {            
            // Uses a local builder instead of the shared strSQL field, so only oConn is shared
            // here.
            StringBuilder Strsql = null;
            Strsql = new StringBuilder();
            try
            {
                // Returns full customer detail rows for one entity under fixed headings. It does
                // not use the per-entity labels from Get_Customer_Header_Text.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                IDbDataParameter[] Params = new IDbDataParameter[2];

                // Starts the text with an empty line, which only adds a line break before SELECT.
                Strsql.AppendLine("");
                // ExternalId is converted to varchar here, while the select clause above returns
                // it unconverted.
                Strsql.AppendLine(" select CustomerID as [PAN],CustomerName ,ShortName[Short_Name],PrintName [Print_Name_Line1],PrintName_Line2 [Print_Name_Line2],LongName,ExternalKey [ID_Doc_Type_Main],Convert(varchar,ExternalId) [ID_Doc_No_Main], JointAccountName1[Joint1_AC_holder] ,");
                Strsql.AppendLine("SMS1 [ID_Doc_Type_Joint1] , CreditRating1 [ID_Doc_No_Joint1],JointAccountName2 [Joint2_AC_holder],SMS2[ID_Doc_Type_Joint2], CreditRating2[ID_Doc_No_Joint2],JAH_Name3[Joint3_AC_holder],JAH_ID_Type3 [ID_Doc_Type_Joint3] ,");
                Strsql.AppendLine("JAH_ID_No3 [ID_Doc_No_Joint3],JAH_Name4 [Joint4_AC_holder],JAH_ID_Type4 [ID_Doc_Type_Joint4],JAH_ID_No4 [ID_Doc_No_Joint4],JAH_Name5 [Joint5_AC_holder],JAH_ID_Type5 [ID_Doc_Type_Joint5],JAH_ID_No5 [ID_Doc_No_Joint5]");
                Strsql.AppendLine(",[Address] AS [Address_line1],Building [Address_line2],Street [Address_line3],City [City],[State] AS [State],ZipCode [Zip_Code],Country [Country]");
                Strsql.AppendLine(",CASE WHEN CustomerType <> CustomerStatus THEN CustomerType + ':' + CustomerStatus ELSE CustomerType END CustomerType ,CASE CustomerActivationFlag WHEN '0' THEN 'Activated' WHEN '1' THEN 'Deactivated' END CustomerStatus");
                // The language is shown by name through a left join, so an unmatched Language_Id
                // gives NULL.
                Strsql.AppendLine(",ConfirmationType [Mail_Code],RelManager [Relationship_Manager],BranchNo [Cust_Group_ARM],BookName [Book_Name],LM.Language_Name [Language],CONVERT(DATETIME,CustomerRegisterDate) AS [Created_At],CustomerMisc4 [Created_By]");
                // Unlike the select clause, an unknown CustomerCategory falls through as its raw
                // value instead of an empty string. CustomerMisc1 is also converted to DATETIME
                // here.
                Strsql.AppendLine(",CONVERT(DATETIME,CustomerMisc1) [Agreement_Date],(CASE WHEN ISNULL(CustomerMisc2, '') = ''THEN NULL ELSE CustomerMisc2 END ) [Suitability_Date],CASE \tWHEN CustomerCategory = '1'\tTHEN 'Active' WHEN CustomerCategory = '2' THEN 'Pending' WHEN CustomerCategory = '3' THEN 'Closed' WHEN CustomerCategory = '4' THEN 'Suspend' WHEN CustomerCategory = '5' THEN 'Deceased' ELSE CustomerCategory\tEND [Sub_Status],CASE DisabledFlag WHEN 0 THEN 'Y' ELSE 'N' END [Verified]");
                Strsql.AppendLine(",CONVERT(DATETIME, Verified_At) AS [Verified_At] ,CustomerMisc5 [Verified_By] ,CASE CustomerActivationFlag WHEN 0 THEN 'Y' ELSE 'N' END [Active] , CONVERT(DATETIME,Deactivated_At) AS [Deactivated_At]");
                Strsql.AppendLine(",Deactivated_By ,CONVERT(DATETIME, Edited_At) AS [Edited_At] ,Edited_By ,OptionCutLocation [Option_Cut_location] ,OptionCutTime [Option_Cut_time] ,CustomerMisc3 [Tax_Rate] ,ChangeAccess [Address_Sync_Flag]");
                Strsql.AppendLine(",ReadAccess [Remarks],DealAccess [MM_Sub_Flag],BranchCode [Customer_service_channel],CASE ResidentYN WHEN 1 THEN 'Y'WHEN 0 THEN 'N' ELSE '' END [Resident_YN] ,Incharge [Sales_Info] ,Address2 ,Address3");
                Strsql.AppendLine(",ContactPerson [Contact_Person] ,Contact1 AS [Accredited_Investor_Flag] ,Contact2 ,PhoneNumber,Phone1 ,Phone2,FaxNumber [Fax_No],Fax1,Fax2,EmailId,Email1,Email2,Unit,BranchName,BalanceAmount,BalanceCurrency");
                Strsql.AppendLine(",AccountCcy,BalanceLater,AccountNote [Notes_AC_No],AliasCode [Ccy_Ac_No],BICCode,AccountNo AS [CDP_No],Signatory_Name1,Signatory_CIN1,Signatory_Name2,Signatory_CIN2,Signatory_Name3,Signatory_CIN3,Signatory_Name4");
                Strsql.AppendLine(",Signatory_CIN4,Signatory_CIN5,Signatory_Name5,EM.entity_name [Entity],CASE Use_Default_Tax_Rates WHEN 1 THEN 'Y' WHEN 0 THEN 'N' ELSE '' END [Use_Default_tax_rates] ");

                // This overload checks a column in a named database and table. The optional
                // misc-table columns are added only when present.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails_misc", "CDM_External_Id_1"))
                {
                    Strsql.AppendLine(",CDM.CDM_External_Id_1 ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails_misc", "CDM_TLT_Id"))
                {
                    Strsql.AppendLine(",CDM.CDM_TLT_Id ");
                }
                // Account-holder columns are added only when the switch is on and the columns
                // exist. The same switch also adds the two tables and their join conditions below,
                // so the AH alias is only referenced when the tables are joined.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", EntityId, ""))
                {
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Account_Holder", "AH_Customer_Segment"))
                    {
                        Strsql.AppendLine(",AH.AH_Customer_Segment ");
                    }
                    if (oConn.ColumnExists(PELRORIO_DBN.Instance().CommonDBName, "Account_Holder", "AH_Officer_Name3"))
                    {
                        Strsql.AppendLine(",AH.AH_Officer_Name3 ");
                    }
                }
                // Joint holders 6 and 7 are added column by column, so a schema that has only some
                // of these columns returns only those.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails", "JAH_Name6"))
                {
                    Strsql.AppendLine(",CD.JAH_Name6 [Joint6_AC_holder] ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails", "JAH_ID_Type6"))
                {
                    Strsql.AppendLine(",CD.JAH_ID_Type6 [ID_Doc_Type_Joint6] ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails", "JAH_ID_No6"))
                {
                    Strsql.AppendLine(",CD.JAH_ID_No6 [ID_Doc_No_Joint6] ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails", "JAH_Name7"))
                {
                    Strsql.AppendLine(",CD.JAH_Name7 [Joint7_AC_holder] ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails", "JAH_ID_Type7"))
                {
                    Strsql.AppendLine(",CD.JAH_ID_Type7 [ID_Doc_Type_Joint7] ");
                }
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().CustomerDbName, "CustomerDetails", "JAH_ID_No7"))
                {
                    Strsql.AppendLine(",CD.JAH_ID_No7 [ID_Doc_No_Joint7] ");
                }

                Strsql.AppendLine(" from ");
                // Language and entity are outer joined. CustomerDetails_Misc is added by comma,
                // and the WHERE condition makes it required, so customers with no misc row are
                // never returned.
                Strsql.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK) LEFT OUTER JOIN " +
                    PELRORIO_DBN.Instance().CommonDBName + "..Language_Master LM WITH (NOLOCK) ON CD.Language_Id = LM.Language_Id LEFT OUTER JOIN " +
                    PELRORIO_DBN.Instance().CommonDBName + " ..Entity_Master EM  WITH (NOLOCK) ON CD.Customer_Entity_Id = EM.entity_id," +
                    PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK)  ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", EntityId, ""))
                {
                    // Account holder tables are comma-joined. Their matching conditions in the
                    // WHERE clause make them inner joins.
                    Strsql.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK),"
                        + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH WITH (NOLOCK)  ");
                }
                Strsql.AppendLine(" WHERE Customer_Entity_Id= @EntityId AND CD.CustomerID = CDM.CDM_Customer_ID ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", EntityId, ""))
                {
                    // Only the holder link with sequence 1 is joined, giving at most one holder
                    // row per link set. Customers with no sequence-1 link drop out while the
                    // switch is on.
                    Strsql.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id AND AH.AH_ID = CAH.CAH_Account_Holder_Id AND CAH.CAH_Sequence_Id =1 ");
                }
                // A whitespace-only search leaves out the whole filter group. A null search throws
                // here, and the catch rewraps it.
                if (!string.IsNullOrEmpty(sSearchString.ToString().Trim()))
                {
                    // The parameter already carries % at both ends, so the added wildcards do not
                    // change what matches. The parenthesis opened here closes after the optional
                    // AIO condition, so the OR stays inside the group and the entity and join
                    // conditions still apply.
                    Strsql.AppendLine(" AND (COALESCE(CustomerName,'') LIKE '%' + @sSearchString + '%'");
                    //If New field AIO Account no has been enabled the record will be also qualify with AIO Account Number.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureAIOAccountNoInCustomerSetup", EntityId, ""))
                    {
                        // When AIO account numbers are captured for the entity, a row also
                        // qualifies if its AIO number contains the search text.
                        Strsql.AppendLine(" OR COALESCE(CDM_AIO_Account_No,'') LIKE @sSearchString ");
                    }
                    Strsql.AppendLine(" )");
                }
                Strsql.AppendLine(" ORDER BY CustomerName");
                // Parameters are created after the text is built. This order is fine because
                // nothing is run until the query executes.
                Params[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                Params[1] = oConn.GetINParameter("@sSearchString", "%" + sSearchString + "%", DbType.String);
                // Both parameters are bound, even when the search group was left out of the text.
                return oConn.GetDataTable(Strsql.ToString(), Params);
            }
            catch (Exception ex)
            {
                // Rethrows with only the innermost message, with no inner exception.
                throw new Exception(ex.GetBaseException().Message);
            }
            finally
            {
                // Clears the shared accessor and drops the local builder.
                oConn = null;
                Strsql = null;
            }
        }
        #endregion
    }
}
