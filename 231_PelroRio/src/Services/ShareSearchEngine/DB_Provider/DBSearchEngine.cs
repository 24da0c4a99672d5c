/*
 * Runs the lookups behind product, customer, counterparty, issuer, guarantor, relationship-manager
 * and dealer searches. Each method returns a DataTable, either from a named stored procedure or
 * from SQL text built in a StringBuilder with the search values bound as parameters. Database
 * names come from PELRORIO_DBN.Instance() and per-entity switches from PELRORIO_ENTITY_CONFIG, so
 * one method can join different tables or add different filters for different entities. The
 * instance fields SQL and oConn are shared by every method: many get a fresh accessor and clear
 * both fields in finally, while others create an accessor only when oConn is null and so reuse
 * whatever a previous call left there. Most customer searches follow one pattern: choose columns
 * and joins, add a search-mode condition, limit by entity list and activation flags, then
 * optionally keep only customers mapped to the caller's relationship managers.
 */
using System.Data;
using System;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System.Text;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.ShareSearchEngine;

namespace PelroRio.Services.ShareSearchEngine.DB_Provider
{
    /// <summary>
    /// Holds no data between calls apart from the two fields below. A caller builds an instance and
    /// calls one lookup, and each lookup sets up the accessor and builder it needs. Because the
    /// fields are shared, two calls running at the same time on one instance would overwrite each
    /// other's SQL text and accessor.
    /// </summary>
    internal class DBSearchEngine
    {
        #region variables

        /// <summary>
        /// Scratch buffer for the statement being built by the current method. Each method assigns
        /// a new StringBuilder before appending and sets the field back to null in its finally
        /// block. Methods that call stored procedures still create and clear it, but never append
        /// to it.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Database accessor used for parameter creation and execution. Some methods always
        /// overwrite it, some create one only when it is null, and most set it to null in finally.
        /// The product-detail, issuer, guarantor and bond-search methods leave it set, so a later
        /// method that checks for null keeps using that accessor.
        /// </summary>
        IFINIQDBAccess oConn;

        #endregion

        internal DataTable DB_Get_Product_Details(string strEntityID, string strLogin, string strFilterCriteria, string strPagingValue, string strCurrentPage, string strCustomerID="",string strDealerID="", string strApplyIssueDateFilter = "",string strShowProductsMarkedForRestructure="",string strCert_ProductYN="")
        {
            try
            {
                SQL = new StringBuilder();
                // A new accessor for the common database is taken on every call, whatever oConn
                // already holds. The finally block below does not clear it, so the accessor stays
                // in the field after the method returns.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                // The four database names are passed as values so the procedure receives the names
                // configured for this deployment instead of fixed ones.
                parms.Add(oConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@DCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String));
                // These filters are always sent as "ALL", and @DateToFilter as "NA". A caller of
                // this method therefore cannot narrow the search by filled status, counterparty,
                // note type, exchange, issuer, category or date range.
                parms.Add(oConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                // @Entity_ID carries the caller's entity, and @Misc4 carries the login. @Misc5 is
                // fixed to "N" here, whereas DB_Get_Product_Details_ForAllScheme sets it from a
                // "show my likes" flag.
                parms.Add(oConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc4", strLogin, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc5", "N", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc10", "", DbType.String));


                // Segment mapping is sent only when both IDs are non-blank; for example, a
                // customer "1001" with a blank dealer sends none of the three parameters. The
                // defaults are "", but an explicit null throws in Trim, and the catch below wraps
                // that error.
                if (strCustomerID.Trim() != "" && strDealerID.Trim() != "")
                {
                    parms.Add(oConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@DealerID", strDealerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@EnableSegmentMapping", "Y", DbType.String));
                }
                
                // @Tenor is always sent empty from this method, after any optional customer/dealer
                // parameters.
                parms.Add(oConn.GetINParameter("@Tenor", "", DbType.String));

                // Null becomes "", and each single quote is doubled because the text is placed
                // inside quoted literals in the fragment below. For example, O'Neil becomes
                // O''Neil.
                strFilterCriteria = (strFilterCriteria ?? "").Replace("'", "''");

                // Only one branch applies, and the issue-date switch wins over the restructure
                // switch. Each switch is compared after Trim and ToUpper, so " y " counts as "Y".
                // With both switches off, the search text "ABC" gives " And (NM.Product_Name like
                // '%ABC%' or NM.ISIN like '%ABC%')  ".
                if (strApplyIssueDateFilter.Trim().ToUpper() == "Y")
                {
                    // Keeps products whose name or ISIN contains the text, whose value date (cast
                    // to date) equals the server's current date, and whose LipperFeed_YN flag is
                    // 'Y'.
                    strFilterCriteria = " And (NM.Product_Name like '%" + strFilterCriteria + "%' or NM.ISIN like '%" + strFilterCriteria + "%') And convert(date,NM.Value_Date,106)=convert(date,getdate(),106) And LipperFeed_YN='Y' "; ;
                }
                else if (strShowProductsMarkedForRestructure.Trim().ToUpper() == "Y")
                {
                    // Same name/ISIN match, limited to rows with Restructured_YN = 'Y'.
                    strFilterCriteria = " And (NM.Product_Name like '%" + strFilterCriteria + "%' or NM.ISIN like '%" + strFilterCriteria + "%')  And Restructured_YN='Y' ";
                }
                else
                {
                    strFilterCriteria = " And (NM.Product_Name like '%" + strFilterCriteria + "%' or NM.ISIN like '%" + strFilterCriteria + "%')  ";
                }

                // The fragment starts with " And ", so it reads as an extra condition for the
                // procedure to append. An empty search text still gives a fragment, with like '%%'
                // matching any non-null name or ISIN.
                parms.Add(oConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                // The page size and page number arrive as strings but are declared Int32, so they
                // must hold integer text such as "10" and "1".
                parms.Add(oConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(oConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                // The Top-10 flag is always "Y" here. The certificate flag is trimmed and passed
                // as given; a null strCert_ProductYN throws in Trim.
                parms.Add(oConn.GetINParameter("@ShowTop10Products", "Y", DbType.String));
                parms.Add(oConn.GetINParameter("@ShowCertProducts_YN", strCert_ProductYN.Trim(), DbType.String));
                // @ErrorNumber is registered as an output parameter starting at 0. This method
                // returns only the result table and does not read the output value.
                parms.Add(oConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                return oConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45", parms.ToArray());
            }
            catch (Exception ex)
            {
                // Any failure, including a parameter build error, reaches the caller wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {


                // Only the builder is cleared; oConn keeps the accessor set above.
                SQL = null;
            }

        }
        internal DataTable DB_Get_Product_DetailsForIPOBlotter(string strEntityID, string strLogin, string strFilterCriteria, string strPagingValue, string strCurrentPage, string strCustomerID = "", string strDealerID = "", string strApplyIssueDateFilter = "", string strShowProductsMarkedForRestructure = "", string strCert_ProductYN = "")
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(oConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@DCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(oConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc4", strLogin, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc5", "N", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc10", "", DbType.String));


                // Segment mapping parameters are added only when both customer and dealer IDs are
                // non-blank, as in DB_Get_Product_Details.
                if (strCustomerID.Trim() != "" && strDealerID.Trim() != "")
                {
                    parms.Add(oConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@DealerID", strDealerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@EnableSegmentMapping", "Y", DbType.String));
                }

                parms.Add(oConn.GetINParameter("@Tenor", "", DbType.String));

                // Null search text becomes "", and quotes are doubled so the text can sit inside
                // the quoted like pattern.
                strFilterCriteria = (strFilterCriteria ?? "").Replace("'", "''");

                // With the issue-date switch on, for example for the text "XYZ", the fragment
                // keeps names containing XYZ that have today's value date and LipperFeed_YN = 'Y'.
                // The Exotic_Misc3 condition is then not applied.
                if (strApplyIssueDateFilter.Trim().ToUpper() == "Y")
                {
                    strFilterCriteria = " And NM.Product_Name like '%" + strFilterCriteria + "%' And convert(date,NM.Value_Date,106)=convert(date,getdate(),106) And LipperFeed_YN='Y' "; ;
                }
                else                                
                {                    
                    // Default path: names containing the text and NM.Exotic_Misc3 = 'Y'. Only
                    // products with that flag appear on the blotter unless the issue-date switch
                    // is on.
                    strFilterCriteria = " And NM.Product_Name like '%" + strFilterCriteria + "%' And NM.Exotic_Misc3='Y' ";                    
                }

                parms.Add(oConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                parms.Add(oConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(oConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                parms.Add(oConn.GetINParameter("@ShowTop10Products", "Y", DbType.String));
                parms.Add(oConn.GetINParameter("@ShowCertProducts_YN", strCert_ProductYN.Trim(), DbType.String));
                parms.Add(oConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                // Same stored procedure as the general product search; only the filter fragment
                // above differs.
                return oConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45", parms.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {


                SQL = null;
            }
        }
        
        /// <summary>
        /// Product search for order entry through the _Tranche variant of the multi-order-entry
        /// procedure. All seven arguments are required. The filter fragment is built only for
        /// non-blank search text, and no certificate flag is sent.
        /// </summary>
        internal DataTable DB_Get_Product_Details_OrderEntry(string strEntityID, string strLogin, string strFilterCriteria, string strPagingValue, string strCurrentPage, string strCustomerID, string strDealerID)
        {
            try
            {
                SQL = new StringBuilder();
                // Like the other product methods, this one always takes a new accessor and leaves
                // it in oConn after returning.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(oConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@DCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(oConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc4", strLogin, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc5", "N", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc10", "", DbType.String));


                // strCustomerID and strDealerID have no defaults here, so a null in either throws
                // in Trim before anything runs, and the error reaches the caller wrapped.
                if (strCustomerID.Trim() != "" && strDealerID.Trim() != "")
                {
                    parms.Add(oConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@DealerID", strDealerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@EnableSegmentMapping", "Y", DbType.String));
                }

                parms.Add(oConn.GetINParameter("@Tenor", "", DbType.String));

                // Blank or whitespace-only text is passed to @FilterCriteria unchanged, with no "
                // And " fragment. A null strFilterCriteria throws in Trim.
                if (strFilterCriteria.Trim() != "")
                {
                    // For "Bond'A", quotes are doubled and the fragment becomes " And
                    // NM.Product_Name like '%Bond''A%' ". Only the product name is searched here,
                    // not the ISIN.
                    strFilterCriteria = " And NM.Product_Name like '%" + strFilterCriteria.Replace("'", "''") + "%' ";
                }

                parms.Add(oConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                parms.Add(oConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(oConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                // The Top-10 flag is fixed to "Y". Unlike the other product searches, no
                // @ShowCertProducts_YN is sent to this procedure.
                parms.Add(oConn.GetINParameter("@ShowTop10Products", "Y", DbType.String));
                parms.Add(oConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                // The _Tranche procedure receives the same leading parameters as the V45 procedure
                // used above.
                return oConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche", parms.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {


                SQL = null;
            }

        }

        /// <summary>
        /// Product search across schemes through usp_Get_Product_Details_MultiOrderEntry_NEW.
        /// Parameters go into a fixed-position array, not a list. The scheme name, product ID,
        /// yield, coupon and price ranges, customer, tenor, product folder, likes flag and a
        /// caller-built filter are forwarded, while database names come from the DBN enumeration.
        /// </summary>
        internal DataTable DB_Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string ProductID, string strYieldFrom, string strYieldTo, string strCouponFrom, string strCouponTo, string strPriceFrom, string strPriceTo,string strCustomerID, string I_strTenorDays, string I_strShowMyLikes, string I_strProductFolder, string I_strFilterCriteria, string I_strPagingValue, string I_strCurrentPage)
        {
            try
            {
                // An accessor left in oConn by an earlier call is reused; a new common-database
                // accessor is created only when the field is null.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();

                // Each slot is filled by index, so the array position and the parameter name must
                // be kept in step when parameters are added or moved.
                IDbDataParameter[] oINParameters = new IDbDataParameter[35];
                // Database names here come from DBN enum values turned into text, not from
                // PELRORIO_DBN.Instance() as in the other product methods.
                oINParameters[0] = oConn.GetINParameter("@DefinitionDBName", DBN.DefinitionDBName.ToString(), DbType.String);
                oINParameters[1] = oConn.GetINParameter("@CommonDBName", DBN.CommonDBName.ToString(), DbType.String);
                oINParameters[2] = oConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String);
                oINParameters[3] = oConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String);
                // "all" in any case and with spaces around it sends "ALL". Any other name is
                // wrapped in single quotes with inner quotes doubled, so Bond's becomes 'Bond''s',
                // ready to sit inside a quoted list.
                if (strSchemeName.Trim().ToUpper() == "ALL")
                {
                    oINParameters[4] = oConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String);
                }
                else
                {
                    oINParameters[4] = oConn.GetINParameter("@Filter_NoteType", "'" + strSchemeName.Replace("'", "''") + "'", DbType.String);
                }
                oINParameters[5] = oConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String);
                oINParameters[6] = oConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String);
                oINParameters[7] = oConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String);
                oINParameters[8] = oConn.GetINParameter("@DateToFilter", "NA", DbType.String);
                // Both the from and the to filters carry the database server's current date-time
                // as text, read through two separate calls to GetServerDateTime.
                oINParameters[9] = oConn.GetINParameter("@Filter_FromDate", oConn.GetServerDateTime().ToString(), DbType.String);
                oINParameters[10] = oConn.GetINParameter("@Filter_ToDate", oConn.GetServerDateTime().ToString(), DbType.String);
                oINParameters[11] = oConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String);
                oINParameters[12] = oConn.GetINParameter("@Entity_ID", strEntityId, DbType.String);
                oINParameters[13] = oConn.GetINParameter("@Misc1", "ALL", DbType.String);
                // @Misc2 is "PRODUCT" and @Misc3 the requested product ID, whereas the other
                // product searches send "ALL" and an empty string in these slots.
                oINParameters[14] = oConn.GetINParameter("@Misc2", "PRODUCT", DbType.String);
                oINParameters[15] = oConn.GetINParameter("@Misc3", ProductID, DbType.String);
                oINParameters[16] = oConn.GetINParameter("@Misc4", I_strLogin, DbType.String);
                // Only "Y" (after ToUpper and Trim) turns @Misc5 on; any other value, including
                // "yes", sends "N". A null I_strShowMyLikes throws here.
                if (I_strShowMyLikes.ToUpper().Trim() == "Y")
                {
                    oINParameters[17] = oConn.GetINParameter("@Misc5", "Y", DbType.String);
                }
                else
                {
                    oINParameters[17] = oConn.GetINParameter("@Misc5", "N", DbType.String);
                }
                oINParameters[18] = oConn.GetINParameter("@Misc6", "", DbType.String);
                oINParameters[19] = oConn.GetINParameter("@Misc7", "", DbType.String);
                oINParameters[20] = oConn.GetINParameter("@Misc8", "", DbType.String);
                // Yield bounds go into @Misc9 and @Misc10, and the coupon and price bounds into
                // their own parameters, all passed as strings exactly as received.
                oINParameters[21] = oConn.GetINParameter("@Misc9", strYieldFrom, DbType.String);
                oINParameters[22] = oConn.GetINParameter("@Misc10", strYieldTo, DbType.String);
                oINParameters[23] = oConn.GetINParameter("@CoupnFrom", strCouponFrom, DbType.String);
                oINParameters[24] = oConn.GetINParameter("@CouponTo", strCouponTo, DbType.String);
                oINParameters[25] = oConn.GetINParameter("@Pricefrom", strPriceFrom, DbType.String);
                oINParameters[26] = oConn.GetINParameter("@PriceTo", strPriceTo, DbType.String);
                oINParameters[27] = oConn.GetINParameter("@CustomerID", strCustomerID, DbType.String);
                oINParameters[28] = oConn.GetINParameter("@Tenor", I_strTenorDays, DbType.String);
                oINParameters[29] = oConn.GetINParameter("@ProductFolder", I_strProductFolder, DbType.String);
                // I_strFilterCriteria is forwarded exactly as the caller built it; this method
                // adds no escaping or " And " prefix.
                oINParameters[30] = oConn.GetINParameter("@FilterCriteria", I_strFilterCriteria, DbType.String);
                oINParameters[31] = oConn.GetINParameter("@PagingValue", I_strPagingValue, DbType.Int32);
                oINParameters[32] = oConn.GetINParameter("@CurrentPage", I_strCurrentPage, DbType.Int32);
                // @ErrorNumber here is created as an input parameter with the text "0", not as an
                // output parameter as in the V45 calls.
                oINParameters[33] = oConn.GetINParameter("@ErrorNumber", "0", DbType.Int32);
                
                // Returns the result table of the procedure; any output values are not read.
                return oConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW", oINParameters);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Unlike the other product searches, this one clears oConn, so the next method
                // that checks for null gets a fresh accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists every login-to-channel-product mapping for active channel products, together with
        /// product, side, code, rate type, channel and purpose code. Rows are ordered by the
        /// mapping priority. It takes no filters and binds no parameters.
        /// </summary>
        internal DataTable GetProductDetails()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                // The builder chain joins Channel_Product_rel in the common database to
                // Login_ChannelProduct_Map in the definition database. The text from
                // DB_Com_Methods.WNLC() follows each table alias.
                SQL.Append("SELECT DISTINCT CPR.Product_acrynm ,CPR.PRODUCT, CPR.DESCRIPTION,CPR.SIDE,CPR.CODE,CPR.SUB_PRODUCT,CPR.RATE_TYPE,CPR.CHANNEL_ACRYNM, LCM.LoginID,ISNULL(CPR.Purpose_Code,'') AS Purpose_Code,LCM.Priority,LCM.U_ID from ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Channel_Product_rel CPR ")
                    .Append(DB_Com_Methods.WNLC())
                    .Append(" inner join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Login_ChannelProduct_Map LCM ")
                    .Append(DB_Com_Methods.WNLC());
                // The ON clause links the two tables by product code. The WHERE keeps Active_y_n =
                // 'Y', and ORDER BY puts mappings of lower priority value first.
                SQL.AppendLine(" ON CPR.Code = LCM.CPRCode WHERE CPR.Active_y_n = 'Y' ORDER BY LCM.Priority ");
                // Runs as plain text with no parameters. A null Purpose_Code comes back as an
                // empty string because of the ISNULL in the select list.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Customer search that ignores relationship-manager mappings. The statement changes by
        /// calling mode: "SSIVERIFY" joins settlement definitions and groups rows, "PAYOUT" drops
        /// the entity filter, and "CA" switches to exact matching. PickerProperties, when supplied,
        /// decides how unverified and deactivated customers are treated. The entity configuration
        /// decides whether account-holder data is joined.
        /// </summary>
        internal DataTable GetCustomerDataNonLRC(string QueryString, CustomerSearchMode Mode, string EntityID, string I_Calling_Mode, PickerProperties Properties)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[2];

                long entityID;

                // The entity list may be comma separated and quoted. Only the first entry is used
                // to read configuration: for "'12','15'", the split gives "'12'", the quotes are
                // stripped and the value is 12.
                if (EntityID.Contains(","))
                {
                    entityID = Convert.ToInt32(EntityID.Split(',')[0].Replace("'", ""));
                }
                else
                {
                    entityID = Convert.ToInt32(EntityID);
                }

                // The first select columns are shared by both configuration paths. Only the
                // AH_Type_1 column below changes.
                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID,CD.CustomerType , CD.ExternalKey AS [Doc_Type]  ");
                
                // When account-holder lookup is on for the entity, the real AH_Type_1 is selected.
                // Otherwise an empty literal with the same alias keeps the result columns
                // identical for callers.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS AH_Type_1 ");
                }
                
                // Tables are listed with commas and joined in the WHERE clause below, so the order
                // of appends must keep each table inside the FROM list.
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    // The account-holder tables are added only together with the matching WHERE
                    // joins further down. Adding one without the other would give a cross join.
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }
                
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());

                // For SSI verification, only customers with at least one SSIDefinition row are
                // kept. A customer with several definitions then appears once per definition until
                // the GROUP BY below.
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "SSIVERIFY")
                {
                    SQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SSI ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON CD.CustomerID = SSI.CustomerId");
                }
                
