using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.RMW.DataContract;
using System.Data.SqlClient;

namespace PelroRio.Services.RMW.DB_Provider
{
    /// <summary>
    /// Used to call the DataBase End points.
    /// </summary>
    partial class DB_RMW
    {
        #region DECLARATION
        
        /// <summary>
        /// These fields are reset at the start of every method and cleared in every finally block.
        /// Concurrent calls on one instance would overwrite each other.
        /// </summary>
        // The fields and the members under REPEAT_OF_214_DB_RMW stand in 214's DB_RMW too (the fuller copies, built).
#if REPEAT_OF_214_DB_RMW
        StringBuilder strSQL;
        IFINIQDBAccess I_dbConn;
#endif

        // This copy of the class had only the default constructor, which its bond service (RMW_Bonds.RMW) calls.
        internal DB_RMW()
        {
        }

        #endregion

        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Get All the Stock Prices of All the Days for a Particular NoteMasterId
        /// </summary>
        /// <param name="month_quarter_week"></param>
        /// <param name="note_master_id"></param>
        /// <returns></returns>
        internal DataTable DB_Month_PriceGraph(string month_quarter_week, string note_master_id)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = new IDbDataParameter[2];

                DataTable dt;
                dt = new DataTable("DUMMY");

                //Passing the arguments to the stored procedure based on the inputs
                if (month_quarter_week.Equals("Month"))
                {
                    parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                    // @days is a negative day offset passed as a string. For example, "-30" asks
                    // the procedure for roughly the last 30 days of prices.
                    parms[1] = I_dbConn.GetINParameter("@days", "-30", DbType.String);

                }
                else if (month_quarter_week.Equals("Week"))
                {

                    parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                    parms[1] = I_dbConn.GetINParameter("@days", "-7", DbType.String);
                }
                else if (month_quarter_week.Equals("Quarter"))
                {
                    parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                    parms[1] = I_dbConn.GetINParameter("@days", "-90", DbType.String);
                      
                }
                else if (month_quarter_week.Equals("Max"))
                {
                    parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                    parms[1] = I_dbConn.GetINParameter("@days", "-400", DbType.String);
                  
                }
                else if (month_quarter_week.Equals("Year"))
                {
                    parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                    parms[1] = I_dbConn.GetINParameter("@days", "-365", DbType.String);

                }
                else
                {
                    parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                    parms[1] = I_dbConn.GetINParameter("@days", "-7", DbType.String);
                }

                dt = I_dbConn.GetDataTableFromStProc("usp_GetPriceGraphData", parms);
                return dt;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // The shared fields are cleared after every call. Each method builds its own
                // accessor and builder, so no state carries over between calls.
                I_dbConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// This method is used to get the counts of the Search Query in Product Catalogue
        /// </summary>
        /// <param name="search_is"></param>
        /// <param name="entity_code"></param>
        /// <returns></returns>
        internal smartSearchCount DB_SmartSearch_count(string search_is, string entity_code)
        {
            
          
            try
            {
                
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                
                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                IDbDataParameter[] param = new IDbDataParameter[6];
                smartSearchCount search = new smartSearchCount();
                param[0] = I_dbConn.GetINParameter("@searchname", search_is, DbType.String);
                param[1] = I_dbConn.GetINParameter("@entity_code", entity_code, DbType.String);

                 param[2] = I_dbConn.GetOUTParameter("@CountProductName", 0, DbType.String);
                 param[3] = I_dbConn.GetOUTParameter("@CountISIN", 0, DbType.String);
                 param[4] = I_dbConn.GetOUTParameter("@CountIssuerName", 0, DbType.String);
                 param[5] = I_dbConn.GetOUTParameter("@CountBBGID", 0, DbType.String);
                 
               
                // The procedure is addressed through the common database name with the default
                // schema (db..proc), so it runs there whatever database the accessor opens.
                I_dbConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + ".." + "USP_Bonds_ProductCatalogue_Smart_Search_Parameters", param);

                // Convert.ToInt16 limits each count to 32767; a larger count throws
                // OverflowException. A DBNull output value throws InvalidCastException instead of
                // giving 0.
                search.Product_name_count = (Convert.ToInt16(param[2].Value));
                search.ISIN_count = (Convert.ToInt16(param[3].Value));
                search.Issuer_name_count = (Convert.ToInt16(param[4].Value));
                search.BBGID_count = (Convert.ToInt16(param[5].Value));
                
              
                return search;
                
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        
       /// <summary>
       /// This method is used to get Restructured_YN paremeter
       /// </summary>
       /// <param name="note_master_id"></param>
       /// <returns></returns>
        internal bool DB_PrimaryY_N(string note_master_id)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[1];
                DataTable dt;
                dt = new DataTable("DUMMY");

                strSQL.AppendLine("select Restructured_YN from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Note_Master " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where Note_Master_Id = @id");
                param[0] = I_dbConn.GetINParameter("@id", note_master_id, DbType.String);
                dt = I_dbConn.GetDataTable(strSQL.ToString(),param);
                // Rows[0] throws when no Note_Master row matches. The method returns true only
                // when Restructured_YN is 'N', compared case-insensitively; any other value,
                // including blank, gives false.
                if (dt.Rows[0]["Restructured_YN"].ToString().ToUpper() == "N")
                {
                    return true;
                }
                
                    return false;
                
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
        
       /// <summary>
       /// This gets the Price values for a particular NoteMaster for last 1 year
       /// </summary>
       /// <param name="note_master_id"></param>
       /// <returns></returns>
        internal DataTable DB_PriceGraph(string note_master_id)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] parms = new IDbDataParameter[2];
                DataTable dt;
                dt = new DataTable("DUMMY");

                parms[0] = I_dbConn.GetINParameter("@NoteMasterID", note_master_id, DbType.String);
                // This uses the same procedure and a fixed 365-day window, so it matches the
                // "Year" option of DB_Month_PriceGraph.
                parms[1] = I_dbConn.GetINParameter("@days", "-365", DbType.String);

                dt = I_dbConn.GetDataTableFromStProc("usp_GetPriceGraphData", parms);

                return dt;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }

        #endregion

        #region PUBLIC FUNCTIONS

        /// <summary>
        /// Used to fill the Currency dropdown box
        /// </summary>
        /// <returns>It returns the Currency List</returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_FillCcy()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RMODB);

                DataTable dt;
                dt = new DataTable("DUMMY");
                
