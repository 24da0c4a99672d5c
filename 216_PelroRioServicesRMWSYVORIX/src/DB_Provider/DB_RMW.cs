/*
 * Builds SQL text or stored-procedure parameter lists for a pricer screen and runs them through an
 * IFINIQDBAccess accessor from PELRORIO_DB_FACTORY. The screen's data covers filter lists, the
 * product grid, likes and dislikes, saved filters, product folders, document lookups and product
 * app tables. Each method gets its own accessor, writes its query into a StringBuilder, and
 * qualifies table names with a database name from PELRORIO_DBN.Instance(). It binds caller values
 * as parameters, executes the query, and returns a DataTable, DataSet, string or bool. The methods
 * share no state beyond the logger given to the constructor, so they can be called in any order.
 * The like and dislike methods are the exception to single-statement work: they read first, then
 * run several writes, each in its own transaction.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;


namespace PelroRio.Services.RMW_SYVORIX.DB_Provider
{
  /// <summary>
  /// Data-access helper whose methods each open a fresh accessor per call, so an instance needs
  /// only to be constructed with a logger before any method is used, and no method depends on
  /// another having run first.
  /// </summary>
  internal class DB_RMW
  {
    /// <summary>
    /// Logger reference supplied at construction; it holds null until the constructor assigns it.
    /// </summary>
    private Logger oLogger =null;

    /// <summary>
    /// Only stores the caller's logger; no connection is opened and no query is sent here.
    /// </summary>
    public DB_RMW(Logger oLogger)
    {
      this.oLogger = oLogger;
    }


    #region RMW Pricer - Filters

    /// <summary>
    /// DB_FillBranchEntity
    /// </summary>
    /// <param name="branchId"></param>
    /// <returns></returns>
    public string DB_FillBranchEntity(string branchId)
    {
      // Locals are declared before the try so the finally block can clear them whether the query
      // returns or throws; the same layout repeats through the methods below.
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        // The accessor is requested for DBN.CommonDBName, and the table name is qualified
        // separately with PELRORIO_DBN.Instance().CommonDBName in the form database..table, which
        // uses that database's default schema.
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        oStrBld.AppendLine(" select distinct Entity_ID from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName);
        oStrBld.AppendLine("..User_Group_Booking_Center_Mapping with (nolock) where Booking_center=@branchId");
        // The branch id is trimmed before binding, so " HK01 " matches a Booking_center stored as
        // "HK01"; a null branchId throws NullReferenceException at Trim before any query is sent.
        oDbPara.Add(IDBAccess.GetINParameter("@branchId", branchId.Trim(), DbType.String));

        // The DISTINCT query can return several Entity_ID rows when one booking center is mapped
        // to more than one entity, and it has no ORDER BY, so which of them a scalar read yields
        // is not fixed by this SQL.
        return (IDBAccess.ExecuteStringScalar(oStrBld.ToString(), oDbPara.ToArray(), ""));
      }
      catch (Exception ex)
      {
        // Catch blocks throughout this class rethrow the same exception object, so callers see the
        // original exception type; the finally block still runs first.
        throw ex;
      }
      finally
      {
        // Clearing locals here happens after the return value is computed, so it does not change
        // what the caller receives.
        IDBAccess = null;
        oStrBld = null;
        oDbPara = null;
      }
    }

    /// <summary>
    /// DB_FillBranch
    /// </summary>
    /// <param name="strLoginID"></param>
    /// <param name="check"></param>
    /// <returns></returns>
    internal DataTable DB_FillBranch(string strLoginID, string check)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Only the exact strings "NO" and "N" take the user-group path; the comparison is
        // case-sensitive, so "no", null or any other value builds the customer-region query in the
        // else branch.
        if (check == "NO" || check == "N")
        {
         
          // User-group path: booking centers mapped to the group named by the login, joined to
          // Common_Data on center code and entity, kept only when that entity equals the login's
          // own Users_Entity_Id from the users table.
          oStrBld.Append(" SELECT DISTINCT CD.Data_Value AS BookingBranch, BCM.Booking_Center AS CentreCode,BCM.Entity_id ");
          oStrBld.Append(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..User_Group_Booking_Center_Mapping BCM WITH(NOLOCK)");
          oStrBld.Append(" JOIN ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data CD WITH(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
          oStrBld.Append(" and BCM.Entity_ID = CD.entity_id");
          // @strLoginID appears twice in this text, once as User_group and once as u_id; one bound
          // parameter fills both places.
          oStrBld.Append(" WHERE User_group=@strLoginID and CD.entity_id = (select Users_Entity_Id  from ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..users with(nolock) where u_id=@strLoginID) ORDER BY 1 ");

        }
        else
        {
          // Customer path: goes from the login's customers to each customer's region, then from
          // the region to booking-center rows in Common_Data, spanning the definition, customer
          // and common databases in one statement.
          oStrBld.AppendLine(" SELECT distinct CD.Data_Value as BookingBranch , Misc1 CentreCode,Entity_id");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_Customer_From_Login L WITH(NOLOCK) join ");
          oStrBld.Append(PELRORIO_DBN.Instance().CustomerDbName).AppendLine("..Customerdetails_misc CDM WITH(NOLOCK) ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
          oStrBld.AppendLine(" INNER JOIN ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data CD WITH(NOLOCK) on cdm.cdm_region =  CD.MISC1  AND CD.Data_Type = 'EQC_SCB_BookingCenters'");
          // This text starts without a leading space and relies on the previous AppendLine having
          // ended in a newline; the 'Hong Kong Retail' center is left out on this path only.
          oStrBld.AppendLine("WHERE LOGINID=@strLoginID AND CD.DATA_VALUE <> 'Hong Kong Retail'");
        }

        // Bound once after either branch, so both query texts must use the placeholder name
        // @strLoginID; the login is trimmed first, and a null login throws at Trim.
        oDbPara.Add(IDBAccess.GetINParameter("@strLoginID", strLoginID.Trim(), DbType.String));

        // Both branches select columns named BookingBranch, CentreCode and Entity_id, so the
        // caller receives one table shape whichever path was taken.
        return (IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
      }
    }

    /// <summary>
    /// DB_FillCcy
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_FillCcy()
    {
      StringBuilder oStrBld = null;
      DataTable oDataTable = null;
      try
      {
        oStrBld = new StringBuilder();
        // Currency rows live in the definition database, so both the accessor and the table prefix
        // use the definition name rather than the common one.
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
        oStrBld.AppendLine(" Select ID,Code,YearBasisShortTerm FROM ");
        // The clause from DB_Com_Methods.WNLC() sits right after the table name, in the slot that
        // other queries in this class fill with WITH (NOLOCK) written inline.
        oStrBld.Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef").AppendLine(DB_Com_Methods.WNLC());
        // A row is kept only when both TypeMarket and TypeAsset are 'FX'; the result is sorted by
        // Code ascending.
        oStrBld.AppendLine(" WHERE TypeMarket = 'FX' ");
        oStrBld.AppendLine(" AND TypeAsset = 'FX' ");
        oStrBld.AppendLine(" Order by code asc ");

        oDataTable = IDBAccess.GetDataTable(oStrBld.ToString());

        // An empty result becomes null rather than an empty table, so callers of this method must
        // test for null, not for a zero row count.
        if (oDataTable.Rows.Count > 0)
        {
          return (oDataTable);
        }

        return null;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        if (oDataTable != null)
        {
          oDataTable.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_FillIssuers
    /// </summary>
    /// <param name="strLoginID"></param>
    /// <param name="strLoginFavourite"></param>
    /// <returns></returns>
    internal DataTable DB_FillIssuers(string strLoginID, string strLoginFavourite)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Only the exact value "N" lists every active issuer; any other value, including "" or
        // null, lists only the issuers the login saved as favourites.
        if (strLoginFavourite == "N")
        {
          oStrBld.AppendLine(" Select Issuer_ID, Issuer_Name, Issuer_Code ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master ").Append(DB_Com_Methods.WNLC()).AppendLine(" Where Active_YN = 'Y' ");
        }
        else
        {
          oStrBld.AppendLine(" select Issuer_ID, Issuer_Name, Issuer_Code ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Issuer_Master ").Append(DB_Com_Methods.WNLC()).AppendLine(" Where Active_YN = 'Y' ");
          // Favourites are matched by Issuer_Name against LF_Filter_Value, not by Issuer_ID, so
          // the favourite text must equal the issuer's current name for the issuer to appear.
          oStrBld.AppendLine(" AND  Issuer_Name in  ( ");
          oStrBld.AppendLine(" SELECT LF_Filter_Value  FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Issuer') ");
          // The login parameter is added only in this branch and is not trimmed here; the "N"
          // query has no placeholder and is sent with an empty parameter array.
          oDbPara.Add(IDBAccess.GetINParameter("@strLoginID", strLoginID, System.Data.DbType.String));

        }
        // One ORDER BY is appended after either branch, so both lists come back sorted by
        // Issuer_Code ascending.
        oStrBld.AppendLine(" Order by Issuer_Code ASC ");

        return (IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
      }
    }

    /// <summary>
    /// DB_FillCustomerTiers
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_FillCustomerTiers()
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oStrBld.AppendLine(" Select Data_Value from ");
        // Reads every Common_Data value of type 'Customer_Tier' with no ORDER BY;
        // DB_Get_CustomerTierDetails further down runs the same SQL.
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Data_Type='Customer_Tier'");

        return (IDBAccess.GetDataTable(oStrBld.ToString()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }

    /// <summary>
    /// DB_GetNotionalBands
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_GetNotionalBands()
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        // Notional bands come from the DCD database through its own accessor; DISTINCT collapses
        // repeated BandCode values so each band is listed once.
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
        oStrBld.AppendLine(" Select Distinct(BandCode) from ");
        oStrBld.Append(PELRORIO_DBN.Instance().DCDDBName).Append("..BandNotional ").AppendLine(DB_Com_Methods.WNLC());

        return (IDBAccess.GetDataTable(oStrBld.ToString()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }

    /// <summary>
    /// DB_FillExchange
    /// </summary>
    /// <param name="strLoginID"></param>
    /// <param name="strLoginFavourite"></param>
    /// <returns></returns>
    internal DataTable DB_FillExchange(string strLoginID, string strLoginFavourite)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        // Only "N" returns every exchange; any other value limits the list to exchanges the login
        // marked as favourites of type 'Exchange'. Neither branch filters Note_Exchange on an
        // active flag.
        if (strLoginFavourite == "N")
        {
          oStrBld.AppendLine(" SELECT distinct Exchange_Name,Long_Name ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" ORDER by Exchange_Name ");
        }
        else
        {
          oStrBld.AppendLine(" SELECT distinct Exchange_Name,Long_Name ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" WHERE  Exchange_Name in  ( ");
          oStrBld.AppendLine(" SELECT LF_Filter_Value  FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" WHERE  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Exchange') ");
          oStrBld.Append(" ORDER by Exchange_Name ");
          // The login is bound only in the favourites branch, matching the only query text that
          // holds the @strLoginID placeholder.
          oCol.Add(IDBAccess.GetINParameter("@strLoginID", strLoginID, System.Data.DbType.String));
        }
        return (IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_FillSchemes
    /// </summary>
    /// <param name="strLoginID"></param>
    /// <param name="strLoginFavourite"></param>
    /// <returns></returns>
    internal DataTable DB_FillSchemes(string strLoginID, string strLoginFavourite)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        // Here both "N" and the empty string take the full-list branch, whereas DB_FillIssuers and
        // DB_FillExchange treat "" as a favourites request; a null value still goes to the
        // favourites branch.
        if (strLoginFavourite == "N" || strLoginFavourite == string.Empty)
        {
          oStrBld.AppendLine(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes ").AppendLine(DB_Com_Methods.WNLC());
          // The full list keeps only schemes whose Strategy_Prefix is 'Tranche'; the favourites
          // branch has no such test, so a favourite scheme with another prefix still appears
          // there.
          oStrBld.AppendLine(" WHERE  Active_YN = 'Y' AND Strategy_Prefix = 'Tranche'");
          // Any alias containing WEB in any position is excluded in both branches; whether the
          // LIKE test ignores letter case depends on the column's collation.
          oStrBld.AppendLine("And Scheme_Alias Not Like ('%WEB%')");
        }
        else
        {
          oStrBld.AppendLine(" SELECT Scheme_Code,Scheme_Name,Scheme_Alias ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" WHERE  Active_YN = 'Y' ");
          oStrBld.AppendLine(" And Scheme_Alias Not Like ('%WEB%') ");
          oStrBld.AppendLine(" And  Scheme_Name in  ( ");
          oStrBld.AppendLine(" SELECT LF_Filter_Value  FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Scheme') ");
          oCol.Add(IDBAccess.GetINParameter("@strLoginID", strLoginID, System.Data.DbType.String));
        }

        return (IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_FillTemplates
    /// </summary>
    /// <param name="strLoginID"></param>
    /// <param name="strLoginFavourite"></param>
    /// <param name="strSchemeID"></param>
    /// <param name="strRMWMode"></param>
    /// <returns></returns>
    internal DataTable DB_FillTemplates(string strLoginID, string strLoginFavourite, string strSchemeID, string strRMWMode)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        // The favourites flag decides the table set: the full branch joins Template_Master,
        // Scheme_Template and Scheme_Codes, while the favourites branch joins only the first two.
        if (strLoginFavourite == "N" || strLoginFavourite == string.Empty)
        {
          oStrBld.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Template_Asset_Class ");
          oStrBld.AppendLine(" FROM  ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ").Append(DB_Com_Methods.WNLC()).AppendLine(",");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ").Append(DB_Com_Methods.WNLC()).AppendLine(",");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC()).AppendLine("");

          // Trim and ToUpper make "all", " All " and "ALL" equivalent; a null strSchemeID throws
          // NullReferenceException here before any query is sent.
          if (strSchemeID.Trim().ToUpper() == "ALL")
          {
            oStrBld.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST.ActiveYN_Flag = 'Y' AND ST_Scheme_Code = SC.Scheme_Code ");

          }
          else
          {
            oStrBld.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST.ActiveYN_Flag = 'Y' ");
            // In this branch the scheme value is compared with Scheme_Codes.Scheme_Alias, whereas
            // the favourites branch compares it with ST_Scheme_Code, so the same input filters on
            // different columns depending on strLoginFavourite.
            oStrBld.AppendLine(" AND SC.Scheme_Alias = @I_lngScheme_ID  AND ST_Scheme_Code = SC.Scheme_Code  ");

          }
          // ISNULL turns a missing Misc5 into 'N', which the NOT IN then rejects, so only
          // templates with a Misc5 other than 'N' or 'Y' remain. Example: NULL becomes 'N' and is
          // dropped; 'Y' is dropped; 'X' is kept.
          oStrBld.AppendLine(" AND ISNULL(TM.Misc5,'N') not in ('N','Y') ");
          // Mode "TRANCHE" (trimmed, any case) keeps templates whose code starts with ELI, and
          // every other mode keeps only the others, so in this branch the two modes split the
          // templates without overlap. A null mode throws at Trim.
          if (strRMWMode.Trim().ToUpper() == "TRANCHE")
          {
            oStrBld.AppendLine(" AND Template_Code like 'ELI%' ");
          }
          else
          {
            oStrBld.AppendLine(" AND Template_Code not like 'ELI%' ");
          }

          oStrBld.AppendLine(" order by TM.Template_Name asc ");
          // Bound even when the scheme is ALL and the text has no @I_lngScheme_ID placeholder; the
          // value sent is the untrimmed input.
          oCol.Add(IDBAccess.GetINParameter("@I_lngScheme_ID", strSchemeID, System.Data.DbType.String));


        }
        else
        {
          oStrBld.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Template_Asset_Class ");
          oStrBld.AppendLine(" FROM  ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ").Append(DB_Com_Methods.WNLC()).AppendLine(",");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ").Append(DB_Com_Methods.WNLC()).AppendLine("");

          if (strSchemeID.Trim().ToUpper() == "ALL")
          {
            // With ALL, the favourites query links templates to any active scheme entry and skips
            // the scheme test altogether.
            oStrBld.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST.ActiveYN_Flag = 'Y' ");

          }
          else
          {
            oStrBld.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = @I_lngScheme_ID  And ST.ActiveYN_Flag = 'Y' ");
          }

          // Favourite templates are matched by Template_Name against the login's rows of filter
          // type 'Template'.
          oStrBld.AppendLine(" And  Template_Name in  ( ");
          oStrBld.AppendLine(" SELECT LF_Filter_Value  FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites ").AppendLine(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" Where  LF_LoginID in (@strLoginID) and  LF_Active_YN = 'Y' and LF_Filter_Type = 'Template') ");
          oStrBld.AppendLine(" AND ISNULL(TM.Misc5,'N') not in ('N','Y') ");
          // Only TRANCHE adds a code test in this branch; other modes keep ELI and non-ELI
          // favourites alike, unlike the full branch, which excludes ELI codes outside TRANCHE.
          if (strRMWMode.Trim().ToUpper() == "TRANCHE")
          {
            oStrBld.AppendLine(" AND Template_Code like 'ELI%' ");
          }
          oStrBld.AppendLine(" order by TM.Template_Name asc ");
          // The scheme parameter is bound only when its placeholder is in the text, i.e. when the
          // trimmed, upper-cased scheme is not ALL.
          if (strSchemeID.Trim().ToUpper() != "ALL")
          {
            oCol.Add(IDBAccess.GetINParameter("@I_lngScheme_ID", strSchemeID, System.Data.DbType.String));
          }
          oCol.Add(IDBAccess.GetINParameter("@strLoginID", strLoginID, System.Data.DbType.String));
        }
        return (IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }
    
    /// <summary>
    /// DB_Get_CustomerTierDetails
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_Get_CustomerTierDetails()
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oStrBld.AppendLine(" Select Data_Value from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Data_Type='Customer_Tier'");

        return (IDBAccess.GetDataTable(oStrBld.ToString()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }

    /// <summary>
    /// DB_Get_IssuerDetails
    /// </summary>
    /// <param name="strProd"></param>
    /// <returns></returns>
    internal DataTable DB_Get_IssuerDetails(string strProd)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // A blank or whitespace-only product list returns every provider willing on both sides; a
        // non-empty list adds a Product IN filter. A null strProd throws at Trim.
        if (strProd.Trim() == "")
        {
          oStrBld.AppendLine(" SELECT DISTINCT (TWM.Price_Provider) Issuer_Name ");
          oStrBld.AppendLine(" FROM ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Two_Way_Map TWM ").Append(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" INNER JOIN ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON TWM.Product = TM.Template_Code ");
          oStrBld.AppendLine(" INNER JOIN ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider PP ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON PP.PP_CODE = TWM.Price_Provider ");
          // Both willingness flags must equal 'YES', and the ISNULL test drops providers whose
          // PP_Customer_Id is NULL or 0.
          oStrBld.AppendLine(" WHERE TWM.Issuer_Willing_YN = 'YES' AND TWM.Buyer_Willing_YN = 'YES' ");
          oStrBld.AppendLine(" AND ISNULL(PP.PP_Customer_Id,0) <> 0 ");

          return IDBAccess.GetDataTable(oStrBld.ToString());
        }
        else
        {
          List<IDbDataParameter> oDbPara = new List<IDbDataParameter>();
          // Split keeps empty entries, so "ELN,," gives three items, two of which bind as empty
          // strings and match only products stored as ''.
          string[] arrProd = strProd.Split(',');
          oStrBld.AppendLine(" SELECT DISTINCT (TWM.Price_Provider) Issuer_Name FROM");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Two_Way_Map TWM ").Append(DB_Com_Methods.WNLC());
          oStrBld.AppendLine(" INNER JOIN ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON TWM.Product = TM.Template_Code ");
          oStrBld.AppendLine(" INNER JOIN ");
          oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_Provider PP ").Append(DB_Com_Methods.WNLC()).AppendLine(" ON PP.PP_CODE = TWM.Price_Provider ");
          oStrBld.AppendLine(" WHERE TWM.Issuer_Willing_YN = 'YES' AND TWM.Buyer_Willing_YN = 'YES' ");
          oStrBld.AppendLine(" AND ISNULL(PP.PP_Customer_Id,0) <> 0 AND TWM.Product IN (");
          // One numbered placeholder is built per item, so no product text is written into the
          // SQL. Example: "'ELN', FCN" splits into "'ELN'" and " FCN"; trimming spaces then quotes
          // gives @Prod0 = ELN and @Prod1 = FCN, and the clause reads IN (@Prod0,@Prod1).
          for (int i = 0; i < arrProd.Length; i++)
          {
            // A comma goes before every placeholder except the first, so the IN list is well
            // formed for any count from one item upward.
            if (i > 0)
            {
              oStrBld.Append(",");
            }
            oStrBld.Append("@Prod").Append(i);
            oDbPara.Add(IDBAccess.GetINParameter("@Prod" + i, arrProd[i].Trim().Trim('\''), DbType.String));
          }
          // Closes the IN list opened on the WHERE line; the statement ends here with no ORDER BY,
          // so provider order is left to the server.
          oStrBld.Append(") ");

          return IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
      }
    }

    /// <summary>
    /// DB_Get_AssetClasses
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_Get_AssetClasses()
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oStrBld.AppendLine("Select Data_Value From ");
        oStrBld.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data").Append(DB_Com_Methods.WNLC());
        // Lists the Common_Data values of the 'Market_Type' data type, sorted by the first
        // selected column.
        oStrBld.AppendLine(" Where Data_Type like 'Market_Type' Order by 1 ");

        return IDBAccess.GetDataTable(oStrBld.ToString());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }
    #endregion

    #region RMW Pricer - Grid

    /// <summary>
    /// DB_Get_Product_Details
    /// </summary>
    /// <param name="strEntityID"></param>
    /// <param name="strLogin"></param>
    /// <param name="strShowMyLikes"></param>
    /// <param name="strCustomerID"></param>
    /// <param name="strProductFolder"></param>
    /// <param name="strFilterCriteria"></param>
    /// <param name="strPagingValue"></param>
    /// <param name="strCurrentPage"></param>
    /// <param name="str_ShowMaturedProducts_YN"></param>
    /// <param name="I_strWorkflowType"></param>
    /// <param name="strView"></param>
    /// <returns></returns>
    internal DataTable DB_Get_Product_Details(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage, string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView)
    {
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        StringBuilder oStrBld = new StringBuilder();
        // The grid procedure is reached through an accessor on the definition database; the
        // definition and common database names are passed as its first two parameters rather than
        // written into SQL text.
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
        oCol = new List<IDbDataParameter>();
        oCol.Add(IDBAccess.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
        // Most grid filters are sent as the fixed value "ALL" and @DateToFilter as "NA", so this
        // call does not narrow by fill status, counterparty, note type, exchange, issuer, category
        // or date range; entity, login, likes, customer, folder, criteria, paging, maturity,
        // workflow and view vary.
        oCol.Add(IDBAccess.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@DateToFilter", "NA", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_ToDate", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Entity_ID", strEntityID, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc1", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc2", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc3", "", DbType.String));
        // The login travels in the generic @Misc4 slot and the show-my-likes flag in @Misc5; the
        // procedure receives them under these names.
        oCol.Add(IDBAccess.GetINParameter("@Misc4", strLogin, DbType.String));
        // Only the exact string "Y" sends Y; null, "y" or any other value sends N. @View below
        // follows the same rule.
        if (strShowMyLikes == "Y")
        {
          oCol.Add(IDBAccess.GetINParameter("@Misc5", "Y", DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@Misc5", "N", DbType.String));
        }
        oCol.Add(IDBAccess.GetINParameter("@Misc6", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc7", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc8", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc9", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc10", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@CustomerID", strCustomerID, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Tenor", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
        // Paging values arrive as strings but are declared Int32, so they must hold plain integers
        // such as "20" and "1" for the provider to convert them.
        oCol.Add(IDBAccess.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
        oCol.Add(IDBAccess.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
        oCol.Add(IDBAccess.GetINParameter("@Show_MaturedProducts_YN", str_ShowMaturedProducts_YN, DbType.String));
        // The workflow type is trimmed; a null value throws NullReferenceException here, before
        // the procedure is called.
        oCol.Add(IDBAccess.GetINParameter("@WorkflowType", I_strWorkflowType.Trim(), DbType.String));
        if (strView == "Y")
        {
          oCol.Add(IDBAccess.GetINParameter("@View", "Y", DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@View", "N", DbType.String));
        }
        // @ErrorNumber is registered as an output parameter starting at 0; this method returns
        // only the result table from the procedure.
        oCol.Add(IDBAccess.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

        return IDBAccess.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_SYVORIX", oCol.ToArray());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_Get_Product_Details_ForAllScheme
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
    internal DataTable DB_Get_Product_Details_ForAllScheme(string strSchemeName, string strEntityId, string I_strLogin, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string str_ShowMaturedProducts_YN, string strPagingValue, string strCurrentPage, string strFilterCriteria, string strFrom, string strTo)
    {
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        StringBuilder oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
        oCol = new List<IDbDataParameter>();
        oCol.Add(IDBAccess.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
        // A scheme of "ALL" in any case sends "ALL"; any other name is passed unchanged as the
        // note-type filter. A null strSchemeName throws at ToUpper.
        if (strSchemeName.ToUpper() == "ALL")
        {
          oCol.Add(IDBAccess.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@Filter_NoteType", strSchemeName, DbType.String));
        }
        oCol.Add(IDBAccess.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@DateToFilter", "NA", DbType.String));
        // The date range is passed as given: ToString on a string returns the same text, and a
        // null strFrom or strTo throws NullReferenceException here.
        oCol.Add(IDBAccess.GetINParameter("@Filter_FromDate", strFrom.ToString(), DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_ToDate", strTo.ToString(), DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Entity_ID", strEntityId, DbType.String));
        // A template id of "0" sends "ALL" for Misc1; any other id is sent as the value, as
        // @TemplateID in DB_Get_New_Product_Details_ELNRELN.
        if (I_strTemplateID == "0")
        {
          oCol.Add(IDBAccess.GetINParameter("@Misc1", "ALL", DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@Misc1", I_strTemplateID, DbType.String));
        }
        oCol.Add(IDBAccess.GetINParameter("@Misc2", "ALL", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc3", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc4", I_strLogin, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc5", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc6", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc7", "", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc8", "", DbType.String));
        // The yield range travels in the generic @Misc9 and @Misc10 slots, while the price range
        // has its own named parameters just below.
        oCol.Add(IDBAccess.GetINParameter("@Misc9", I_strYieldfrom, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Misc10", I_strYieldTo, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@PriceFrom", I_strPriceFrom, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@PriceTo", I_strPriceTo, DbType.String));
        // Tier "all" in any case is normalised to "ALL"; any other tier is sent unchanged.
        // Example: "all" becomes "ALL" and "Gold" stays "Gold". A null tier throws at ToUpper.
        if (I_str_Customer_Tier.ToUpper() != "ALL")
        {
          oCol.Add(IDBAccess.GetINParameter("@Filter_Customer_Tier", I_str_Customer_Tier, DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@Filter_Customer_Tier", "ALL", DbType.String));
        }
        oCol.Add(IDBAccess.GetINParameter("@Tenor", I_strTenorDays, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Show_MaturedProducts_YN", str_ShowMaturedProducts_YN, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
        // Verified products only are always requested from this path, while inclusion of upsized
        // products follows the caller's flag.
        oCol.Add(IDBAccess.GetINParameter("@Show_Verified_Products_YN", "Y", DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Filter_Upsized_Products", strIncludeUpsizedProducts_YN, DbType.String));
        oCol.Add(IDBAccess.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));


        // This procedure takes a different parameter list from the one in DB_Get_Product_Details:
        // it has no customer, folder, paging, workflow or view inputs, and it adds price, tier,
        // verification and upsizing filters.
        return IDBAccess.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_Version", oCol.ToArray());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_Get_New_Product_Details_ELNRELN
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
    internal DataTable DB_Get_New_Product_Details_ELNRELN(string strDate, string strSchemeName, string strEntityId, string I_strYieldfrom, string I_strYieldTo, string I_strPriceFrom, string I_strPriceTo, string I_strTenorDays, string strIncludeUpsizedProducts_YN, string I_strTemplateID, string I_str_Customer_Tier, string strPagingValue, string strCurrentPage, string strFilterCriteria)
    {
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        StringBuilder oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
        oCol = new List<IDbDataParameter>();
        oCol.Add(IDBAccess.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
        // This procedure also receives the rates database name, and today's date comes from the
        // caller as a string rather than from the server clock.
        oCol.Add(IDBAccess.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@TodaysDate", strDate, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@SchemeCode", strSchemeName, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Entity_ID", strEntityId, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Yieldfrom", I_strYieldfrom, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Yieldto", I_strYieldTo, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Pricefrom", I_strPriceFrom, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@Priceto", I_strPriceTo, DbType.String));
        // ToUpper does not change "0", so this is a plain comparison: "0" sends "ALL", and any
        // other id, including "00", is sent as given.
        if (I_strTemplateID.ToUpper() != "0")
        {
          oCol.Add(IDBAccess.GetINParameter("@TemplateID", I_strTemplateID, DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@TemplateID", "ALL", DbType.String));
        }
        oCol.Add(IDBAccess.GetINParameter("@Tenor", I_strTenorDays, DbType.String));
        // Unlike DB_Get_Product_Details, the paging values are declared as strings here and are
        // passed without conversion.
        oCol.Add(IDBAccess.GetINParameter("@PagingValue", strPagingValue, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@CurrentPage", strCurrentPage, DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
        // Same tier rule as in DB_Get_Product_Details_ForAllScheme: "all" in any case becomes
        // "ALL", other tiers go through unchanged.
        if (I_str_Customer_Tier.ToUpper() != "ALL")
        {
          oCol.Add(IDBAccess.GetINParameter("@CustomerTier", I_str_Customer_Tier, DbType.String));
        }
        else
        {
          oCol.Add(IDBAccess.GetINParameter("@CustomerTier", "ALL", DbType.String));
        }
        oCol.Add(IDBAccess.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

        return IDBAccess.GetDataTableFromStProc("usp_Get_ELN_RELN_Best_Prices_For_RM_Version", oCol.ToArray());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_Get_SelfLikes
    /// </summary>
    /// <param name="strnotemasterid"></param>
    /// <param name="strLoginId"></param>
    /// <returns></returns>
    internal DataTable DB_Get_SelfLikes(string strnotemasterid, string strLoginId)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        oStrBld.AppendLine("select PL.Number_Of_Likes,PLD.Login_ID from ");
        // Returns one row per like-detail of this login on this note, together with the parent
        // row's Number_Of_Likes; an empty table means the login has no detail row for the note.
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL").Append(DB_Com_Methods.WNLC()).Append(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").Append(DB_Com_Methods.WNLC()).AppendLine("  where PL.PL_ID = PLD.PL_ID AND PL.Note_Master_ID=@Note_Master_ID AND PLD.Login_ID =@LoginID");
        oDbPara.Add(IDBAccess.GetINParameter("@Note_Master_ID", strnotemasterid, DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@LoginID", strLoginId, DbType.String));

        return (IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
      }
    }

    /// <summary>
    /// DB_Like_Product
    /// </summary>
    /// <param name="I_strNoteMasterId"></param>
    /// <param name="I_strLoginId"></param>
    /// <returns></returns>
    internal bool DB_Like_Product(string I_strNoteMasterId, string I_strLoginId)
    {
      DataTable oToChkProduct = null;
      DataTable oChkLoginForProduct = null;
      DataTable odtMaxPlId = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        oStrBld.AppendLine(" Select PL.PL_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL ").Append(DB_Com_Methods.WNLC());
        oStrBld.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").Append(DB_Com_Methods.WNLC()).AppendLine(" ");
        oStrBld.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@I_strNoteMasterId AND Login_Id=@I_strLoginId ");
        oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));

        // First lookup: a Product_Likes row of the note that already has a detail row for this
        // login. Its outcome chooses between updating that login's rows and creating a new
        // Product_Likes row for the login.
        oToChkProduct = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        // Existing pair: the parent row's count is set to '1' by assignment, not incremented, and
        // then the login's detail type is set to 'L'.
        if (oToChkProduct.Rows.Count > 0)
        {
          oStrBld.Remove(0, oStrBld.Length);
          oDbPara.Clear();
          oStrBld.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes ").Append(DB_Com_Methods.WRLC()).Append(" set Number_Of_Likes='1' ");
          oStrBld.AppendLine(" where Note_Master_Id=@I_strNoteMasterId AND PL_Id=@PL_Id ");
          oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
          // Only the first row's PL_Id is used; if several Product_Likes rows of the note carry a
          // detail for this login, the others are left as they are.
          oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oToChkProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
          // Each write in this method runs in its own transaction that is committed before the
          // next step starts, so a false return from a later step leaves earlier committed changes
          // in place.
          IDBAccess.BeginTransaction(OnErrorAction.RollBack);
          if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
          {
            IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
          }
          else
          {
            IDBAccess.RollBackTransaction(true);
            return false;
          }

          // Re-reads the detail row for this login and PL_Id; the first query already joined on
          // it, so the insert branch below is taken only if the row is gone by the time of this
          // read.
          oStrBld.Remove(0, oStrBld.Length);
          oDbPara.Clear();
          oStrBld.AppendLine(" Select PLD.PL_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").Append(DB_Com_Methods.WNLC()).Append(" ");
          oStrBld.AppendLine(" where Login_ID=@I_strLoginId AND PL_Id=@PL_Id ");
          oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
          oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oToChkProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
          oChkLoginForProduct = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

          if (oChkLoginForProduct.Rows.Count > 0)
          {
            oStrBld.Remove(0, oStrBld.Length);
            oDbPara.Clear();
            oStrBld.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").Append(DB_Com_Methods.WRLC()).Append(" set Type_VL='L' ");
            oStrBld.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_strLoginId");
            oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
            oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oChkLoginForProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
            IDBAccess.BeginTransaction(OnErrorAction.RollBack);

            if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
            {
              IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
              return true;
            }
            else
            {
              IDBAccess.RollBackTransaction(true);
              return false;
            }
          }
          else
          {
            // Adds the missing detail row with type 'L' and the server's current time as
            // Last_Visit, under the PL_Id found by the first lookup.
            oStrBld.Remove(0, oStrBld.Length);
            oDbPara.Clear();
            oStrBld.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").Append(DB_Com_Methods.WRLC()).Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
            oStrBld.AppendLine(" values(@PL_Id,@I_strLoginId,'L',getdate()) ");
            oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
            oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oToChkProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
            IDBAccess.BeginTransaction(OnErrorAction.RollBack);
            if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
            {
              IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
              return true;
            }
            else
            {
              IDBAccess.RollBackTransaction(true);
              return false;
            }
          }
        }
        else
        {
          // No detail for this login on the note: a fresh Product_Likes row is inserted with likes
          // '1' and visits NULL, even when the note already has rows for other logins. Example:
          // three logins liking one note leave three parent rows of 1 each, which
          // DB_Get_Visit_Likes_Count sums to 3.
          oStrBld.Remove(0, oStrBld.Length);
          oDbPara.Clear();
          oStrBld.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes ").Append(DB_Com_Methods.WRLC()).Append(" (Note_Master_ID,Number_Of_Visits,Number_Of_Likes) ");
          oStrBld.AppendLine(" values(@I_strNoteMasterId,NULL,'1')");
          oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
          IDBAccess.BeginTransaction(OnErrorAction.RollBack);
          if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
          {
            IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
            oStrBld.Remove(0, oStrBld.Length);
            oDbPara.Clear();
            // The note's PL_Id values are read in descending order and the highest is taken as the
            // row just inserted, so this step relies on new rows receiving higher PL_Id values
            // than existing ones.
            oStrBld.AppendLine(" Select PL.PL_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL ").Append(DB_Com_Methods.WNLC()).Append(" ");
            oStrBld.AppendLine(" where Note_Master_ID=@I_strNoteMasterId order by PL.PL_ID desc ");
            oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
            odtMaxPlId = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());
            oStrBld.Remove(0, oStrBld.Length);
            oDbPara.Clear();
            oStrBld.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").Append(DB_Com_Methods.WRLC()).Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
            oStrBld.AppendLine(" values(@PL_Id,@I_strLoginId,'L',getdate()) ");
            oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
            // Rows[0] here is the highest PL_Id from the ordered read, so the detail row is
            // attached to the parent just inserted.
            oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", odtMaxPlId.Rows[0]["PL_Id"].ToString(), DbType.String));

            IDBAccess.BeginTransaction(OnErrorAction.RollBack);
            if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
            {
              IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
              return true;
            }
            else
            {
              IDBAccess.RollBackTransaction(true);
              return false;
            }

          }
          else
          {
            // If the parent insert fails, the open transaction is rolled back and false is
            // returned before any detail row is written.
            IDBAccess.RollBackTransaction(true);
            return false;
          }
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
        if (oToChkProduct != null)
        {
          oToChkProduct.Dispose();
        }
        if (oChkLoginForProduct != null)
        {
          oChkLoginForProduct.Dispose();
        }
        if (odtMaxPlId != null)
        {
          odtMaxPlId.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_ChkLike_Dislike_Products
    /// </summary>
    /// <param name="I_strNoteMasterId"></param>
    /// <param name="I_strLoginId"></param>
    /// <returns></returns>
    internal DataTable DB_ChkLike_Dislike_Products(string I_strNoteMasterId, string I_strLoginId)
    {
      DataTable oToChkProduct = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Reads the login's detail type together with the parent row's visit and like counters for
        // one note; Type_VL is selected first because the check below reads column index 0.
        oStrBld.AppendLine(" SELECT PLD.Type_VL,PL.Number_Of_Visits [Total Visits],PL.Number_Of_Likes [Total Likes] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Product_Likes] PL ").Append(DB_Com_Methods.WNLC()).Append(" ");
        oStrBld.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").Append(DB_Com_Methods.WNLC()).AppendLine(" where PL.PL_ID=PLD.PL_ID ");
        oStrBld.AppendLine(" And Note_Master_Id=@I_strNoteMasterId and Login_ID=@I_strLoginId ");
        oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
        oToChkProduct = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        // When a row exists, a Like_Dislike column is added and only the first row is filled: 'L'
        // after trimming and upper-casing gives "Already Liked", and anything else, such as 'DL',
        // gives "Not Liked Yet".
        if (oToChkProduct.Rows.Count > 0)
        {
          if (oToChkProduct.Rows[0][0].ToString().Trim().ToUpper() == "L")
          {
            oToChkProduct.Columns.Add("Like_Dislike");
            oToChkProduct.Rows[0]["Like_Dislike"] = "Already Liked";
            return oToChkProduct;
          }
          else
          {
            oToChkProduct.Columns.Add("Like_Dislike");
            oToChkProduct.Rows[0]["Like_Dislike"] = "Not Liked Yet";
            return oToChkProduct;
          }
        }
        else
        {
          // With no row, the table is returned as read, without the Like_Dislike column, so
          // callers must check for zero rows before reading that column.
          return oToChkProduct;
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
        if (oToChkProduct != null)
        {
          oToChkProduct.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_Get_Visit_Likes_Count
    /// </summary>
    /// <param name="I_strNoteMasterId"></param>
    /// <returns></returns>
    internal DataTable DB_Get_Visit_Likes_Count(string I_strNoteMasterId)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Sums the counters across every Product_Likes row of the note, counting NULL as 0, which
        // turns the per-row 0 or 1 like values into a total. With no rows at all, SUM yields NULL,
        // so the single result row holds NULLs rather than zeros.
        oStrBld.AppendLine(" SELECT SUM(ISNULL(PL.Number_Of_Visits,0)) [Total_Visits],SUM(ISNULL(PL.Number_Of_Likes,0)) [Total_Likes] FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[Product_Likes] PL ").Append(DB_Com_Methods.WNLC()).Append(" ");
        oStrBld.AppendLine(" Where Note_Master_Id=@I_strNoteMasterId ");
        oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));

        return (IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
      }
    }

    /// <summary>
    /// DB_DisLike_Product
    /// </summary>
    /// <param name="I_strNoteMasterId"></param>
    /// <param name="I_strLoginId"></param>
    /// <returns></returns>
    internal bool DB_DisLike_Product(string I_strNoteMasterId, string I_strLoginId)
    {
      DataTable oToChkProduct = null;
      DataTable oChkLoginForProduct = null;
      DataTable odtMaxPlId = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        oStrBld.AppendLine(" Select PL.PL_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes PL ").Append(DB_Com_Methods.WNLC()).Append(" ");
        oStrBld.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").Append(DB_Com_Methods.WNLC()).AppendLine(" ");
        oStrBld.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@I_strNoteMasterId AND Login_Id=@I_strLoginId ");
        oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
        oToChkProduct = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        // On the existing-pair path this follows DB_Like_Product step for step, but writes '0' to
        // the parent count and 'DL' to the detail type.
        if (oToChkProduct.Rows.Count > 0)
        {
          oStrBld.Remove(0, oStrBld.Length);
          oDbPara.Clear();
          oStrBld.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Likes ").Append(DB_Com_Methods.WRLC()).Append(" set Number_Of_Likes='0' ");
          oStrBld.AppendLine(" where Note_Master_Id=@I_strNoteMasterId AND PL_Id=@PL_Id ");
          oDbPara.Add(IDBAccess.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
          oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oToChkProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
          IDBAccess.BeginTransaction(OnErrorAction.RollBack);
          if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
          {
            IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);

            oStrBld.Remove(0, oStrBld.Length);
            oDbPara.Clear();
            oStrBld.AppendLine(" Select PLD.PL_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details PLD ").Append(DB_Com_Methods.WNLC()).Append(" ");
            oStrBld.AppendLine(" where Login_ID=@I_strLoginId AND PL_Id=@PL_Id ");
            oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
            oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oToChkProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
            oChkLoginForProduct = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

            if (oChkLoginForProduct.Rows.Count > 0)
            {
              oStrBld.Remove(0, oStrBld.Length);
              oDbPara.Clear();
              oStrBld.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").Append(DB_Com_Methods.WRLC()).Append(" set Type_VL='DL' ");
              oStrBld.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_strLoginId");
              oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
              oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oChkLoginForProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
              IDBAccess.BeginTransaction(OnErrorAction.RollBack);

              if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
              {
                IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
              }
              else
              {
                IDBAccess.RollBackTransaction(true);
                return false;
              }
            }
            else
            {
              // Reached only when the detail row found by the first lookup is gone at the second
              // read; it is re-created with type 'DL'.
              oStrBld.Remove(0, oStrBld.Length);
              oDbPara.Clear();
              oStrBld.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Like_Details ").Append(DB_Com_Methods.WRLC()).Append(" (PL_ID,Login_Id,Type_VL,Last_Visit) ");
              oStrBld.AppendLine(" values(@PL_Id,@I_strLoginId,'DL',getdate()) ");
              oDbPara.Add(IDBAccess.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
              oDbPara.Add(IDBAccess.GetINParameter("@PL_Id", oToChkProduct.Rows[0]["PL_Id"].ToString(), DbType.String));
              IDBAccess.BeginTransaction(OnErrorAction.RollBack);

              if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
              {
                IDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
              }
              else
              {
                IDBAccess.RollBackTransaction(true);
                return false;
              }
            }
          }
          else
          {
            // The parent update failed, so its transaction is rolled back and no detail change is
            // attempted.
            IDBAccess.RollBackTransaction(true);
            return false;
          }
        }
        else
        {
          // A login with no detail row for the note gets false and nothing is written, whereas
          // DB_Like_Product creates the rows in that case.
          return false;
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
        if (oToChkProduct != null)
        {
          oToChkProduct.Dispose();
        }
        if (oChkLoginForProduct != null)
        {
          oChkLoginForProduct.Dispose();
        }
        if (odtMaxPlId != null)
        {
          odtMaxPlId.Dispose();
        }
      }
    }

    #endregion

    #region RMW Pricer - FilterBox

    /// <summary>
    /// DB_Get_Saved_Filters
    /// </summary>
    /// <param name="I_strLoginID"></param>
    /// <param name="I_strFileName"></param>
    /// <returns></returns>
    internal DataTable DB_Get_Saved_Filters(string I_strLoginID, string I_strFileName)
    {
      DataTable DTable = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Saved filters are keyed by login; an optional name narrows the list to one filter name.
        oStrBld.AppendLine(" Select GF_Filter_Name,GF_Filter_Cotent from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Get_Filters ").Append(DB_Com_Methods.WNLC()).Append(" where GF_Login_ID=@LoginID ");
        // A blank name after trimming lists every saved filter of the login; a null I_strFileName
        // throws at Trim.
        if (I_strFileName.Trim() != "")
        {
          oStrBld.AppendLine(" And GF_Filter_Name=@FileName ");
          oDbPara.Add(IDBAccess.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
        }
        // Highest GF_ID comes first; DB_Fill_Filters_XML does not check for an existing name, so
        // several rows can share a name, and this order decides which one a caller meets first.
        oStrBld.AppendLine(" order by GF_ID desc ");
        oDbPara.Add(IDBAccess.GetINParameter("@LoginId", I_strLoginID.Trim(), DbType.String));

        DTable = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        return DTable;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
        if (DTable != null)
        {
          DTable.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_Fill_Filters_XML
    /// </summary>
    /// <param name="I_strLoginID"></param>
    /// <param name="I_strXMLFilters"></param>
    /// <param name="I_strFilterName"></param>
    /// <returns></returns>
    internal bool DB_Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Each call inserts a new row; no existing filter of the same name is looked up or
        // replaced, and unlike the like methods no explicit transaction is opened.
        oStrBld.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Get_Filters ").Append(DB_Com_Methods.WRLC()).Append("(GF_Login_ID,GF_Filter_Cotent,GF_Filter_Name) ");
        oStrBld.AppendLine(" values( ");
        oStrBld.AppendLine(" @LoginID ");
        oStrBld.AppendLine(" ,@XMLFilters ");
        oStrBld.AppendLine(" ,@FileName) ");
        oDbPara.Add(IDBAccess.GetINParameter("@LoginId", I_strLoginID, DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@XMLFilters", I_strXMLFilters, DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@FileName", I_strFilterName, DbType.String));

        // The accessor's boolean result is returned as it is; an exception from the statement is
        // rethrown by the catch below.
        if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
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
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
      }
    }

    /// <summary>
    /// DB_Get_Folders
    /// </summary>
    /// <param name="I_strEntityID"></param>
    /// <returns></returns>
    internal DataTable DB_Get_Folders(string I_strEntityID)
    {
      DataTable DTable = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Folder names are listed per entity with DISTINCT, because DB_Save_ProductToFolders
        // stores one row per product placed in a folder.
        oStrBld.AppendLine(" Select DISTINCT PF_Folder_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Folders ").Append(DB_Com_Methods.WNLC()).Append(" ");
        oStrBld.AppendLine(" Where PF_Entity_ID=@EntityID ");
        oDbPara.Add(IDBAccess.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));

        DTable = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        return DTable;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
        if (DTable != null)
        {
          DTable.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_Check_Duplicate_Product_Folders
    /// </summary>
    /// <param name="I_strNoteMasterID"></param>
    /// <param name="I_strFolderName"></param>
    /// <returns></returns>
    internal bool DB_Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName)
    {
      DataTable DTable = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // True when any row already pairs this note id with this folder name; both values are
        // trimmed the same way DB_Save_ProductToFolders trims them before storing.
        oStrBld.AppendLine(" Select PFD_Note_Master_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Folders ").Append(DB_Com_Methods.WNLC()).Append(" ");
        oStrBld.AppendLine(" Where PFD_Note_Master_ID=@NoteMasterID and PF_Folder_Name=@I_strFolderName ");
        oDbPara.Add(IDBAccess.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@I_strFolderName", I_strFolderName.Trim(), DbType.String));

        DTable = IDBAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        if(DTable.Rows.Count > 0)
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
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
        if(DTable != null)
        {
          DTable.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_Save_ProductToFolders
    /// </summary>
    /// <param name="I_strFolderName"></param>
    /// <param name="I_strNoteMasterID"></param>
    /// <param name="I_strCustomerID"></param>
    /// <param name="I_strEntityID"></param>
    /// <param name="I_strUser"></param>
    /// <returns></returns>
    internal bool DB_Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID,string I_strUser)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oDbPara = new List<IDbDataParameter>();
        // Writes one active row per call, stamped with the server's getdate(); no duplicate test
        // is made here, which is the test DB_Check_Duplicate_Product_Folders performs.
        oStrBld.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Folders ").Append(DB_Com_Methods.WRLC()).Append(" (PF_Folder_Name,PFD_Note_Master_ID,PFD_Customer_ID,PFD_Active_YN,PFD_Created_At,PFD_Created_By,PF_Entity_ID) ");
        oStrBld.AppendLine(" values( ");
        oStrBld.AppendLine(" @FolderName ");
        oStrBld.AppendLine(" ,@NoteMasterID ");
        oStrBld.AppendLine(" ,@CustomerID ");
        oStrBld.AppendLine(" ,'Y' ");
        oStrBld.AppendLine(" ,getdate() ");
        oStrBld.AppendLine(" ,@User ");
        oStrBld.AppendLine(" ,@EntityID) ");
        // Every input is trimmed before binding, so a null argument throws NullReferenceException
        // before the insert is sent.
        oDbPara.Add(IDBAccess.GetINParameter("@FolderName", I_strFolderName.Trim(), DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@CustomerID", I_strCustomerID.Trim(), DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@User", I_strUser.Trim(), DbType.String));
        oDbPara.Add(IDBAccess.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));

        if (IDBAccess.ExecuteSQL(oStrBld.ToString(), oDbPara.ToArray()))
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
        oStrBld = null;
        IDBAccess = null;
        oDbPara = null;
      }
    }

    #endregion

    /// <summary>
    /// DB_Get_DocGen_PDFFiles
    /// </summary>
    /// <param name="I_strNoteMasterID"></param>
    /// <param name="strBtnCaption"></param>
    /// <returns></returns>
    internal DataTable DB_Get_DocGen_PDFFiles(string I_strNoteMasterID,string strBtnCaption)
    {
      DataTable oToReturn = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess oToAccess = null;
      List<IDbDataParameter> oDbPara = null;
      try
      {
        oStrBld = new StringBuilder();
        oToAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

        // Outer query: for each event kept by the inner query, returns the stored image, its type,
        // and a file name taken from the output path by dbo.fnGetFileName. Event_Master and the
        // function carry no database prefix, so they resolve in the accessor's current database.
        oStrBld.AppendLine(" Select DGI_Image,DOC_TYPE,DI.DGT_ID,[dbo].[fnGetFileName](Document_Output_Path) As File_Name, (SELECT Event_Name FROM Event_Master WITH(NOLOCK) WHERE Event_Code = T.Event_Code) AS Event_Name ");
        oStrBld.AppendLine(" FROM ( ");
        oStrBld.AppendLine(" Select Nm.Note_Master_Id,DT.Event_Code ");
        // ROW_NUMBER numbers each event code's tracking rows from the highest DGT_ID down and
        // reuses the alias DGT_ID for that number, while the real id is kept as LatestDocId.
        // Example: CUECARD rows with ids 14 and 10 get numbers 1 and 2.
        oStrBld.AppendLine(" ,DT.DGT_ID AS LatestDocId,Document_Output_Path,ROW_NUMBER() OVER (PARTITION BY DT.Event_Code ORDER BY DT.DGT_ID DESC) DGT_ID ");
        oStrBld.AppendLine(" FROM ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..DocGen_Tracking DT with(nolock) ");
        oStrBld.AppendLine(" JOIN ");
        // Note_Ref_ID holds text, so the numeric note id is converted to NVARCHAR for the join.
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..note_master NM with(nolock) ON DT.Note_Ref_ID = CONVERT(NVARCHAR, NM.Note_Master_Id) ");
        oStrBld.AppendLine(" AND UPPER(DT.Event_Code) IN (");
        // A caption containing "VIEW FINAL" in any case selects the final termsheet and addendum
        // events; every other caption selects the indicative set of cue card, application form and
        // merged termsheets.
        if (strBtnCaption.ToUpper().Contains("VIEW FINAL"))
        {
          oStrBld.AppendLine("'FinalTermsheetEnglish','FinalTermsheetChinese','Final_English_Termsheet_PDF','Final_Chinese_Termsheet_PDF',");
          oStrBld.AppendLine("'Final_Chinese_Termsheet_Doc','Final_English_Termsheet_Doc','Final_English_Addendum_DOC','Final_Chinese_Addendum_DOC'");
          oStrBld.AppendLine(",'Final_Chinese_Addendum_PDF','Final_English_Addendum_PDF')");
        }
        else
        {
          oStrBld.AppendLine("'CUECARD','APPLICATIONFORM','Merged_Indicative_Termsheet_PDF','Merged_Indicative_Termsheet_DOC')");
        }
        // A blank note id leaves out the note filter, so documents for every note are returned;
        // the parameter is still bound below in both cases.
        if (I_strNoteMasterID.Trim() != "")
        {
          oStrBld.AppendLine(" AND Note_Master_ID=@NoteMasterID ");
        }
        oStrBld.AppendLine(" ) AS T ");
        oStrBld.AppendLine(" JOIN ");
        // T.DGT_ID = 1 keeps only the newest tracking row per event code, and the join on
        // LatestDocId attaches that row's images; in the example above only id 14 is joined.
        // Images of types other than the four listed are dropped.
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..DocGen_Tracking_Image DI with(nolock) ON T.LatestDocId = DI.DGT_ID AND T.DGT_ID = 1 ");
        oStrBld.AppendLine(" AND DI.DOC_TYPE IN ('DOCX','PDF','XLS','DOC') ORDER BY Event_Name ");

        oDbPara = new List<IDbDataParameter>();
        oDbPara.Add(oToAccess.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
        oToReturn = oToAccess.GetDataTable(oStrBld.ToString(), oDbPara.ToArray());

        return oToReturn;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        oToAccess = null;
        if (oToReturn != null)
        {
          oToReturn.Dispose();
        }
        oDbPara = null;
      }
    }
    
    /// <summary>
    /// DB_GetProductsShowInList
    /// </summary>
    /// <param name="strGroup"></param>
    /// <param name="I_strWorkflowType"></param>
    /// <returns></returns>
    internal DataTable DB_GetProductsShowInList(string strGroup, string I_strWorkflowType)
    {
      DataTable DTable = null;
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        oStrBld.AppendLine(" SELECT QM_Name,QM_Id FROM ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster QM ").AppendLine(DB_Com_Methods.WNLC());
        oStrBld.AppendLine(" INNER JOIN ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Queue_User_Group QUG WITH (NOLOCK) ON QM.QM_ID = QUG.QUG_Queue_ID ");
        // The workflow subquery is compared with '=', so it must find at most one
        // Workflow_Type_Master row for the code; SQL Server raises an error if it returns more.
        oStrBld.AppendLine(" WHERE QM_Workflow_Type_ID = (SELECT WTM_ID FROM ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Workflow_Type_Master WITH (NOLOCK)");
        oStrBld.AppendLine(" WHERE WTM_Code = @strWrokflowType) ");
        // TRNWFL (trimmed, any case) looks up queues of the 'Retail ELI Tranche Workflow' code;
        // any other type uses 'Product Workflow' and also drops queues whose QM_Code is NULL or
        // empty.
        if (I_strWorkflowType.Trim().ToUpper() == "TRNWFL")
        {
          oCol.Add(IDBAccess.GetINParameter("@strWrokflowType", "Retail ELI Tranche Workflow", DbType.String));
        }
        else
        {
          oStrBld.AppendLine(" AND ISNULL(QM.QM_Code,'') <> '' ");
          oCol.Add(IDBAccess.GetINParameter("@strWrokflowType", "Product Workflow", DbType.String));
        }
        // The group id is bound under the name @strLogin; queues are limited to those linked to
        // that group and sorted by QM_Name, the first column.
        oStrBld.AppendLine(" AND QUG.QUG_Group_ID = @strLogin ORDER BY 1 ");
        oCol.Add(IDBAccess.GetINParameter("@strLogin", strGroup.Trim(), DbType.String));
        return IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
        if (DTable != null)
        {
          DTable.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_GetTemplateName
    /// </summary>
    /// <param name="strNoteMasterId"></param>
    /// <returns></returns>
    internal string DB_GetTemplateName(string strNoteMasterId)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        // If a note's template code is exactly 'ELN' after trimming and its C_Note_Barrier_PC
        // converts to a non-zero number, the result is 'KO' prefixed to the code; otherwise it is
        // the plain code. Example: barrier 80 gives 'KOELN'; barrier NULL or 0 gives 'ELN'; an
        // 'FCN' template stays 'FCN'.
        oStrBld.AppendLine(" SELECT (CASE WHEN ISNULL(Convert(FLOAT, C_Note_Barrier_PC), 0) <> 0 AND LTRIM(RTRIM(ISNULL(TM.Template_Code, ''))) = 'ELN' THEN 'KO'  + TM.Template_Code ");
        oStrBld.AppendLine(" ELSE TM.Template_Code END) Template FROM ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master TM WITH (NOLOCK) ");
        oStrBld.AppendLine(" INNER JOIN ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH (NOLOCK) ON TM.Template_Id = NM.Template_Id ");
        oStrBld.AppendLine(" where NM.Note_Master_Id = @NoteMasterId ");
        oCol.Add(IDBAccess.GetINParameter("@NoteMasterId", strNoteMasterId, DbType.String));
        return (IDBAccess.ExecuteStringScalar(oStrBld.ToString(), oCol.ToArray(), ""));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_GetAppTableRecords
    /// </summary>
    /// <param name="strTemplateCode"></param>
    /// <returns></returns>
    internal DataTable DB_GetAppTableRecords(string strTemplateCode)
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // SELECT * returns whatever columns the named table has, so the result shape depends
        // entirely on strTemplateCode.
        oStrBld.AppendLine(" Select * from ");
        // The caller's code becomes a table name in a fixed schema: it is wrapped in square
        // brackets and each ']' is doubled, the SQL Server escape inside a bracketed name.
        // Example: "ELN" becomes [ELN] and "a]b" becomes [a]]b]. A null code is treated as an
        // empty name.
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append(".PelroRioApp.[").Append((strTemplateCode ?? "").Replace("]", "]]")).Append("]").AppendLine(" WITH (NOLOCK) ");

        return (IDBAccess.GetDataTable(oStrBld.ToString()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }

    /// <summary>
    /// DB_GetAppTableRecords_New
    /// </summary>
    /// <returns></returns>
    internal DataSet DB_GetAppTableRecords_New()
    {
      DataTable oELN = null;
      DataTable oFCN = null;
      DataTable oDRA = null;
      DataTable oACC = null;
      DataTable oDAC = null;
      DataTable oEQO = null;
      DataTable oBEN = null;
      DataTable oPHOENIX = null;
      DataTable oFCSWAP = null;
      DataTable oDRASWAP = null;
      DataTable oSNOWBALLSWAP = null;
      DataTable oWOBasket = null;
      DataSet oDSTables = null;
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        // The DataSet is named AllAppTableRecords, the same name DB_GetELIAppTableRecords gives
        // its own set.
        oDSTables = new DataSet("AllAppTableRecords");
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // Twelve product tables are read in turn through one accessor; the builder is cleared with
        // Remove(0, Length) before each new query so every SQL text starts empty.
        oStrBld.AppendLine(" Select  Sr_No,SN1,LIMITPX1,DoneAt1,Strike,KO,ClientYield_perc,IB_Price_Perc,ActualTenor,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.ELN WITH (NOLOCK) ");
        // This ELN table is the only one here not given a TableName, so it keeps the name the
        // accessor assigned.
        oELN = IDBAccess.GetDataTable(oStrBld.ToString());
        oStrBld.Remove(0, oStrBld.Length);
        // DoneAt4 is converted to FLOAT in the query, so it arrives as a double; here NULL stays
        // NULL, while the DRA query wraps it in ISNULL(..., 0) first.
        oStrBld.AppendLine(" Select  Sr_No,SN1,SN4,SN5,SN6,LIMITPX1,LIMITPX2,LIMITPX3,LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,DoneAt4) DoneAt4,Strike,KO,KI,ActualTenor,KOFreq,KIFreq,IB_Price_Perc,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.FCN WITH (NOLOCK) ");
        oFCN = IDBAccess.GetDataTable(oStrBld.ToString());
        oFCN.TableName = "FCN";
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Sr_No,SN1,SN2,SN3,SN4,LIMITPX1,LIMITPX2,LIMITPX3,LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,ISNULL(DoneAt4,0)) DoneAt4,Strike,KO,KI,ActualTenor,KOFreq,KIFreq,IB_Price_Perc,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.DRA WITH (NOLOCK) ");
        oDRA = IDBAccess.GetDataTable(oStrBld.ToString());
        oDRA.TableName = "DRA";
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Sr_No,Sr_No,SN1,LIMITPX1,DoneAt1,Strike,KO,NormalLeveraged,GuaranteedPeriod,Upfront_Perc,ActualTenor,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.ACC WITH (NOLOCK) ");
        oACC = IDBAccess.GetDataTable(oStrBld.ToString());
        oACC.TableName = "ACC";
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Sr_No,SN1,LIMITPX1,DoneAt1,Strike,KO,NormalLeveraged,GuaranteedPeriod,Upfront_Perc,ActualTenor,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.DAC WITH (NOLOCK) ");
        oDAC = IDBAccess.GetDataTable(oStrBld.ToString());
        oDAC.TableName = "DAC";
        oStrBld.Remove(0, oStrBld.Length);
        // ExpiryDate is formatted with style 106 (day, short month name and four-digit year
        // separated by spaces), and the spaces are replaced with hyphens, so the column is
        // dd-Mon-yyyy text rather than a date value.
        oStrBld.AppendLine(" Select  Sr_No,SN1,LIMITPX1,DoneAt1,replace(convert(NVARCHAR, ExpiryDate, 106), ' ', '-') ExpiryDate,Settlement_Type,Strike,ClientSide,OptionType,Premium_pct,KO,NormalLeveraged,GuaranteedPeriod,Upfront_Perc,ActualTenor,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.EQO WITH (NOLOCK) ");
        oEQO = IDBAccess.GetDataTable(oStrBld.ToString());
        oEQO.TableName = "EQO";
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Sr_No,SN1,SN4,SN5,SN6,LIMITPX1,LIMITPX2,LIMITPX3,LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,DoneAt4) DoneAt4,Strike,KO,KI,ActualTenor,KOFreq,KIFreq,IB_Price_Perc,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.BEN WITH (NOLOCK) ");
        oBEN = IDBAccess.GetDataTable(oStrBld.ToString());
        oBEN.TableName = "BEN";
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Sr_No,SN1,SN4,SN5,SN6,LIMITPX1,LIMITPX2,LIMITPX3,LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,DoneAt4) DoneAt4,Strike,KO,KI,ActualTenor,KOFreq,KIFreq,IB_Price_Perc,MinOrderSize,MinIncrementSize from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.PHOENIX WITH (NOLOCK) ");
        oPHOENIX = IDBAccess.GetDataTable(oStrBld.ToString());
        oPHOENIX.TableName = "PHOENIX";

        oStrBld.Remove(0, oStrBld.Length);
        // The swap tables replace NULL with '' for text-like columns and with 0 for prices, sizes
        // and IB_Price_Perc; DoneAt1 to DoneAt3 and PoolActivationDate are returned as stored.
        oStrBld.AppendLine(" Select  Sr_No,ISNULL(SN1,'') as SN1,ISNULL(SN4,'') as SN4,ISNULL(SN5,'') as SN5,ISNULL(SN6,'') as SN6,ISNULL(LIMITPX1,0) as LIMITPX1,ISNULL(LIMITPX2,0) as LIMITPX2,ISNULL(LIMITPX3,0) as LIMITPX3,ISNULL(LIMITPX4,0) as LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,DoneAt4) DoneAt4,ISNULL(Strike,'') as Strike,ISNULL(KO,'') as KO,ISNULL(KI,'') as KI,ISNULL(ActualTenor,'') as ActualTenor,ISNULL(KOFreq,'') as KOFreq,ISNULL(KIFreq,'') as KIFreq,ISNULL(IB_Price_Perc,0) as IB_Price_Perc,ISNULL(MinOrderSize,0) as MinOrderSize,ISNULL(MinIncrementSize,0) as MinIncrementSize,ISNULL(PRR,'') as PRR,ISNULL(InputTrancheName,'') as InputTrancheName,ISNULL(InputEligibleSegments,'') as InputEligibleSegments,ISNULL(InputEligibleCities,'') as InputEligibleCities,PoolActivationDate from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.FCSwap WITH (NOLOCK) ");
        oFCSWAP = IDBAccess.GetDataTable(oStrBld.ToString());
        oFCSWAP.TableName = "FCSWAP";

        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Sr_No,ISNULL(SN1,'') as SN1,ISNULL(SN2,'') as SN2,ISNULL(SN3,'') as SN3,ISNULL(SN4,'') as SN4,ISNULL(LIMITPX1,0) as LIMITPX1,ISNULL(LIMITPX2,0) as LIMITPX2,ISNULL(LIMITPX3,0) as LIMITPX3,ISNULL(LIMITPX4,0) as LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,ISNULL(DoneAt4,0)) DoneAt4,ISNULL(Strike,'') as Strike,ISNULL(KO,'') as KO,ISNULL(KI,'') as KI,ISNULL(ActualTenor,'') as ActualTenor,ISNULL(KOFreq,'') as KOFreq,ISNULL(KIFreq,'') as KIFreq,ISNULL(IB_Price_Perc,0) as IB_Price_Perc,ISNULL(MinOrderSize,0) as MinOrderSize,ISNULL(MinIncrementSize,0) as MinIncrementSize,ISNULL(PRR,'') as PRR,ISNULL(InputTrancheName,'') as InputTrancheName,ISNULL(InputEligibleSegments,'') as InputEligibleSegments,ISNULL(InputEligibleCities,'') as InputEligibleCities,PoolActivationDate from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.DRASwap WITH (NOLOCK) ");
        oDRASWAP = IDBAccess.GetDataTable(oStrBld.ToString());
        oDRASWAP.TableName = "DRASWAP";

        oStrBld.Remove(0, oStrBld.Length);
        // SnowballSwap differs from FCSwap in two defaults: PRR falls back to 0 instead of '', and
        // InputEligibleSegments is returned without ISNULL.
        oStrBld.AppendLine(" Select  Sr_No,ISNULL(SN1,'') as SN1,ISNULL(SN4,'') as SN4,ISNULL(SN5,'') as SN5,ISNULL(SN6,'') as SN6,ISNULL(LIMITPX1,0) as LIMITPX1,ISNULL(LIMITPX2,0) as LIMITPX2,ISNULL(LIMITPX3,0) as LIMITPX3,ISNULL(LIMITPX4,0) as LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,DoneAt4) DoneAt4,ISNULL(Strike,'') as Strike,ISNULL(KO,'') as KO,ISNULL(KI,'') as KI,ISNULL(ActualTenor,'') as ActualTenor,ISNULL(KOFreq,'') as KOFreq,ISNULL(KIFreq,'') as KIFreq,ISNULL(IB_Price_Perc,0) as IB_Price_Perc,ISNULL(MinOrderSize,0) as MinOrderSize,ISNULL(MinIncrementSize,0) as MinIncrementSize,ISNULL(PRR,0) as PRR,ISNULL(InputTrancheName,'') as InputTrancheName,InputEligibleSegments,ISNULL(InputEligibleCities,'') as InputEligibleCities,PoolActivationDate from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.SnowballSwap WITH (NOLOCK) ");
        oSNOWBALLSWAP = IDBAccess.GetDataTable(oStrBld.ToString());
        oSNOWBALLSWAP.TableName = "SNOWBALLSWAP";

        oStrBld.Remove(0, oStrBld.Length);
        // WOBasketAutocall uses 0 for PRR as SnowballSwap does, but defaults InputEligibleSegments
        // to '' as FCSwap does.
        oStrBld.AppendLine(" Select  Sr_No,ISNULL(SN1,'') as SN1,ISNULL(SN4,'') as SN4,ISNULL(SN5,'') as SN5,ISNULL(SN6,'') as SN6,ISNULL(LIMITPX1,0) as LIMITPX1,ISNULL(LIMITPX2,0) as LIMITPX2,ISNULL(LIMITPX3,0) as LIMITPX3,ISNULL(LIMITPX4,0) as LIMITPX4,DoneAt1,DoneAt2,DoneAt3,Convert(Float,DoneAt4) DoneAt4,ISNULL(Strike,'') as Strike,ISNULL(KO,'') as KO,ISNULL(KI,'') as KI,ISNULL(ActualTenor,'') as ActualTenor,ISNULL(KOFreq,'') as KOFreq,ISNULL(KIFreq,'') as KIFreq,ISNULL(IB_Price_Perc,0) as IB_Price_Perc,ISNULL(MinOrderSize,0) as MinOrderSize,ISNULL(MinIncrementSize,0) as MinIncrementSize,ISNULL(PRR,0) as PRR,ISNULL(InputTrancheName,'') as InputTrancheName,ISNULL(InputEligibleSegments,'') as InputEligibleSegments,ISNULL(InputEligibleCities,'') as InputEligibleCities,PoolActivationDate from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.WOBasketAutocall WITH (NOLOCK) ");
        oWOBasket = IDBAccess.GetDataTable(oStrBld.ToString());
        oWOBasket.TableName = "WOBasketAutocall";

        // Tables are added in a fixed order, so their DataSet index runs from 0 for ELN to 11 for
        // WOBasketAutocall; a DataSet rejects two tables with the same name, and the distinct
        // TableName values set above keep them apart.
        oDSTables.Tables.Add(oELN);
        oDSTables.Tables.Add(oFCN);
        oDSTables.Tables.Add(oDRA);
        oDSTables.Tables.Add(oACC);
        oDSTables.Tables.Add(oDAC);
        oDSTables.Tables.Add(oEQO);
        oDSTables.Tables.Add(oBEN);
        oDSTables.Tables.Add(oPHOENIX);
        oDSTables.Tables.Add(oFCSWAP);
        oDSTables.Tables.Add(oDRASWAP);
        oDSTables.Tables.Add(oSNOWBALLSWAP);
        oDSTables.Tables.Add(oWOBasket);

        return oDSTables;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        if (oELN != null)
        {
          oELN.Dispose();
        }
        if (oFCN != null)
        {
          oFCN.Dispose();
        }
        if (oDRA != null)
        {
          oDRA.Dispose();
        }
        if (oACC != null)
        {
          oACC.Dispose();
        }
        if (oDAC != null)
        {
          oDAC.Dispose();
        }
        if (oEQO != null)
        {
          oEQO.Dispose();
        }
        if (oBEN != null)
        {
          oBEN.Dispose();
        }
        if (oPHOENIX != null)
        {
          oPHOENIX.Dispose();
        }
        if (oFCSWAP != null)
        {
          oFCSWAP.Dispose();
        }
        if (oDRASWAP != null)
        {
          oDRASWAP.Dispose();
        }
        if (oSNOWBALLSWAP != null)
        {
          oSNOWBALLSWAP.Dispose();
        }
        if (oWOBasket != null)
        {
          oWOBasket.Dispose();
        }
        if (oDSTables != null)
        {
          oDSTables.Dispose();
        }
      }
    }

    /// <summary>
    /// DB_GetELIAppTableRecords
    /// </summary>
    /// <returns></returns>
    internal DataSet DB_GetELIAppTableRecords()
    {
      DataTable oELITable = null;
      DataTable oELIDDCouponTable = null;
      DataTable oELICertPlusTable = null;
      DataSet oDSELI = null;
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        oDSELI = new DataSet("AllAppTableRecords");
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        // The ELI and ELICertPlus queries select '' as LowCouponPerc, so all three tables share
        // the same eight columns in the same order; only ELIDD carries a stored LowCouponPerc
        // value.
        oStrBld.AppendLine(" Select Product, SN1, SN2, SN3, '' as LowCouponPerc, Sr_No, KO_Freq, KI_Freq from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.ELI WITH (NOLOCK) ");
        oELITable = IDBAccess.GetDataTable(oStrBld.ToString());
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select  Product, SN1, SN2, SN3, LowCouponPerc, Sr_No, KO_Freq, KI_Freq from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.ELIDD WITH (NOLOCK) ");
        oELIDDCouponTable = IDBAccess.GetDataTable(oStrBld.ToString());
        // The first table keeps the accessor's name, while the other two are named DD and
        // ELICERTPLUS; they sit at indexes 0, 1 and 2 in that order.
        oELIDDCouponTable.TableName = "DD";
        oStrBld.Remove(0, oStrBld.Length);
        oStrBld.AppendLine(" Select Product, SN1, SN2, SN3, '' as LowCouponPerc, Sr_No, KO_Freq, KI_Freq from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".PelroRioApp.ELICertPlus WITH (NOLOCK) ");
        oELICertPlusTable = IDBAccess.GetDataTable(oStrBld.ToString());
        oELICertPlusTable.TableName = "ELICERTPLUS";
        oDSELI.Tables.Add(oELITable);
        oDSELI.Tables.Add(oELIDDCouponTable);
        oDSELI.Tables.Add(oELICertPlusTable);
        return oDSELI;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        if (oELITable != null)
        {
          oELITable.Dispose();
        }
        if (oELIDDCouponTable != null)
        {
          oELIDDCouponTable.Dispose();
        }
        if (oELICertPlusTable != null)
        {
          oELICertPlusTable.Dispose();
        }
        if (oDSELI != null)
        {
          oDSELI = null;
        }
      }
    }

    /// <summary>
    /// DB_GetProductRemark
    /// </summary>
    /// <param name="strNoteMasterId"></param>
    /// <returns></returns>
    internal DataTable DB_GetProductRemark(string strNoteMasterId)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        // Reads only the Remarks column for the given note id; the note id is bound as a string
        // and not trimmed.
        oStrBld.AppendLine(" Select Remarks from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master WITH (NOLOCK) ");
        oStrBld.AppendLine(" Where Note_Master_Id=@NoteMasterId ");
        oCol.Add(IDBAccess.GetINParameter("@NoteMasterId", strNoteMasterId, DbType.String));

        return (IDBAccess.GetDataTable(oStrBld.ToString(),oCol.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_GetUnderlyings
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_GetUnderlyings()
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
        oStrBld.AppendLine(" Select Code from ");
        // Lists AssetDef codes whose SettlementMode is 'HKG', sorted by code, from the definition
        // database through its own accessor.
        oStrBld.Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH (NOLOCK) ");
        oStrBld.AppendLine(" where SettlementMode='HKG' ");
        oStrBld.AppendLine(" Order by Code ");

        return (IDBAccess.GetDataTable(oStrBld.ToString()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }

    /// <summary>
    /// DB_GetDocumentOutputPath
    /// </summary>
    /// <param name="I_strNoteMasterId"></param>
    /// <returns></returns>
    internal DataTable DB_GetDocumentOutputPath(string I_strNoteMasterId)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();
        oStrBld.AppendLine(" Select Document_Output_Path from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Docgen_Tracking DT WITH (NOLOCK) ");
        oStrBld.AppendLine(" where Note_Ref_Id=@NoteMasterId ");
        // Unlike DB_Get_DocGen_PDFFiles, this returns every matching tracking row for these three
        // events, not only the newest per event; the trimmed note id is compared with Note_Ref_Id
        // as text.
        oStrBld.AppendLine(" AND UPPER(DT.Event_Code) IN ('APPLICATIONFORM','Merged_Indicative_Termsheet_PDF','Merged_Indicative_Termsheet_DOC') ");
        oCol.Add(IDBAccess.GetINParameter("@NoteMasterId", I_strNoteMasterId.Trim(), DbType.String));

        return (IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }

    /// <summary>
    /// DB_GetMinMaxValuesForRMWSliderFilters
    /// </summary>
    /// <returns></returns>
    internal DataTable DB_GetMinMaxValuesForRMWSliderFilters()
    {
      StringBuilder oStrBld = null;
      try
      {
        oStrBld = new StringBuilder();
        IFINIQDBAccess IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

        // Produces one row of lower and upper bounds for the slider filters: tenor, KI, upfront,
        // strike and target coupon. MIN and MAX skip NULLs, and with no qualifying note the single
        // row holds NULLs.
        oStrBld.AppendLine(" SELECT Min(Tenor) AS [MinTenor], Max(Tenor) AS [MaxTenor] ");
        oStrBld.AppendLine(" , Min(NM_Airbag_PC) AS [MinKI], Max(NM_Airbag_PC) AS [MaxKI] ");
        oStrBld.AppendLine(" , Min(Upfront) AS [MinUpfront], Max(Upfront) AS [MaxUpfront] ");
        oStrBld.AppendLine(" , Min(Strike_Price_Percentage) AS [MinStrikePercentage], Max(Strike_Price_Percentage) AS [MaxStrikePercentage] ");
        oStrBld.AppendLine(" , Min(Target_Coupon) AS [MinTargetCoupon], Max(Target_Coupon) AS [MaxTargetCoupon] ");
        oStrBld.AppendLine(" FROM ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM ").AppendLine(DB_Com_Methods.WNLC());
        // Note_Master and Product_Catalogue_Master are joined through the comma list plus the
        // note-id equality in the WHERE clause, restricted to active catalogue entries of ELI
        // templates.
        oStrBld.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Catalogue_Master PCM ").Append(DB_Com_Methods.WNLC());
        oStrBld.AppendLine(" WHERE NM.Note_Master_ID = PCM.PCM_Note_Master_Id ");
        oStrBld.AppendLine(" AND PCM.PCM_Active_YN='Y' ");
        oStrBld.AppendLine(" AND Template_ID IN (SELECT Template_Id FROM ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master ").Append(DB_Com_Methods.WNLC()).AppendLine(" WHERE Template_Code LIKE 'ELI%') ");

        return (IDBAccess.GetDataTable(oStrBld.ToString()));

      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
      }
    }

    //To GetPath
    /// <summary>
    /// DB_GetPath
    /// </summary>
    /// <param name="strentity"></param>
    /// <param name="currency"></param>
    /// <param name="type"></param>
    /// <param name="code"></param>
    /// <returns></returns>
    internal string DB_GetPath(string strentity, string currency, string type, string code)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      DataTable DTable = null;
      try
      {
        string strPath = "";
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();

        oStrBld.AppendLine(" SELECT Template_Document_Path From ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Document_Map WITH (NOLOCK)");
        oStrBld.AppendLine(" WHERE tdp_event_id = (SELECT Event_Id FROM ");
        // Finds the template document path for one event code, entity and type; the event subquery
        // uses '=', so more than one Event_Master row for the code makes SQL Server raise an
        // error.
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Event_Master WITH(NOLOCK) WHERE Event_Code=@code)");
        oStrBld.AppendLine(" AND TDP_Entity_Id=@strentity AND");
        oStrBld.AppendLine("TDP_Misc2=@type AND TDP_Misc1 LIKE @currency ");
        oCol.Add(IDBAccess.GetINParameter("@code", code.Trim(), DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@strentity", strentity.Trim(), DbType.String));
        oCol.Add(IDBAccess.GetINParameter("@type", type.Trim(), DbType.String));
        // The currency is wrapped in % wildcards so TDP_Misc1 matches when it contains the code
        // anywhere. Example: "USD" becomes "%USD%" and matches "USD,HKD". A null currency gives
        // "%%", which matches any non-null TDP_Misc1. This parameter is built as a SqlParameter
        // directly rather than through GetINParameter.
        oCol.Add(new SqlParameter("@Currency", "%" + currency + "%"));

        DTable = IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray());

        // Only the first row's first column is used: no rows return an empty string, and with
        // several rows the one chosen depends on server order, since there is no ORDER BY.
        if (DTable.Rows.Count > 0)
        {
          strPath = DTable.Rows[0][0].ToString();
        }

        return strPath;
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
        if (DTable != null)
        {
          DTable.Dispose();
        }
      }
    }

    //To Get Entity Details
    /// <summary>
    /// DB_GetEntities
    /// </summary>
    /// <param name="strLogin"></param>
    /// <returns></returns>
    internal string DB_GetEntities(string strLogin)
    {
      StringBuilder oStrBld = null;
      StringBuilder oStrBld2 = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      DataTable DTable = null;
      try
      {
        oStrBld2 = new StringBuilder();
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();

        // These table names carry no database prefix, so they resolve in the accessor's database.
        // The inner query finds the Misc2 of the login's booking-center rows, and the outer one
        // returns every entity whose booking-center Misc1 equals it. The '=' requires a single
        // inner value, or SQL Server raises an error.
        oStrBld.AppendLine(" Select distinct entity_Id from Common_data WITH(NOLOCK) where Misc1= ");
        oStrBld.AppendLine(" (select distinct Cd.Misc2 from Common_Data CD with(NOLOCK) inner join Login L with(NOLOCK) ");
        oStrBld.AppendLine(" on L.Login_Entity_Id=Cd.entity_id where L.L_Id= @login and CD.Data_Type='EQC_SCB_BookingCenters' ) ");
        oStrBld.Append(" AND Data_Type = 'EQC_SCB_BookingCenters' AND DATA_VALUE <> 'Hong Kong Retail' ");
        oCol.Add(IDBAccess.GetINParameter("@login", strLogin.Trim(), DbType.String));

        DTable = IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray());

        // Joins the ids into one comma-separated string with no trailing comma. Example: rows E1,
        // E2 and E3 give "E1,E2,E3"; no rows give an empty string.
        for (int i = 0; i < DTable.Rows.Count; i++)
        {
          if (oStrBld2.ToString() == "")
          {
            // Append returns the same builder instance, so this assignment leaves oStrBld2
            // pointing at the one object being filled.
            oStrBld2=oStrBld2.Append(DTable.Rows[i][0].ToString());
          }
          else
          {
            oStrBld2 = oStrBld2.Append(",").Append(DTable.Rows[i][0].ToString());
          }
        }

        return (oStrBld2.ToString());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
        if (DTable != null)
        {
          DTable.Dispose();
        }
      }
    }

    //To Get Branches
    /// <summary>
    /// DB_GetBranches
    /// </summary>
    /// <param name="strEntity"></param>
    /// <returns></returns>
    internal string DB_GetBranches(string strEntity)
    {
      StringBuilder oStrBld = null;
      StringBuilder oStrBld2 = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      DataTable DTable = null;
      try
      {
        oStrBld2 = new StringBuilder();
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();

        oStrBld.AppendLine(" Select Misc1 from ");
        oStrBld.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data WITH (NOLOCK) ");
        // The parameter is named @login but carries the trimmed entity id; Misc1 of every
        // booking-center row of that entity is returned.
        oStrBld.AppendLine(" where Data_Type = 'EQC_SCB_BookingCenters' and entity_id = @login ");
        oCol.Add(IDBAccess.GetINParameter("@login", strEntity.Trim(), DbType.String));

        DTable = IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray());

        // Same comma joining as in DB_GetEntities: values in server order, separated by single
        // commas, and an empty string when there are no rows.
        for (int i = 0; i < DTable.Rows.Count; i++)
        {
          if (oStrBld2.ToString() == "")
          {
            oStrBld2=oStrBld2.Append(DTable.Rows[i][0].ToString());
          }
          else
          {
            oStrBld2 = oStrBld2.Append(",").Append(DTable.Rows[i][0].ToString());
          }
        }

        return (oStrBld2.ToString());
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
        if (DTable != null)
        {
          DTable.Dispose();
        }
      }
    }


    internal DataTable DB_GetBranch_NM(string Order_Id, char mode)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();

        // Maps a note to its booking center by matching Note_Master.Misc3 with the booking-center
        // Data_Value; the table names carry no database prefix.
        oStrBld.Append(" select NM.Misc3 BookingBranch, CD.Misc1 CentreCode, CD.Entity_Id Entity_id ");
        oStrBld.Append(" FROM ");
        oStrBld.Append("Common_Data CD WITH(NOLOCK)");
        oStrBld.Append("inner JOIN ");
        oStrBld.Append(" Note_Master NM WITH(NOLOCK) on ");
        oStrBld.Append(" NM.Misc3=Cd.Data_Value and CD.Data_Type = 'EQC_SCB_BookingCenters' and ");
        // Mode 'N' looks the order id up as Note_Master_Id; mode 'R' looks it up in
        // Note_Master.Misc1.
        if (mode == 'N')
        {
          oStrBld.Append(" NM.Note_Master_Id= @Order_Id ");
        }
        else if (mode == 'R')
        {
          oStrBld.Append("NM.Misc1= @Order_Id ");
        }
        // One parameter serves whichever column the mode chose; the id is trimmed, so a null
        // Order_Id throws before the query is sent.
        oCol.Add(IDBAccess.GetINParameter("@Order_Id", Order_Id.Trim(), DbType.String));
        return (IDBAccess.GetDataTable(oStrBld.ToString(), oCol.ToArray()));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }

    internal string DB_GetCDMisc2(string entityid)
    {
      StringBuilder oStrBld = null;
      IFINIQDBAccess IDBAccess = null;
      List<IDbDataParameter> oCol = null;
      try
      {
        oStrBld = new StringBuilder();
        IDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
        oCol = new List<IDbDataParameter>();        
        // The value returned is an entity_id, not a Misc2: the inner query takes this entity's
        // booking-center Misc2, and the outer query returns the entity whose booking-center Misc1
        // equals it, both excluding 'Hong Kong Retail'.
        oStrBld.Append(" select distinct entity_id from Common_Data with(NOLOCK) where ");
        oStrBld.Append(" Data_Type = 'EQC_SCB_BookingCenters' AND DATA_VALUE <> 'Hong Kong Retail' and ");
        oStrBld.Append(" Misc1 = (select distinct Misc2 from Common_Data with(NOLOCK) where Data_Type = 'EQC_SCB_BookingCenters' ");
        oStrBld.Append(" AND DATA_VALUE <> 'Hong Kong Retail' and entity_id = @entityid ) ");
        oCol.Add(IDBAccess.GetINParameter("@entityid", entityid.Trim(), DbType.String));
        // The DISTINCT outer query can still match more than one entity, and the inner '='
        // requires a single Misc2, or SQL Server raises an error; a scalar read yields a single
        // string.
        return (IDBAccess.ExecuteStringScalar(oStrBld.ToString(), oCol.ToArray(), ""));
      }
      catch (Exception ex)
      {
        throw ex;
      }
      finally
      {
        oStrBld = null;
        IDBAccess = null;
        oCol = null;
      }
    }
  }
}
