/*
 * Exposes a service that lists asset ISIN codes with their execution venues and bulk-updates those
 * venues from uploaded records. Each service method creates a fresh DB_Asset_bulkupload, calls its
 * matching method, and turns the returned table or flag into the contract result. The database
 * class builds SQL text against the AssetDef table through an accessor that it holds in fields
 * between steps. Database errors are rethrown with the method name added, then wrapped in
 * PelroRioServiceException by the service layer.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Asset_BulkUpload
{
    /// <summary>
    /// Service contract for reading ISIN and venue pairs, reading ISIN codes alone, and saving
    /// venue updates keyed by ISIN.
    /// </summary>
    [ServiceContract()]
    public interface IAsset_bulkupload
    {
        [OperationContract()]
        DC_Asset_bulkupload[] Get_AssetBulkupload();
        [OperationContract()]
        bool DB_Save_AssetBulkUpload_Excel_Records(DC_Asset_bulkupload[] dc_Asset_);
        [OperationContract]
        DC_Asset[] Get_ISINCode();
    }

    /// <summary>
    /// One uploaded row: the ISIN selects the AssetDef rows, and ExecutionVenue is the value
    /// written to them.
    /// </summary>
    public class DC_Asset_bulkupload
    {
        [DataMember()]
        public string ISIN_code { get; set; }
        [DataMember()]
        public string ExecutionVenue { get; set; }
    }

    public class DC_Asset
    {
        [DataMember()]
        public string ISIN_code { get; set; }
    }

    class DB_Asset_bulkupload
    {
        /// <summary>
        /// Shared by the methods of one instance and rebuilt by each call, so a single instance
        /// must not run two calls at once.
        /// </summary>
        StringBuilder strSQL;
        IFINIQDBAccess I_dbConn;

        public DataTable Get_AssetBulkupload()
        {

            DataTable DT = null;
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                DT = new DataTable();

                // DISTINCT applies to the pair, so an ISIN stored with two different venues is
                // returned twice.
                strSQL.AppendLine("SELECT distinct ISIN_code ,ExecutionVenue  ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                // Rows with a null or empty ISIN are dropped and the rest sorted ascending,
                // matching Get_ISINCode.
                strSQL.AppendLine(" where ISIN_code IS NOT NULL and ISIN_code != '' order by ISIN_code asc");

                DT = I_dbConn.GetDataTable(strSQL.ToString());
                return DT;
            }
            catch (Exception ex)
            {
                // Only the inner message is kept, prefixed with the method name, before the
                // service layer wraps it again.
                throw new Exception("Exception During Get_AssetBulkupload(): " + ex.Message);
            }
        }

        public bool DB_Save_AssetBulkupload_Excel_Records(DC_Asset_bulkupload[] DT)
        {
            long i;
            bool result = true;
            try
            {
                // The service creates a new instance for each save, so this field is null on entry
                // and a new accessor is fetched.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // An empty array skips the loop and returns true; a null array throws inside the
                // try and comes out as the wrapped exception.
                for (i = 0; i <= (DT.Length - 1); i++)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef");
                    strSQL.AppendLine("set  ");
                    // A null venue is written as an empty string, and each single quote is doubled
                    // so the value stays inside the SQL literal.
                    strSQL.AppendLine("  ExecutionVenue = '" + (DT[i].ExecutionVenue ?? "").Replace("'", "''") + "' ");
                    // The update hits every AssetDef row with this ISIN, so duplicate ISINs in the
                    // table all receive the same venue.
                    strSQL.AppendLine(" Where ISIN_code ='" + (DT[i].ISIN_code ?? "").Replace("'", "''") + "'");

                    // Execute SQL statement
                    if (I_dbConn.ExecuteSQL(strSQL.ToString()))
                    {
                        // This leaves result as it was, so one failed row keeps it false. With
                        // three rows where the second fails, all three statements still run and
                        // false is returned.
                        result &= true;
                    }
                    else
                    {
                        result = false;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During DB_Save_AssetBulkupload_Excel_Records(): " + ex.Message);
            }
            finally
            {
                // Clearing both fields means a later call on this instance must fetch a new
                // accessor.
                strSQL = null;
                I_dbConn = null;
            }
        }

        public DataTable Get_ISINCode()
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                DataTable DT = new DataTable();

                strSQL.AppendLine("SELECT distinct ISIN_code  ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where ISIN_code IS NOT NULL and ISIN_code != '' order by ISIN_code asc");

                return I_dbConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Exception During Get_ISINCode(): " + ex.Message);
            }
        }
    }

    public class Asset_bulkupload : IAsset_bulkupload
    {
        public DC_Asset_bulkupload[] Get_AssetBulkupload()
        {
            DB_Asset_bulkupload asstbulkupldDB = new DB_Asset_bulkupload();
            try
            {
                DataTable DT = new DataTable("Assetdef");
                return (asstbulkupldDB.Get_AssetBulkupload().ToList<DC_Asset_bulkupload>().ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                asstbulkupldDB = null;
            }
        }

        public bool DB_Save_AssetBulkUpload_Excel_Records(DC_Asset_bulkupload[] dc_Asset_)
        {
            DataTable DT = new DataTable();
            DataTable DT1 = new DataTable();
            DB_Asset_bulkupload asstbulkupldDB = new DB_Asset_bulkupload();

            try
            {
                DC_Asset_bulkupload[] Arr = dc_Asset_;
                DT = Arr.ToDataTable<DC_Asset_bulkupload>();
                if (asstbulkupldDB.DB_Save_AssetBulkupload_Excel_Records(dc_Asset_))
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
                // Unlike the two read methods, save failures are wrapped with the disk-file log
                // destination.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {

                asstbulkupldDB = null;
            }
        }

        public DC_Asset[] Get_ISINCode()
        {
            DB_Asset_bulkupload asstbulkupldDB = new DB_Asset_bulkupload();
            try
            {
                DataTable DT = new DataTable("ISINData");
                return (asstbulkupldDB.Get_ISINCode().ToList<DC_Asset>().ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                asstbulkupldDB = null;
            }
        }
    }
}