                // Only FX-market, FX-type asset definitions are currencies, ordered by code.
                strSQL.AppendLine(" Select ID,Code,YearBasisShortTerm FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".." + "AssetDef" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE TypeMarket = 'FX' ");
                strSQL.AppendLine(" AND TypeAsset = 'FX' ");
                strSQL.AppendLine(" Order by code asc ");

                dt = I_dbConn.GetDataTable(strSQL.ToString());

                return dt;
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
            }
        }
#endif




        /// <summary>
        /// Used to Fill the Active Issuers to show in the Issuer dropdown box
        /// </summary>
        /// <param name="strLoginID"></param>
        /// <param name="strLoginFavourite"></param>
        /// <returns>It returns the ISSUERS List</returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_FillIssuers(string strLoginID, string strLoginFavourite)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                // Only exactly "N" lists all active issuers. Any other value, including "n" or
                // blank, restricts the list to the login's issuer favourites.
                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine(" Select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y' ");
                    
                }
                else
                {
                    strSQL.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y' ");
                    // Favourites are matched on Issuer_Name against LF_Filter_Value, so the saved
                    // value must equal the issuer name exactly.
                    strSQL.AppendLine(" AND  Issuer_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login_Favourites " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Issuer') ");

                    parms.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                strSQL.AppendLine(" Order by Issuer_Code ASC ");
                return I_dbConn.GetDataTable(strSQL.ToString(),parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to fill the customer Tiers
        /// </summary>
        /// <returns>Returns the Customer Tiers</returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_FillCustomerTiers()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);
                strSQL.AppendLine(" Select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Common_Data " + DB_Com_Methods.WNLC() + " where Data_Type='Customer_Tier'");
                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to get the Notional Bands for which the Note
        /// is available
        /// </summary>
        /// <returns>Returns the Notional Bands</returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_GetNotionalBands()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                // DISTINCT collapses repeated band codes.
                strSQL.AppendLine(" Select Distinct(BandCode) from " + PELRORIO_DBN.Instance().DCDDBName + ".." + "BandNotional " + DB_Com_Methods.WNLC() + " ");
                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Fill the Exchange in the Exchange drop down
        /// at the Multi order Entry Screen
        /// </summary>
        /// <param name="strLoginID"></param>
        /// <param name="strLoginFavourite"></param>
        /// <returns>It returns the Exchange List</returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_FillExchange(string strLoginID, string strLoginFavourite)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                // Only exactly "N" lists every exchange. Any other value restricts the list to the
                // login's exchange favourites.
                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine(" SELECT distinct Exchange_Name,Long_Name ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Note_Exchange " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine(" ORDER by Exchange_Name ");
                }
                else
                {
                    strSQL.AppendLine(" SELECT distinct Exchange_Name,Long_Name ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Note_Exchange " + DB_Com_Methods.WNLC() + " ");
                    strSQL.AppendLine(" WHERE  Exchange_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login_Favourites " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Exchange') ");
                    strSQL.Append(" ORDER by Exchange_Name ");

                    parms.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif


        /// <summary>
        /// Used to Fill the Schemes in the Note Scheme Drop down
        /// box at the Multiorder Entry Screen
        /// </summary>
        /// <param name="strLoginID"></param>
        /// <param name="strLoginFavourite"></param>
        /// <returns></returns>
        internal DataTable DB_FillSchemes(string strLoginID, string strLoginFavourite)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                // Only exactly "N" skips the favourites filter.
                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Scheme_Codes  " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE  Active_YN = 'Y' ");
                    // Schemes whose alias contains WEB are excluded in both branches.
                    strSQL.AppendLine("And Scheme_Alias Not Like ('%WEB%')");
                }
                else
                {
                    strSQL.AppendLine(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Scheme_Codes " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" WHERE  Active_YN = 'Y' ");
                    strSQL.AppendLine(" And Scheme_Alias Not Like ('%WEB%') ");
                    strSQL.AppendLine(" And  Scheme_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login_Favourites " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Scheme') ");
                    parms.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Fill the templates for ordering
        /// </summary>
        /// <param name="strLoginID"></param>
        /// <param name="strLoginFavourite"></param>
        /// <param name="strSchemeID"></param>
        /// <returns></returns>
        internal DataTable DB_FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                if (strLoginFavourite == "N")
                {
                    strSQL.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Template_Asset_Class ");
                    strSQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Template_Master TM " + DB_Com_Methods.WNLC() + ",");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".." + "Scheme_Template ST " + DB_Com_Methods.WNLC());
                    // Templates are tied to the scheme through Scheme_Template, and only links
                    // with ActiveYN_Flag 'Y' are kept.
                    strSQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = @I_lngScheme_ID  And ST.ActiveYN_Flag = 'Y' ");
                    strSQL.AppendLine(" order by TM.Template_Name asc");

                    parms.Add(I_dbConn.GetINParameter("@I_lngScheme_ID", strSchemeID, DbType.String));
                }
                else
                {
                    strSQL.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Template_Asset_Class ");
                    strSQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Template_Master TM " + DB_Com_Methods.WNLC() + ",");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".." + "Scheme_Template ST " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = @I_lngScheme_ID  And ST.ActiveYN_Flag = 'Y' ");
                    // The favourites branch also keeps the scheme filter, so a favourite template
                    // appears only under schemes it is linked to.
                    strSQL.AppendLine(" And  Template_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login_Favourites " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Template') ");
                    strSQL.AppendLine(" order by TM.Template_Name asc");

                    parms.Add(I_dbConn.GetINParameter("@I_lngScheme_ID", strSchemeID, DbType.String));
                    parms.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Get the Customer Tier list
        /// </summary>
        /// <returns>it returns the customer Tiers</returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_CustomerTierDetails()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                strSQL.AppendLine(" Select Data_Value from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Common_Data " + DB_Com_Methods.WNLC() + " where Data_Type='Customer_Tier'");
                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the Issuer list for the Issuers Screen
        /// </summary>
        /// <param name="strLoginFav"></param>
        /// <param name="strLoginID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_IssuerDetails(string strLoginFav, string strLoginID, string strSearch, string strRowsPerPage, string strCurrentPage)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                if (strLoginFav == "N")
                {
                    // COUNT(1) OVER() returns the total number of matching rows on every row,
                    // counted before OFFSET/FETCH. The caller can size the pager from any returned
                    // row.
                    strSQL.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code, COUNT(1) OVER() as [TotalRows] ");
                    // The search text is wrapped in wildcards on both sides. An empty search
                    // matches every active issuer.
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y' AND Issuer_Name like '%' + @Search + '%' ");
                    strSQL.AppendLine(" ORDER BY Issuer_Name");
                    // Paging starts at page 1. For example, 20 rows per page on page 3 skips 40
                    // rows and returns rows 41–60. CurrentPage 0 gives a negative offset, which
                    // SQL Server rejects.
                    strSQL.AppendLine(" OFFSET @RowsPerPage * (@CurrentPage-1) rows");
                    strSQL.Append(" fetch next @RowsPerPage rows only");
                    parms.Add(I_dbConn.GetINParameter("@Search", strSearch, DbType.String));
                    parms.Add(I_dbConn.GetINParameter("@RowsPerPage", strRowsPerPage, DbType.Int32));
                    parms.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                }
                else
                {
                    // The favourites branch ignores search and paging and has no TotalRows column,
                    // so callers must not expect that column here.
                    strSQL.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code ");
                    strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Issuer_Master " + DB_Com_Methods.WNLC() + " Where Active_YN = 'Y'");
                    strSQL.AppendLine(" AND  Issuer_Name in  ( ");
                    strSQL.AppendLine(" SELECT LF_Filter_Value  FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login_Favourites " + DB_Com_Methods.WNLC());
                    strSQL.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Issuer') ");
                    parms.Add(I_dbConn.GetINParameter("@strLoginID", strLoginID, DbType.String));
                }
                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Get the asset Classes for the Watch list Screen
        /// </summary>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_AssetClasses()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                strSQL.AppendLine("Select Data_Value From " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Common_Data" + DB_Com_Methods.WNLC());
                // LIKE without wildcards matches the same rows as equality here. Rows are ordered
                // by Data_Value, the first column.
                strSQL.AppendLine(" Where Data_Type like 'Market_Type' Order by 1 ");

                return I_dbConn.GetDataTable(strSQL.ToString());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the Product Details for the Multiorder Entry Screen,on the Open Tranches
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strLogin"></param>
        /// <param name="strShowMyLikes"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strProductFolder"></param>
        /// <param name="strFilterCriteria"></param>
        /// <param name="strPagingValue"></param>
        /// <param name="strCurrentPage"></param>
        /// <param name="WhereClause"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string WhereClause)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                // Only exactly "Y" shows the login's liked products. Anything else sends "N".
                if (strShowMyLikes == "Y")
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                // Paging values are strings sent as Int32. A non-numeric page or size fails when
                // the parameter is converted.
                parms.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                parms.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                // @ErrorNumber is an output parameter, but only the result table is returned to
                // the caller.
                parms.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Bonds", parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        
        /// <summary>
        /// Used to Get the Product Details for the Multiorder Entry Screen for All the Scheme's
        /// </summary>
        /// <param name="strSchemeName"></param>
        /// <param name="strEntityId"></param>
        /// <param name="I_strLogin"></param>
        /// <param name="I_strYieldfrom"></param>
        /// <param name="I_strYieldTo"></param>
        /// <param name="I_strPriceFrom"></param>
        /// <param name="I_strPriceTo"></param>
        /// <param name="I_strTenorDays"></param>
        /// <param name="strIncludeUpsizedProducts_YN"></param>
        /// <param name="I_strTemplateID"></param>
        /// <param name="I_str_Customer_Tier"></param>
        /// <param name="str_ShowMaturedProducts_YN"></param>
        /// <param name="strPagingValue"></param>
        /// <param name="strCurrentPage"></param>
        /// <param name="strFilterCriteria"></param>
        /// <param name="strFrom"></param>
        /// <param name="strTo"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria,string strFrom,string strTo)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                
                parms.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                // "ALL" in any case means no scheme filter. Any other value is passed as the note
                // type.
                if (strSchemeName.ToUpper() == "ALL")
                {
                    parms.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@Filter_NoteType", strSchemeName, DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FromDate", strFrom.ToString(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_ToDate", strTo.ToString(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityId, DbType.String));
                // A template id of "0" sends "ALL" for @Misc1; any other id is sent as the
                // value.
                if (I_strTemplateID == "0")
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc1", I_strTemplateID, DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc4", I_strLogin, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc5", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc9", I_strYieldfrom, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc10", I_strYieldTo, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@PriceFrom", I_strPriceFrom, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@PriceTo", I_strPriceTo, DbType.String));
                // Tier "ALL" in any case is normalised to upper-case "ALL" for the procedure.
                if (I_str_Customer_Tier.ToUpper() != "ALL")
                {
                    parms.Add(I_dbConn.GetINParameter("@Filter_Customer_Tier", I_str_Customer_Tier, DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@Filter_Customer_Tier", "ALL", DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Tenor", I_strTenorDays, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Show_MaturedProducts_YN", str_ShowMaturedProducts_YN, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Show_Verified_Products_YN", "Y", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Upsized_Products", strIncludeUpsizedProducts_YN, DbType.String));
                parms.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                
                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_Version",parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        
        /// <summary>
        /// Used to Get the Notes/Range accrual Notes/ELN OTM for the Multi order entry Screen
        /// </summary>
        /// <param name="strDate"></param>
        /// <param name="strSchemeName"></param>
        /// <param name="strEntityId"></param>
        /// <param name="I_strYieldfrom"></param>
        /// <param name="I_strYieldTo"></param>
        /// <param name="I_strPriceFrom"></param>
        /// <param name="I_strPriceTo"></param>
        /// <param name="I_strTenorDays"></param>
        /// <param name="strIncludeUpsizedProducts_YN"></param>
        /// <param name="I_strTemplateID"></param>
        /// <param name="I_str_Customer_Tier"></param>
        /// <param name="strPagingValue"></param>
        /// <param name="strCurrentPage"></param>
        /// <param name="strFilterCriteria"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_New_Product_Details_ELNRELN(string strDate, string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@TodaysDate", strDate, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@SchemeCode", strSchemeName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityId, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Yieldfrom", I_strYieldfrom, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Yieldto", I_strYieldTo, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Pricefrom", I_strPriceFrom, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Priceto", I_strPriceTo, DbType.String));
                // "0" means no template filter and is sent as "ALL". Any other id is passed
                // through.
                if (I_strTemplateID.ToUpper() != "0")
                {
                    parms.Add(I_dbConn.GetINParameter("@TemplateID", I_strTemplateID, DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@TemplateID", "ALL", DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Tenor", I_strTenorDays, DbType.String));
                // This procedure takes paging values as strings, unlike the product-detail
                // procedures, which take them as Int32.
                parms.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                if (I_str_Customer_Tier.ToUpper() != "ALL")
                {
                    parms.Add(I_dbConn.GetINParameter("@CustomerTier", I_str_Customer_Tier, DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@CustomerTier", "ALL", DbType.String));
                }
                parms.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                return I_dbConn.GetDataTableFromStProc("usp_Get_ELN_RELN_Best_Prices_For_RM_Version",parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the Number of Visits and Likes for a Product
        /// </summary>
        /// <param name="strnotemasterid"></param>
        /// <param name="strLoginId"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_SelfLikes(string strnotemasterid,string strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);
                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                strSQL.AppendLine("select PL.Number_Of_Likes,PLD.Login_ID from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes PL" + DB_Com_Methods.WNLC());
                strSQL.AppendLine("," + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details PLD " + DB_Com_Methods.WNLC());
                strSQL.AppendLine("  where PL.PL_ID = PLD.PL_ID AND PL.Note_Master_ID=@Note_Master_ID AND PLD.Login_ID =@LoginID");
                parms.Add(I_dbConn.GetINParameter("@Note_Master_ID", strnotemasterid,DbType.String));
                parms.Add(I_dbConn.GetINParameter("@LoginID",strLoginId,DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(),parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Like a Product
        /// </summary>
        /// <param name="I_strNoteMasterId"></param>
        /// <param name="I_strLoginId"></param>
        /// <returns></returns>
        internal bool DB_Like_Product(string I_strNoteMasterId, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt, dt1, dt2;
                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                dt = new DataTable("DUMMY");
                dt1 = new DataTable("Dummy");
                dt2 = new DataTable("Dummy");

                strSQL.AppendLine(" Select PL.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@I_strNoteMasterId AND Login_Id=@I_strLoginId ");

                parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));

                dt = I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

                // The product already has a like row for this login, so the existing PL_Id is
                // reused rather than inserting a new Product_Likes row.
                if (dt.Rows.Count > 0)
                {
                    strSQL.Remove(0, strSQL.Length);
                    parms.Clear();
                    // The like count is stored as the flag value '1', not incremented. Liking
                    // twice leaves it at 1, and disliking sets it back to '0'.
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes " + DB_Com_Methods.WRLC() + " set Number_Of_Likes='1' ");
                    strSQL.AppendLine(" where Note_Master_Id=@I_strNoteMasterId AND PL_Id=@PL_Id ");
                    parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                    parms.Add(I_dbConn.GetINParameter("@PL_Id", dt.Rows[0]["PL_Id"].ToString(), DbType.String));

                    // Each write is committed in its own transaction. If a later step fails, the
                    // earlier Number_Of_Likes update stays committed.
                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        strSQL.Remove(0, strSQL.Length);
                        parms.Clear();
                        strSQL.AppendLine(" Select PLD.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " ");
                        strSQL.AppendLine(" where Login_ID=@I_strLoginId AND PL_Id=@PL_Id ");
                        parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                        parms.Add(I_dbConn.GetINParameter("@PL_Id", dt.Rows[0]["PL_Id"].ToString(), DbType.String));
                        // This re-reads the detail row for the login on the same PL_Id. It decides
                        // between updating Type_VL and inserting a fresh detail row.
                        dt1 = I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());



                        if (dt1.Rows.Count > 0)
                        {
                            strSQL.Remove(0, strSQL.Length);
                            parms.Clear();
                            strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details " + DB_Com_Methods.WRLC() + " set Type_VL='L' ");
                            strSQL.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_strLoginId");
                            parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            parms.Add(I_dbConn.GetINParameter("@PL_Id", dt1.Rows[0]["PL_Id"].ToString(), DbType.String));

                            I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                            {
                                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            strSQL.Remove(0, strSQL.Length);
                            parms.Clear();
                            strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details " + DB_Com_Methods.WRLC() + " (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                            strSQL.AppendLine(" values(@PL_Id,@I_strLoginId,'L',getdate()) ");
                            parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            parms.Add(I_dbConn.GetINParameter("@PL_Id", dt.Rows[0]["PL_Id"].ToString(), DbType.String));

                            I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                            {
                                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    strSQL.Remove(0, strSQL.Length);
                    parms.Clear();
                    // No like row exists yet for this note and login. A Product_Likes row is
                    // created with visits NULL and likes '1' before its detail row is added.
                    strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes " + DB_Com_Methods.WRLC() + " (Note_Master_ID,Number_Of_Visits,Number_Of_Likes) ");
                    strSQL.AppendLine(" values(@I_strNoteMasterId,NULL,'1')");
                    parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));

                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        strSQL.Remove(0, strSQL.Length);
                        parms.Clear();
                        strSQL.AppendLine(" Select PL.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes PL " + DB_Com_Methods.WNLC() + " ");
                        // The newest PL_Id for the note is taken, with highest first, so the
                        // detail row links to the Product_Likes row that was just inserted.
                        strSQL.AppendLine(" where Note_Master_ID=@I_strNoteMasterId order by PL.PL_ID desc ");
                        parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));

                        dt2 = I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
                        strSQL.Remove(0, strSQL.Length);
                        parms.Clear();
                        strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details " + DB_Com_Methods.WRLC() + " (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                        strSQL.AppendLine(" values(@PL_Id,@I_strLoginId,'L',getdate()) ");
                        parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                        // Rows[0] throws if the read-back returns nothing. The insert above must
                        // be visible to this query.
                        parms.Add(I_dbConn.GetINParameter("@PL_Id", dt2.Rows[0]["PL_Id"].ToString(), DbType.String));

                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                        if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                        {
                            I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                        else
                        {
                            I_dbConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Check whether a Product is Liked or Disliked
        /// </summary>
        /// <param name="I_strNoteMasterId"></param>
        /// <param name="I_strLoginId"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_ChkLike_Dislike_Products(string I_strNoteMasterId, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                DataTable dt;
                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                dt = new DataTable("DUMMY");



                strSQL.AppendLine(" SELECT PLD.Type_VL,PL.Number_Of_Visits [Total Visits],PL.Number_Of_Likes [Total Likes] FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "[Product_Likes] PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " where PL.PL_ID=PLD.PL_ID ");
                strSQL.AppendLine(" And Note_Master_Id=@I_strNoteMasterId and Login_ID=@I_strLoginId ");
                parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));

                dt = I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

                // The Like_Dislike column is set only on the first row; any further rows keep
                // DBNull in it. When no rows match, the table is returned without that column.
                if (dt.Rows.Count > 0)
                {
                    // Only 'L' counts as liked. 'DL' and any other value report "Not Liked Yet".
                    if (dt.Rows[0][0].ToString().Trim().ToUpper() == "L")
                    {
                        dt.Columns.Add("Like_Dislike");
                        dt.Rows[0]["Like_Dislike"] = "Already Liked";
                        return dt;
                    }
                    else
                    {
                        dt.Columns.Add("Like_Dislike");
                        dt.Rows[0]["Like_Dislike"] = "Not Liked Yet";
                        return dt;
                    }
                }
                else
                {
                    return dt;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the Total Visits and Likes for the Product
        /// </summary>
        /// <param name="I_strNoteMasterId"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_Visit_Likes_Count(string I_strNoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                // ISNULL turns a NULL visit count, as set when a like row is first inserted, into
                // 0 so SUM still adds the other rows.
                strSQL.AppendLine(" SELECT SUM(ISNULL(PL.Number_Of_Visits,0)) [Total_Visits],SUM(ISNULL(PL.Number_Of_Likes,0)) [Total_Likes] FROM " + PELRORIO_DBN.Instance().CommonDBName + ".." + "[Product_Likes] PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where Note_Master_Id=@I_strNoteMasterId ");
                parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Disklike a Product
        /// </summary>
        /// <param name="I_strNoteMasterId"></param>
        /// <param name="I_strLoginId"></param>
        /// <returns></returns>
        internal bool DB_DisLike_Product(string I_strNoteMasterId, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable dt, dt1, dt2;
                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                dt = new DataTable("DUMMY");
                dt1 = new DataTable("Dummy");
                dt2 = new DataTable("Dummy");

                strSQL.AppendLine(" Select PL.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes PL " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@I_strNoteMasterId AND Login_Id=@I_strLoginId ");

                parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));

                dt = I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

                // Unlike liking, a dislike never creates a Product_Likes row. With no existing
                // like for this note and login, it returns false and writes nothing.
                if (dt.Rows.Count > 0)
                {
                    strSQL.Remove(0, strSQL.Length);
                    parms.Clear();
                    // Disliking resets the stored like flag to '0' and marks the login's detail
                    // row as 'DL'.
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Likes " + DB_Com_Methods.WRLC() + " set Number_Of_Likes='0' ");
                    strSQL.AppendLine(" where Note_Master_Id=@I_strNoteMasterId AND PL_Id=@PL_Id ");
                    parms.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                    parms.Add(I_dbConn.GetINParameter("@PL_Id", dt.Rows[0]["PL_Id"].ToString(), DbType.String));

                    I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                    {
                        I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        strSQL.Remove(0, strSQL.Length);
                        parms.Clear();
                        strSQL.AppendLine(" Select PLD.PL_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details PLD " + DB_Com_Methods.WNLC() + " ");
                        strSQL.AppendLine(" where Login_ID=@I_strLoginId AND PL_Id=@PL_Id ");
                        parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                        parms.Add(I_dbConn.GetINParameter("@PL_Id", dt.Rows[0]["PL_Id"].ToString(), DbType.String));
                        dt1 = I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());



                        if (dt1.Rows.Count > 0)
                        {
                            strSQL.Remove(0, strSQL.Length);
                            parms.Clear();
                            strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details " + DB_Com_Methods.WRLC() + " set Type_VL='DL' ");
                            strSQL.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_strLoginId");
                            parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            parms.Add(I_dbConn.GetINParameter("@PL_Id", dt1.Rows[0]["PL_Id"].ToString(), DbType.String));

                            I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                            {
                                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            strSQL.Remove(0, strSQL.Length);
                            parms.Clear();
                            strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Like_Details " + DB_Com_Methods.WRLC() + " (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                            strSQL.AppendLine(" values(@PL_Id,@I_strLoginId,'DL',getdate()) ");
                            parms.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            parms.Add(I_dbConn.GetINParameter("@PL_Id", dt.Rows[0]["PL_Id"].ToString(), DbType.String));

                            I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                            {
                                I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Get the Saved Filters which are tobe filled in the filters dropdown box at the
        /// Multiorder Entry screen
        /// </summary>
        /// <param name="I_strLoginID"></param>
        /// <param name="I_strFileName"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_Saved_Filters(string I_strLoginID, string I_strFileName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select GF_Filter_Name,GF_Filter_Cotent from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Get_Filters " + DB_Com_Methods.WNLC() + " where GF_Login_ID=@LoginID ");
                // A blank file name returns all of the login's saved filters, newest GF_ID first.
                if (I_strFileName.Trim() != "")
                {
                    strSQL.AppendLine(" And GF_Filter_Name=@FileName ");
                    parms.Add(I_dbConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
                }
                strSQL.AppendLine(" order by GF_ID desc ");
                parms.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginID.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Save xml filters for a particular login
        /// </summary>
        /// <param name="I_strLoginID"></param>
        /// <param name="I_strXMLFilters"></param>
        /// <param name="I_strFilterName"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal bool DB_Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Get_Filters " + DB_Com_Methods.WRLC() + "(GF_Login_ID,GF_Filter_Cotent,GF_Filter_Name) ");
                strSQL.AppendLine(" values( ");
                strSQL.AppendLine(" @LoginID ");
                strSQL.AppendLine(" ,@XMLFilters ");
                strSQL.AppendLine(" ,@FileName) ");

                parms.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@XMLFilters", I_strXMLFilters, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@FileName", I_strFilterName, DbType.String));

                if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the Folders to show in the folders dropdown box at Multi order entry Screen
        /// </summary>
        /// <param name="I_strEntityID"></param>
        /// <param name="I_strLoginId"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_Folders(string I_strEntityID, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select DISTINCT PF_Folder_Name from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where PF_Entity_ID=@EntityID ");
                // A specific login returns only that user's private folders. "ALL" returns public
                // and private folders, and an empty login returns public folders only.
                if (I_strLoginId.Trim() != "" && I_strLoginId.Trim().ToUpper() != "ALL")
                {
                    strSQL.AppendLine(" And PFD_Created_By=@LoginId And UPPER(PFD_List_Type)='PRIVATE' ");
                    parms.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginId.Trim(), DbType.String));
                }
                else if (I_strLoginId.Trim().ToUpper() == "ALL")
                {
                    strSQL.AppendLine(" And UPPER(PFD_List_Type) IN ('PUBLIC','PRIVATE') ");
                }
                else
                {
                    strSQL.AppendLine(" And UPPER(PFD_List_Type) = 'PUBLIC' ");
                }
                strSQL.AppendLine(" ORDER BY PF_Folder_Name ");
                parms.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif
 /// <summary>
 ///  check product existing with list type public.
 /// </summary>
 /// <param name="I_strNoteMasterID"></param>
 /// <param name="I_strFolderName"></param>
 /// <param name="I_strListType"></param>
 /// <param name="I_strEntityID"></param>
 /// <param name="I_strUser"></param>
 /// <returns></returns>
        internal bool DB_Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName,
             string I_strListType, string I_strEntityID, string I_strUser)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select PFD_Note_Master_ID from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where PFD_Note_Master_ID=@NoteMasterID and PF_Folder_Name=@I_strFolderName and PFD_List_Type=@ListType ");

                //logic to fetch data based on list_Type.
                if (I_strListType.ToUpper() == "PRIVATE")
                {
                    strSQL.AppendLine(" And PFD_Created_By=@LoginId and PF_Entity_ID=@EntityID ");
                    parms.Add(I_dbConn.GetINParameter("@LoginId", I_strUser.Trim(), DbType.String));
                    parms.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));
                }

                parms.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@I_strFolderName", I_strFolderName.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ListType", I_strListType.Trim(), DbType.String));


                //If we get the data then return true else return false
                if (I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Save the Product to Folder for future reference
        /// </summary>
        /// <param name="I_strFolderName"></param>
        /// <param name="I_strNoteMasterID"></param>
        /// <param name="I_strCustomerID"></param>
        /// <param name="I_strEntityID"></param>
        /// <param name="I_strUser"></param>
        /// <param name="I_strListType"></param>
        /// <returns></returns>
        internal bool DB_Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID,
            string I_strUser, string  I_strListType)
        {
            // This stays null on the single-note path.
            string[] strMultipleNotes=null;
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                if (I_strNoteMasterID.Contains(","))
                {
                    // The last split element is never inserted, so a trailing comma is expected.
                    // For example, "11,12," splits into three parts and inserts 11 and 12. Input
                    // "11,12" would insert only 11.
                    strMultipleNotes = I_strNoteMasterID.Split(',');
                    // Every row shares @FolderName, @CustomerID, @User, @EntityID and @ListType.
                    // Only the note id gets an indexed name (@NoteMasterID0, @NoteMasterID1, …),
                    // so all inserts run as one batch in a single ExecuteSQL call.
                    for (int i = 0; i < (strMultipleNotes.Length) - 1; i++)
                    {

                        // PFD_Active_YN is always written as 'Y', with the creation time taken
                        // from the database clock.
                        strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders " + DB_Com_Methods.WRLC() + " (PF_Folder_Name,PFD_Note_Master_ID,PFD_Customer_ID,PFD_Active_YN,PFD_Created_At,PFD_Created_By,PF_Entity_ID,PFD_List_Type) ");
                        strSQL.AppendLine(" values( ");
                        strSQL.AppendLine(" @FolderName ");
                        strSQL.AppendLine(" ,@NoteMasterID" + i + " ");
                        strSQL.AppendLine(" ,@CustomerID ");
                        strSQL.AppendLine(" ,'Y' ");
                        strSQL.AppendLine(" ,getdate() ");
                        strSQL.AppendLine(" ,@User ");
                        strSQL.AppendLine(" ,@EntityID ");
                        strSQL.AppendLine(" ,@ListType) ");
                        parms.Add(I_dbConn.GetINParameter("@NoteMasterID" + i, strMultipleNotes[i].Trim(), DbType.String));

                    }

                }
                else
                {
                    strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders " + DB_Com_Methods.WRLC() + " (PF_Folder_Name,PFD_Note_Master_ID,PFD_Customer_ID,PFD_Active_YN,PFD_Created_At,PFD_Created_By,PF_Entity_ID,PFD_List_Type) ");
                    strSQL.AppendLine(" values( ");
                    strSQL.AppendLine(" @FolderName ");
                    strSQL.AppendLine(" ,@NoteMasterID ");
                    strSQL.AppendLine(" ,@CustomerID ");
                    strSQL.AppendLine(" ,'Y' ");
                    strSQL.AppendLine(" ,getdate() ");
                    strSQL.AppendLine(" ,@User ");
                    strSQL.AppendLine(" ,@EntityID ");
                    strSQL.AppendLine(" ,@ListType) ");
                    parms.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                }

                // These shared parameters are added after the loop because the batch text refers
                // to them once per inserted row. They must be present whichever branch built the
                // SQL.
                parms.Add(I_dbConn.GetINParameter("@FolderName", I_strFolderName.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CustomerID", I_strCustomerID.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@User", I_strUser.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ListType", I_strListType.Trim(), DbType.String));


                if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Get the Document Generation for the Product Fact Sheet and Product Term sheet
        /// </summary>
        /// <param name="I_strNoteMasterID"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_DocGen_PDFFiles(string I_strNoteMasterID)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select DGI_Image,DOC_TYPE,DI.DGT_ID, Document_Output_Path ");
                strSQL.AppendLine(" FROM ( ");
                strSQL.AppendLine(" Select Nm.Note_Master_Id ");
                strSQL.AppendLine(" ,DT.DGT_ID AS LatestDocId,Document_Output_Path,DT.Misc5 ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DOCGENDBName + ".." + "DocGen_Tracking DT with(nolock) ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".." + "note_master NM with(nolock) ON DT.Note_Ref_ID = CONVERT(NVARCHAR, NM.Note_Master_Id) ");
                strSQL.AppendLine(" AND UPPER(DT.Event_Code) IN ('FACT_SHEET','FACTSHEET') ");
                strSQL.AppendLine(" ) AS T ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().DOCGENDBName + ".." + "DocGen_Tracking_Image DI with(nolock) ON T.LatestDocId = DI.DGT_ID ");
                strSQL.AppendLine(" AND DI.DOC_TYPE IN ('DOCX','PDF','XLS') ");
                // The note filter is appended to both halves of the UNION so fact sheets and term
                // sheets are filtered alike. An empty id returns documents for every note.
                if (I_strNoteMasterID.Trim() != "")
                {
                    strSQL.AppendLine(" AND Note_Master_ID=@NoteMasterID ");

                }
                // UNION drops duplicate rows across the fact-sheet and term-sheet halves. ORDER BY
                // 1 sorts the combined result by DGI_Image.
                strSQL.AppendLine(" UNION ");
                // For term sheets, the output path is derived from Misc5 through fnGetFileName
                // instead of Document_Output_Path.
                strSQL.AppendLine(" Select DGI_Image,DOC_TYPE,DI.DGT_ID,[dbo].[fnGetFileName](Misc5) As Document_Output_Path ");
                strSQL.AppendLine(" FROM ( ");
                strSQL.AppendLine(" Select Nm.Note_Master_Id ");
                strSQL.AppendLine(" ,DT.DGT_ID AS LatestDocId,Document_Output_Path,DT.Misc5 ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DOCGENDBName + ".." + "DocGen_Tracking DT with(nolock) ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + ".." + "note_master NM with(nolock) ON DT.Note_Ref_ID = CONVERT(NVARCHAR, NM.Note_Master_Id) ");
                strSQL.AppendLine(" AND UPPER(DT.Event_Code) = 'PRODUCT_TERMSHEET' ");
                strSQL.AppendLine(" ) AS T ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().DOCGENDBName + ".." + "DocGen_Tracking_Image DI with(nolock) ON T.LatestDocId = DI.DGT_ID ");
                strSQL.AppendLine(" AND DI.DOC_TYPE IN ('DOCX','PDF','XLS') ");
                if (I_strNoteMasterID.Trim() != "")
                {
                    strSQL.AppendLine(" AND Note_Master_ID=@NoteMasterID ");
                }
                strSQL.AppendLine(" ORDER BY 1 ASC ");
                // @NoteMasterID is always supplied, even when the SQL does not reference it
                // because the id was empty.
                parms.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the List of Bonds in a Particular folder to show at the WatchList Screen
        /// </summary>
        /// <param name="I_strListName"></param>
        /// <param name="I_strLoginId"></param>
        /// <returns></returns>
        internal DataTable DB_GetBondList(string I_strListName, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select NM.Product_Name,NM.Note_Master_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Note_Master NM " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders PF " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where NM.Note_Master_Id=PF.PFD_Note_Master_ID ");
                strSQL.AppendLine(" And PF.PF_Folder_Name=@ListName ");
                // With a login, only that user's private list is read. Without one, only the
                // public list with that name is read.
                if (I_strLoginId.Trim() != "")
                {
                    strSQL.AppendLine(" And PFD_Created_By=@LoginId And UPPER(PFD_List_Type)='PRIVATE' ");
                    parms.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginId.Trim(), DbType.String));
                }
                else
                {
                    strSQL.AppendLine(" And UPPER(PFD_List_Type)='PUBLIC' ");
                }

                parms.Add(I_dbConn.GetINParameter("@ListName", I_strListName.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Remove a particular Note From the Folder At the WatchList Screen
        /// </summary>
        /// <param name="I_strListName"></param>
        /// <param name="I_strNoteMasterId"></param>
        /// <param name="I_strListType"></param>
        /// <returns></returns>
        internal bool DB_RemoveBondFromList(string I_strListName, string I_strNoteMasterId, string I_strListType)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                strSQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders " + DB_Com_Methods.WRLC() + " ");
                strSQL.AppendLine(" Where PF_Folder_Name=@ListName And PFD_List_Type=@ListType ");

                // An empty note id removes every row of the named list of that type, which deletes
                // the whole list.
                if (I_strNoteMasterId.Trim() != "")
                {
                    strSQL.AppendLine(" And PFD_Note_Master_ID=@NoteMasterId ");
                    parms.Add(I_dbConn.GetINParameter("@NoteMasterId ", I_strNoteMasterId.Trim(), DbType.String));
                }

                parms.Add(I_dbConn.GetINParameter("@ListName", I_strListName.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ListType", I_strListType.Trim(), DbType.String));

                if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Get the Rating codes to be filled in the Ratings dropdown box
        /// </summary>
        /// <param name="I_strRatingCombination"></param>
        /// <param name="I_strAgencyCode"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_GetRatingCodes(string I_strRatingCombination, string I_strAgencyCode)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);
                DataTable dt = new DataTable();

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                strSQL.AppendLine(" Select Rating_Code, Rating_Rank from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Bond_Rating_Master " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" WHERE Agency_Code=@AgencyCode ");
                parms.Add(I_dbConn.GetINParameter("@AgencyCode", I_strAgencyCode.Trim(), DbType.String));

                // "ALL", in any case, skips the rank filter and returns every rating for the
                // agency.
                if (I_strRatingCombination.Trim().ToUpper() != "ALL")
                {
                    // The combination is a comma list of ranks, optionally quoted. For example,
                    // "'1','2'" becomes @Rank0='1' and @Rank1='2' in an IN list, so each value is
                    // sent as a parameter.
                    string[] strRanks = I_strRatingCombination.Trim().Split(',');
                    List<string> rankParams = new List<string>();
                    for (int i = 0; i < strRanks.Length; i++)
                    {
                        rankParams.Add("@Rank" + i);
                        parms.Add(I_dbConn.GetINParameter("@Rank" + i, strRanks[i].Trim().Trim('\''), DbType.String));
                    }
                    strSQL.AppendLine(" AND Rating_Rank IN (" + string.Join(",", rankParams) + ") ");
                }
                
                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the News to show in the News ticker
        /// </summary>
        /// <param name="I_strNoteMasterId"></param>
        /// <returns></returns>
        internal DataTable DB_GetNews(string I_strNoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select News_Description,News_Code,News_ID,News_ActiveYN,News_Category,News_Publish_To,News_Publish_At,News_Publish_By,News_Note_Master_id ");
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "News_Ticker_Bonds " + DB_Com_Methods.WNLC() + " ");
                // Only active news rows for the given note are returned.
                strSQL.AppendLine(" WHERE News_ActiveYN=1 ");
                strSQL.AppendLine(" AND News_Note_Master_Id=@NoteMasterId ");
                parms.Add(I_dbConn.GetINParameter("@NoteMasterId", I_strNoteMasterId.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(),parms.ToArray());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to Get the Max ranges of Each parameter to show at the Portfolio Analaysis
        /// </summary>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal DataTable DB_Get_Max_Values()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select Min(NM.Customer_Yield) as Min_Customer_Yield, Max(NM.Customer_Yield) as Max_Customer_Yield, Min(NMP.NMP_Ask_Yield) as Min_Ask_Yield, Max(NMP.NMP_Ask_Yield) as Max_Ask_Yield, ");
                strSQL.AppendLine(" Min(NMP.NMP_Bid_Yield) as Min_bid_Yield, Max(NMP.NMP_Bid_Yield) as Max_Bid_Yield,Min(NMP.NMP_Ask_Price) as Min_Ask_Price, Max(NMP.NMP_Ask_Price) as Max_Ask_Price, ");
                strSQL.AppendLine(" Min(NMP.NMP_Bid_Price) as Min_bid_Price, Max(NMP.NMP_Bid_Price) as Max_Bid_Price, Min(NM.Strike_Price_Percentage) as Min_Strike_Percentage , ");
                strSQL.AppendLine(" Max(NM.Strike_Price_Percentage) as Max_Strike_Percentage, Min(NM.Customer_Price) as Min_Customer_Price, Max(NM.Customer_Price) as Max_Customer_Price,  ");
                strSQL.AppendLine(" Min(NM.Target_Coupon) as Min_Target_Coupon, Max(NM.Target_Coupon) as Max_Target_Coupon, Min(NM.Note_Product_Rating) as Min_Risk_Score,  ");
                strSQL.AppendLine(" Max(NM.Note_Product_Rating) as Max_Risk_Score, MAX(NM.NM_Bonds_LTV) as Max_LTV , MIN(NM.NM_Bonds_LTV) Min_LTV ");
                strSQL.AppendLine(" , MAX(NM.NM_Bonds_LTV2) as Max_LTV2 , MIN(NM.NM_Bonds_LTV2) Min_LTV2 ");
                strSQL.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Note_Master NM " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Note_MTM_Price NMP " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Catalogue_Master PCM " + DB_Com_Methods.WNLC() + " ");
                // Only notes with an MTM price row, active flag 'Y' and maturity today or later
                // are included. Product_Catalogue_Master is filtered only on its active flag, not
                // joined to the notes.
                strSQL.AppendLine(" Where NM.Note_Master_ID = NMP.NMP_Note_Master_Id and PCM.PCM_Active_YN ='Y' ");
                // Both sides are converted to DATE, so a note maturing today is still counted.
                strSQL.AppendLine(" and  CONVERT(DATE,nm.Maturity_Date) >= CONVERT(DATE, GETDATE()) and nm.Active_YN_Flag = 'Y' ");

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Delete the Saved Filters from the Database
        /// </summary>
        /// <param name="I_strFilterName"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal bool DB_Delete_Saved_Filters(string I_strFilterName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                strSQL.AppendLine(" delete from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Get_Filters ");
                // Filters are matched by name only, so every login's filter with this name is
                // deleted.
                strSQL.AppendLine(" where GF_Filter_Name = @FileName ");
                parms.Add(I_dbConn.GetINParameter("@FileName", I_strFilterName, DbType.String));

                if (I_dbConn.ExecuteSQL(strSQL.ToString(), parms.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif

        /// <summary>
        /// Used to Get the User Id for a particular login id 
        /// </summary>
        /// <param name="Login_ID"></param>
        /// <returns></returns>
        internal string DB_GetUID(string Login_ID)
        {
            try
            {
                DataTable dt = new DataTable();
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                strSQL.AppendLine(" select U_Id from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Login ");
                strSQL.AppendLine(" where L_id = @LoginID ");

                parms.Add(I_dbConn.GetINParameter("@LoginID", Login_ID, DbType.String));

                // Rows[0] throws when the login id has no row. When several rows match, the first
                // returned U_Id is used.
                return I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray()).Rows[0][0].ToString();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Used to check whether a saved filter with the same name already exists
        /// </summary>
        /// <param name="I_strFileName"></param>
        /// <returns></returns>
#if REPEAT_OF_214_DB_RMW
        internal bool DB_Check_Duplicate_Filters(string I_strFileName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.NDDB);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                // The duplicate check is by filter name across all logins, not per login.
                strSQL.AppendLine(" Select GF_ID from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Get_Filters " + DB_Com_Methods.WNLC() + " where GF_Filter_Name=@FileName ");
                parms.Add(I_dbConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));

                if (I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
#endif
        
        #endregion

        #region PUBLIC FUNCTIONS
        /// <summary>
        /// This method is used to get the product details based on input.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strLogin"></param>
        /// <param name="strShowMyLikes"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strProductFolder"></param>
        /// <param name="strFilterCriteria"></param>
        /// <param name="strPagingValue"></param>
        /// <param name="strCurrentPage"></param>
        /// <param name="WhereClause"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Product_Details_ForExcel(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string WhereClause)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                // The same "Y"/"N" rule for likes is used in the list and count calls. The export
                // stays consistent with the screen only when the same inputs are passed to all
                // three.
                if (strShowMyLikes == "Y")
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                parms.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                parms.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Excel_Bonds", parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        
        /// <summary>
        /// This method is used To get the Count of the Product Details based on input Selection.
        /// This count is used to show the paging bar.
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strLogin"></param>
        /// <param name="strShowMyLikes"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strProductFolder"></param>
        /// <param name="strFilterCriteria"></param>
        /// <param name="strPagingValue"></param>
        /// <param name="strCurrentPage"></param>
        /// <param name="WhereClause"></param>
        /// <returns>Returns the Count</returns>
        internal DataTable DB_Get_Product_Details_Count(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string WhereClause)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();

                parms.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc1", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                // These parameters must match DB_Get_Product_Details so the count agrees with the
                // paged list.
                if (strShowMyLikes == "Y")
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                }
                else
                {
                    parms.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                }
                parms.Add(I_dbConn.GetINParameter("@Misc6", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc7", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                parms.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                parms.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                parms.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                parms.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                return I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Count_Bonds", parms.ToArray());

            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// This method is used to check whether list with same name already exist in product catealogue.
        /// [list type public verification done in this method, so for Public list no need to send entityID, login,
        /// but if you select list type 'private' send entityID, login
        /// ]
        /// </summary>
        /// <param name="I_strNoteMasterID"></param>
        /// <param name="I_strFolderName"></param>
        /// <param name="I_strListType"></param>
        /// <param name="I_strEntityID"></param>
        /// <param name="I_strUser"></param>
        /// <returns></returns>
        internal bool Check_Duplicate_List_Folder(string I_strNoteMasterID, string I_strFolderName,
             string I_strListType, string I_strEntityID, string I_strUser)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>();
                DataTable dt = new DataTable();

                strSQL.AppendLine(" Select PF_Folder_Name from " + PELRORIO_DBN.Instance().CommonDBName + ".." + "Product_Folders " + DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where PF_Folder_Name=@I_strFolderName and PFD_List_Type=@ListType ");

                //logic to fetch data based on list_Type.
                if (I_strListType.ToUpper() == "PRIVATE")
                {
                    strSQL.AppendLine(" And PFD_Created_By=@LoginId and PF_Entity_ID=@EntityID ");
                    parms.Add(I_dbConn.GetINParameter("@LoginId", I_strUser.Trim(), DbType.String));
                    parms.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));
                }

                parms.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@I_strFolderName", I_strFolderName.Trim(), DbType.String));
                parms.Add(I_dbConn.GetINParameter("@ListType", I_strListType.Trim(), DbType.String));

                //If we get the data then return true else return false
                if (I_dbConn.GetDataTable(strSQL.ToString(), parms.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
         #endregion
    }
}
