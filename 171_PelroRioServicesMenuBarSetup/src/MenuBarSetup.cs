/*
 * Exposes the IMenuBarSetup operations as a WCF service by passing each call to DB_MenuBarSetup.
 * The read operations convert the returned DataTable rows into data contract arrays with the
 * ToList extension; the SQL column names match the contract property names. Three of those reads
 * return null instead of an empty array when no rows come back. The update operations pass the
 * client's arrays through unchanged and return the database layer's success flag. Every operation
 * wraps any exception in PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.Services.MenuBarSetup.DataContract;
using PelroRio.Services.MenuBarSetup.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.MenuBarSetup
{

    public class MenuBarSetup : IMenuBarSetup
    {

        #region Global_Declarations
        /// <summary>
        /// Created once in the constructor; because the provider keeps no fields, sharing it across
        /// calls on one service instance carries no state.
        /// </summary>
        DB_MenuBarSetup oDB;
        #endregion Global_Declarations

        #region Public_Methods

        #region Constructor
        public MenuBarSetup()
        {
            oDB = new DB_MenuBarSetup();
        }

        #endregion

        /// <summary>
        /// Method to Get Menu Headers
        /// </summary>
        public MenuHeadersData[] GetMenuHeaders()
        {
            System.Data.DataTable dtResMH = new System.Data.DataTable();
            try
            {
                dtResMH = oDB.DB_GetMenuHeaders();

                if (dtResMH.Rows.Count > 0)
                {
                    return dtResMH.ToList<MenuHeadersData>().ToArray();
                }
                else
                {
                    // A zero-row result yields null, not an empty array, so callers must check for
                    // null before using the list.
                    return null;
                }
            }
            catch (Exception e) { throw new PelroRioServiceException(e); }
        }

        /// <summary>
        /// Method to Get All Page Names
        /// </summary>
        public PageNameData[] GetAllPageNames()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {
                dt = oDB.DB_GetAllPageNames();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<PageNameData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e) { throw new PelroRioServiceException(e); }
        }

        /// <summary>
        /// Method to Get Page Info
        /// </summary>
        public PageInfoData[] GetPageInfo()
        {
            System.Data.DataTable dtPageInfo = new System.Data.DataTable();
            try
            {
                dtPageInfo = oDB.DB_GetPageInfo();

                if (dtPageInfo.Rows.Count > 0)
                {
                    return dtPageInfo.ToList<PageInfoData>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e) { throw new PelroRioServiceException(e); }
        }

        /// <summary>
        /// Method to Update Menu Headers
        /// </summary>
        /// <param name="oChangedHeadersList">Changed Header Captions List</param>
        public bool UpdateMenuHeaders(UDT_MenuHeadersData[] oChangedHeadersList)
        {
            try
            {
                // Null and empty lists are handled by the provider: an empty list returns true,
                // and a null list throws and arrives here wrapped.
                return oDB.DB_UpdateMenuHeaders(oChangedHeadersList);
            }
            catch (Exception e) { throw new PelroRioServiceException(e); }
        }

        /// <summary>
        /// Method to update Page Info
        /// </summary>
        /// <param name="oChangedPagesList">Changed Captions and Order List</param>
        public bool UpdatePageInfo(UDT_PageInfoData[] oChangedPagesList)
        {
            try
            {
                return oDB.DB_UpdatePageInfo(oChangedPagesList);
            }
            catch (Exception e) { throw new PelroRioServiceException(e); }
        }
        public UDT_MenuDetailFiltered[] DB_GetFilteredPageNames(string strmenu)
        {
            try
            {

                // Unlike the other reads, this one has no row-count check, so it never takes the
                // null-on-empty path.
                return oDB.DB_GetFilteredPageNames(strmenu).ToList<UDT_MenuDetailFiltered>().ToArray();

            }
            catch (Exception ex)
            { throw new PelroRioServiceException(ex); }
        }
        #endregion

    }
}