                // Links CustomerDetails to CustomerDetails_Misc; every later condition begins with
                // AND and relies on this WHERE.
                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");

                // With lookup on, each customer is tied to its account holder through the link
                // table, using only the link row with sequence 1.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }
                
                // Each mode adds one condition on @QueryString. For name search, the
                // "CustmerSearchbyCIFORCustomerName" setting lets the same text also match the
                // external ID 1 column, so typing a CIF into the name box still finds the
                // customer.
                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                }

                // For every mode except "PAYOUT", customers must belong to one of the entities in
                // @EntityID. That list is split on commas by parmstolist. Payout searches may
                // return customers from any entity.
                if (I_Calling_Mode.ToString().Trim().ToUpper() != "PAYOUT")
                {
                    SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");
                }

                // Without PickerProperties, only enabled and active customers are returned. This
                // is the fixed pair of conditions in the else branch below.
                if (Properties != null)
                {
                    // In SSI verification, "unverified" refers to the settlement definition's
                    // Verified_YN flag. Exclude keeps 'Y', Only keeps 'N', and Include adds
                    // nothing.
                    if (I_Calling_Mode.ToString().Trim().ToUpper() == "SSIVERIFY")
                    {
                        if (Properties.Unverified == Unverified.Exclude)
                            SQL.AppendLine(" and SSI.Verified_YN = 'Y' ");
                        else if (Properties.Unverified == Unverified.Include)
                            SQL.AppendLine("");
                        else if (Properties.Unverified == Unverified.Only)
                            SQL.AppendLine(" and SSI.Verified_YN = 'N' ");
                    }
                    else
                    {
                        // Outside SSI verification, "unverified" maps to CD.DisabledFlag: Exclude
                        // keeps 0, Only keeps 1, and Include adds no condition.
                        if (Properties.Unverified == Unverified.Exclude)
                            SQL.AppendLine(" and CD.DisabledFlag = 0 ");
                        else if (Properties.Unverified == Unverified.Include)
                            SQL.AppendLine("");
                        else if (Properties.Unverified == Unverified.Only)
                            SQL.AppendLine(" and CD.DisabledFlag = 1 ");
                    }
                    

                    // The deactivated setting maps to CD.CustomerActivationFlag: Exclude keeps 0,
                    // Only keeps 1, and Include adds nothing. It applies in both calling modes.
                    if (Properties.DeActivated == DeActivated.Exclude)
                        SQL.AppendLine(" and CD.CustomerActivationFlag = 0 ");
                    else if (Properties.DeActivated == DeActivated.Include)
                        SQL.AppendLine("");
                    else if (Properties.DeActivated == DeActivated.Only)
                        SQL.AppendLine(" and CD.CustomerActivationFlag = 1 ");
                }
                else
                {
                    // The default applies to a null Properties object: activation flag 0 and
                    // disabled flag 0.
                    SQL.AppendLine(" and CD.CustomerActivationFlag = 0 ");
                    SQL.AppendLine(" and CD.DisabledFlag = 0 ");
                }

