/*
 * Reads and updates menu registration rows in the Registeration table of the common database.
 * Three read methods build fixed SELECT text, append whatever DB_Com_Methods.WNLC() returns after
 * the table name, and return the rows as a DataTable. A fourth read binds the menu caption as a
 * SQL parameter. The two update methods each open a transaction on one accessor: caption renames
 * run as one UPDATE per changed pair, while page changes go to the stored procedure
 * USP_MenuSetUpPageInfo as one table parameter. Every query keeps only rows whose App_Path ends in
 * .aspx, and each method rethrows any exception it catches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MenuBarSetup.DataContract;

namespace PelroRio.Services.MenuBarSetup.DB_Provider
{
    /// <summary>
    /// Holds no fields, so each call builds its own accessor and SQL text, and instances carry no
    /// state between calls.
    /// </summary>
    internal class DB_MenuBarSetup
    {
        #region DB_Methods

        /// <summary>
        /// This Method used to get Menu Names from DataBase
        /// </summary>
        internal System.Data.DataTable DB_GetMenuHeaders()
        {
            const string CS_METHOD_NAME = "DB_Provider::DB_MenuBarSetup::DB_GetMenuHeaders()";
            IFINIQDBAccess iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            try
            {

                strSQL = new StringBuilder();
                // The inner query groups pages by caption and keeps the smallest app_menu_order in
                // each group, so a header is ranked by its earliest page; a caption with pages at
                // orders 5 and 2 sorts at 2. The outer select then drops the order column, so only
                // captions are returned.
                strSQL.Append(" select  App_MenuHeader_Caption from ( SELECT App_MenuHeader_Caption, min(app_menu_order) AS app_menu_order from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration").Append(DB_Com_Methods.WNLC());
                // Rows with an empty caption are left out, so pages not placed under any header
                // add no menu name.
                strSQL.AppendLine(" where App_MenuHeader_Caption <>'' and App_Path like '%.aspx' group by App_MenuHeader_Caption ) t  order by app_menu_order asc ");
                IFINIQDBAccess iPelroRio_Accessor1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                return iPelroRio_Accessor1.GetDataTable(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception e)
            { throw e; }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// This Method used to get All Page Names
        /// </summary>
        internal System.Data.DataTable DB_GetAllPageNames()
        {
            const string CS_METHOD_NAME = "DB_Provider::DB_MenuBarSetup::DB_GetAllPageNames()";
            IFINIQDBAccess iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            try
            {

                strSQL = new StringBuilder();
                // Name and order are joined into one string, so a page Orders at order 3 comes
                // back as Orders|3. Distinct then merges only rows that match in both parts, and
                // the result is sorted by that joined text.
                strSQL.Append(" select  distinct App_Name + '|' + Convert(NVarchar(10),App_Menu_Order) As App_Name  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration").Append(DB_Com_Methods.WNLC());
                // Unlike the header queries, this one also keeps pages whose caption is empty.
                strSQL.AppendLine(" Where App_Path like '%.aspx'  order by App_Name  ");
                IFINIQDBAccess iPelroRio_Accessor1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                return iPelroRio_Accessor1.GetDataTable(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception e)
            { throw e; }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// This Method used to get Page Info from DataBase
        /// </summary>
        internal System.Data.DataTable DB_GetPageInfo()
        {
            const string CS_METHOD_NAME = "DB_Provider::DB_MenuBarSetup::DB_GetPageInfo()";
            IFINIQDBAccess iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            try
            {

                strSQL = new StringBuilder();
                // Returns the same joined name|order form as DB_GetAllPageNames, alongside the
                // caption, the order and App_Id.
                strSQL.Append(" select App_Name + '|' + Convert(NVarchar(10),App_Menu_Order) as App_Name, App_MenuHeader_Caption, app_menu_order,App_Id  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration").Append(DB_Com_Methods.WNLC());
                // Rows are sorted by menu order first, with the joined name breaking ties.
                strSQL.AppendLine(" where App_MenuHeader_Caption <>'' and App_Path like '%.aspx' order by app_menu_order,App_Name ");
                IFINIQDBAccess iPelroRio_Accessor1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                
                return iPelroRio_Accessor1.GetDataTable(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception e)
            { throw e; }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// This method used to update Menu Header Captions
        /// </summary>
        internal bool DB_UpdateMenuHeaders(UDT_MenuHeadersData[] oChangedHeadersList)
        {
            const string CS_METHOD_NAME = "DB_Provider::DB_MenuBarSetup::DB_UpdateMenuHeaders()";
            IFINIQDBAccess iPelroRio_Accessor = null;
            iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            strSQL = new StringBuilder();
            bool bIsTranSuccessFinal = false;
            try
            {

                strSQL = new StringBuilder();


                // An empty list succeeds without opening a transaction. A null list throws on
                // Length, and that exception is rethrown.
                if (oChangedHeadersList.Length == 0)
                {
                    return true;
                }

                // All the updates below share this transaction; if a statement reports failure,
                // the renames already run are rolled back.
                iPelroRio_Accessor.BeginTransaction(OnErrorAction.RollBack);

                // Entries run in array order, and each UPDATE renames every row that has the old
                // caption. A later entry whose old caption equals an earlier new one therefore
                // also moves the rows the earlier entry renamed: A to B followed by B to C leaves
                // all of them under C.
                for (int cs = 0; cs <= oChangedHeadersList.Length - 1; cs++)
                {
                    strSQL.Clear();
                    strSQL.Append(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration").Append(DB_Com_Methods.WRLC());
                    // Single quotes are doubled, so a caption such as Report's is written into the
                    // literal as 'Report''s' and the apostrophe does not end the string.
                    strSQL.AppendLine(" set App_MenuHeader_Caption ='" + oChangedHeadersList[cs].New_App_MenuHeader_Caption.ToString().Replace("'", "''") + "' where App_MenuHeader_Caption = '" + oChangedHeadersList[cs].Old_App_MenuHeader_Caption.ToString().Replace("'", "''") + "' ");

                    bool bIsTranSuccess = iPelroRio_Accessor.ExecuteSQL(strSQL.ToString());

                    // The flag ends true only if every statement reported success; the first
                    // failure stops the loop.
                    if (bIsTranSuccess)
                    { bIsTranSuccessFinal = true; }
                    else
                    { bIsTranSuccessFinal = false; break; }

                }

                if (bIsTranSuccessFinal)
                {
                    iPelroRio_Accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    iPelroRio_Accessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception e)
            { throw e; }
            finally
            {
                iPelroRio_Accessor = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// This method used to update Page Names and Ordering
        /// </summary>
        internal bool DB_UpdatePageInfo(UDT_PageInfoData[] oChangedPagesList)
        {
            const string CS_METHOD_NAME = "DB_Provider::DB_MenuBarSetup::DB_UpdatePageInfo()";
            IFINIQDBAccess iPelroRio_Accessor = null;
            iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            StringBuilder strdelSQL = new StringBuilder();
            bool bIsTranSuccessFinal = false;
            System.Data.DataTable dtResult = null;
            try
            {


                // As with headers, empty input returns true with no database call.
                if (oChangedPagesList.Length == 0)
                {
                    return true;
                }


                // The whole array becomes a DataTable that is sent as the single table parameter
                // @UDT_PageInfoData. All changes are therefore applied in one procedure call
                // instead of one statement per entry.
                dtResult = oChangedPagesList.ToDataTable<UDT_PageInfoData>();

                iPelroRio_Accessor.BeginTransaction(OnErrorAction.RollBack);

                IDbDataParameter[] oParams = new IDbDataParameter[2];
                iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParams[0] = new SqlParameter("@UDT_PageInfoData", dtResult);
                // The procedure's boolean result alone decides between the commit and the rollback
                // below.
                if (iPelroRio_Accessor.ExecuteStoredProc("USP_MenuSetUpPageInfo", oParams))
                {
                    bIsTranSuccessFinal = true;
                }
                else
                {
                    bIsTranSuccessFinal = false;
                }



                if (bIsTranSuccessFinal)
                {
                    iPelroRio_Accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;

                }
                else
                {
                    iPelroRio_Accessor.RollBackTransaction(true);
                    return false;
                }
            }

            catch (Exception e)
            { throw e; }
            finally
            {
                iPelroRio_Accessor = null;
            }
        }


        internal System.Data.DataTable DB_GetFilteredPageNames(string strmenu)
        {
            const string CS_METHOD_NAME = "DB_Provider::DB_GetFilteredPageNames::DB_GetFilteredPageNames()";
            IFINIQDBAccess iPelroRio_Accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder strSQL = new StringBuilder();
            try
            {

                strSQL = new StringBuilder();
                strSQL.Append(" select  distinct App_Id, App_Menu_Order  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Registeration").Append(DB_Com_Methods.WNLC());
                // The caption is bound as @strmenu instead of being written into the text. Order
                // by 2 sorts on App_Menu_Order, the second selected column.
                strSQL.AppendLine(" Where App_Path like '%.aspx' AND App_MenuHeader_Caption = @strmenu order by 2  ");
                IFINIQDBAccess iPelroRio_Accessor1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();
                // A null menu is sent as an empty string, which matches only pages with an empty
                // caption.
                lstParams.Add(new SqlParameter("@strmenu", strmenu ?? string.Empty));

                return iPelroRio_Accessor1.GetDataTable(strSQL.ToString(), lstParams.ToArray());
            }
            catch (Exception e)
            { throw e; }
            finally
            {
                strSQL = null;
            }
        }

        #endregion

    }
}
