/*
 * Reads lookup lists from the common database as two-column tables of Code and Value. Sub-sector,
 * city, sector and share-type lists come from Common_Data rows filtered by data_Type, and the
 * country list comes from the active rows of country_Master. Each method reuses the class's shared
 * oConn accessor or creates one through the factory, builds its query in the shared sql builder,
 * and queries only after checking that the source table exists. Each method clears oConn in
 * finally, so a later call creates a new accessor unless something else sets the field first.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.INTMap;
using System.Linq;


namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_AssetDef
    {
        /// <summary>
        /// Returns each distinct sub-sector Data_Value as Code, with Value always an empty string.
        /// </summary>
        public DataTable DB_GetSubSector()
        {
            DataTable dtSector = new DataTable();
            try
            {
                sql = new StringBuilder();

                // The accessor is created only when oConn is null, so an accessor already held in
                // the shared field is used as it is.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // If Common_Data does not exist, no query runs and the new empty DataTable, which
                // has no columns, is returned.
                if (oConn.IsTableExists("Common_Data"))
                {
                    sql.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    // ORDER BY 1 sorts on the first selected column, here the Code values.
                    sql.Append(" where data_Type='Sub_Sector' ORDER BY 1 ");
                    dtSector = oConn.GetDataTable(sql.ToString());
                    return dtSector;
                }
                return dtSector;
            }
            catch (Exception ex)
            {
                // Wraps any failure in a plain Exception whose message starts with the method name
                // and keeps the original as the inner exception.
                throw new Exception("Error occurred at DB_GetSubSector :" + ex.Message, ex);
            }
            finally
            {
                if (dtSector != null) dtSector.Dispose();
                // Clearing the shared fields runs after every return or throw, so the next lookup
                // cannot pick up this call's accessor.
                oConn = null;
                sql = null;
            }
        }

        /// <summary>
        /// Same pattern as the sub-sector lookup, but the rows are filtered to data_Type 'City'.
        /// </summary>
        public DataTable DB_GetCity()
        {
            DataTable dtCity = new DataTable();
            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (oConn.IsTableExists("Common_Data"))
                {

                    sql.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    sql.Append(" where data_Type='City' ORDER BY 1  ");
                    dtCity = oConn.GetDataTable(sql.ToString());
                    return dtCity;
                }
                return dtCity;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetCity :" + ex.Message, ex);
            }
            finally
            {
                if (dtCity != null) dtCity.Dispose();
                oConn = null;
            }
        }

        public DataTable DB_GetCountry()
        {
            DataTable dtCountry = new DataTable();
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                // Countries come from country_Master rather than Common_Data, so this method
                // checks for that table instead.
                if (oConn.IsTableExists("country_Master"))
                {

                    sql.Append("SELECT Country_Code  as Code,'' as Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..country_Master with(nolock) ");
                    // Only rows with Active_YN_Flag 'Y' are returned, sorted by Country_Name,
                    // which is not itself among the returned columns.
                    sql.Append(" where Active_YN_Flag='Y' Order by Country_Name ASC  ");
                    dtCountry = oConn.GetDataTable(sql.ToString());
                    return dtCountry;
                }
                return dtCountry;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetCountry :" + ex.Message, ex);
            }
            finally
            {
                if (dtCountry != null) dtCountry.Dispose();
                oConn = null;
            }
        }

        /// <summary>
        /// Same pattern as the sub-sector lookup, but the rows are filtered to data_Type 'Sector'.
        /// </summary>
        public DataTable DB_GetSectorFieldData()
        {
            DataTable dtSector = new DataTable();
            try
            {
                sql = new StringBuilder();
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (oConn.IsTableExists("Common_Data"))
                {

                    sql.Append("SELECT DISTINCT Data_Value as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    sql.Append(" where data_Type='Sector' ORDER BY 1   ");
                    dtSector = oConn.GetDataTable(sql.ToString());
                    return dtSector;
                }
                return dtSector;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetSectorFieldData :" + ex.Message, ex);
            }
            finally
            {
                if (dtSector != null) dtSector.Dispose();
                oConn = null;
            }
        }

        public DataTable DB_GetStockTypeFieldData()
        {
            DataTable dtShareType = new DataTable();
            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                if (oConn.IsTableExists("Common_Data"))
                {
                    // Unlike the other lookups, Data_Value fills Value and Misc1 fills Code, so
                    // callers get a real code and label pair.
                    sql.Append("SELECT DISTINCT Data_Value as Value ,Misc1 as Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    // Because Value is the first selected column, ORDER BY 1 sorts by Data_Value
                    // here, not by Code. DISTINCT applies to the whole pair, so one Data_Value can
                    // appear once for each different Misc1.
                    sql.Append(" where data_Type='Share_Type' ORDER BY 1   ");
                    dtShareType = oConn.GetDataTable(sql.ToString());
                    return dtShareType;
                }
                return dtShareType;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetStockTypeFieldData :" + ex.Message, ex);
            }
            finally
            {
                if (dtShareType != null) dtShareType.Dispose();
                oConn = null;
            }
        }
    }
}