                // The GROUP BY folds the one-row-per-definition output of the SSIDefinition join
                // back to one row per customer. It names AH.AH_Type_1 only when that real column
                // was selected, so the GROUP BY list always matches the select list.
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "SSIVERIFY")
                {                    
                    SQL.AppendLine("  GROUP BY CD.customerID,CD.CustomerName,CDM.CDM_External_Id_1, CD.ExternalId,CD.CustomerType,CD.ExternalKey" + (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, "") ? ",AH.AH_Type_1 " : " "));
                }

                // Sorts by the customer name with spaces trimmed on both ends.
                SQL.AppendLine(" ORDER BY LTRIM(RTRIM(CD.CustomerName)) ");                


                // In "CA" mode every "like" in the built text becomes "=", and the query text is
                // bound without wildcards. A search for 1001 then matches only the exact value
                // 1001. A null QueryString is sent as an empty string.
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "CA")
                {
                    SQL.Replace("like", "=");
                    IdbParams[0] = oConn.GetINParameter("@QueryString", QueryString ?? "" , DbType.String);
                }
                else
                {
                    // In the other modes, the text is wrapped in % signs so it matches anywhere in
                    // the column; "Tan" finds "Tan Ltd" and "Stantec".
                    IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                }

                // Quotes are stripped before binding, so "'12','15'" is sent as 12,15 for
                // parmstolist to split.
                IdbParams[1] = oConn.GetINParameter("@EntityID", EntityID.Replace("'", ""), DbType.String);
                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Customer search for mass-market users. It returns the union of two sets: customers
        /// mapped to the login's relationship managers, and active customers belonging to customer
        /// groups whose segment has misc3 = 1 for the entity. Both halves use the same columns,
        /// entity filter and activation filters. UNION also removes rows that appear in both
        /// halves.
        /// </summary>
        internal DataTable GetCustomerDatamMassMarket(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                // Four parameters are bound: @QueryString with wildcards, @LoginId, the unquoted
                // entity list, and @QueryString1 without wildcards for the exact document-ID
                // match.
                IDbDataParameter[] IdbParams = new IDbDataParameter[4];

                SQL.AppendLine("SELECT  CD.customerID ,LTRIM(RTRIM(CD.CustomerName)) AS CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID , CD.CustomerType , CD.ExternalKey AS [Doc_Type] ");

                long entityID;


                // EntityID must be a single integer here; it is not split on commas, so a value
                // such as "12,15" makes Convert.ToInt32 throw before any SQL is built.
                entityID = Convert.ToInt32(EntityID);


                // The account-holder setting is read again for each part of the statement. The
                // select list, FROM list and WHERE joins must all take the same branch so that
                // each half stays valid.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.AppendLine(" ,AH.AH_Type_1 ");

                }
                else
                {
                    SQL.AppendLine(" ,'' AS AH_Type_1 ");
                }


                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }


                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    // In the relationship-manager half, the document ID must match exactly through
                    // @QueryString1. In the segment half further down, it uses a wildcard LIKE.
                    SQL.AppendLine("AND CD.ExternalId = @QueryString1 ");
                }

                // The entity, activation and disabled filters are fixed in this method; no
                // PickerProperties or calling mode can relax them.
                SQL.AppendLine("   and CD.Customer_Entity_Id  in(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',')) ");
                SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                SQL.AppendLine("   and CD.Disabledflag = 0 ");

                // The opening "in" is completed by one of the two subqueries below. Both return
                // the customers visible to @LoginId through its relationship-manager names.
                SQL.AppendLine("   AND CD.customerid  in ");


                // With group-based mapping enabled for the entity, the LRC_List views in the
                // definition database are used. Otherwise the RM_Customer_Group_Map and
                // Login_RM_Map tables are used. Each path nests a relationship-manager lookup
                // inside a customer lookup.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", entityID, ""))
                {

                    SQL.AppendLine("  (SELECT PAN FROM ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customers_From_Login_Group_Based ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE Rel_Manager_Name in  ");
                    SQL.AppendLine("   (SELECT REL_Manager_Name FROM ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_RM_From_Login_Group_Based ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");

                }
                else
                {
                    SQL.AppendLine("  (select customerid from ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" where Rel_Manager_Name in  ");
                    SQL.AppendLine("   (select REL_Manager_Name from ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map  ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");
                }


                // The second SELECT must have the same number and order of columns as the first
                // for UNION to accept it. That is why the same AH_Type_1 switch is repeated below.
                SQL.AppendLine(" union ");

                SQL.AppendLine("SELECT  CD.customerID ,LTRIM(RTRIM(CD.CustomerName)) AS CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID , CD.CustomerType , CD.ExternalKey AS [Doc_Type] ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.AppendLine(" ,AH.AH_Type_1 ");

                }
                else
                {
                    SQL.AppendLine(" ,'' AS AH_Type_1 ");
                }


                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }


                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());


                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    // The segment half uses a wildcard match for the document ID, so it can return
                    // customers whose ID only partly matches the search text.
                    SQL.AppendLine("AND CD.ExternalId Like @QueryString ");
                }

                SQL.AppendLine("   and CD.Customer_Entity_Id  in(SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");
                SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                SQL.AppendLine("   and CD.Disabledflag = 0 ");

                // Keeps customers that belong to a customer group whose segment row has misc3 = 1
                // and whose segment entity is in @EntityID. Access here is granted by group
                // membership rather than by relationship-manager mapping.
                SQL.AppendLine("   AND  CD.CustomerID IN ( SELECT DISTINCT CG.CustomerID from ")
                    .Append(PELRORIO_DBN.Instance().CustomerDbName)
                    .Append(" ..customer_segment cs  ")
                    .AppendLine(DB_Com_Methods.WNLC())
                    .Append(",")
                    .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append(" ..customergroup cg  ")
                    .AppendLine(DB_Com_Methods.WNLC())
                    .Append(" Where cs.Group_Name = cg.CustomerGroup AND cs.misc3 = 1" +
                                " AND cs.cs_entity_id in(SELECT VALUE FROM "
                                + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) )  ");

                // The ORDER BY applies to the whole union and uses the trimmed CustomerName alias
                // that both halves produce.
                SQL.AppendLine(" ORDER BY CustomerName ");

                // A null QueryString becomes "%%" because string concatenation treats null as
                // empty, which matches every non-null value.
                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID.Replace("'", ""), DbType.String);
                IdbParams[3] = oConn.GetINParameter("@QueryString1", QueryString, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Customer search that can span several entities. When csvEntityFlag is exactly "Y", the
        /// work goes to usp_Get_Customer_Details with the search mode as text. Otherwise it builds
        /// the same relationship-manager-restricted query as GetCustomerData for a single entity.
        /// The I_Calling_Mode, EnableCAConfig and LRCMode values are sent only to the stored
        /// procedure.
        /// </summary>
        internal DataTable GetCustomerDatacrossEntiy(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, string I_Calling_Mode, string csvEntityFlag, string EnableCAConfig, string LRCMode)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[8];

                // The comparison is case-sensitive, so "y" takes the SQL-text path.
                if(csvEntityFlag == "Y")
                {
                    IdbParams[0] = oConn.GetINParameter("@QueryString", QueryString, DbType.String);

                    // The enum is turned into a fixed mode string for the procedure. Only the
                    // name, customer ID, CIF number and account number modes are mapped here.
                    if (Mode == CustomerSearchMode.CustomerName)
                    {
                        IdbParams[1] = oConn.GetINParameter("@Mode", "CustomerName", DbType.String);
                    }
                    else if (Mode == CustomerSearchMode.CustomerID)
                    {
                        IdbParams[1] = oConn.GetINParameter("@Mode", "CustomerID", DbType.String);
                    }
                    else if (Mode == CustomerSearchMode.CIFNUMBER)
                    {
                        IdbParams[1] = oConn.GetINParameter("@Mode", "CIFNUMBER", DbType.String);
                    }
                    else if (Mode == CustomerSearchMode.ACCOUNTNUMBER)
                    {
                        IdbParams[1] = oConn.GetINParameter("@Mode", "ACCOUNTNUMBER", DbType.String);
                    }   

                    // Entity IDs are passed as given, quotes included, because the procedure
                    // receives the comma-separated list unchanged.
                    IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                    IdbParams[3] = oConn.GetINParameter("@EnableCAConfig", EnableCAConfig, DbType.String);
                    IdbParams[4] = oConn.GetINParameter("@I_Calling_Mode", I_Calling_Mode, DbType.String);
                    IdbParams[5] = oConn.GetINParameter("@LRCMode", LRCMode, DbType.String);
                    IdbParams[6] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                    IdbParams[7] = oConn.GetINParameter("@Client_Type", "", DbType.String);

                    // The stored procedure gets the raw query text without % signs, unlike the
                    // text path below.
                    return oConn.GetDataTableFromStProc("usp_Get_Customer_Details", IdbParams);
                }
                else 
                {


                    // From here on, the query is the same as the single-entity GetCustomerData.
                    SQL = new StringBuilder();

                    SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID , CD.CustomerType , CD.ExternalKey AS [Doc_Type] ");

                    long entityID;

                    // A single integer entity is required on this path; "12,15" would throw here.
                    entityID = Convert.ToInt32(EntityID);

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                    {
                        SQL.AppendLine(" ,AH.AH_Type_1 ");
                    }
                    else
                    {
                        SQL.AppendLine(" ,'' AS AH_Type_1 ");
                    }

                    SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                    {

                        SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                        SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                    }


                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());


                    SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");


                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                    {
                        SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                        SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                        SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                    }

                    if (Mode == CustomerSearchMode.CustomerName)
                    {
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                        {
                            SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                        }
                        else
                        {
                            SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                        }
                    }
                    else if (Mode == CustomerSearchMode.CustomerID)
                    {
                        SQL.AppendLine("AND CD.CustomerID like @QueryString");
                    }
                    else if (Mode == CustomerSearchMode.CIFNUMBER)
                    {
                        SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                    }
                    else if (Mode == CustomerSearchMode.DOCID)
                    {
                        SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                    }

                    SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");

                    SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                    SQL.AppendLine("   and CD.DisabledFlag = 0 ");

                    // Restricts the results to customers of the relationship managers mapped to
                    // @LoginId. The group-based setting chooses which mapping tables answer that.
                    SQL.AppendLine("   AND CD.customerid  in ");

                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", entityID, ""))
                    {

                        SQL.AppendLine("  (SELECT PAN FROM ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customers_From_Login_Group_Based ")
                            .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE Rel_Manager_Name in  ");
                        SQL.AppendLine("   (SELECT REL_Manager_Name FROM ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_RM_From_Login_Group_Based ")
                            .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");

                    }
                    else
                    {
                        SQL.AppendLine("  (select customerid from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map ")
                            .AppendLine(DB_Com_Methods.WNLC()).Append(" where Rel_Manager_Name in  ");
                        SQL.AppendLine("   (select REL_Manager_Name from ")
                            .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map  ")
                            .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");
                    }



                    SQL.AppendLine(" ORDER BY LTRIM(RTRIM(CD.CustomerName)) ");

                    // Only the first three slots are filled on this path. The array keeps its
                    // eight slots, and the remaining ones stay null.
                    IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                    IdbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                    IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID.Replace("'", ""), DbType.String);

                    return oConn.GetDataTable(SQL.ToString(), IdbParams);
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        
        /// <summary>
        /// Standard relationship-manager-restricted customer search for one entity. It matches the
        /// search mode against name, customer ID, CIF or document ID, and keeps only active,
        /// enabled customers. Those customers must also be mapped to the login's relationship
        /// managers through group-based or direct mapping tables, depending on the entity
        /// configuration.
        /// </summary>
        internal DataTable GetCustomerData(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID , CD.CustomerType , CD.ExternalKey AS [Doc_Type] ");

                long entityID;

                // EntityID must be a single integer; the value only selects configuration and is
                // also bound as @EntityID below.
                entityID = Convert.ToInt32(EntityID);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS AH_Type_1 ");
                }

                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }


                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());


                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                // Any mode not listed here adds no search condition. The query then returns all
                // mapped active customers of the entity.
                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                }
                
                // The @EntityID list is split by parmstolist, so a single ID such as 12 works as a
                // one-item list.
                SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");

                SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                SQL.AppendLine("   and CD.DisabledFlag = 0 ");

                SQL.AppendLine("   AND CD.customerid  in ");

                // Group-based mapping uses the LRC_List views. The direct path goes through
                // RM_Customer_Group_Map and Login_RM_Map.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", entityID, ""))
                {

                    SQL.AppendLine("  (SELECT PAN FROM ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customers_From_Login_Group_Based ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE Rel_Manager_Name in  ");
                    SQL.AppendLine("   (SELECT REL_Manager_Name FROM ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_RM_From_Login_Group_Based ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");

                }
                else
                {
                    SQL.AppendLine("  (select customerid from ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" where Rel_Manager_Name in  ");
                    SQL.AppendLine("   (select REL_Manager_Name from ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map  ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");
                }



                SQL.AppendLine(" ORDER BY LTRIM(RTRIM(CD.CustomerName)) ");

                // The search text is wrapped in % signs; the entity value has quotes removed
                // before binding.
                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID.Replace("'", ""), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the active customers of an entity without a search term, for use where the whole
        /// list is needed. Only when LRCMode is "LRC" (in any case) is the list limited to
        /// customers of the login's relationship managers. There is no disabled-flag filter.
        /// </summary>
        internal DataTable GetCustomerData(string EntityID, string LoginId, string LRCMode)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[2];

                // This overload returns only the ID, name, CIF and document ID columns, plus
                // AH_Type_1; it does not return customer type or document type.
                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID ");

                long entityID;

                entityID = Convert.ToInt32(EntityID);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS AH_Type_1 ");
                }

                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }


                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());


                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");

                // The only status filter is activation flag 0; disabled customers are still
                // included.
                SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");

                // "lrc" and "LRC" both apply the relationship-manager restriction; any other
                // value, including an empty string, returns every active customer of the entity.
                if (LRCMode.ToUpper().ToString() == "LRC")
                {

                    SQL.AppendLine("   AND CD.customerid  in(select customerid from ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" where Rel_Manager_Name in  ");
                    SQL.AppendLine("   (select REL_Manager_Name from ")
                        .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map  ")
                        .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");
                }

                // @LoginId is always bound, even when the LRC subquery that uses it was not added.
                IdbParams[0] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                IdbParams[1] = oConn.GetINParameter("@EntityID", EntityID.Replace("'", ""), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                // Errors are rethrown with the same exception type, not wrapped in
                // PelroRioServiceException.
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Lists credit officers with their employee ID, names, email, phone and entity. Each
        /// officer is paired with the industry description whose code matches the start of the
        /// officer code. Officers without a matching industry code are left out by the inner join.
        /// </summary>
        internal DataTable DB_GetRMOfficerWithIndustryCode()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();

                SQL.AppendLine("SELECT CO.Officer_Code\t");
                SQL.AppendLine(",CO.Officer_Employee_Id");
                SQL.AppendLine(",CO.Th_Name");
                SQL.AppendLine(",Eng_Name");
                SQL.AppendLine(",CO.Email_Id");
                SQL.AppendLine(",CO.Phone_No");
                // The display name joins the officer's Th_Name and the English industry
                // description with " | ".
                SQL.AppendLine(",CO.Th_Name + ' | ' + ID.Description_ENG [OfficerDisplayName]");
                SQL.AppendLine(",ID.Description_ENG, CO.EntityID ");
                SQL.Append("FROM ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Credit_Officer CO ")
                    .AppendLine(DB_Com_Methods.WNLC());
                SQL.Append("INNER JOIN ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append(".dbo.Industry_Description ID ")
                    .AppendLine(DB_Com_Methods.WNLC());
                // For an officer code "  AB123XYZ ", trimming gives "AB123XYZ" and LEFT(...,5)
                // gives "AB123", which must equal Industry_Description.Code.
                SQL.AppendLine("ON ID.Code = LEFT(LTRIM(RTRIM(CO.Officer_Code)), 5)");


                return oConn.GetDataTable(SQL.ToString());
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
        /// Returns every login row with its ID, both email addresses, user group and entity. There
        /// is no filter, despite the group in the name.
        /// </summary>
        internal DataTable DB_GetUserFromGroup()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // L_ID is returned as UserID and U_Id as UserGroup so that callers read fixed
                // column names.
                SQL.AppendLine(" SELECT L_ID [UserID], Primary_Email_Address, Secondary_Email_Address, U_Id [UserGroup],Login_Entity_Id FROM ")
                   .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..login")
                   .Append(DB_Com_Methods.WNLC());

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex) { throw ex; }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every purpose code with its description, misc2 and direction. It takes no
        /// filter.
        /// </summary>
        internal DataTable DB_GetPurposeCodeSearch()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();

                // CodeDesc joins the code and description with three spaces, so code 101 with
                // "Trade" becomes "101   Trade". Deal_Dir comes from Buy_sell_Purpose.
                SQL.AppendLine(" SELECT Purpose_Code, Description , misc2,Convert(Varchar,Purpose_Code) + '   ' + Description [CodeDesc], Buy_sell_Purpose [Deal_Dir] FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..purpose_code WITH (NOLOCK) ");
 
                return oConn.GetDataTable(SQL.ToString());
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
        /// Account-holder search returning at most 25 rows ordered by name. The profile search
        /// mode, an optional entity and optional picker settings decide the conditions.
        /// </summary>
        internal DataTable GetCustomerProfileData(string Query, CustomerProfileSearchMode Mode, string EntityID, PickerProperties oPickerProperties)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[2];

                // TOP 25 limits the result before the caller sees it. Either_To_Sign is always
                // returned as an empty literal.
                SQL.AppendLine(" SELECT Top 25 AH_Id [AH_Id],AH_Name [Name],(AH_Doc_Type) AS [Doc_Type],");
                // CIN joins the document type and document ID, so "PP" and "A123" give "PPA123".
                SQL.AppendLine("AH_Doc_Id [Doc_Id],AH_Type_1 AS [Type],ISNULL(AH_CIF_No,'') AS [CIF_No],'' [Either_To_Sign],(AH_Doc_Type + AH_Doc_Id) CIN ,");
                SQL.AppendLine("AH_Entity_Id ,AH_Activation_Flag, AH_Verified_YN_FLag ");
                // "WHERE 1=1" lets every optional condition below start with AND, whichever
                // conditions are added.
                SQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC()).AppendLine(" WHERE 1=1");


                // The modes are checked with separate ifs, but each value matches only one. With a
                // mode other than these three, @QueryString is bound but unused.
                if (Mode == CustomerProfileSearchMode.Name)
                {
                    SQL.AppendLine(" AND AH.AH_Name like @QueryString");
                }
                if (Mode == CustomerProfileSearchMode.CIF)
                {
                    SQL.AppendLine("AND AH.AH_CIF_No like @QueryString");
                }
                if (Mode == CustomerProfileSearchMode.DOCID)
                {
                    SQL.AppendLine("AND AH.AH_Doc_Id like @QueryString");
                }

                // The entity condition is added only for a non-empty EntityID; an empty or null ID
                // searches all entities.
                if (!string.IsNullOrEmpty(EntityID))
                {
                    SQL.AppendLine("AND AH.AH_Entity_Id = @AH_Entity_Id ");
                }
                // Exclude and Only for unverified holders map to AH_Verified_YN_Flag '0' and '1'.
                // For deactivation they map to AH_Activation_Flag '0' and '1'. Include, or a null
                // settings object, adds nothing.
                if (oPickerProperties != null)
                {
                    #region Unverified
                    if (oPickerProperties.Unverified == Unverified.Exclude)
                        SQL.AppendLine("AND AH.AH_Verified_YN_Flag ='0' ");
                    if (oPickerProperties.Unverified == Unverified.Only)
                        SQL.AppendLine("AND AH.AH_Verified_YN_Flag ='1' ");
                    #endregion

                    #region  DeActivated
                    if (oPickerProperties.DeActivated == DeActivated.Exclude)
                        SQL.AppendLine("AND AH.AH_Activation_Flag ='0' ");
                    if (oPickerProperties.DeActivated == DeActivated.Only)
                        SQL.AppendLine("AND AH.AH_Activation_Flag ='1' ");
                    #endregion  
                }
                SQL.AppendLine(" ORDER BY LTRIM(RTRIM(AH.AH_Name)) ");

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + Query + "%", DbType.String);
                // @AH_Entity_Id is always bound, even when the entity condition was not added.
                IdbParams[1] = oConn.GetINParameter("@AH_Entity_Id", EntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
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
        /// Searches the Get_Customers_By_RM_Mapped_NLRC source in the common database. It keeps
        /// rows of one entity whose customer name or CIF contains the search text.
        /// </summary>
        internal DataTable getcustomerdetails(string QueryString, string RmID, string entity_id)
        {

            // The accessor and builder are set up before the try, so a failure creating them is
            // not caught by the rethrow below.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();

            SQL = new StringBuilder();
            IDbDataParameter[] IdbParams = new IDbDataParameter[2];

            try
            {
                if (RmID != string.Empty)
                {
                   SQL.AppendLine(" SELECT * from "+PELRORIO_DBN.Instance().CommonDBName+ ".. Get_Customers_By_RM_Mapped_NLRC");
                }
                else
                {
                    SQL.AppendLine(" SELECT * from "+PELRORIO_DBN.Instance().CommonDBName+ ".. Get_Customers_By_RM_Mapped_NLRC");
                }

                // One @QueryString is used for both the name match and the CIF match; for example,
                // "88" finds customers with 88 in either column.
                SQL.AppendLine(" WHERE  customer_entity_id = @EntityID and (CustomerName like @QueryString or AH_CIF_No like @QueryString) ");

                IdbParams[0] = oConn.GetINParameter("@EntityID", entity_id, DbType.String);
                IdbParams[1] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                
                // Returns all columns of the source. The RmID argument does not change the
                // statement, because both branches above append the same text.
                return oConn.GetDataTable(SQL.ToString(), IdbParams);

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
        /// Finds active counterparties that allow approval-based position transfer, by name or
        /// Bloomberg code. It also limits them to the entity unless the entity allows multi-entity
        /// counterparties.
        /// </summary>
        internal DataTable Get_Counterparty_details(string QueryString, string entity_id)
        {

            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();

            SQL = new StringBuilder();
            IDbDataParameter[] IdbParams = new IDbDataParameter[2];

            try
            {

                // The transfer-mode condition matches any value containing "Approve". L_ID is
                // returned as Bloomberg_Code, and the search text is matched against both CM_Name
                // and L_ID.
                SQL.AppendLine(" SELECT CM_ID,CM_Name,L_ID as Bloomberg_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + ".. CounterParty_Master where CM_Active_YN = 'Y' AND CM_Position_Transfer_Mode like '%Approve%' AND (CM_Name like @QueryString OR L_ID like @QueryString )");

                // If "Bond_Allow_MultiEntity_Counterparty" is false for the entity, only that
                // entity's counterparties are returned. entity_id must be numeric text for
                // Convert.ToInt32.
                if (!PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("Bond_Allow_MultiEntity_Counterparty", Convert.ToInt32(entity_id), ""))
                {
                    SQL.AppendLine("   AND CM_Entity_ID = @EntityID");
                }

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@EntityID", entity_id, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);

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
        /// Lists active issuers whose name contains the search text, returning only ID and name.
        /// </summary>
        internal DataTable DB_Get_Issuer_Details(string strSearch)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                SQL.AppendLine(" SELECT Issuer_Id,Issuer_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + ".. Issuer_Master where Active_YN = 'Y' AND Issuer_Name like @searchString ");

                // "%" + text + "%" makes the match a substring match; a null search becomes "%%"
                // and lists every active issuer.
                parms.Add(oConn.GetINParameter("@searchString", "%" + strSearch + "%", DbType.String));

                return oConn.GetDataTable(SQL.ToString(), parms.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Only the builder is cleared here; oConn keeps the common-database accessor for
                // the next method that checks for null.
                SQL = null;
            }
        }

        /// <summary>
        /// Relationship-manager-restricted customer search in which the caller chooses how
        /// deactivated customers are handled, through CustomerDeactived. Disabled customers are
        /// always left out. Mapping always uses RM_Customer_Group_Map and Login_RM_Map, whatever
        /// the group-based setting.
        /// </summary>
        internal DataTable GetCustomerDataDeactived(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, CustomerDeactived deactive)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                // The select list places Doc_Type before CustomerType, the reverse of
                // GetCustomerData's order.
                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No , CD.ExternalId AS AH_Doc_ID ,CD.ExternalKey AS [Doc_Type],CD.CustomerType ");

                

                long entityID;

                entityID = Convert.ToInt32(EntityID);

                // There is no empty AH_Type_1 placeholder here, so the result has one column fewer
                // when account-holder lookup is off for the entity.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }

                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());

                }

                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                }

                SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',')) ");
               
                SQL.AppendLine("   and CD.Disabledflag = 0 ");

                // CustomerDeactived.None adds no activation condition, so active and deactivated
                // customers are both returned. Exclude keeps flag 0 and Only keeps flag 1.
                if (deactive != CustomerDeactived.None && CustomerDeactived.None != deactive)
                {
                    if (CustomerDeactived.Exclude == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                    }
                    else if (CustomerDeactived.Only == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 1 ");
                    }

                }

                // The relationship-manager subquery is always the direct mapping tables; the
                // "EnableGroupBasedMapping" setting is not read here.
                SQL.AppendLine("   AND CD.customerid  in(select customerid from ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map ")
                    .AppendLine(DB_Com_Methods.WNLC()).Append(" where Rel_Manager_Name in  ");
                SQL.AppendLine("   (select REL_Manager_Name from ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map  ")
                    .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");
                                

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                // EntityID is bound exactly as received, without removing quotes as
                // GetCustomerData does.
                IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Customer search without relationship-manager restriction, with caller-chosen handling of
        /// deactivated customers. "PAYOUT" drops the entity filter, "SSIVERIFY" also needs the
        /// document ID to equal the query text, and "CA" switches every LIKE to an exact match.
        /// </summary>
        internal DataTable GetCustomerDataNonLRCDeactived(string QueryString, CustomerSearchMode Mode, string EntityID, string I_Calling_Mode, CustomerDeactived deactive)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No , CD.ExternalId AS AH_Doc_ID ,CD.ExternalKey AS [Doc_Type],CD.CustomerType ");

                long entityID;

                // EntityID must be one integer; a comma list is not split here as it is in
                // GetCustomerDataNonLRC.
                entityID = Convert.ToInt32(EntityID);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }

                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }

                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                }

                // Payout searches are not limited to @EntityID, although the parameter is still
                // bound.
                if (I_Calling_Mode.ToString().Trim().ToUpper() != "PAYOUT")
                {
                    SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");
                }
                // Disabled customers are always left out, before the deactivation choice is
                // applied.
                SQL.AppendLine("   and CD.Disabledflag = 0 ");

                if (deactive != CustomerDeactived.None && CustomerDeactived.None != deactive)
                {
                    if (CustomerDeactived.Exclude == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                    }
                    else if (CustomerDeactived.Only == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 1 ");
                    }

                }
                // In SSI verification, the customer's ExternalID must also equal the raw query
                // text bound as @QueryString1. A name search for "ABC" therefore returns only
                // customers whose external ID is exactly "ABC".
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "SSIVERIFY")
                {
                    SQL.AppendLine("     and CD.ExternalID = @QueryString1 ");
                }


                // The replacement runs after all conditions are added, so every LIKE built above
                // becomes "=". The query text is bound without wildcards.
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "CA")
                {
                    SQL.Replace("like", "=");
                    IdbParams[0] = oConn.GetINParameter("@QueryString", QueryString ?? "", DbType.String);
                }
                else
                {
                    IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                }

                IdbParams[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                // @QueryString1 is always bound, null turned into "", whether or not the SSI
                // condition uses it.
                IdbParams[2] = oConn.GetINParameter("@QueryString1", QueryString ?? "", DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Mass-market search with caller-chosen handling of deactivated customers. It joins the
        /// customers of the login's relationship managers with customers in groups whose segment
        /// has misc3 = 1. Unlike GetCustomerDatamMassMarket, the second half joins CustomerGroup
        /// directly and also supports searching by SSI account number.
        /// </summary>
        internal DataTable GetCustomerDatamMassMarketDeactived(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId, CustomerDeactived deactive)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                // Only ID, name, CIF and document ID are selected, plus AH_Type_1 when lookup is
                // on. Both halves of the union must follow the same rule.
                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID ");

                long entityID;

                entityID = Convert.ToInt32(EntityID);


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }


                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }



                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");


                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                }

                // The entity list is applied through parmstolist in both halves, and the
                // deactivation choice follows it.
                SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',')) ");

                if (deactive != CustomerDeactived.None && CustomerDeactived.None != deactive)
                {
                    if (CustomerDeactived.Exclude == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                    }
                    else if (CustomerDeactived.Only == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 1 ");
                    }

                }

                // Disabled customers are left out in both halves, whatever deactivation choice is
                // made.
                SQL.AppendLine("   and CD.Disabledflag = 0 ");
                


                // The first half uses only the direct relationship-manager mapping tables.
                SQL.AppendLine("   AND CD.customerid  in(select customerid from ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..RM_Customer_Group_Map ")
                    .AppendLine(DB_Com_Methods.WNLC()).Append(" where Rel_Manager_Name in  ");
                SQL.AppendLine("   (select REL_Manager_Name from ")
                    .Append(PELRORIO_DBN.Instance().DefinitionDBName).Append(" ..Login_RM_Map  ")
                    .AppendLine(DB_Com_Methods.WNLC()).Append(" WHERE LoginID=@LoginId))  ");


                // UNION removes duplicate rows, so a customer matched by both halves appears once.
                SQL.AppendLine(" union ");

                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID ");

                
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.AppendLine(" ,AH.AH_Type_1 ");

                }


                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {

                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }


                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());


                // CustomerGroup joins the FROM list only in this half. It is tied to the customer
                // by the conditions at the end of the segment filter below.
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..CustomerGroup CG ").AppendLine(DB_Com_Methods.WNLC());
                
                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {

                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.ACCOUNTNUMBER)
                {
                    // Account-number search matches any SSIDefinition account of the customer
                    // containing the text. This mode exists only in this half, so the first half
                    // adds no search condition for it.
                    SQL.Append("AND CD.CustomerID IN (SELECT E.CustomerId FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition E ").Append(DB_Com_Methods.WNLC()).AppendLine(" WHERE E.AccountNo like @QueryString)");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");                    
                }

                SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',')) ");


                if (deactive != CustomerDeactived.None && CustomerDeactived.None != deactive)
                {
                    if (CustomerDeactived.Exclude == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 0 ");
                    }
                    else if (CustomerDeactived.Only == deactive)
                    {
                        SQL.AppendLine("   and CD.CustomerActivationFlag = 1 ");
                    }

                }


                SQL.AppendLine("   and CD.Disabledflag = 0 ");

                // Keeps rows whose CustomerGroup is one of the groups with segment misc3 = 1 in
                // the entity list. The closing conditions bind CG to this customer; without them
                // CG would multiply rows across all groups.
                SQL.AppendLine("   AND  CG.CustomerGroup IN ( SELECT DISTINCT Group_Name from ")
                    .Append(PELRORIO_DBN.Instance().CustomerDbName)
                    .Append(" ..customer_segment cs  ")
                    .AppendLine(DB_Com_Methods.WNLC())
                    .Append(",")
                    .Append(PELRORIO_DBN.Instance().DCDDBName)
                    .Append(" ..customergroup cg  ")
                    .AppendLine(DB_Com_Methods.WNLC())
                    .Append(" Where cs.Group_Name = cg.CustomerGroup AND cs.misc3 = 1" +
                                " AND cs.cs_entity_id in  ( SELECT VALUE FROM "
                                + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',')) ) and cg.CustomerId=cd.CustomerID and cg.CustomerId=cdm.CDM_Customer_ID ");

                
                


                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        /// <summary>
        /// Returns customers of one entity, with joint-account holder names and document details.
        /// Each customer is split by whether its book name is in the book-group subquery: "PRIVATE"
        /// keeps those books and anything else keeps the rest. Interbank, counterparty, parent-bank
        /// and bank-group customer types are left out.
        /// </summary>
        internal DataTable GetPrivateNotPrivateCustDetails(string QueryString, CustomerSearchMode Mode, string EntityID, string LoginId,string PrivateOrNOt)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                // Each JointNDocTypeId column joins a joint holder's document type and number, for
                // example type "PP" and number "X1" giving "PPX1". BranchNo is returned as
                // ARMCode.
                SQL.AppendLine("SELECT CD.CustomerID ,CD.CustomerName [CustomerName],CD.ExternalKey [DocType],CD.ExternalId [AH_Doc_ID],CD.JointAccountName1 [JointAccountName1] ");
                SQL.AppendLine(",CD.SMS1 + CD.CreditRating1 [Joint1_DocTypeId],CD.JointAccountName2 [JointAccountName2],CD.SMS2 + CD.CreditRating2 [Joint2_DocTypeId],CD.JAH_Name3 [JointAccountName3] ");
                SQL.AppendLine(",CD.JAH_ID_Type3 + CD.JAH_ID_No3 [Joint3_DocTypeId],CD.JAH_Name4 [JointAccountName4],CD.JAH_ID_Type4 + CD.JAH_ID_No4 [Joint4_DocTypeId],CD.BranchNo [ARMCode] ");
                // Both customer tables are listed with commas, and their join condition is added
                // further down with the other AND conditions.
                SQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD with (NOLOCK), " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM with (NOLOCK)");
                
                // Each search mode opens the WHERE clause with its own condition, and everything
                // added after this point starts with AND.
                if (Mode == CustomerSearchMode.CustomerName)
                {
                    SQL.AppendLine(" where CD.CustomerName like @QueryString  ");
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("where CD.CustomerID like @QueryString ");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("where CDM.CDM_External_Id_1 like @QueryString ");
                }                
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("where CD.ExternalId like @QueryString ");
                }
                
                // The comparison uses ToUpper, so "private" and "Private" both select the IN form;
                // every other value selects NOT IN.
                if(PrivateOrNOt.ToString().ToUpper() == "PRIVATE")
                SQL.AppendLine("AND BookName IN (");
                else
                SQL.AppendLine("AND BookName NOT IN (");

                SQL.AppendLine("SELECT BGD.BookName From " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM WITH (NOLOCK),"+PELRORIO_DBN.Instance().DCDDBName+"..Book_Group_Details BGD WITH (NOLOCK)");
                SQL.AppendLine("where BGD.Book_Group_Key = BGM.Book_Group_Key AND Book_Group_Name = '') ");
                // Customer_Entity_Id is compared directly with @EntityID, so only a single entity
                // value matches; no list splitting is done.
                SQL.AppendLine("AND Customer_Entity_Id = @EntityID ");
                SQL.AppendLine("AND CD.CustomerActivationFlag = '0'");
                SQL.AppendLine("AND CD.CustomerID = CDM.CDM_Customer_ID");

                // Types are compared after trimming, upper-casing and removing spaces, hyphens and
                // underscores. "Parent-Bank" and "bank_group" therefore become PARENTBANK and
                // BANKGROUP and are left out, as are INTERBANK and COUNTERPARTY.
                SQL.AppendLine("AND ( Upper(CD.customerType) NOT IN ( 'INTERBANK','COUNTERPARTY' ) AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ', ''), '-', ''), '_', '')) <> 'PARENTBANK' ");
                SQL.AppendLine("AND UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ', ''), '-', ''), '_', '')) <> 'BANKGROUP') ORDER BY CD.CustomerName ASC ");
                

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                // @LoginId is bound but not referenced by this statement.
                IdbParams[1] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists active guarantors whose name contains the search text, returning ID and name, in
        /// the same way as DB_Get_Issuer_Details.
        /// </summary>
        internal DataTable DB_Get_Guarantor_Details(string strSearch)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                SQL.AppendLine(" SELECT Guarantor_Id,Guarantor_Name FROM " + PELRORIO_DBN.Instance().CommonDBName + ".. Guarantor_Master where Active_YN = 'Y' AND Guarantor_Name like @searchString ");

                parms.Add(oConn.GetINParameter("@searchString", "%" + strSearch + "%", DbType.String));

                return oConn.GetDataTable(SQL.ToString(), parms.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Only the builder is cleared; oConn stays set for the next call.
                SQL = null;
            }
        }
        /// <summary>
        /// Loads one customer by numeric ID with its account-holder data and SSI account numbers.
        /// It returns null instead of an empty table when the customer is not found.
        /// </summary>
        internal DataTable CustomerData(long CustomerID)
        {
            System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[1];
            System.Data.DataTable dataTable1 = null;
            try
            {
                // This lookup uses a DCD-database accessor and always replaces whatever oConn
                // held. The table names are still fully qualified with their own database names.
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                this.SQL = new System.Text.StringBuilder();                              

                this.SQL.AppendLine("SELECT (CD.customerID) ,CD.CustomerName ,CDM.CDM_TLT_ID ,AH.AH_CIF_No ,AH.AH_ALLOCATION_CODE ,AH.AH_Type_1 ,SSI.AccountNo, AH.AH_Doc_ID,AH.AH_Customer_Segment ");
                // The inner joins need a Customer_Account_Holder link, an Account_Holder row and a
                // CustomerDetails_Misc row. A customer missing any of them gives no rows, and the
                // method returns null.
                SQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").Append(DB_Com_Methods.WNLC())
                    .Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").Append(DB_Com_Methods.WNLC()).Append(" on CAH.CAH_Customer_ID = CD.CustomerID")
                    .Append(" inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").Append(DB_Com_Methods.WNLC()).Append(" on CAH.CAH_Account_Holder_Id = AH.AH_ID")
                    .Append(" inner join ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").Append(DB_Com_Methods.WNLC()).Append(" ON CD.CustomerID = CDM.CDM_Customer_ID ");

                // The left join keeps a customer with no SSI definitions, returning AccountNo as
                // null. A customer with three definitions comes back as three rows.
                SQL.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SSI ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON CD.CustomerID = SSI.CustomerId");

                SQL.AppendLine(" where CD.CustomerID = @CustomerID");
                // The long ID is turned into text and bound as a string parameter.
                oInParameters[0] = this.oConn.GetINParameter("@CustomerID", CustomerID.ToString(), System.Data.DbType.String);
                dataTable1 = this.oConn.GetDataTable(this.SQL.ToString(), oInParameters);
                // Callers must check for null: zero rows is reported as null, never as an empty
                // DataTable.
                if (dataTable1.Rows.Count > 0)
                {
                    return dataTable1;
                }
                else
                {
                    return null;
                }
            }
            catch (System.Exception exception1)
            {
                throw exception1;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }

        }
        /// <summary>
        /// Short form of CustomerData. It returns ID, name and the external ID 1 as AH_CIF_No, with
        /// no account-holder join. It also returns null when no row matches.
        /// </summary>
        internal DataTable CDECustomerData(long CustomerID)
        {
            System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[1];
            System.Data.DataTable dataTable1 = null;
            try
            {
                this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                this.SQL = new System.Text.StringBuilder();
              
                SQL.AppendLine("SELECT (CD.customerID) ,CD.CustomerName,CDM.CDM_External_ID_1 as AH_CIF_No ");
                SQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").Append(DB_Com_Methods.WNLC())
                     .Append(" inner join ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").Append(DB_Com_Methods.WNLC()).Append(" ON CD.CustomerID = CDM.CDM_Customer_ID ");

                // The SSIDefinition left join adds no columns here but can still repeat a customer
                // once per definition.
                SQL.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SSI ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON CD.CustomerID = SSI.CustomerId");

                SQL.AppendLine(" where CD.CustomerID = @CustomerID");
                oInParameters[0] = this.oConn.GetINParameter("@CustomerID", CustomerID.ToString(), System.Data.DbType.String);
                dataTable1 = this.oConn.GetDataTable(this.SQL.ToString(), oInParameters);
                if (dataTable1.Rows.Count > 0)
                {
                    return dataTable1;
                }
                else
                {
                    // As in CustomerData, an empty result comes back as null.
                    return null;
                }
            }
            catch (System.Exception exception1)
            {
                throw exception1;
            }
            finally
            {
                this.oConn = null;
                this.SQL = null;
            }

        }

        /// <summary>
        /// Customer search tied to the group-based LRC view for a login, with optional
        /// parent-company filtering. It either returns the first 20 distinct matches or, with
        /// UseCustomerPaging, one page plus total record and page counts. Account-number mode adds
        /// an SSIDefinition join.
        /// </summary>
        internal DataTable GetCustomerData(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, int PageNumber = 1, bool UseCustomerPaging = false, int RowsPerPage = 15)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();
                // Three parameters are bound normally; paging replaces the array with four to make
                // room for @RowPerPage.
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];


                // With paging, the inner query is wrapped as Table1, so the outer select can count
                // all matching rows and then take one page.
                if (UseCustomerPaging)
                {
                    IdbParams = new IDbDataParameter[4];
                    // COUNT(1) OVER () gives the full match count on every row, and the page count
                    // is its ceiling over the page size. 47 matches at 15 rows per page give
                    // RecordCount 47 and NumberOfPages 4.
                    SQL.AppendLine("SELECT COUNT(1) OVER () [RecordCount],CEILING(COUNT(1) OVER () / CONVERT(FLOAT, @RowPerPage)) [NumberOfPages],*FROM (");

                    SQL.AppendLine("SELECT DISTINCT a.customerID ,a.CustomerName ,b.CDM_TLT_ID ,c.AH_CIF_No ,c.AH_ALLOCATION_CODE ,c.AH_Type_1 , C.AH_Doc_ID,c.AH_Customer_Segment ");
                }
                else
                {
                    // Without paging, TOP 20 limits the result; rows beyond the twentieth are not
                    // returned and no count is given.
                    SQL.AppendLine("SELECT DISTINCT TOP 20 (a.customerID) ,a.CustomerName ,b.CDM_TLT_ID ,c.AH_CIF_No ,c.AH_ALLOCATION_CODE ,c.AH_Type_1 , C.AH_Doc_ID,c.AH_Customer_Segment ");
                }
                
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc b ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder c ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder D ").AppendLine(DB_Com_Methods.WNLC());
                // The LRC view links customers to logins through its PAN column, which is matched
                // to the customer ID below.
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_Customers_From_Login_Group_Based f ");
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails a ").AppendLine(DB_Com_Methods.WNLC());
                // The SSIDefinition join is added only for account-number searches, so a customer
                // appears once per matching account.
                if (Mode == CustomerSearchMode.ACCOUNTNUMBER)
                {
                    SQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition E ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON a.CustomerID = E.CustomerId");
                }

                // The comma-listed tables are tied together here. Each customer must have misc
                // data, an account-holder link and account holder, and an LRC row.
                SQL.AppendLine(" WHERE a.CustomerID = b.CDM_Customer_ID");
                SQL.AppendLine(" AND a.CustomerID = d.CAH_Customer_Id");
                SQL.AppendLine(" AND c.AH_ID = d.CAH_Account_Holder_Id");
                SQL.AppendLine(" AND a.CustomerID = f.PAN");
                // Active customers of the entity only; the entity is compared directly, not
                // through parmstolist.
                SQL.AppendLine(" AND a.CustomerActivationFlag = '0'");
                SQL.AppendLine(" AND a.Customer_Entity_Id = @CustomerEntityId");

                // Name search is a separate if. With the CustomerName mode, the else-if chain
                // below still runs but adds nothing, because no other branch matches that mode.
                if (Mode == CustomerSearchMode.CustomerName)
                {
                    SQL.AppendLine(" AND A.CustomerName like @QueryString");
                }
                if (Mode == CustomerSearchMode.CustomerSegment)
                {
                    SQL.AppendLine(" AND C.AH_Customer_Segment like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND A.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.TLTID)
                {
                    SQL.AppendLine("AND B.CDM_TLT_Id like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND C.AH_CIF_No like @QueryString");
                }
                else if (Mode == CustomerSearchMode.ALLOCATIONCODE)
                {
                    SQL.AppendLine("AND C.AH_Allocation_Code like @QueryString");
                }
                else if (Mode == CustomerSearchMode.ACCOUNTNUMBER)
                {
                    SQL.AppendLine("AND E.AccountNo like @QueryString");
                }

                // The LRC view row must belong to the calling login, so only customers visible to
                // that login are returned.
                SQL.AppendLine("AND F.LoginID = @LoginID");

                // Parent-company filtering applies only when check is "YES" in any case. The
                // customer must then be a child of one of the listed parents or be one of them.
                if (check.ToUpper() == "YES")
                {
                    // Quotes are removed and every character other than a digit or comma is
                    // dropped before the list goes into the IN clause. For example, "'101', '205'"
                    // becomes "101,205". An empty result would leave an empty IN list.
                    string strParentIDs = System.Text.RegularExpressions.Regex.Replace(ParentIDs.Replace("'", ""), "[^0-9,]", "");
                    SQL.AppendLine(" AND (c.AH_Parent_Company IN (" + strParentIDs + ") OR c.AH_ID IN (" + strParentIDs + ") ) ");
                }

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@CustomerEntityId", EntityID, DbType.String);


                // The closing parenthesis and alias end the inner query. The page is taken after
                // ordering by customer ID.
                if (UseCustomerPaging)
                {
                    SQL.AppendLine(")Table1");
                    SQL.AppendLine(" ORDER BY Table1.CustomerID ");
                    // PageNumber is written into the text, while the page size is bound. For page
                    // 3 at 15 rows, OFFSET is (3-1)*15 = 30, so rows 31 to 45 are returned.
                    SQL.AppendLine("OFFSET((" + PageNumber.ToString() + "- 1) * @RowPerPage) ROWS");
                    SQL.AppendLine("FETCH NEXT @RowPerPage ROWS ONLY;");
                    IdbParams[3] = oConn.GetINParameter("@RowPerPage", RowsPerPage.ToString(), DbType.Int32);
                }                

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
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
        /// Forwards a smart-search request to usp_GetSmartSearchData, one parameter per request
        /// property. Search mode, field, text, entity, login, parent-company check, booking centre
        /// and paging all go through unchanged. Every property turned into text with ToString must
        /// be non-null, or building the parameters throws.
        /// </summary>
        internal DataTable GetSmartSearchData(SmartSearchRequestDTO RequestParams)
        {
            try
            {
                if (oConn == null)
                {
                    // A DCD-database accessor is created only when oConn is empty. A
                    // common-database accessor left by an earlier call is reused instead.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }                

                IDbDataParameter[] IdbParams = new IDbDataParameter[11];
                IdbParams[0] = oConn.GetINParameter("@SmartSearchMode", RequestParams.SearchMode.ToString(), DbType.String);
                IdbParams[1] = oConn.GetINParameter("@SearchOnField", RequestParams.FilterMode.ToString(), DbType.String);
                IdbParams[2] = oConn.GetINParameter("@SearchString", RequestParams.SearchString.ToString(), DbType.String);
                // Entity is bound as Int64, so it must hold a value that converts to a whole
                // number.
                IdbParams[3] = oConn.GetINParameter("@EntityId", RequestParams.Entity, DbType.Int64);
                IdbParams[4] = oConn.GetINParameter("@LoginId", RequestParams.LoginID.ToString(), DbType.String);
                IdbParams[5] = oConn.GetINParameter("@CheckForParentCompany", RequestParams.check.ToString(), DbType.String);
                IdbParams[6] = oConn.GetINParameter("@ParentCompanyId", RequestParams.ParentIDs.ToString(), DbType.String);
                IdbParams[7] = oConn.GetINParameter("@BookingCentre", RequestParams.BookingCentre.ToString(), DbType.String);
                IdbParams[8] = oConn.GetINParameter("@UsePagingInSearchResults", RequestParams.UsePagingYN.ToString(), DbType.String);
                // Page number and rows per page are passed as text but declared Int32, so they
                // must be integer strings.
                IdbParams[9] = oConn.GetINParameter("@PageNumber", RequestParams.PageNumber.ToString(), DbType.Int32);
                IdbParams[10] = oConn.GetINParameter("@RowsPerPage", RequestParams.RowsPerPage.ToString(), DbType.Int32);
                return oConn.GetDataTableFromStProc("usp_GetSmartSearchData", IdbParams);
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
        /// Spread-engine overload that calls usp_GetSmartSearchData_SpreadEngine. It has the same
        /// first eleven parameters as the other overload, plus relationship manager, search type,
        /// deactivated-customer flag and type.
        /// </summary>
        internal DataTable GetSmartSearchData(SmartSearchRequestDTO_SpreadEngine RequestParams)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                IDbDataParameter[] IdbParams = new IDbDataParameter[15];
                IdbParams[0] = oConn.GetINParameter("@SmartSearchMode", RequestParams.SearchMode.ToString(), DbType.String);
                IdbParams[1] = oConn.GetINParameter("@SearchOnField", RequestParams.FilterMode.ToString(), DbType.String);
                IdbParams[2] = oConn.GetINParameter("@SearchString", RequestParams.SearchString.ToString(), DbType.String);
                IdbParams[3] = oConn.GetINParameter("@EntityId", RequestParams.Entity, DbType.Int64);
                IdbParams[4] = oConn.GetINParameter("@LoginId", RequestParams.LoginID.ToString(), DbType.String);
                IdbParams[5] = oConn.GetINParameter("@CheckForParentCompany", RequestParams.check.ToString(), DbType.String);
                IdbParams[6] = oConn.GetINParameter("@ParentCompanyId", RequestParams.ParentIDs.ToString(), DbType.String);
                IdbParams[7] = oConn.GetINParameter("@BookingCentre", RequestParams.BookingCentre.ToString(), DbType.String);
                IdbParams[8] = oConn.GetINParameter("@UsePagingInSearchResults", RequestParams.UsePagingYN.ToString(), DbType.String);
                IdbParams[9] = oConn.GetINParameter("@PageNumber", RequestParams.PageNumber.ToString(), DbType.Int32);
                IdbParams[10] = oConn.GetINParameter("@RowsPerPage", RequestParams.RowsPerPage.ToString(), DbType.Int32);
                // The four extra spread-engine parameters are also turned into text, so none of
                // those properties may be null.
                IdbParams[11] = oConn.GetINParameter("@RMID", RequestParams.RMID.ToString(), DbType.String);
                IdbParams[12] = oConn.GetINParameter("@SearchType", RequestParams.SearchType.ToString(), DbType.String);
                IdbParams[13] = oConn.GetINParameter("@ShowDeactivatedCustomers", RequestParams.ShowDeactivatedCustomers.ToString(), DbType.String);
                IdbParams[14] = oConn.GetINParameter("@Type", RequestParams.Type.ToString(), DbType.String);
                return oConn.GetDataTableFromStProc("usp_GetSmartSearchData_SpreadEngine", IdbParams);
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
        /// ICX customer search through USP_ICXCustomerSearch_SpreadEngine. It uses its own local
        /// accessor rather than the shared oConn field, so it neither reads nor clears the shared
        /// state.
        /// </summary>
        internal DataTable DB_GetSmartSearchData_ICX(SmartSearchRequestDTO_SpreadEngine RequestParams)
        {
            IFINIQDBAccess oDBManager = null;
            List<IDbDataParameter> sqlParams = null;
            try
            {
                oDBManager = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlParams = new List<IDbDataParameter>();

                // Search text, entity and user group are trimmed before binding; a null in any of
                // them throws in Trim.
                sqlParams.Add(oDBManager.GetINParameter("@SearchText", RequestParams.SearchString.Trim(), DbType.String));
                sqlParams.Add(oDBManager.GetINParameter("@EntityID", RequestParams.Entity.Trim(), DbType.String));
                sqlParams.Add(oDBManager.GetINParameter("@UID", RequestParams.UserGroup.Trim(), DbType.String));

                return oDBManager.GetDataTableFromStProc("USP_ICXCustomerSearch_SpreadEngine", sqlParams.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDBManager = null;
                sqlParams = null;
            }
        }


        /// <summary>
        /// CIF search for customers of a book, limited to those visible to the login through
        /// LRC_List_Customer_From_Login. The book is identified by its entity alias, and at most 20
        /// distinct rows come back.
        /// </summary>
        internal DataTable GetCustomerCDEData(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string BookName)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                SQL.AppendLine("SELECT DISTINCT TOP 20 (a.customerID),a.CustomerName,b.CDM_External_Id_1 as CIF_NO ,b.CDM_External_Id_1 as AH_CIF_No ,A.CUSTOMER_Entity_ID");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc b ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customer_From_Login LRC ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails a ").AppendLine(DB_Com_Methods.WNLC());
                // Entity_Master is joined so that a book alias passed by the caller can be turned
                // into the entity code stored as the customer's BookName.
                SQL.AppendLine("   , ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                        .Append(" ..Entity_Master EM ").AppendLine(DB_Com_Methods.WNLC());
               
                SQL.AppendLine(" WHERE a.CustomerID = b.CDM_Customer_ID");
                // The customer's BookName must equal the entity code whose alias equals @BookName;
                // for alias "SG", customers booked under that entity's code are returned.
                SQL.AppendLine(" AND a.BookName = Em.entity_Code ");
                SQL.AppendLine(" AND a.CustomerID = LRC.CustomerID");
                SQL.AppendLine(" AND a.CustomerActivationFlag = '0'");
                SQL.AppendLine(" AND Em.Entity_Alias = @BookName ");
                SQL.AppendLine(" AND LRC.LoginID = @LoginID ");

               
                // Only the CIF mode adds a text condition. Any other mode returns the first 20
                // active customers of the book for the login, whatever the query text.
                if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND b.CDM_External_Id_1 like @QueryString");
                }
                

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@BookName", BookName, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), IdbParams);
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
        /// Customer search for TAP that needs an SSI definition for every row. It returns portfolio
        /// (AccountNo) and relationship-manager ID with the usual account-holder columns, limited
        /// to customers in the login's group-based LRC view, with at most 20 distinct rows.
        /// </summary>
        internal DataTable GetTAPCustomerData(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CustomerSearchMode Mode, string RMID)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                SQL.AppendLine("SELECT DISTINCT TOP 20 (a.customerID) ,a.CustomerName ,b.CDM_TLT_ID ,c.AH_CIF_No ,c.AH_ALLOCATION_CODE ,c.AH_Type_1 , C.AH_Doc_ID,c.AH_Customer_Segment,a.AccountNo as Portfolio, f.RM_ID");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc b ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder c ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder D ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..LRC_List_Customers_From_Login_Group_Based f ").AppendLine(DB_Com_Methods.WNLC());
                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails a ").AppendLine(DB_Com_Methods.WNLC());
                // SSIDefinition is part of the comma-joined FROM list, so customers without any
                // SSI definition never appear.
                SQL.Append(",").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition E ").Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" Where a.CustomerID = b.CDM_Customer_ID");
                SQL.AppendLine(" AND a.CustomerID = d.CAH_Customer_Id");
                SQL.AppendLine(" AND c.AH_ID = d.CAH_Account_Holder_Id");
                SQL.AppendLine(" AND a.CustomerID = f.PAN");
                SQL.AppendLine(" AND A.CustomerID = E.CustomerId");

                // The name, segment and portfolio modes use separate ifs, and the account-based
                // modes form an else-if chain. A given mode adds one condition set.
                if (Mode == CustomerSearchMode.CustomerName)
                {
                    SQL.AppendLine(" AND A.CustomerName like @QueryString");
                }
                if (Mode == CustomerSearchMode.CustomerSegment)
                {
                    SQL.AppendLine(" AND C.AH_Customer_Segment like @QueryString");
                }
                // Portfolio search also needs the LRC row's RM_ID to equal @RMID. Only customers
                // of that manager whose AccountNo contains the text are returned.
                if (Mode == CustomerSearchMode.CustomerPortfolio)
                {
                    SQL.AppendLine(" And f.RM_ID = @RMID");
                    SQL.AppendLine(" AND A.AccountNo like @QueryString");
                }
                if (Mode == CustomerSearchMode.CSAAccount)
                {
                    SQL.AppendLine(" AND E.AccountNo like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND A.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.TLTID)
                {
                    SQL.AppendLine("AND B.CDM_TLT_Id like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND C.AH_CIF_No like @QueryString");
                }
                else if (Mode == CustomerSearchMode.ALLOCATIONCODE)
                {
                    SQL.AppendLine("AND C.AH_Allocation_Code like @QueryString");
                }
                else if (Mode == CustomerSearchMode.ACCOUNTNUMBER)
                {
                    SQL.AppendLine("AND E.AccountNo like @QueryString");
                }

                SQL.AppendLine("AND F.LoginID = @LoginID");

                // Same parent-company rule as GetCustomerData: quotes removed, only digits and
                // commas kept, then used in two IN lists.
                if (check.ToUpper() == "YES")
                {
                    string strParentIDs = System.Text.RegularExpressions.Regex.Replace(ParentIDs.Replace("'", ""), "[^0-9,]", "");
                    SQL.AppendLine(" AND (c.AH_Parent_Company IN (" + strParentIDs + ") OR c.AH_ID IN (" + strParentIDs + ") ) ");
                }

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                // @RMID is always bound, but only the portfolio mode uses it.
                IdbParams[2] = oConn.GetINParameter("@RMID", RMID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), IdbParams);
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
        /// Returns the CSA numbers of a customer, one per SSI definition, built from the settlement
        /// currency and account number.
        /// </summary>
        internal DataTable DB_GetCSAAccountDetails(string Portfolio)
        {
            try
            {
                System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[1];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL = new StringBuilder();

                // Each row gives SICurrency + '_' + AccountNo, so "USD" and "12345" give
                // "USD_12345". The Portfolio value is matched against CustomerId.
                SQL.AppendLine("select (SICurrency +'_' +AccountNo) AS CSANUM from " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition where CustomerId in (select CustomerId from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails With (NOLOCK)");
                SQL.AppendLine(" where CustomerId = @Portfolio )");
                oInParameters[0] = oConn.GetINParameter("@Portfolio", Portfolio, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oInParameters);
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
        /// Lists every active price provider as a counterparty choice, with ID, code, name and
        /// type. It returns null when there are none.
        /// </summary>
        internal DataTable DB_GetCounterpartySearch()
        {
            DataTable dt = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT  DISTINCT PP.PP_ID, PP.PP_CODE [Code], PP.PP_Name [Name],PP_Type [Type]");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider PP ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE PP.PP_ActiveYN = 'Y' ");
                dt = oConn.GetDataTable(SQL.ToString());

                // An empty result is reported as null, not as an empty table.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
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
        /// Searches active price providers by name, ID or code. The FindAllCounterParty mode skips
        /// the text filter and sorts by name instead.
        /// </summary>
        internal DataTable GetCounterpartyData(string QueryString, string LoginID, string EntityID, string check, string ParentIDs, CounterpartySearchMode Mode)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[2];

                SQL.AppendLine("SELECT  DISTINCT PP.PP_ID, PP.PP_CODE, PP.PP_Name ,PP_Type [Type]");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider PP ").Append(DB_Com_Methods.WNLC());

                SQL.AppendLine(" WHERE PP.PP_ActiveYN = 'Y'  ");
                // Filtered searches get no ORDER BY, and a mode outside the three listed adds no
                // text condition. Only FindAllCounterParty orders by PP_Name.
                if (Mode != CounterpartySearchMode.FindAllCounterParty)
                {
                    if (Mode == CounterpartySearchMode.CounterpartyName)
                    {
                        SQL.AppendLine(" AND PP.PP_Name like @QueryString");
                    }
                    else if (Mode == CounterpartySearchMode.CounterpartyID)
                    {
                        SQL.AppendLine("AND PP.PP_ID like @QueryString");
                    }
                    else if (Mode == CounterpartySearchMode.CounterpartyCode)
                    {
                        SQL.AppendLine("AND PP.PP_CODE like @QueryString");
                    }
                }
                else
                {
                    SQL.AppendLine("order by pp.PP_Name asc");
                }

                // The wildcard query and LoginID are always bound; LoginID is not referenced in
                // the statement.
                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), IdbParams);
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
        /// Lists distinct relationship managers (name and ID, returned as DealerName and DealerId)
        /// for a login and entity from the group-based LRC view. It can filter by RM ID or name.
        /// </summary>
        internal DataTable GetRMData(string QueryString, string LoginID, string EntityID, RMSearchMode Mode)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                SQL.AppendLine("SELECT DISTINCT Rel_Manager_Name As DealerName, RM_ID As DealerId FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..LRC_List_RM_From_Login_Group_Based ");
                // LoginID is compared with LIKE but bound exactly as given, so it matches exactly
                // unless the caller includes wildcard characters.
                SQL.AppendLine("WHERE RM_Entity_Id = @EntityID AND LoginID LIKE @LoginID ");

                if (Mode == RMSearchMode.RmId)
                {
                    SQL.AppendLine(" AND RM_ID like @QueryString");
                }
                else if (Mode == RMSearchMode.RmName)
                {
                    SQL.AppendLine(" AND Rel_Manager_Name like @QueryString");
                }

                IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                IdbParams[1] = oConn.GetINParameter("@LoginID", LoginID, DbType.String);
                IdbParams[2] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), IdbParams);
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
        /// Lists dealers (name, ID, book) for the relationship-manager picker of a login. It first
        /// reads the login's user group: a group containing "DEALER" sees every active dealer of
        /// its entity, and other logins see only dealers mapped to them. A group containing "IA" is
        /// further limited to the login's relationship-manager groups.
        /// </summary>
        public DataTable DB_Fill_RM_GroupMap(string I_strLoginID, string searchString)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            DataTable dtResult = new DataTable("DUMMY");

            IDbDataParameter[] sqlParams = new IDbDataParameter[3];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DB_Get_U_ID_ForLogin returns the login's U_ID and Login_Entity_Id, and then
                // clears the shared oConn and SQL fields in its own finally block.
                dtResult = DB_Get_U_ID_ForLogin(I_strLoginID);
                SQL = new StringBuilder();
                // Both fields are set again because the helper call above left them null; without
                // this the appends and parameter calls below would fail.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlParams = new IDbDataParameter[3];
                SQL.AppendLine(" select DISTINCT(DD.dealername) as Rm_Name,DD.dealerid  as Rm_Id,DD.bookname from  ");
                // The FROM part is chosen only when the login row exists; the select list appended
                // above is incomplete without it.
                if (dtResult.Rows.Count > 0)
                {
                    // Entity-wide dealer view: for a U_ID such as "Dealer_Admin", all active
                    // dealers whose name matches and whose entity equals the login's entity.
                    if(dtResult.Rows[0]["U_ID"].ToString().ToUpper().Contains("DEALER"))
                    {
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails dd " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where  DD.dealername like @searchString AND dd.Dealer_Entity_Id=@Dealer_Entity_Id AND DD.DealerActivationFlag = 0 ");

                        // @Dealer_Entity_Id fills the third slot only on this path; on the mapped
                        // path that slot stays null.
                        sqlParams[2] = oConn.GetINParameter("@Dealer_Entity_Id", dtResult.Rows[0]["Login_Entity_Id"].ToString(), DbType.String);
                    }
                    else
                    {
                        // Mapped view: only dealers whose ID is one of the RM_IDs mapped to this
                        // login in Login_RM_Map.
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails dd " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where Loginid =@I_strLoginID AND LRM.RM_ID = DD.DealerId AND DD.dealername like @searchString AND DD.DealerActivationFlag = 0 ");

                        
                    }
                }
                // For a U_ID containing "IA", rows must fall in one of the login's RM groups from
                // Login_RM_Map. The check is case-insensitive.
                if (dtResult.Rows[0]["U_ID"].ToString().ToUpper().Contains("IA"))
                {
                    SQL.AppendLine("  and RM_Group_Key In(select distinct(RM_Group_Key ) from  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map" + DB_Com_Methods.WNLC() + " where LoginID =@I_strLoginID) ");
                }
                // "order by 1" sorts by the first selected column, the dealer name returned as
                // Rm_Name.
                SQL.AppendLine(" order by 1 ");
                sqlParams[0] = oConn.GetINParameter("@I_strLoginID", I_strLoginID, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@searchString", "%" + searchString + "%", DbType.String);

                return oConn.GetDataTable(SQL.ToString(), sqlParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlParams = null;
            }
        }


        /// <summary>
        /// Same dealer picker as DB_Fill_RM_GroupMap, but the caller's queryString chooses the view
        /// instead of the login's user group. Text containing "RM" gives the login's mapped
        /// dealers; anything else gives all active dealers of the login's entity. Text containing
        /// "IA" also limits results to the login's RM groups.
        /// </summary>
        internal DataTable DB_Fill_RM_GroupMapWithMode(string queryString, string i_strLoginID, string searchString)
        {
            SQL = new StringBuilder();
            DataTable dt = new DataTable("DUMMY");
            DataTable dtResult = new DataTable("DUMMY");

            IDbDataParameter[] sqlParams = new IDbDataParameter[3];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The login row is still read here, for the entity ID used by the entity-wide
                // branch. That helper clears oConn and SQL, so both are rebuilt on the next lines.
                dtResult = DB_Get_U_ID_ForLogin(i_strLoginID);
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sqlParams = new IDbDataParameter[3];
                SQL.AppendLine(" select DISTINCT(DD.dealername) as Rm_Name,DD.dealerid  as Rm_Id,DD.bookname from  ");
                if (dtResult.Rows.Count > 0)
                {
                    // The match is case-insensitive and on any part of the text, so "rm_lookup"
                    // selects the mapped view.
                    if (queryString.ToString().ToUpper().Contains("RM"))
                    {
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails dd " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where Loginid =@I_strLoginID AND LRM.RM_ID = DD.DealerId AND DD.dealername like @searchString AND DD.DealerActivationFlag = 0 ");
                    }
                    else
                    {
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails dd " + DB_Com_Methods.WNLC());
                        SQL.AppendLine(" where  DD.dealername like @searchString AND dd.Dealer_Entity_Id=@Dealer_Entity_Id AND DD.DealerActivationFlag = 0 ");

                        sqlParams[2] = oConn.GetINParameter("@Dealer_Entity_Id", dtResult.Rows[0]["Login_Entity_Id"].ToString(), DbType.String);
                    }
                }

                // The RM-group condition depends only on queryString, and both "RM" and "IA"
                // checks can be true for the same text.
                if (queryString.ToString().ToUpper().Contains("IA"))
                {
                    SQL.AppendLine("  and RM_Group_Key In(select distinct(RM_Group_Key ) from  " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map" + DB_Com_Methods.WNLC() + " where LoginID =@I_strLoginID) ");
                }
                SQL.AppendLine(" order by 1 ");
                sqlParams[0] = oConn.GetINParameter("@I_strLoginID", i_strLoginID, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@searchString", "%" + searchString + "%", DbType.String);

                return oConn.GetDataTable(SQL.ToString(), sqlParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlParams = null;
            }
        }
        /// <summary>
        /// Reads the U_ID and Login_Entity_Id of one login. It also serves as a helper for the
        /// dealer-picker methods, and like most methods it clears oConn and SQL when it finishes.
        /// </summary>
        public DataTable DB_Get_U_ID_ForLogin(string L_Id)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] sqlparams = new IDbDataParameter[2];
            string uID = string.Empty;
            DataTable dtResult = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT U_ID,Login_Entity_Id FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC());
                // The login is matched exactly on L_Id. No rows means the login does not exist,
                // and callers check Rows.Count.
                SQL.AppendLine("WHERE L_Id = @L_ID ");
                sqlparams[0] = oConn.GetINParameter("@L_ID", L_Id, DbType.String);
                dtResult = oConn.GetDataTable(SQL.ToString(), sqlparams);
                return dtResult;
                

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparams = null;
            }
        }
        /// <summary>
        /// Returns relationship-manager details for a login and entity from usp_GetRMDetails.
        /// </summary>
        internal DataTable GetRMDetails(string QueryString, string LoginID, string EntityID)
        {
            try
            {
                if (oConn == null)
                {
                    // When oConn is empty, this method creates a definition-database accessor
                    // rather than a common-database one. An accessor left by an earlier call is
                    // used as it is.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL = new StringBuilder();

                System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[2];

                oInParameters[0] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);

                oInParameters[1] = oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);

                return oConn.GetDataTableFromStProc("usp_GetRMDetails", oInParameters);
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
        /// Returns the customers of one relationship manager for a login and entity between two
        /// dates, through USP_GetCustomerDetailsForRM.
        /// </summary>
        internal DataTable GetCustomerDetailsForRM(string RMID, string LoginID, string EntityID, string Fromdate,string Todate)
        {
            try
            {
                
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL = new StringBuilder();

                System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[5];

                oInParameters[0] = oConn.GetINParameter("@RMID", RMID, System.Data.DbType.String);
                oInParameters[1] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
                oInParameters[2] = oConn.GetINParameter("@EntityID", EntityID, System.Data.DbType.String);

                // The from and to dates are sent as text, so their format is whatever the caller
                // supplies.
                oInParameters[3] = oConn.GetINParameter("@fromdate", Fromdate, System.Data.DbType.String);
                oInParameters[4] = oConn.GetINParameter("@todate", Todate, System.Data.DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetCustomerDetailsForRM", oInParameters);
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
        /// Product search for restructure and reinvestment. It calls the same V45 procedure as
        /// DB_Get_Product_Details and writes debug messages first. The filter matches the product
        /// name only, and the default branch adds an always-true clause instead of an ISIN match.
        /// </summary>
        internal DataTable DB_Get_Product_Details_ForRestructure_Reinvestment(string strEntityID, string strLogin, string strFilterCriteria, string strPagingValue, string strCurrentPage, string strCustomerID, string strDealerID, string strApplyIssueDateFilter, string strShowProductsMarkedForRestructure, string strCert_ProductYN)
        {
            try
            {
                // Creates a debug logger tagged with the login, writing DEBUG-level messages.
                NDLib.Core.Com.Logger LogDebug = new NDLib.Core.Com.Logger(strLogin, "pelrorio628", "",
                                                 System.IO.Path.GetDirectoryName("C:\\Users\\Public\\DORVIMEX\\Debug"), false,
                                                 "DEBUG", "INTERNAL");
                // Size control is enabled with 1024 as its limit value, so the logger's own rules
                // cap the log size.
                LogDebug.SetLogSizeControlParams(true, 1024);               

                LogDebug.LogDebugMessage("in DB_Get_Product_Details_ForRestructure_Reinvestment");
             
                // The issue-date switch is logged as received, before any trimming.
                LogDebug.LogDebugMessage("strApplyIssueDateFilter : " + strApplyIssueDateFilter);
                

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(oConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@DCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String));
                parms.Add(oConn.GetINParameter("@CustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(oConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc4", strLogin, DbType.String));
                parms.Add(oConn.GetINParameter("@Misc5", "N", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(oConn.GetINParameter("@Misc10", "", DbType.String));


                if (strCustomerID.Trim() != "" && strDealerID.Trim() != "")
                {
                    parms.Add(oConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@DealerID", strDealerID, DbType.String));
                    parms.Add(oConn.GetINParameter("@EnableSegmentMapping", "Y", DbType.String));
                }

                parms.Add(oConn.GetINParameter("@Tenor", "", DbType.String));

                // Null search text becomes "", and single quotes are doubled before the text goes
                // into the quoted pattern.
                strFilterCriteria = (strFilterCriteria ?? "").Replace("'", "''");

                // The issue-date switch takes priority over the restructure switch; each is
                // compared after Trim and ToUpper.
                if (strApplyIssueDateFilter.Trim().ToUpper() == "Y")
                {
                    strFilterCriteria = " And NM.Product_Name like '%" + strFilterCriteria + "%' And convert(date,NM.Value_Date,106)=convert(date,getdate(),106) And LipperFeed_YN='Y' "; ;
                }
                else if (strShowProductsMarkedForRestructure.Trim().ToUpper() == "Y")
                {
                    strFilterCriteria = " And NM.Product_Name like '%" + strFilterCriteria + "%' And Restructured_YN='Y' ";
                }
                else
                {
                    // "2=2" is always true, so the default fragment filters on the product name
                    // alone. For "Note", it becomes " And NM.Product_Name like '%Note%' and 2=2 ".
                    strFilterCriteria = " And NM.Product_Name like '%" + strFilterCriteria + "%' and 2=2 ";                    
                }

                parms.Add(oConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                parms.Add(oConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(oConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                parms.Add(oConn.GetINParameter("@ShowTop10Products", "Y", DbType.String));
                // The certificate flag is trimmed and sent; a null value throws here and the catch
                // wraps it.
                parms.Add(oConn.GetINParameter("@ShowCertProducts_YN", strCert_ProductYN.Trim(), DbType.String));
                parms.Add(oConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                return oConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45", parms.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {


                SQL = null;
            }

        }


        internal DataTable DB_Get_Bonds_Product_Search_details(string strProductName)
        {
            try
            {
                SQL = new StringBuilder();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

               List<IDbDataParameter> parms = new List<IDbDataParameter>();

                // The name is passed without % signs; any partial matching happens inside the
                // procedure.
                parms.Add(oConn.GetINParameter("@searchString", strProductName, DbType.String));

                return oConn.GetDataTableFromStProc("usp_Bonds_Product_smart_search_details", parms.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {


                // Only the builder is cleared, so the accessor stays in oConn.
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the customer CIF search table for an entity through
        /// USP_GetCustomerCIFSearchTable. It forwards the entity's "UCPEnableLRCMapping" setting
        /// along with the login and LRC mode.
        /// </summary>
        internal DataTable DB_GetCustomerWithCIF(string entityId, string loginID, string LRCMode)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();

                System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[4];
                // The setting is read as text for the numeric entity. entityId must convert with
                // Convert.ToInt32, or the call throws before reaching the procedure.
                string strUCPEnableLRCMapping = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPEnableLRCMapping", Convert.ToInt32(entityId), "");
                oInParameters[0] = oConn.GetINParameter("@EntityID", entityId, System.Data.DbType.String);
                oInParameters[1] = oConn.GetINParameter("@RMLRCConfig", strUCPEnableLRCMapping, System.Data.DbType.String);
                oInParameters[2] = oConn.GetINParameter("@LoginId", loginID, System.Data.DbType.String);
                oInParameters[3] = oConn.GetINParameter("@LRCMode", LRCMode, System.Data.DbType.String);

                return oConn.GetDataTableFromStProc("USP_GetCustomerCIFSearchTable", oInParameters);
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
        /// Customer search without relationship-manager restriction, with an optional customer-type
        /// filter. Deactivated customers are always left out. "SSIVERIFY" joins settlement
        /// definitions, "PAYOUT" swaps the entity filter for a CIF match, and "CA" makes every
        /// comparison exact.
        /// </summary>
        internal DataTable GetCustomerDataNonLRCNew(string QueryString, CustomerSearchMode Mode, string EntityID, string I_Calling_Mode,string CustomerType)
        {
            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                IDbDataParameter[] IdbParams = new IDbDataParameter[3];

                long entityID;

                // As in GetCustomerDataNonLRC, only the first entity of a quoted comma list
                // selects configuration: "'7','9'" gives 7.
                if (EntityID.Contains(","))
                {
                    entityID = Convert.ToInt32(EntityID.Split(',')[0].Replace("'", ""));
                }
                else
                {
                    entityID = Convert.ToInt32(EntityID);
                }

                SQL.AppendLine("SELECT  CD.customerID ,CD.CustomerName ,COALESCE(CDM.CDM_External_Id_1, '') AS AH_CIF_No  , CD.ExternalId AS AH_Doc_ID,CD.CustomerType , CD.ExternalKey AS [Doc_Type]  ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" ,AH.AH_Type_1 ");
                }
                else
                {
                    SQL.AppendLine(" ,'' AS AH_Type_1 ");
                }

                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails_Misc CDM ").AppendLine(DB_Com_Methods.WNLC());

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Account_Holder AH ").AppendLine(DB_Com_Methods.WNLC());
                    SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Account_Holder CAH ").AppendLine(DB_Com_Methods.WNLC());
                }

                SQL.Append(" ,").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD ").AppendLine(DB_Com_Methods.WNLC());

                // The SSIDefinition inner join can repeat a customer once per definition; no GROUP
                // BY is added in this method.
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "SSIVERIFY")
                {
                    SQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..SSIDefinition SSI ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON CD.CustomerID = SSI.CustomerId");
                }

                SQL.AppendLine(" WHERE CD.CustomerID = CDM.CDM_Customer_ID");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", entityID, ""))
                {
                    SQL.AppendLine(" AND CD.CustomerID = CAH.CAH_Customer_Id");
                    SQL.AppendLine(" AND AH.AH_ID = CAH.CAH_Account_Holder_Id");
                    SQL.AppendLine(" AND CAH.CAH_Sequence_ID = 1 ");
                }

                if (Mode == CustomerSearchMode.CustomerName)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustmerSearchbyCIFORCustomerName", entityID, ""))
                    {
                        SQL.AppendLine(" AND ( CD.CustomerName like @QueryString OR CDM.CDM_External_Id_1 like @QueryString ) ");
                    }
                    else
                    {
                        SQL.AppendLine(" AND CD.CustomerName like @QueryString");
                    }
                }
                else if (Mode == CustomerSearchMode.CustomerID)
                {
                    SQL.AppendLine("AND CD.CustomerID like @QueryString");
                }
                else if (Mode == CustomerSearchMode.CIFNUMBER)
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else if (Mode == CustomerSearchMode.DOCID)
                {
                    SQL.AppendLine("AND CD.ExternalId like @QueryString ");
                }

                // For payout, the query text must also match the external ID 1 column, in addition
                // to the mode condition. No entity filter is applied.
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "PAYOUT")
                {
                    SQL.AppendLine("AND CDM.CDM_External_Id_1 like @QueryString");
                }
                else
                {
                    SQL.AppendLine("   and CD.Customer_Entity_Id  in( SELECT VALUE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..parmstolist (@EntityID, ',') ) ");
                }
                // Only active customers (activation flag 0) are returned; there is no
                // disabled-flag filter here.
                SQL.AppendLine(" and CD.CustomerActivationFlag = 0 ");

               // A blank CustomerType adds no filter; a value such as "RETAIL" must match
               // CD.CustomerType exactly. A null CustomerType throws in ToString.
               if(CustomerType.ToString().Trim()!="")
               {
                   SQL.AppendLine("AND CD.CustomerType = @CustomerType");
               }

                SQL.AppendLine(" ORDER BY LTRIM(RTRIM(CD.CustomerName)) ");

                // The switch to exact matching runs after every condition is built, so it also
                // changes the payout CIF match to "=".
                if (I_Calling_Mode.ToString().Trim().ToUpper() == "CA")
                {
                    SQL.Replace("like", "=");
                    IdbParams[0] = oConn.GetINParameter("@QueryString", QueryString ?? "", DbType.String);
                }
                else
                {
                    IdbParams[0] = oConn.GetINParameter("@QueryString", "%" + QueryString + "%", DbType.String);
                }

                IdbParams[1] = oConn.GetINParameter("@EntityID", EntityID.Replace("'", ""), DbType.String);
                // @CustomerType is always bound, even when the filter above was not added.
                IdbParams[2] = oConn.GetINParameter("@CustomerType", CustomerType.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), IdbParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the MI numbers of a customer and portfolio that match a search term, through
        /// USP_GetCustomerMINosForCD.
        /// </summary>
        internal DataTable DB_GetMINosForCustomer(string txtMINoSearchTerm, string entityId, string Portfolio, string CustID)
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();

                System.Data.IDbDataParameter[] oInParameters = new System.Data.IDbDataParameter[4];
                oInParameters[0] = oConn.GetINParameter("@EntityID", entityId, System.Data.DbType.String);
                oInParameters[1] = oConn.GetINParameter("@Portfolio", Portfolio, System.Data.DbType.String);
                oInParameters[2] = oConn.GetINParameter("@CustId", CustID, System.Data.DbType.String);

                oInParameters[3] = oConn.GetINParameter("@MiNoSearchTerm", txtMINoSearchTerm, System.Data.DbType.String);
                // The search term is passed without wildcards; any matching is done inside the
                // procedure.
                return oConn.GetDataTableFromStProc("USP_GetCustomerMINosForCD", oInParameters);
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
        /// Lists the external ID and host name of every active login whose user group contains
        /// "Dealer", for use as dealer choices.
        /// </summary>
        public DataTable DB_Get_Dealers(string I_strEntityID, string strsearch)
        {
            SQL = new StringBuilder();

            DataTable dt = new DataTable("DUMMY");


            IDbDataParameter[] sqlParams = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select external_ID as Dealer_External_ID , Host as Dealer_Host_Name      from  ");
                // The statement filters only on U_ID containing "Dealer" and Active = 1; the
                // entity and search arguments do not change the rows returned.
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..login with(nolock) where U_ID like '%Dealer%' and Active=1 ");

                sqlParams[0] = oConn.GetINParameter("@I_strEntityID", I_strEntityID, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@strsearch", "%" + strsearch + "%", DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlParams);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlParams = null;
            }
        }
    }
}
