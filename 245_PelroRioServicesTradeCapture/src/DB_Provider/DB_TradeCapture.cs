/*
 * Reads dealer, branch, note, product and customer details for trade capture, and saves new note
 * orders. Most methods ask PELRORIO_DB_FACTORY for an accessor, build SQL that puts a database
 * name from PELRORIO_DBN in front of each table, pass values as parameters, and clear the shared
 * strSQL and I_dbConn fields in finally. Saving runs as a chain. DB_Set_Order_XML or its tranche
 * variant copies note-master fields into the caller's OrderXMLParameters and renders one escaped
 * XML element. It picks NEW_SP or ADDON through DB_Get_Mode and passes the text to DB_Save_Order,
 * which runs a stored procedure and then updates note account columns through
 * DB_UpdateNoteAccountFields. Nested calls reassign and null the shared fields, so the XML is
 * turned into a string before those calls, and one instance serves one call at a time.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
#region References
using PelroRio.Services.TradeCapture.DataContract;
using System.ServiceModel.Security;
#endregion
namespace PelroRio.Services.TradeCapture.DB_Provider
{
    /// <summary>
    /// Data-access class for trade capture. Except DB_Get_Note_Master_Details, each method gets a
    /// fresh accessor for its own call. The two fields below carry work in progress only within a
    /// single call.
    /// </summary>
    internal class DB_TradeCapture
    {
        #region General_Declarations
        /// <summary>
        /// Holds the SQL or order XML being built by the running method. Each method that uses it
        /// assigns a new builder at the start and sets the field to null in finally, so nothing
        /// left here by an earlier call can be relied on.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the current call. DB_Get_Note_Master_Details reads it without assigning it,
        /// so it works only right after a caller such as DB_Set_Order_XML has set it. DB_Get_Mode
        /// and DB_Save_Order replace it and leave it null when they return.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        #endregion

        /// <summary>
        /// Makes a value fit for a double-quoted XML attribute. Convert.ToString turns null into an
        /// empty string, and SecurityElement.Escape replaces &amp;, &lt;, &gt;, quote and
        /// apostrophe with entities. For example, A&amp;B "X" becomes A&amp;amp;B
        /// &amp;quot;X&amp;quot;, so a quote inside a remark cannot end the attribute early.
        /// </summary>
        private static string XmlAttr(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        #region Fetch_Dealer_Details
        /// <summary>
        /// Returns a table of dealername, dealerid and bookname for one entity. Without a customer
        /// ID it gives a short alphabetical list of active dealers. With one, it gives every active
        /// dealer mapped to that customer.
        /// </summary>
        internal DataTable DB_Fill_Dealer_Details(string I_strEntityID, string I_strUser, string I_strCustomerID)
        {
            try
            {
                #region Initialization
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                DataTable dtTBToReturn = new DataTable("DUMMY");
                #endregion
                // Only an exactly empty string takes this branch. A null customer ID is not equal
                // to "", so it falls to the customer-mapping query with a null @I_CustomerID.
                if (I_strCustomerID == "")
                {
                    // TOP 10 together with the ORDER BY returns the first ten dealer names
                    // alphabetically. The inner join to dealermisc drops any dealer that has no
                    // dealermisc row.
                    strSQL.AppendLine(@"select top 10 DD.dealername, DD.dealerid, DD.bookname ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + @"..dealerdetails DD " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + @"..dealermisc DM " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where DD.DealerId = DM.DealerId ");
                    // Both branches keep only rows whose DealerActivationFlag is 0 and whose
                    // dealer_entity_id matches the entity parameter.
                    strSQL.AppendLine(@" And DD.dealer_entity_id = @I_Entity_id AND DD.DealerActivationFlag = 0 ");
                    strSQL.AppendLine(" order by dealername ");
                }
                else
                {
                    // This branch has no row cap. Dealers are joined to RM_Customer_Group_Map on
                    // RM_Id = DealerId, so a dealer mapped to the customer in several map rows
                    // appears once per row.
                    strSQL.AppendLine(@"select DD.dealername, DD.dealerid, DD.bookname ");
                    strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + @"..dealerdetails DD " + DB_Com_Methods.WNLC() + @" ");
                    strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().DefinitionDBName + @"..RM_Customer_Group_Map RCGP " + DB_Com_Methods.WNLC() + @" ");
                    strSQL.AppendLine(" Where DD.DealerId = RCGP.RM_Id ");
                    strSQL.AppendLine(@" And DD.dealer_entity_id = @I_Entity_id AND RCGP.CustomerID=@I_CustomerID AND DD.DealerActivationFlag = 0 ");
                    strSQL.AppendLine(" order by dealername ");
                    // This parameter is added only here because only the customer query refers to
                    // @I_CustomerID.
                    lstParameters.Add(I_dbConn.GetINParameter("@I_CustomerID", I_strCustomerID, DbType.String));
                }
                lstParameters.Add(I_dbConn.GetINParameter("@I_strUser", I_strUser, DbType.String));
                // Both query texts use @I_Entity_id, so it is added after the branch for either
                // case.
                lstParameters.Add(I_dbConn.GetINParameter("@I_Entity_id", I_strEntityID, DbType.String));
                return I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on error, so the shared fields are cleared even when the
                // query throws.
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion


        #region Get_Branch_Name

         /// <summary>
         /// Returns BookId and BookName for one dealer's book, or for all dealers when no dealer is
         /// given. Dealers and books are matched by book name text, not by an ID column.
         /// </summary>
         internal DataTable DB_Get_Branch_Name(string I_strDealerID)
         {
            try
              {
                #region Initialization
                   strSQL = new StringBuilder();
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                    DataTable dtTBToReturn = new DataTable("DUMMY");
                #endregion
                   // Because the join is on BookName, a name that appears in several BookDetails
                   // rows gives several result rows for the same dealer.
                   strSQL.AppendLine(" Select BD.BookId,BD.BookName  from " + PELRORIO_DBN.Instance().DCDDBName + @"..DealerDetails DD " + DB_Com_Methods.WNLC() + @",");
                   strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + @"..BookDetails BD " + DB_Com_Methods.WNLC());
                   strSQL.AppendLine(" where  DD.BookName=BD.BookName ");
                    // A dealer ID of "0" or "" leaves the filter off and returns one row per
                    // dealer-book pair. For example, three dealers sharing one book give three
                    // identical rows. A null ID passes this test and is sent as the parameter.
                    if (I_strDealerID != "0" && I_strDealerID !="")
                      {
                       strSQL.AppendLine(@" And DealerId = @Dealer_Id ");
                       lstParameters.Add(I_dbConn.GetINParameter("@Dealer_Id",I_strDealerID,DbType.String));
                        }
                 return I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
            }
            catch (Exception ex)
             {
             throw ex;
            }
            finally
            {
            I_dbConn = null;
            strSQL = null;
            }
        }
        #endregion 

        #region Remaining_Issue_Size
         /// <summary>
         /// Returns how much of a note's maximum issue size is still open, as trimmed text. It
         /// first checks whether the note has any orders. With orders, it subtracts their nominal
         /// amounts from maximum_issue_size. Without orders, it returns maximum_issue_size itself.
         /// It returns "" when the note has no Note_Master row.
         /// </summary>
         internal string DB_Get_Remaining_Issue_Size(string I_strNoteMasterID)
         {
            try
            {
                #region Initialization
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                DataTable dtTBToReturn = new DataTable("DUMMY");
                DataTable dtDetails = new DataTable("DUMMY");
                string strIssueSize = string.Empty;
                #endregion
                 // This query only decides which of the two amount queries runs. Its rows are
                 // counted and then discarded.
                 strSQL.AppendLine(" Select * from " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Order_RM " + DB_Com_Methods.WNLC() + @" where Note_Master_Id=@I_strNoteMasterID ");
                lstParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));
                if (I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray()).Rows.Count > 0)
                {
                    // Empties the builder so the amount query replaces the existence check instead
                    // of being appended to it.
                    strSQL.Remove(0, strSQL.Length);
                // Example: a maximum of 1,000,000 and counted orders of 300,000 and 200,000 give
                // 500,000. The left join keeps the Note_Master row when no order matches. The
                // outer ISNULL turns a null maximum into 0. Under default ANSI null handling, an
                // order with a null Order_Status_Flag fails the <> 'Y' test and is also left out.
                strSQL.AppendLine(@" Select ISNULL(NM.maximum_issue_size-ISNULL(SUM(NORM.Nominal_Amount),0),0) as Remaining_Issue_Size from " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master NM " + DB_Com_Methods.WNLC() + " left join " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Order_RM NORM " + DB_Com_Methods.WNLC() + @" ");
                // Orders whose 7th Order_Status_Flag character is 'Y' are left out of the sum. If
                // every order is left out, the sum counts as 0 and the method returns the maximum.
                strSQL.AppendLine(" on NM.Note_Master_Id=NORM.Note_Master_Id and substring(NORM.Order_Status_Flag,7,1) <> 'Y' Where NM.Note_Master_Id=@I_strNoteMasterID group by NM.maximum_issue_size ");
                }
                else
                {
                // No orders exist yet, so the full maximum issue size is returned, or 0 when it is
                // null.
                strSQL.Remove(0, strSQL.Length);
                strSQL.AppendLine(@" Select ISNULL(maximum_issue_size,0) from " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master " + DB_Com_Methods.WNLC() + @" where Note_Master_Id=@I_strNoteMasterID ");
                }
                // The parameter list is rebuilt with the same single parameter for the second
                // query.
                lstParameters.Clear();
                lstParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));
                dtDetails = I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
                // If no Note_Master row matches, both queries return no rows and the empty string
                // set at the start is returned. A null cell would also yield "" because DBNull
                // converts to an empty string.
                if (dtDetails.Rows.Count > 0)
                {
                strIssueSize = dtDetails.Rows[0][0].ToString().Trim();
                return strIssueSize;
                }
                else return strIssueSize;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion 

        #region Fetch_Product_Details
        /// <summary>
        /// Returns the product row for one note, joining Note_Master to scheme_Codes on Type =
        /// Scheme_Alias and to Template_Master on Template_Id. Despite the parameter name, the
        /// value is compared with Note_Master_Id.
        /// </summary>
        internal DataTable DB_Get_ProductInfo(long I_intTemplateID)
        {
            try
            {
                #region Initializatin...
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                DataTable dtToReturn = new DataTable("DUMMY");
                #endregion
                // Several columns are renamed for callers: Series_No becomes Investment_Code,
                // Value_Date becomes start_Date, and Open_Date and Close_Date become
                // Offer_Start_Date and Offer_End_Date. Callers that read by column name must use
                // these aliases.
                strSQL.AppendLine("select SC.Scheme_Alias, SC.Scheme_Name, TM.Template_Code, TM.Template_Id, NM.Template_Sr_No ,  NM.Series_No as Investment_Code, NM.Value_Date as start_Date, NM.Maturity_Date,");
                // NULL as Share_Settlement adds a column that is always null, so the column exists
                // in the result even though no table supplies it.
                strSQL.AppendLine("NM.Product_Name, NM.Open_Date as Offer_Start_Date, NM.Close_Date as Offer_End_Date , NM.denomination_Ccy, NULL as Share_Settlement, NM.CutOff_Time,");
                strSQL.AppendLine("NM.Note_Issuer_Date_Offset, NM.Secret_Key1,NM.Remarks, NM.PerUnit_Equivalent_Amount as Denomination_Amt, Minimum_Issue_Size as Minimum_Launch_Amt, Maximum_Issue_Size as Maximum_Launch_Amt,");
                strSQL.AppendLine("Minimum_Investment_Amount, NM.Max_Orders_Per_Product, NM.Minimum_Tolerence_Amount, NM. Maximum_Tolerence_Amount, NM.Trigger_Amount_Warning, NM.Remarks,");
                strSQL.AppendLine("NM.Soft_Tenor,NM .Redemption_Basis,NM.Type,NM.Trade_Date,NM.Strategy_Code,NM.GFM_Distributors,NM.Customer_Price,NM.Customer_Yield ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master NM With(NOLOCK),");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + @"..scheme_Codes SC With(NOLOCK),");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + @"..Template_Master TM with (NOLOCK)");
                // These are inner joins. If the note's Type has no scheme code, or its Template_ID
                // has no template, the table comes back empty even though the note exists.
                strSQL.AppendLine(@" where NM.Type = SC.Scheme_Alias AND TM.Template_Id = NM.Template_ID AND NM.Note_Master_Id =@I_intTemplateID ");
                 
                // The long is sent as a string parameter, so the comparison with Note_Master_Id
                // works on that text.
                lstParameters.Add(I_dbConn.GetINParameter("@I_intTemplateID", I_intTemplateID.ToString(), DbType.String));
              
                return (I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region Get_Tenor_Day
        /// <summary>
        /// Returns the Tenor of one note as trimmed text.
        /// </summary>
        internal string DB_Get_Tenor_Days(string I_strNoteMasterID)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                DataTable dtToreturn = new DataTable("DUMMY");
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();

                strSQL.AppendLine(" Select Tenor from " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where Note_Master_Id=@I_strNoteMasterID ");
                lstParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));

                dtToreturn = I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
                // An empty string means either that no note matched or that its Tenor is null,
                // because DBNull converts to "". Callers cannot tell these cases apart.
                if (dtToreturn.Rows.Count > 0)
                {
                    return dtToreturn.Rows[0][0].ToString().Trim();
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region Get_Product_Catagory
        /// <summary>
        /// Looks up a product group name by its code and returns it trimmed. It returns "" when the
        /// code is not found or the name is null.
        /// </summary>
        internal string DB_Get_Product_Group(string I_strProductGroupCode)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                DataTable dtToreturn = new DataTable("DUMMY");
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();

                strSQL.AppendLine(" Select PGM_Product_Group_Name from " + PELRORIO_DBN.Instance().CommonDBName + @"..Product_Group_Master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where PGM_Product_Group_Code=@I_strProductGroupCode ");
                lstParameters.Add(I_dbConn.GetINParameter("@I_strProductGroupCode", I_strProductGroupCode, DbType.String));

                dtToreturn = I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
                if (dtToreturn.Rows.Count > 0)
                {
                    return dtToreturn.Rows[0][0].ToString().Trim();
                }
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion 

        #region Get_CustomerType_ProductID
        /// <summary>
        /// Returns a table with the customer's CustomerType and, when the customer exists, an added
        /// Product_Id column. The product code is looked up only after the customer is found.
        /// </summary>
        internal DataTable DB_GET_CUSTOMERTYPE_PRODUCT_ID(string I_strCustomerID, string I_strProductCode)
        {
            try
            {
                // The accessor is opened on CommonDBName, but the first query names CustomerDbName
                // explicitly, so the table is reached by its full database-qualified name.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                DataTable dtDummy = new DataTable("DUMMY");
                DataTable dtDummy1 = new DataTable("DUMMY");
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();

                strSQL.AppendLine(" Select CustomerType from " + PELRORIO_DBN.Instance().CustomerDbName + @"..CustomerDetails " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where CustomerID=@I_strCustomerID ");
                lstParameters.Add(I_dbConn.GetINParameter("@I_strCustomerID", I_strCustomerID, DbType.String));

                dtDummy = I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
                if (dtDummy.Rows.Count > 0)
                {
                    strSQL.Remove(0, strSQL.Length);
                    // The Product_Id column exists only when the customer was found. Callers that
                    // read it must first check that the table has rows.
                    dtDummy.Columns.Add("Product_Id");
                    strSQL.AppendLine(@" SELECT Product_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..product_class " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(@" WHERE Product_Code=@I_strProductCode");

                    // The list still holds @I_strCustomerID from the first query, so both
                    // parameters are sent with the product query. Only @I_strProductCode is
                    // referenced.
                    lstParameters.Add(I_dbConn.GetINParameter("@I_strProductCode", I_strProductCode, DbType.String));

                    dtDummy1 = I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
                    if (dtDummy1.Rows.Count > 0)
                    {
                        // Only the first customer row receives the Product_Id. Any further rows
                        // keep a null value, and so does the first row when the product code is
                        // not found.
                        dtDummy.Rows[0]["Product_Id"] = dtDummy1.Rows[0][0].ToString().Trim();
                        return dtDummy;
                    }
                    return dtDummy;
                }
                // An unknown customer gives a table with only the CustomerType column and no rows.
                return dtDummy;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        #endregion

        #region Customer_Name
        /// <summary>
        /// Returns the trimmed CustomerName for one ID, or "" when there is no row or the name is
        /// null. Here the accessor is opened on CustomerDbName, unlike
        /// DB_GET_CUSTOMERTYPE_PRODUCT_ID.
        /// </summary>
        internal string DB_Get_Customer_Name(string I_strCustomerID)
         {
            try
            {
            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
            strSQL = new StringBuilder();
            DataTable dtToReturn = new DataTable("DUMMY");
            List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();

            strSQL.AppendLine(" Select CustomerName from " + PELRORIO_DBN.Instance().CustomerDbName + @"..CustomerDetails " + DB_Com_Methods.WNLC());
            strSQL.AppendLine(" Where CustomerID=@I_strCustomerID ");
            lstParameters.Add(I_dbConn.GetINParameter("@I_strCustomerID", I_strCustomerID, DbType.String));

            dtToReturn = I_dbConn.GetDataTable(strSQL.ToString(), lstParameters.ToArray());
            if (dtToReturn.Rows.Count > 0)
            {
            return dtToReturn.Rows[0][0].ToString().Trim();
            }
            return "";
            }
            catch (Exception ex)
            {
            throw ex;
            }
            finally
            {
            I_dbConn = null;
            strSQL = null;
            }
        }
        #endregion

        #region create_multiProduct..
        /// <summary>
        /// Builds and saves a standard order and returns the result of DB_Save_Order: the new order
        /// ID, "" on failure, or "Note Accounts update failed.". It changes the caller's
        /// OrderXMLParameters by overwriting its note-master fields before rendering the XML.
        /// </summary>
        internal string DB_Set_Order_XML(OrderXMLParameters orderxmlparams)
        {
            try
            {
                #region initializations..
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                DataTable dtNoteMasterDetails = new DataTable("DUMMY");
                #endregion
                // Must come after the accessor is set at the start of the try, because
                // DB_Get_Note_Master_Details uses I_dbConn without assigning it.
                dtNoteMasterDetails = DB_Get_Note_Master_Details(orderxmlparams.Note_Master_Id);
                if (dtNoteMasterDetails.Rows.Count > 0)
                {
                    // Each if/else pair stores the trimmed database value, which is "" when the
                    // column is blank or null. When the note has no Note_Master row, the whole
                    // block is skipped and the caller's own values stay in place.
                    if(dtNoteMasterDetails.Rows[0]["Issuer"].ToString().Trim() != "")
                    {
                    orderxmlparams.Issuer = dtNoteMasterDetails.Rows[0]["Issuer"].ToString().Trim();
                    }
                    else
                    {
                    orderxmlparams.Issuer = "";
                    }
                    if(dtNoteMasterDetails.Rows[0]["Type"].ToString().Trim() != "")
                    {
                    orderxmlparams.Note_Type = dtNoteMasterDetails.Rows[0]["Type"].ToString().Trim();
                    }
                    else
                    {
                    orderxmlparams.Note_Type = "";
                    }
                    if(dtNoteMasterDetails.Rows[0]["Note_Issuer_Type"].ToString().Trim() != "")
                    {
                    orderxmlparams.Note_Issuer_Type = dtNoteMasterDetails.Rows[0]["Note_Issuer_Type"].ToString().Trim();
                    }
                    else
                    {
                    orderxmlparams.Note_Issuer_Type = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Product_Catagory"].ToString().Trim() != "")
                    {
                    orderxmlparams.Product_Catagory = dtNoteMasterDetails.Rows[0]["Product_Catagory"].ToString().Trim();
                    }
                    else
                    {
                    orderxmlparams.Product_Catagory = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Note_Product_Rating"].ToString().Trim() != "")
                    {
                    orderxmlparams.Note_Product_Rating = dtNoteMasterDetails.Rows[0]["Note_Product_Rating"].ToString().Trim();
                    }
                    else
                    {
                    orderxmlparams.Note_Product_Rating = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Note_Asset_Class"].ToString().Trim() != "")
                    {
                    orderxmlparams.Note_Asset_Class = dtNoteMasterDetails.Rows[0]["Note_Asset_Class"].ToString().Trim();
                    }
                    else
                    {
                    orderxmlparams.Note_Asset_Class = "";
                    }
                }
                // strSQL holds order XML here, not SQL: a ROOT element wrapping one
                // Note_Order_Details element whose attributes are built line by line. Each
                // attribute line ends with a space so adjacent attributes stay separated.
                strSQL.AppendLine(" <ROOT> <Note_Order_Details ");
                strSQL.AppendLine(" Note_Master_Id = \"" + XmlAttr(orderxmlparams.Note_Master_Id) + "\" ");
                strSQL.AppendLine(" Product_Name = \"" + XmlAttr(orderxmlparams.Product_Name) + "\" ");
                strSQL.AppendLine(" Template_Sr_No = \"" + XmlAttr(orderxmlparams.Template_Sr_No) + "\" ");
                // Attributes written with quoted literals, such as this one, do not depend on the
                // input and are the same for every order built here.
                strSQL.AppendLine(" Spot_Price = \"100\" ");
                strSQL.AppendLine(" Strike_Price = \"0\" ");
                strSQL.AppendLine(" Strike_Price_Per = \"0\" ");
                strSQL.AppendLine(" Tenor = \"" + XmlAttr(orderxmlparams.Tenor) + "\" ");
                strSQL.AppendLine(" YearBasis = \"0\" ");
                // Thousands separators are removed before escaping, so "1,250,000.00" is stored as
                // "1250000.00". Replace is called directly on these string properties, so a null
                // amount throws before anything is written to the database.
                strSQL.AppendLine(" No_Of_Shares = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Nominal_Amount = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Issue_Price = \"0\" ");
                // In this variant the dealer price is taken from Customer_Price, which also feeds
                // Customer_Price and Customer_Price_NR further down.
                strSQL.AppendLine(" Dealer_Price = \"" + XmlAttr(orderxmlparams.Customer_Price.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Settlement_Amt = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Redemption_Amt = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Barrier1 = \"0\" ");
                strSQL.AppendLine(" Barrier2 = \"0\" ");
                strSQL.AppendLine(" Dealer_Cost_PA = \"0\" ");
                strSQL.AppendLine(" Note_Issuer = \"" + XmlAttr(orderxmlparams.Issuer) + "\" ");
                strSQL.AppendLine(" Asset = \"\" ");
                strSQL.AppendLine(" Exchange = \"\" ");
                strSQL.AppendLine(" Currency = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" Internal_Counterparty = \"\" ");
                strSQL.AppendLine(" Published_Spot = \"0\" ");
                strSQL.AppendLine(" Customer_Yield = \"" + XmlAttr(orderxmlparams.Customer_Yield.Replace(",", "")) + "\" ");
                // Trade_Date fills the Trade_Date, Start_Date and Fixing_Date attributes in this
                // variant.
                strSQL.AppendLine(" Trade_Date = \"" + XmlAttr(orderxmlparams.Trade_Date) + "\" ");
                strSQL.AppendLine(" Start_Date = \"" + XmlAttr(orderxmlparams.Trade_Date) + "\" ");
                strSQL.AppendLine(" Fixing_Date = \"" + XmlAttr(orderxmlparams.Trade_Date) + "\" ");
                strSQL.AppendLine(" Maturity_Date = \"" + XmlAttr(orderxmlparams.Maturity_Date) + "\" ");
                strSQL.AppendLine(" Dealer_Name = \"" + XmlAttr(orderxmlparams.RM_Name) + "\" ");
                strSQL.AppendLine(" Customer_Name = \"" + XmlAttr(orderxmlparams.Customer_Name) + "\" ");
                strSQL.AppendLine(" Customer_Id = \"" + XmlAttr(orderxmlparams.Customer_ID) + "\" ");
                strSQL.AppendLine(" RM_Name = \"" + XmlAttr(orderxmlparams.RM_Name) + "\" ");
                strSQL.AppendLine(" Book_Name = \"" + XmlAttr(orderxmlparams.Book_Name) + "\" ");
                strSQL.AppendLine(" Note_Type = \"" + XmlAttr(orderxmlparams.Note_Type) + "\" ");
                strSQL.AppendLine(" Filled_Status = \"Open\" ");
                strSQL.AppendLine(" NominalAmt_Pending = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NoOfShares_Pending = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Soft_Margin = \"0\" ");
                strSQL.AppendLine(" Created_By = \"" + XmlAttr(orderxmlparams.Created_By) + "\" ");
                strSQL.AppendLine(" Created_At = \"" + XmlAttr(orderxmlparams.Created_At) + "\" ");
                strSQL.AppendLine(" Remark = \"" + XmlAttr(orderxmlparams.Remark) + "\" ");
                strSQL.AppendLine(" Active_YNFlag = \"Y\" ");
                strSQL.AppendLine(" Template_Id = \"" + XmlAttr(orderxmlparams.Template_Id) + "\" ");
                strSQL.AppendLine(" Note_Delta = \"0\" ");
                strSQL.AppendLine(" RM_Employee_ID = \"" + XmlAttr(orderxmlparams.RM_Id) + "\" ");
                strSQL.AppendLine(" TSM_Employee_Name = \"" + XmlAttr(orderxmlparams.RM_Name) + "\" ");
                strSQL.AppendLine(" TSM_Employee_ID = \"" + XmlAttr(orderxmlparams.RM_Id) + "\" ");
                strSQL.AppendLine(" Tranche_YN_Flag = \"Y\" ");
                // The seventh character of this flag is 'N'. DB_Get_Remaining_Issue_Size skips
                // only orders with 'Y' there, so orders created here reduce the remaining issue
                // size.
                strSQL.AppendLine(" Order_Status_Flag = \"YNNNNNNNNNNNNNNN\" ");
                strSQL.AppendLine(" Beneficiary_Book_Id = \"" + XmlAttr(orderxmlparams.Branch_Id) + "\" ");
                strSQL.AppendLine(" Lead_Generator_Name = \"" + XmlAttr(orderxmlparams.InputBy) + "\" ");
                strSQL.AppendLine(" Lead_Generator_Id = \"" + XmlAttr(orderxmlparams.InputBy_Id) + "\" ");
                strSQL.AppendLine(" Lead_Generator_Branch_Id = \"" + XmlAttr(orderxmlparams.Branch_Id) + "\" ");
                strSQL.AppendLine(" Entity_ID = \"" + XmlAttr(orderxmlparams.Entity_ID) + "\" ");
                strSQL.AppendLine(" Customer_Price = \"" + XmlAttr(orderxmlparams.Customer_Price.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Minimum_Issue_Size = \"" + XmlAttr(orderxmlparams.Min_Launch_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Maximum_Issue_Size = \"" + XmlAttr(orderxmlparams.Max_Launch_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Minimum_Investment_Amount = \"" + XmlAttr(orderxmlparams.Min_Invest_Launch.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Trigger_Amount_Warning = \"" + XmlAttr(orderxmlparams.Trigger_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Minimum_Tolerance_Amount = \"" + XmlAttr(orderxmlparams.Min_Tolerance_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Maximum_Tolerance_Amount = \"" + XmlAttr(orderxmlparams.Min_Tolerance_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" PerUnit_Equivalent_Amount = \"" + XmlAttr(orderxmlparams.PerUnit_Equivalent_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Verify_YN_Flag = \"Y\" ");
                strSQL.AppendLine(" NA_Notes_Acc_No = \"" + XmlAttr(orderxmlparams.ACNumPrimaryVal) + "\" ");
                strSQL.AppendLine(" NA_Customer_Acc_Name = \"" + XmlAttr(orderxmlparams.Customer_Name) + "\" ");
                strSQL.AppendLine(" NA_Acc_Type = \"" + XmlAttr(orderxmlparams.PrimAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_No = \"" + XmlAttr(orderxmlparams.ACNumPrimaryVal) + "\" ");
                strSQL.AppendLine(" NA_Customer_Type = \"" + XmlAttr(orderxmlparams.Customer_Type) + "\" ");
                strSQL.AppendLine(" NA_CDP_No = \"" + XmlAttr(orderxmlparams.ACNumPrincipal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Type_Secondary = \"" + XmlAttr(orderxmlparams.SecondaryAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_No_Secondary = \"" + XmlAttr(orderxmlparams.ACNumSecondaryVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Amt_Secondary = \"" + XmlAttr(orderxmlparams.SecondaryAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_Ccy_Secondary = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NA_Acc_Type_Payout = \"" + XmlAttr(orderxmlparams.PrincipalAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_No_Payout = \"" + XmlAttr(orderxmlparams.ACNumPrincipal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Amt_Payout = \"" + XmlAttr(orderxmlparams.PrincipalAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_Type = \"" + XmlAttr(orderxmlparams.PayoutAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_No = \"" + XmlAttr(orderxmlparams.ACNumPayoutVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Amt_Primary = \"" + XmlAttr(orderxmlparams.PrimaryAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_Ccy_Primary = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NA_Acc_Remark_Primary = \"\" ");
                strSQL.AppendLine(" NA_Acc_Ccy_Payout = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_Amt = \"" + XmlAttr(orderxmlparams.PayoutAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_Ccy = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" Upfront = \"0\" ");
                strSQL.AppendLine(" Order_Type = \"\" ");
                strSQL.AppendLine(" Product_Category = \"" + XmlAttr(orderxmlparams.Product_Catagory) + "\" ");
                // An empty direction defaults to BUY. A null direction is not equal to "", so it
                // takes the first branch and XmlAttr writes an empty attribute.
                if (orderxmlparams.BS_Direction != "")
                {
                strSQL.AppendLine(" BS_Direction = \"" + XmlAttr(orderxmlparams.BS_Direction) + "\" ");
                }
                else
                {
                strSQL.AppendLine(" BS_Direction = \"BUY\" ");
                }
                strSQL.AppendLine(" Note_Issuer_Type = \"" + XmlAttr(orderxmlparams.Note_Issuer_Type) + "\" ");
                strSQL.AppendLine(" Note_Product_Rating = \"" + XmlAttr(orderxmlparams.Note_Product_Rating) + "\" ");
                strSQL.AppendLine(" Order_Entered_By = \"N\" ");
                strSQL.AppendLine(" Asset_Class = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NORM_Referral_RM_Margin = \"0\" ");
                strSQL.AppendLine(" NORM_Main_RM_Margin = \"0\" ");
                strSQL.AppendLine(" NORM_Referral_Branch = \"" + XmlAttr(orderxmlparams.Book_Name) + "\" ");
                strSQL.AppendLine(" NORM_Referral_Branch_ID = \"" + XmlAttr(orderxmlparams.Branch_Id) + "\" ");
                strSQL.AppendLine(" NORM_Referral_Branch_Entity_ID = \"" + XmlAttr(orderxmlparams.Entity_ID) + "\" ");
                strSQL.AppendLine(" Soft_Tenor = \"" + XmlAttr(orderxmlparams.Soft_Tenor) + "\" ");
                strSQL.AppendLine(" PRICELIST_YN = \"N\" ");
                strSQL.AppendLine(" Denomination_Ccy = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_Branch_Name = \"" + XmlAttr(orderxmlparams.Book_Name) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_Branch_ID = \"" + XmlAttr(orderxmlparams.Branch_Id) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_RM_Name = \"" + XmlAttr(orderxmlparams.RM_Name) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_RM_ID = \"" + XmlAttr(orderxmlparams.RM_Id) + "\" ");
                strSQL.AppendLine(" Customer_Price_NR = \"" + XmlAttr(orderxmlparams.Customer_Price.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Misc4 = \"" + XmlAttr(orderxmlparams.Sutability_Override) + "\" ");
                strSQL.AppendLine(" AmendCancelMode = \"" + XmlAttr(orderxmlparams.strUserMode) + "\" ");
                strSQL.AppendLine(" Deal_Customer_Type = \"Customer\" ");
                strSQL.AppendLine(" Note_Asset_Class = \"" + XmlAttr(orderxmlparams.Note_Asset_Class) + "\" ");
                strSQL.AppendLine(" /> ");
                strSQL.AppendLine(" </ROOT> ");
                // Picks the mode passed to the stored procedure. When the note has no
                // Note_Order_Product row, or its Order_Count is null, the mode is NEW_SP;
                // otherwise it is ADDON.
                DataTable dtSle_Madel_id = new DataTable("DUMMY");
                string strCheckMode = string.Empty;
                string strMultiProductFlag = string.Empty;
                dtSle_Madel_id = new DataTable("DUMMY");
                dtSle_Madel_id = DB_Get_Mode(orderxmlparams.Note_Master_Id);
                if (dtSle_Madel_id.Rows.Count > 0)
                {
                    // DataRow lookup by name ignores case when the name is unambiguous, so
                    // "order_count" finds the Order_Count column. Only DBNull is tested, so an
                    // Order_Count of 0 still gives ADDON.
                    if (dtSle_Madel_id.Rows[0]["order_count"] is DBNull)
                    {
                        strCheckMode = "NEW_SP";
                    }
                    else
                        strCheckMode = "ADDON";
                }
                else
                    strCheckMode = "NEW_SP";
                strMultiProductFlag = string.Empty;

                // strSQL.ToString() is evaluated before DB_Save_Order runs. That matters because
                // DB_UpdateNoteAccountFields later sets strSQL to null. The asset type is passed
                // as "" and the entry flag as "N", matching the Order_Entered_By attribute.
                return DB_Save_Order(strSQL.ToString(), strCheckMode, orderxmlparams.Note_Master_Id, orderxmlparams.Customer_ID, orderxmlparams.Template_Id, orderxmlparams.Template_Sr_No, "", "N",orderxmlparams.LoginID, orderxmlparams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // By this point DB_Save_Order has already nulled I_dbConn. Clearing it again keeps
                // the end state the same whichever step failed.
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Builds and saves a tranche order through the same DB_Get_Mode and DB_Save_Order chain.
        /// Issuer is not refreshed from Note_Master. Pricing and issue-size attributes are fixed at
        /// 0. Order_Source, certificate fields and additional account fields are written that the
        /// standard variant leaves out.
        /// </summary>
        internal string DB_Set_Order_XML_For_TrancheOrderEntry(OrderXMLParameters orderxmlparams)
        {
            try
            {
                #region initializations..
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                DataTable dtNoteMasterDetails = new DataTable("DUMMY");
                #endregion
                // Same lookup as the standard variant, but Issuer is not copied. Note_Issuer
                // therefore comes from whatever the caller put in orderxmlparams.Issuer.
                dtNoteMasterDetails = DB_Get_Note_Master_Details(orderxmlparams.Note_Master_Id);
                if (dtNoteMasterDetails.Rows.Count > 0)
                {
                    if (dtNoteMasterDetails.Rows[0]["Type"].ToString().Trim() != "")
                    {
                        orderxmlparams.Note_Type = dtNoteMasterDetails.Rows[0]["Type"].ToString().Trim();
                    }
                    else
                    {
                        orderxmlparams.Note_Type = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Note_Issuer_Type"].ToString().Trim() != "")
                    {
                        orderxmlparams.Note_Issuer_Type = dtNoteMasterDetails.Rows[0]["Note_Issuer_Type"].ToString().Trim();
                    }
                    else
                    {
                        orderxmlparams.Note_Issuer_Type = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Product_Catagory"].ToString().Trim() != "")
                    {
                        orderxmlparams.Product_Catagory = dtNoteMasterDetails.Rows[0]["Product_Catagory"].ToString().Trim();
                    }
                    else
                    {
                        orderxmlparams.Product_Catagory = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Note_Product_Rating"].ToString().Trim() != "")
                    {
                        orderxmlparams.Note_Product_Rating = dtNoteMasterDetails.Rows[0]["Note_Product_Rating"].ToString().Trim();
                    }
                    else
                    {
                        orderxmlparams.Note_Product_Rating = "";
                    }
                    if (dtNoteMasterDetails.Rows[0]["Note_Asset_Class"].ToString().Trim() != "")
                    {
                        orderxmlparams.Note_Asset_Class = dtNoteMasterDetails.Rows[0]["Note_Asset_Class"].ToString().Trim();
                    }
                    else
                    {
                        orderxmlparams.Note_Asset_Class = "";
                    }
                }
                strSQL.AppendLine(" <ROOT> <Note_Order_Details ");
                strSQL.AppendLine(" Note_Master_Id = \"" + XmlAttr(orderxmlparams.Note_Master_Id) + "\" ");
                strSQL.AppendLine(" Product_Name = \"" + XmlAttr(orderxmlparams.Product_Name) + "\" ");
                strSQL.AppendLine(" Template_Sr_No = \"" + XmlAttr(orderxmlparams.Template_Sr_No) + "\" ");
                strSQL.AppendLine(" Spot_Price = \"100\" ");
                strSQL.AppendLine(" Strike_Price = \"0\" ");
                strSQL.AppendLine(" Strike_Price_Per = \"0\" ");
                strSQL.AppendLine(" Tenor = \"" + XmlAttr(orderxmlparams.Tenor) + "\" ");
                strSQL.AppendLine(" YearBasis = \"0\" ");
                strSQL.AppendLine(" No_Of_Shares = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Nominal_Amount = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Issue_Price = \"0\" ");
                // Price, yield and issue-size attributes are fixed at "0" in this variant and are
                // not read from the parameters.
                strSQL.AppendLine(" Dealer_Price = \"0\" ");
                strSQL.AppendLine(" Settlement_Amt = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Redemption_Amt = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Barrier1 = \"0\" ");
                strSQL.AppendLine(" Barrier2 = \"0\" ");
                strSQL.AppendLine(" Dealer_Cost_PA = \"0\" ");
                strSQL.AppendLine(" Note_Issuer = \"" + XmlAttr(orderxmlparams.Issuer) + "\" ");
                strSQL.AppendLine(" Asset = \"" + XmlAttr(orderxmlparams.Asset) + "\" ");
                strSQL.AppendLine(" Exchange = \"\" ");
                strSQL.AppendLine(" Currency = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" Internal_Counterparty = \"" + XmlAttr(orderxmlparams.Internal_Counterparty) + "\" ");
                strSQL.AppendLine(" Published_Spot = \"0\" ");
                strSQL.AppendLine(" Customer_Yield = \"0\" ");
                strSQL.AppendLine(" Trade_Date = \"" + XmlAttr(orderxmlparams.Trade_Date) + "\" ");
                // Unlike the standard variant, the start date comes from StartDate and the fixing
                // date from Maturity_Date.
                strSQL.AppendLine(" Start_Date = \"" + XmlAttr(orderxmlparams.StartDate) + "\" ");
                strSQL.AppendLine(" Fixing_Date = \"" + XmlAttr(orderxmlparams.Maturity_Date) + "\" ");
                strSQL.AppendLine(" Maturity_Date = \"" + XmlAttr(orderxmlparams.Maturity_Date) + "\" ");
                strSQL.AppendLine(" Dealer_Name = \"\" ");
                strSQL.AppendLine(" Customer_Name = \"" + XmlAttr(orderxmlparams.Customer_Name) + "\" ");
                strSQL.AppendLine(" Customer_Id = \"" + XmlAttr(orderxmlparams.Customer_ID) + "\" ");
                strSQL.AppendLine(" RM_Name = \"" + XmlAttr(orderxmlparams.RM_Name) + "\" ");
                strSQL.AppendLine(" Book_Name = \"" + XmlAttr(orderxmlparams.Book_Name) + "\" ");
                strSQL.AppendLine(" Note_Type = \"" + XmlAttr(orderxmlparams.Note_Type) + "\" ");
                strSQL.AppendLine(" Filled_Status = \"Open\" ");
                strSQL.AppendLine(" NominalAmt_Pending = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NoOfShares_Pending = \"" + XmlAttr(orderxmlparams.Nominal_Amount.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" Soft_Margin = \"0\" ");
                strSQL.AppendLine(" Created_By = \"" + XmlAttr(orderxmlparams.Created_By) + "\" ");
                strSQL.AppendLine(" Created_At = \"" + XmlAttr(orderxmlparams.Created_At) + "\" ");
                strSQL.AppendLine(" Remark = \"" + XmlAttr(orderxmlparams.Remark) + "\" ");
                strSQL.AppendLine(" Active_YNFlag = \"Y\" ");
                strSQL.AppendLine(" Template_Id = \"" + XmlAttr(orderxmlparams.Template_Id) + "\" ");
                strSQL.AppendLine(" Note_Delta = \"0\" ");
                // RM_Employee_ID and Beneficiary_Book_Id are converted with ToString() before
                // XmlAttr.
                strSQL.AppendLine(" RM_Employee_ID = \"" + XmlAttr(orderxmlparams.RM_Employee_ID.ToString()) + "\" ");
                strSQL.AppendLine(" TSM_Employee_Name = \"\" ");
                strSQL.AppendLine(" TSM_Employee_ID = \"\" ");
                strSQL.AppendLine(" Tranche_YN_Flag = \"Y\" ");
                // Positions one to six are 'Y' and the seventh is 'N'. These orders are therefore
                // also counted when DB_Get_Remaining_Issue_Size sums nominal amounts.
                strSQL.AppendLine(" Order_Status_Flag = \"YYYYYYNNNNNNNNNN\" ");
                strSQL.AppendLine(" Beneficiary_Book_Id = \"" + XmlAttr(orderxmlparams.Beneficiary_Book_Id.ToString()) + "\" ");
                // The lead generator name and ID come from the referral RM fields rather than the
                // input-by fields used in the standard variant.
                strSQL.AppendLine(" Lead_Generator_Name = \"" + XmlAttr(orderxmlparams.RefferalRM) + "\" ");
                strSQL.AppendLine(" Lead_Generator_Id = \"" + XmlAttr(orderxmlparams.RefferalRMId) + "\" ");
                strSQL.AppendLine(" Lead_Generator_Branch_Id = \"" + XmlAttr(orderxmlparams.Lead_Generator_Branch_Id) + "\" ");
                strSQL.AppendLine(" Entity_ID = \"" + XmlAttr(orderxmlparams.Entity_ID) + "\" ");
                strSQL.AppendLine(" Customer_Price = \"0\" ");
                strSQL.AppendLine(" Minimum_Issue_Size = \"0\" ");
                strSQL.AppendLine(" Maximum_Issue_Size = \"0\" ");
                strSQL.AppendLine(" Minimum_Investment_Amount = \"0\" ");
                strSQL.AppendLine(" Trigger_Amount_Warning = \"0\" ");
                strSQL.AppendLine(" Minimum_Tolerance_Amount = \"0\" ");
                strSQL.AppendLine(" Maximum_Tolerance_Amount = \"0\" ");
                strSQL.AppendLine(" PerUnit_Equivalent_Amount = \"0\" ");
                strSQL.AppendLine(" Verify_YN_Flag = \"Y\" ");
                strSQL.AppendLine(" NA_Notes_Acc_No = \"" + XmlAttr(orderxmlparams.ACNumPrimaryVal) + "\" ");
                strSQL.AppendLine(" NA_Customer_Acc_Name = \"" + XmlAttr(orderxmlparams.Customer_Name) + "\" ");
                strSQL.AppendLine(" NA_Acc_Type = \"" + XmlAttr(orderxmlparams.PrimAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_No = \"" + XmlAttr(orderxmlparams.ACNumPrimaryVal) + "\" ");
                strSQL.AppendLine(" NA_Customer_Type = \"" + XmlAttr(orderxmlparams.Customer_Type) + "\" ");
                strSQL.AppendLine(" NA_CDP_No = \"" + XmlAttr(orderxmlparams.ACNumPrincipal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Type_Secondary = \"" + XmlAttr(orderxmlparams.SecondaryAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_No_Secondary = \"" + XmlAttr(orderxmlparams.ACNumSecondaryVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Amt_Secondary = \"" + XmlAttr(orderxmlparams.SecondaryAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_Ccy_Secondary = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NA_Acc_Type_Payout = \"" + XmlAttr(orderxmlparams.PrincipalAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_No_Payout = \"" + XmlAttr(orderxmlparams.ACNumPrincipal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Amt_Payout = \"" + XmlAttr(orderxmlparams.PrincipalAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_Type = \"" + XmlAttr(orderxmlparams.PayoutAcTypeVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_No = \"" + XmlAttr(orderxmlparams.ACNumPayoutVal) + "\" ");
                strSQL.AppendLine(" NA_Acc_Amt_Primary = \"" + XmlAttr(orderxmlparams.PrimaryAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_Ccy_Primary = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NA_Acc_Remark_Primary = \"\" ");
                strSQL.AppendLine(" NA_Acc_Ccy_Payout = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_Amt = \"" + XmlAttr(orderxmlparams.PayoutAmountVal.Replace(",", "")) + "\" ");
                strSQL.AppendLine(" NA_Acc_CR_Ccy = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                // Source-of-fund, custodian account and per-account remark attributes appear only
                // in this variant. NA_ACC_CR_Remark reuses PrimaryAccountRemark.
                strSQL.AppendLine(" NA_Source_Of_Fund = \"" + XmlAttr(orderxmlparams.PrimarySourceOfFund) + "\" ");
                strSQL.AppendLine(" NA_Sec_Source_Of_Fund = \"" + XmlAttr(orderxmlparams.SecondarySourceOfFund) + "\" ");
                strSQL.AppendLine(" NA_Custodian_Acc_No = \"" + XmlAttr(orderxmlparams.CustodianAccountNo) + "\" ");
                strSQL.AppendLine(" NA_ACC_Remark_Primary = \"" + XmlAttr(orderxmlparams.PrimaryAccountRemark) + "\" ");
                strSQL.AppendLine(" NA_ACC_Remark_Secondary = \"" + XmlAttr(orderxmlparams.SecondaryAccountRemark) + "\" ");
                strSQL.AppendLine(" NA_ACC_Remark_Payout = \"" + XmlAttr(orderxmlparams.PayoutAccountRemark) + "\" ");
                strSQL.AppendLine(" NA_ACC_CR_Remark = \"" + XmlAttr(orderxmlparams.PrimaryAccountRemark) + "\" ");
                strSQL.AppendLine(" Guarantor = \"" + XmlAttr(orderxmlparams.Gurrantor) + "\" ");
                strSQL.AppendLine(" Beneficiary_Party = \"" + XmlAttr(orderxmlparams.Beneficiary_Party) + "\" ");
                strSQL.AppendLine(" Deal_Closed_By = \"RM\" ");
                // Fixed source tag that marks orders created by this method in the saved XML.
                strSQL.AppendLine(" Order_Source = \"TRNQEN\" ");
                strSQL.AppendLine(" Upfront = \"0\" ");
                strSQL.AppendLine(" Order_Type = \"\" ");
                strSQL.AppendLine(" Product_Category = \"" + XmlAttr(orderxmlparams.Product_Catagory) + "\" ");
                if (orderxmlparams.BS_Direction != "")
                {
                strSQL.AppendLine(" BS_Direction = \"" + XmlAttr(orderxmlparams.BS_Direction) + "\" ");
                }
                else
                {
                strSQL.AppendLine(" BS_Direction = \"BUY\" ");
                }
                strSQL.AppendLine(" Note_Issuer_Type = \"" + XmlAttr(orderxmlparams.Note_Issuer_Type) + "\" ");
                strSQL.AppendLine(" Note_Product_Rating = \"" + XmlAttr(orderxmlparams.Note_Product_Rating) + "\" ");
                strSQL.AppendLine(" Order_Entered_By = \"N\" ");
                strSQL.AppendLine(" Asset_Class = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NORM_Referral_RM_Margin = \"0\" ");
                strSQL.AppendLine(" NORM_Main_RM_Margin = \"0\" ");
                strSQL.AppendLine(" NORM_Referral_Branch = \"" + XmlAttr(orderxmlparams.Book_Name) + "\" ");
                strSQL.AppendLine(" NORM_Referral_Branch_ID = \"" + XmlAttr(orderxmlparams.Branch_Id) + "\" ");
                strSQL.AppendLine(" NORM_Referral_Branch_Entity_ID = \"" + XmlAttr(orderxmlparams.Entity_ID) + "\" ");
                strSQL.AppendLine(" Soft_Tenor = \"" + XmlAttr(orderxmlparams.Soft_Tenor) + "\" ");
                strSQL.AppendLine(" PRICELIST_YN = \"N\" ");
                strSQL.AppendLine(" Denomination_Ccy = \"" + XmlAttr(orderxmlparams.Currency) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_Branch_Name = \"" + XmlAttr(orderxmlparams.Book_Name) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_Branch_ID = \"" + XmlAttr(orderxmlparams.Branch_Id) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_RM_Name = \"" + XmlAttr(orderxmlparams.RM_Name) + "\" ");
                strSQL.AppendLine(" NORM_Domicile_RM_ID = \"" + XmlAttr(orderxmlparams.RM_Id) + "\" ");
                strSQL.AppendLine(" Customer_Price_NR = \"0\" ");
                strSQL.AppendLine(" Misc4 = \"" + XmlAttr(orderxmlparams.Sutability_Override) + "\" ");
                strSQL.AppendLine(" AmendCancelMode = \"" + XmlAttr(orderxmlparams.strUserMode) + "\" ");
                strSQL.AppendLine(" Deal_Customer_Type = \"Customer\" ");
                strSQL.AppendLine(" Note_Asset_Class = \"" + XmlAttr(orderxmlparams.Note_Asset_Class) + "\" ");
                strSQL.AppendLine(" SolveCertificateBy = \"" + XmlAttr(orderxmlparams.SolveCertificateBy) + "\" ");
                strSQL.AppendLine(" NoOfCertificates = \"" + XmlAttr(orderxmlparams.NoOfCertificates) + "\" ");
                strSQL.AppendLine(" Misc6 = \"" + XmlAttr(orderxmlparams.Misc6) + "\" ");
                strSQL.AppendLine(" /> ");
                strSQL.AppendLine(" </ROOT> ");
                DataTable dtSle_Model_id = new DataTable("DUMMY");
                string strCheckMode = string.Empty;
                string strMultiProductFlag = string.Empty;
                dtSle_Model_id = new DataTable("DUMMY");
                // Same NEW_SP or ADDON choice as in DB_Set_Order_XML: a missing row or a null
                // Order_Count gives NEW_SP, and any other value gives ADDON.
                dtSle_Model_id = DB_Get_Mode(orderxmlparams.Note_Master_Id);
                if (dtSle_Model_id.Rows.Count > 0)
                {
                    if (dtSle_Model_id.Rows[0]["order_count"] is DBNull)
                    {
                        strCheckMode = "NEW_SP";
                    }
                    else
                        strCheckMode = "ADDON";
                }
                else
                    strCheckMode = "NEW_SP";
                strMultiProductFlag = string.Empty;

                // The arguments match the standard variant. Only the XML content differs, so the
                // same stored procedure handles both kinds of order.
                return DB_Save_Order(strSQL.ToString(), strCheckMode, orderxmlparams.Note_Master_Id, orderxmlparams.Customer_ID, orderxmlparams.Template_Id, orderxmlparams.Template_Sr_No, "", "N",orderxmlparams.LoginID, orderxmlparams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns the Order_Count rows of Note_Order_Product for one note. An empty table means
        /// the note has no product row.
        /// </summary>
        internal DataTable DB_Get_Mode(string I_strNoteMasterID)
        {
            // Uses a local builder instead of strSQL. Callers still hold their order XML in strSQL
            // at this point, and it survives this call.
            StringBuilder strModeSQL;
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strModeSQL = new StringBuilder();
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                strModeSQL.AppendLine(" Select Order_Count ");
                strModeSQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Order_Product " + DB_Com_Methods.WNLC() + @" ");
                strModeSQL.AppendLine(" Where Note_Master_Id=@I_strNoteMasterID ");
                lstParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));
                return I_dbConn.GetDataTable(strModeSQL.ToString(), lstParameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Leaves I_dbConn null, so a caller must fetch a new accessor before running any
                // further query of its own.
                I_dbConn = null;
                strModeSQL = null;
            }
        }

        /// <summary>
        /// Runs USP_MultiProductOrderEntry_Save with the order XML and mode. If an order ID comes
        /// back, it updates that order's note account columns. Returns the ID on full success,
        /// "Note Accounts update failed." when the update fails, and "" when the procedure fails or
        /// returns no ID. Callers must compare the text to tell these apart.
        /// </summary>
        internal string DB_Save_Order(string strXML, string sMode, string NoteMasterID, string strCustID, string strTemplateID, string strTemplate_Sr_No, string strAsset_Type, string Order_Entered_By, string strLoginID ,OrderXMLParameters orderxmlparams)
        {
            string sOrderID = string.Empty;
            try
            {
                #region initializations..
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                #endregion
                #region Parameter_Declarations_and_vallue_Assigning..
                // The parameter names must match the stored procedure's declared parameters. Both
                // database names are passed as values so the procedure can reach DCD and rates
                // tables.
                lstParameters.Add(I_dbConn.GetINParameter("@OrderCreationMode", sMode, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@xmlNote_Order_Details", strXML, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@DCDDbName", PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@RatesDbName", PELRORIO_DBN.Instance().RatesDBName, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@Customer_ID", strCustID, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@Template_ID", strTemplateID, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@Template_SR_No", strTemplate_Sr_No, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@AssetType", strAsset_Type, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@Order_Entry_By", Order_Entered_By, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NOTE_MASTER_ID_FOR_NEW_SP_ADDON", NoteMasterID, DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@LoginID", strLoginID, DbType.String));
                // The order ID output holds at most 10 characters and the error output at most
                // 500.
                lstParameters.Add(I_dbConn.GetOUTParameter("@O_strOrderID",10, DbType.String));
                lstParameters.Add(I_dbConn.GetOUTParameter("@O_errOut",500, DbType.String));
                #endregion
                // A false result from ExecuteStoredProc returns "" without reading either output
                // parameter.
                if (I_dbConn.ExecuteStoredProc("USP_MultiProductOrderEntry_Save", lstParameters.ToArray()))
                {
                    #region Getting_OrderID...
                    // Index 11 is @O_strOrderID, the twelfth parameter added above. Inserting or
                    // removing any earlier parameter would make this read the wrong value.
                    sOrderID = lstParameters[11].Value.ToString().Trim();
                    #endregion
                    // An empty ID means the procedure completed without creating an order, so the
                    // account update is skipped and "" is returned.
                    if (sOrderID != "")
                    {
                        if (DB_UpdateNoteAccountFields(sOrderID, orderxmlparams))
                        {
                            #region Return_Ordreded..
                            return sOrderID;
                            #endregion
                        }
                        else
                        {
                            #region Return_OrderError
                            // This message is returned in place of the order ID, even though the
                            // order itself was already saved by the procedure.
                            return "Note Accounts update failed.";
                            #endregion
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    #region Transaction_Failed...
                    return "";
                    #endregion
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only the accessor is cleared here. strSQL was already set to null by
                // DB_UpdateNoteAccountFields when that ran.
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Overwrites the secondary, payout, credit and primary account columns of the
        /// Note_Accounts rows whose NA_RO_ID equals the order number. Returns the success flag from
        /// ExecuteSQL.
        /// </summary>
        internal bool DB_UpdateNoteAccountFields(string I_strOrderNo, OrderXMLParameters orderxmlparams)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                strSQL = new StringBuilder();
                strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Accounts " + DB_Com_Methods.WRLC() + @" ");
                strSQL.AppendLine(" set NA_Acc_Type_Secondary=@NA_Acc_Type_Secondary,NA_Acc_No_Secondary=@NA_Acc_No_Secondary,NA_ACC_Amt_Secondary=@NA_ACC_Amt_Secondary,NA_ACC_Remark_Secondary=@NA_ACC_Remark_Secondary ");
                strSQL.AppendLine(" ,NA_ACC_Type_Payout=@NA_ACC_Type_Payout,NA_ACC_No_Payout=@NA_ACC_No_Payout,NA_ACC_Remark_Payout=@NA_ACC_Remark_Payout ");
                strSQL.AppendLine(" ,NA_ACC_CR_Type=@NA_ACC_CR_Type,NA_ACC_CR_No=@NA_ACC_CR_No,NA_ACC_CR_Amt=@NA_ACC_CR_Amt,NA_ACC_CR_Remark=@NA_ACC_CR_Remark ");
                strSQL.AppendLine(" ,NA_Acc_Type=@NA_Acc_Type,NA_Acc_No=@NA_Acc_No,NA_ACC_Amt_Primary=@NA_ACC_Amt_Primary,NA_ACC_Remark_Primary=@NA_ACC_Remark_Primary ");
                // The two source-of-fund values are stored in the NA_Misc1 and NA_Misc2 columns of
                // Note_Accounts.
                strSQL.AppendLine(" ,NA_Misc1=@PayoutSourceOfFund,NA_Misc2=@PrincipalSourceOfFund ");
                strSQL.AppendLine(" Where NA_RO_ID=@OrderNo ");


                lstParameters.Add(I_dbConn.GetINParameter("@NA_Acc_Type_Secondary",orderxmlparams.SecondaryAcTypeVal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_Acc_No_Secondary",orderxmlparams.ACNumSecondaryVal , DbType.String));
                // Commas are removed from amounts, as in the XML, and a null amount string throws
                // at this Replace call.
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_Amt_Secondary",orderxmlparams.SecondaryAmountVal.Replace (",","") , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_Remark_Secondary",orderxmlparams.SecondaryAccountRemark , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_Type_Payout",orderxmlparams.PayoutAcTypeVal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_No_Payout",orderxmlparams.ACNumPayoutVal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_Remark_Payout",orderxmlparams.PayoutAccountRemark , DbType.String));
                // The NA_ACC_CR columns are filled from the principal values, while the payout
                // columns are filled from the payout values. This mapping differs from the
                // attributes in the order XML.
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_CR_Type",orderxmlparams.PrincipalAcTypeVal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_CR_No",orderxmlparams.ACNumPrincipal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_CR_Amt",orderxmlparams.PrincipalAmountVal.Replace (",","") , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_CR_Remark",orderxmlparams.PrincipleAccountRemark , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_Acc_Type",orderxmlparams.PrimAcTypeVal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_Acc_No",orderxmlparams.ACNumPrimaryVal , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_Amt_Primary",orderxmlparams.PrimaryAmountVal.Replace (",","") , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@NA_ACC_Remark_Primary",orderxmlparams.PrimaryAccountRemark , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@PayoutSourceOfFund",orderxmlparams.NA_Payout_SourceOfFund , DbType.String));
                lstParameters.Add(I_dbConn.GetINParameter("@PrincipalSourceOfFund",orderxmlparams.NA_Principal_SourceOfFund , DbType.String));
                // The order number is trimmed so it compares equal to the stored NA_RO_ID even if
                // the output value carried padding.
                lstParameters.Add(I_dbConn.GetINParameter("@OrderNo", I_strOrderNo.Trim(), DbType.String));

                if (I_dbConn.ExecuteSQL(strSQL.ToString(), lstParameters.ToArray()) == true)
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
                throw ex;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Returns Issuer, Type, Note_Issuer_Type, Product_Catagory, Note_Product_Rating and
        /// Note_Asset_Class for one note. The order builders read these by column name and copy
        /// them into OrderXMLParameters.
        /// </summary>
        internal DataTable DB_Get_Note_Master_Details(string I_strNoteMasterID)
        {
            // Uses a local builder because strSQL belongs to the calling order builder, which is
            // about to fill it with XML.
            StringBuilder strNoteSQL;
            try
            {
                strNoteSQL = new StringBuilder();
                List<IDbDataParameter> lstParameters = new List<IDbDataParameter>();
                strNoteSQL.AppendLine(" Select Issuer,Type, Note_Issuer_Type,Product_Catagory,Note_Product_Rating,Note_Asset_Class ");
                strNoteSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Note_Master  With(NOLOCK) ");
                strNoteSQL.AppendLine(" where note_master_Id =@I_strNoteMasterID ");
                // I_dbConn is not assigned in this method. It must already hold an accessor set by
                // the caller, or this line throws a NullReferenceException.
                lstParameters.Add(I_dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String));

                return (I_dbConn.GetDataTable(strNoteSQL.ToString(), lstParameters.ToArray()));
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Only the local builder is cleared. I_dbConn stays set, so the calling method can
                // go on using it.
                strNoteSQL = null;
            }
        }
        #endregion
    }
}
