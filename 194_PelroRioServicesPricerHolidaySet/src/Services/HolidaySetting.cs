/*
 * Exposes the holiday-setting operations through the IHolidaySetting service contract, passing
 * each one to a single DP_HolidaySetting created in the constructor. The read methods turn the
 * returned DataTable into contract arrays with the ToList extension. The product and date-mode
 * lists then drop entries whose name or value is null, empty or whitespace. Insert, delete and
 * update pass the contract array straight through and return the provider's result. Errors,
 * including the provider's own PelroRioServiceException, are wrapped again with
 * LogDestination.DISKFILE.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PricerHolidaySetting.DataContract;
using PelroRio.Services.PricerHolidaySetting.DB_DataProvider;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Services.PricerHolidaySetting.Services
{
    /// <summary>
    /// WCF service for listing products and date modes and reading and changing holiday rows; every
    /// method wraps failures in PelroRioServiceException logged to the audit log.
    /// </summary>
    public class HolidaySetting : IHolidaySetting
    {
        #region == Private Data Members ==

        /// <summary>
        /// The data provider holds no state, so every operation of this instance can reuse it.
        /// </summary>
        private DP_HolidaySetting oDB;
        #endregion

        #region == Constructor ==
        /// <summary>
        /// Constructor()
        /// </summary>
        HolidaySetting()
        {
            // Builds the single data provider that each operation of this service object uses.
            oDB = new DP_HolidaySetting();
        }

        #endregion

        #region == Product List IHolidaySetting Members ==


        /// <summary>
        /// Get_ProductList
        /// </summary>
        public DC_ProductList[] Get_ProductList()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Get_ProductList();
                List<DC_ProductList> list = new List<DC_ProductList>();
                // ToList maps the table rows to DC_ProductList objects, replacing the empty list
                // created just above.
                list = dt.ToList<DC_ProductList>();


                // Stepping i back after RemoveAt makes the loop re-check the same index, which now
                // holds the next item. For example, with names A, empty, whitespace, B, index 1 is
                // removed twice in a row and the result is A, B.
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(list[i].Product_Name))
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }

                return list.ToList().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }


        /// <summary>
        /// Get_HolidayGrid
        /// </summary>
        public DC_FillGrid_Holiday[] Get_HolidayGrid(string entityid, string productid)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Fill_Holiday(entityid, productid);
                // Rows are mapped exactly as DB_Fill_Holiday returns them; nothing is filtered
                // here.
                return dt.ToList<DC_FillGrid_Holiday>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }


        /// <summary>
        /// Get_DateMode
        /// </summary>
        public DC_DateMode[] Get_DateMode()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_DateMode();
                List<DC_DateMode> list = new List<DC_DateMode>();
                list = dt.ToList<DC_DateMode>();


                // Uses the same step-back removal as Get_ProductList, here dropping blank
                // data_value entries.
                for (int i = 0; i < list.Count; i++)
                {
                    if (string.IsNullOrWhiteSpace(list[i].data_value))
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }

                return list.ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
            finally
            {
                if (dt != null) { dt.Dispose(); }
            }
        }

        /// <summary>
        /// Get_InsertHoliday
        /// </summary>
        public string Get_InsertHoliday(DC_InsertHoliday[] I_DC_InsertHoliday)
        {
            try
            {
                // Returns the provider's "Record already exists." message, or "True" or "False".
                return oDB.DB_Insert_HolidaySetting(I_DC_InsertHoliday);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
        }

        /// <summary>
        /// Get_DeleteHoliday
        /// </summary>
        public bool Get_DeleteHoliday(DC_DeleteHoliday[] I_DC_DeleteHoliday)
        {
            try
            {
                // Passes the array through unchanged; the provider uses only its first element.
                return oDB.DB_Delete_HolidaySetting(I_DC_DeleteHoliday);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
        }




        /// <summary>
        /// Get_UpdateHoliday
        /// </summary>
        public bool Get_UpdateHoliday(DC_InsertHoliday[] I_DC_InsertHoliday)
        {
            try
            {
                // The update reuses DC_InsertHoliday, and its Created_By value is written to the
                // row's Updated_By.
                return oDB.DB_Update_HolidaySetting(I_DC_InsertHoliday);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE);
            }
        }

        #endregion

        #region == Private Methods ==


        #endregion

    }
}
