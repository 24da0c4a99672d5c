/*
 * Reads lookup lists of cities, countries, sectors and share types from the common database and
 * returns each as a DataTable with Code and Value columns. Each method builds its query in the
 * shared sql builder and creates the shared oConn accessor on first use, then reuses it. It checks
 * that the source table exists before querying and wraps any failure in an exception naming the
 * method.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_AssetDef
    {
        public DataTable DB_GetCity()
        {
            // Returned as-is, with no columns, when Common_Data is missing, so callers must cope
            // with an empty table that has no schema.
            DataTable dtb = new DataTable();

            try
            {
                // A fresh builder is needed on each call because sql is a field shared by these
                // methods and would otherwise keep text from an earlier query.
                sql = new StringBuilder();

                if (oConn == null)
                {
                    // The accessor is kept in oConn, so later calls to these lookups reuse it
                    // instead of opening another.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (oConn.IsTableExists("Common_Data"))
                {
                    // The common database name is prefixed with ".." so the query reaches
                    // Common_Data in that database through the connection opened on
                    // DBN.CommonDBName.
                    sql.Append("SELECT DISTINCT Data_Value  as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("" + ".." + "Common_Data with(nolock) ");
                    // with(nolock) reads without taking shared locks, so uncommitted rows can
                    // appear. ORDER BY 1 sorts by Code, and Value is always blank for cities.
                    sql.Append(" where data_Type='City' ORDER BY 1  ");

                    dtb = oConn.GetDataTable(sql.ToString());

                    return dtb;
                }
                else
                    return dtb;
            }
            catch (Exception Ex)
            {
                // The caught exception stays as InnerException; only the message gains the method
                // name.
                throw new Exception("Error occurred at DB_GetCity :" + Ex.Message, Ex);
            }
        }

        public DataTable DB_GetCountry()
        {
            DataTable dtb = new DataTable();

            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // This method checks for country_Master rather than Common_Data. A missing table
                // again yields an empty DataTable.
                if (oConn.IsTableExists("country_Master"))
                {
                    sql.Append("SELECT Country_Code  as Code,Country_Name as Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("" + ".." + "country_Master with(nolock) ");
                    // Only rows with Active_YN_Flag 'Y' are returned, sorted by name rather than
                    // by column position.
                    sql.Append(" where Active_YN_Flag='Y' Order by Country_Name ASC  ");

                    dtb = oConn.GetDataTable(sql.ToString());

                    return dtb;
                }
                else
                    return dtb;
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_GetCountry :" + Ex.Message, Ex);
            }
        }

        public DataTable DB_GetSectorFieldData()
        {
            DataTable dtb = new DataTable();

            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (oConn.IsTableExists("Common_Data"))
                {
                    sql.Append("SELECT DISTINCT Data_Value as Code,'' as Value  FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("" + ".." + "Common_Data with(nolock) ");
                    // Distinct sector names come back as Code with an empty Value, the same shape
                    // as the city list.
                    sql.Append(" where data_Type='Sector' ORDER BY 1   ");

                    dtb = oConn.GetDataTable(sql.ToString());

                    return dtb;
                }
                else
                    return dtb;
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_GetSectorFieldData :" + Ex.Message, Ex);
            }
        }

        public DataTable DB_GetStockTypeFieldData()
        {
            DataTable dtb = new DataTable();

            try
            {
                sql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                if (oConn.IsTableExists("Common_Data"))
                {
                    // The columns are swapped here: Data_Value becomes Value and Misc1 becomes
                    // Code, so ORDER BY 1 sorts by the display text. For example, (Value Ordinary,
                    // Code X) and (Value Bonus, Code Y) return Bonus first. DISTINCT applies to
                    // the pair.
                    sql.Append("SELECT DISTINCT Data_Value as Value ,Misc1 as Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("" + ".." + "Common_Data with(nolock) ");
                    sql.Append(" where data_Type='Share_Type' ORDER BY 1   ");

                    dtb = oConn.GetDataTable(sql.ToString());

                    return dtb;
                }
                else
                    return dtb;
            }
            catch (Exception Ex)
            {
                throw new Exception("Error occurred at DB_GetStockTypeFieldData :" + Ex.Message, Ex);
            }
        }

    }
}
