/*
 * Reads and writes rows of the NetQEN_HolidaySettings table in the common database, along with the
 * product list and the date-mode lookup values. Each method builds its SQL in a StringBuilder and
 * takes a fresh accessor from PELRORIO_DB_FACTORY for DBN.CommonDBName. It binds caller values as
 * string parameters and returns a DataTable, a bool or a status string. The insert, update and
 * delete methods read only the first element of the contract array they receive. The insert runs a
 * count query before writing, so a second row with the same date mode, entity and product key is
 * refused. Any exception is wrapped in PelroRioServiceException with LogDestination.DISKFILE.
 */
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Text;

namespace PelroRio.Services.PricerHolidaySetting.DB_DataProvider
{
    /// <summary>
    /// Builds SQL against the common database named by PELRORIO_DBN; every value taken from the
    /// caller is sent as a string parameter.
    /// </summary>
    public class DP_HolidaySetting
    {

        #region == Common Data Provider ==
        /// <summary>
        /// DB_Get_ProductList
        /// </summary>
        public DataTable DB_Get_ProductList()
        {
            StringBuilder sbSQLCmd = null;
            try
            {
                sbSQLCmd = new StringBuilder();
                // The accessor is created per call from the factory; nothing is cached between
                // calls.
                IFINIQDBAccess dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbSQLCmd.Append(" Select [Product_Id], [Product_Name]");
                // The text from DB_Com_Methods.WNLC() is appended right after the table name, as
                // in the other read queries.
                sbSQLCmd.Append(" From " + PELRORIO_DBN.Instance().CommonDBName + "..product_class " + DB_Com_Methods.WNLC());
                sbSQLCmd.Append(" ORDER BY Product_Name");
                // Returns every product row sorted by name; blank names are not filtered here but
                // in the service's Get_ProductList.
                return dbaccess.GetDataTable(sbSQLCmd.ToString());
            }
            catch (Exception ex)
            { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE); }
            finally
            {               
                sbSQLCmd = null;
            }
        }

        /// <summary>
        /// DB_Fill_Holiday
        /// </summary>
        public DataTable DB_Fill_Holiday(string entityid, string productid)
        {
            // Returns the holiday rows for one entity, joined to product_class so that each row
            // also carries Product_Name.
            StringBuilder sbSQLCmd; IFINIQDBAccess dbaccess;
            DataTable dt = new DataTable();
            IDbDataParameter[] arrIDataParameter;
            try
            {
                sbSQLCmd = new StringBuilder();
                arrIDataParameter = new IDbDataParameter[2];
                dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSQLCmd.Append(" SELECT [DateMode],[DCY_HOL],[ACY_HOL],[LCY_HOL],[GCY_HOL],[DCD_HOL],[Direction],[LCY_WeekEnd_HOL],[WeekEnd_Direction],[HCY_HOL],[USD_HOL],[GCY_IN_Deal_Pair_HOL], PC.Product_Name, PC.Product_Id, [DCY_NDF_HOL], [ACY_NDF_HOL], HO.Updated_At, HO.Updated_By ");
                sbSQLCmd.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings HO " + DB_Com_Methods.WNLC());
                // The LEFT OUTER JOIN keeps holiday rows whose Product_Id has no product_class
                // match; for those rows Product_Name and PC.Product_Id come back NULL. READPAST on
                // the joined table makes SQL Server skip locked rows instead of waiting for them.
                sbSQLCmd.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..product_class PC with  (READPAST) ON HO.Product_Id = PC.Product_Id");
                sbSQLCmd.Append(" WHERE entityid = @entityid");
                // A productid of "0" means all products: the product filter is left out and only
                // entityid narrows the rows. Any other value adds the equality filter on
                // HO.Product_Id.
                if (productid != "0")
                {
                    sbSQLCmd.Append(" And HO.Product_Id = @productid");
                }
                // Rows sort by product name, then by date mode in a fixed business order from
                // TRADEDATE (1) to MATURITYDATE_MONTHEND (10). For example, within one product
                // SPOTDATE (3) comes before EXPIRYDATE (7), even though alphabetical order would
                // reverse them. A DateMode not listed gets NULL from the CASE, and SQL Server puts
                // NULLs first in ascending order; the same holds for NULL product names from the
                // left join.
                sbSQLCmd.Append(" ORDER BY Product_Name ASC ");
                sbSQLCmd.Append(" ,CASE DateMode ");
                sbSQLCmd.Append(" WHEN 'TRADEDATE' THEN 1 ");
                sbSQLCmd.Append(" WHEN 'T+1DATE' THEN 2 ");
                sbSQLCmd.Append(" WHEN 'SPOTDATE' THEN 3 ");
                sbSQLCmd.Append(" WHEN 'VALUEDATE' THEN 4 ");
                sbSQLCmd.Append(" WHEN 'EXPIRYDATE_FF' THEN 5 ");
                sbSQLCmd.Append(" WHEN 'F+1DATE' THEN 6 ");
                sbSQLCmd.Append(" WHEN 'EXPIRYDATE' THEN 7 ");
                sbSQLCmd.Append(" WHEN 'M-1DATE' THEN 8 ");
                sbSQLCmd.Append(" WHEN 'MATURITYDATE' THEN 9 ");
                sbSQLCmd.Append(" WHEN 'MATURITYDATE_MONTHEND' THEN 10 ");
                sbSQLCmd.Append(" END ASC ");

                
                // Parameter names must match the placeholders in the SQL text; both parameters are
                // bound even when the product filter is left out.
                arrIDataParameter[0] = dbaccess.GetINParameter("@entityid", entityid, DbType.String);
                arrIDataParameter[1] = dbaccess.GetINParameter("@productid", productid, DbType.String);
                dt = dbaccess.GetDataTable(sbSQLCmd.ToString(), arrIDataParameter);

                return dt;
            }
            catch (Exception ex)
            { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE); }
            finally
            {
                dbaccess = null;
                sbSQLCmd = null;
                arrIDataParameter = null;
                if (dt != null) { dt.Dispose(); }
            }
        }

        /// <summary>
        /// DB_DateMode
        /// </summary>
        public DataTable DB_DateMode()
        {

            // Returns the distinct date-mode values stored under data_type
            // 'HolidaySettingDateMode' in common_data, plus an upper-cased copy of each named
            // DataValue.
            StringBuilder sbSQLCmd;
            DataTable dt = new DataTable();
            try
            {
                sbSQLCmd = new StringBuilder();
                IFINIQDBAccess dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSQLCmd.Append("SELECT DISTINCT data_value ,upper(data_value) AS DataValue");
                sbSQLCmd.Append(" From " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC());
                sbSQLCmd.Append("WHERE data_type = 'HolidaySettingDateMode'");
                // Ordering uses the upper-cased copy, descending; for example, VALUEDATE comes
                // before SPOTDATE, which comes before EXPIRYDATE.
                sbSQLCmd.Append("ORDER BY DataValue DESC");
                dt = dbaccess.GetDataTable(sbSQLCmd.ToString());
                return dt;
            }
            catch (Exception ex)
            { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE); }
            finally
            {
                sbSQLCmd = null;
                if (dt != null) { dt.Dispose(); }
            }

        }

        /// <summary>
        /// DB_Insert_HolidaySetting
        /// </summary>
        public string DB_Insert_HolidaySetting(DataContract.DC_InsertHoliday[] I_DC_InsertHoliday)
        {

            // Inserts one holiday row built from I_DC_InsertHoliday[0]. It returns "Record already
            // exists." when a row with the same date mode, entity and product is present;
            // otherwise it returns the text of ExecuteSQL's bool, "True" or "False". Later array
            // elements are ignored. An empty array throws IndexOutOfRangeException, which is
            // wrapped like any other error.
            StringBuilder sbSQLCmd; IFINIQDBAccess dbaccess; IDbDataParameter[] arrIDataParameter, arrIDataParametercnt;
            bool blnResult = false;
            DataTable dt = new DataTable();
            try
            {
                sbSQLCmd = new StringBuilder();
                dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrIDataParameter = new IDbDataParameter[18];
                arrIDataParametercnt = new IDbDataParameter[3];
                // The count query runs before the insert and uses the same three key values the
                // insert will write.
                sbSQLCmd.Append(" SELECT Count(datemode) FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings " + DB_Com_Methods.WNLC());
                sbSQLCmd.AppendLine(" WHERE datemode = @DateMode ");
                sbSQLCmd.AppendLine(" AND EntityId = @entityid");
                sbSQLCmd.AppendLine(" AND Product_Id = @Product_Id");
                arrIDataParametercnt[0] = dbaccess.GetINParameter("@DateMode", I_DC_InsertHoliday[0].DateMode, DbType.String);
                arrIDataParametercnt[1] = dbaccess.GetINParameter("@Product_Id", I_DC_InsertHoliday[0].Product_Id, DbType.String);
                arrIDataParametercnt[2] = dbaccess.GetINParameter("@entityid", I_DC_InsertHoliday[0].entityid, DbType.String);
                dt = dbaccess.GetDataTable(sbSQLCmd.ToString(), arrIDataParametercnt);
                // The count comes back as the single cell of the first row. Any text other than
                // "0" (for example "1") means the key is already taken, so the method returns
                // before the insert is built.
                if (!dt.Rows[0][0].ToString().Equals("0"))
                {
                    return "Record already exists.";
                }



                // Clearing the builder lets the same StringBuilder hold the insert statement once
                // the count query has run.
                sbSQLCmd.Clear();
                sbSQLCmd.Append("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings ");
                sbSQLCmd.Append("( datemode,Product_ID,DCY_HOL,ACY_HOL,LCY_HOL,GCY_HOL,DCD_HOL,Direction,entityid, ");
                sbSQLCmd.Append("LCY_WeekEnd_HOL,WeekEnd_Direction,HCY_HOL,USD_HOL,GCY_IN_Deal_Pair_HOL,ACY_NDF_HOL,DCY_NDF_HOL,Updated_At,Updated_By,Created_At,Created_By)");
                sbSQLCmd.Append(" values( ");
                sbSQLCmd.Append(" @DateMode,");
                sbSQLCmd.Append(" @Product_Id,");
                sbSQLCmd.Append(" @DCY_HOL,");
                sbSQLCmd.Append(" @ACY_HOL,");
                sbSQLCmd.Append(" @LCY_HOL,");
                sbSQLCmd.Append(" @GCY_HOL,");
                sbSQLCmd.Append(" @DCD_HOL,");
                sbSQLCmd.Append(" @Direction,");
                sbSQLCmd.Append(" @entityid,");
                sbSQLCmd.Append(" @LCY_WeekEnd_HOL,");
                sbSQLCmd.Append(" @WeekEnd_Direction,");
                sbSQLCmd.Append(" @HCY_HOL,");
                sbSQLCmd.Append(" @USD_HOL,");
                sbSQLCmd.Append(" @GCY_IN_Deal_Pair_HOL,");
                sbSQLCmd.AppendLine(" @ACY_NDF_HOL,");
                sbSQLCmd.AppendLine(" @DCY_NDF_HOL,");
                // Updated_At and Created_At both come from the database server's GETDATE(), not
                // from the caller.
                sbSQLCmd.AppendLine(" GETDATE(), ");
                sbSQLCmd.AppendLine(" @Updated_By,  ");
                sbSQLCmd.AppendLine(" GETDATE(), ");
                sbSQLCmd.AppendLine(" @Created_By ) ");

                arrIDataParameter[0] = dbaccess.GetINParameter("@DateMode", I_DC_InsertHoliday[0].DateMode, System.Data.DbType.String);
                arrIDataParameter[1] = dbaccess.GetINParameter("@Product_Id", I_DC_InsertHoliday[0].Product_Id, System.Data.DbType.String);
                arrIDataParameter[2] = dbaccess.GetINParameter("@DCY_HOL", I_DC_InsertHoliday[0].DCY_HOL, System.Data.DbType.String);
                arrIDataParameter[3] = dbaccess.GetINParameter("@ACY_HOL", I_DC_InsertHoliday[0].ACY_HOL, System.Data.DbType.String);
                arrIDataParameter[4] = dbaccess.GetINParameter("@LCY_HOL", I_DC_InsertHoliday[0].LCY_HOL, System.Data.DbType.String);
                arrIDataParameter[5] = dbaccess.GetINParameter("@GCY_HOL", I_DC_InsertHoliday[0].GCY_HOL, System.Data.DbType.String);
                arrIDataParameter[6] = dbaccess.GetINParameter("@DCD_HOL", I_DC_InsertHoliday[0].DCD_HOL, System.Data.DbType.String);
                arrIDataParameter[7] = dbaccess.GetINParameter("@Direction", I_DC_InsertHoliday[0].Direction, System.Data.DbType.String);
                arrIDataParameter[8] = dbaccess.GetINParameter("@entityid", I_DC_InsertHoliday[0].entityid, System.Data.DbType.String);
                arrIDataParameter[9] = dbaccess.GetINParameter("@LCY_WeekEnd_HOL", I_DC_InsertHoliday[0].LCY_WeekEnd_HOL, System.Data.DbType.String);
                arrIDataParameter[10] = dbaccess.GetINParameter("@WeekEnd_Direction", I_DC_InsertHoliday[0].WeekEnd_Direction, System.Data.DbType.String);
                arrIDataParameter[11] = dbaccess.GetINParameter("@HCY_HOL", I_DC_InsertHoliday[0].HCY_HOL, System.Data.DbType.String);
                arrIDataParameter[12] = dbaccess.GetINParameter("@USD_HOL", I_DC_InsertHoliday[0].USD_HOL, System.Data.DbType.String);
                arrIDataParameter[13] = dbaccess.GetINParameter("@GCY_IN_Deal_Pair_HOL", I_DC_InsertHoliday[0].GCY_IN_Deal_Pair_HOL, System.Data.DbType.String);
                arrIDataParameter[14] = dbaccess.GetINParameter("@ACY_NDF_HOL", I_DC_InsertHoliday[0].ACY_NDF_HOL, System.Data.DbType.String);
                arrIDataParameter[15] = dbaccess.GetINParameter("@DCY_NDF_HOL", I_DC_InsertHoliday[0].DCY_NDF_HOL, System.Data.DbType.String);
                // Updated_By and Created_By are both filled from the contract's Created_By, so a
                // new row names the same user in both columns.
                arrIDataParameter[16] = dbaccess.GetINParameter("@Updated_By", I_DC_InsertHoliday[0].Created_By, System.Data.DbType.String);
                arrIDataParameter[17] = dbaccess.GetINParameter("@Created_By", I_DC_InsertHoliday[0].Created_By, System.Data.DbType.String);

                // The bool becomes "True" or "False", which callers must tell apart from the
                // duplicate message returned above.
                blnResult = dbaccess.ExecuteSQL(sbSQLCmd.ToString(), arrIDataParameter);

                return blnResult.ToString();
            }
            catch (Exception ex)
            { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE); }
            finally
            {
                dbaccess = null;
                sbSQLCmd = null;
                arrIDataParameter = null;
                arrIDataParametercnt = null;
                if (dt != null) { dt.Dispose(); }
            }
        }


        /// <summary>
        /// DB_Delete_HolidaySetting
        /// </summary>
        public bool DB_Delete_HolidaySetting(DataContract.DC_DeleteHoliday[] I_DC_DeleteHoliday)
        {
            // Deletes the rows that match the date mode, entity and product taken from
            // I_DC_DeleteHoliday[0] and returns ExecuteSQL's bool. All three conditions are
            // required, so only rows with that one key are touched; other array elements are
            // ignored.
            StringBuilder sbSQLCmd; IFINIQDBAccess dbaccess; IDbDataParameter[] arrIDataParameter;

            try
            {
                sbSQLCmd = new StringBuilder();
                dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrIDataParameter = new IDbDataParameter[3];
                // The write statements append DB_Com_Methods.WRLC() after the table name, where
                // the read queries use WNLC().
                sbSQLCmd.Append(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings " + DB_Com_Methods.WRLC());
                sbSQLCmd.Append(" where datemode =  @DateMode ");
                sbSQLCmd.Append(" AND");
                sbSQLCmd.Append(" entityid = @entityid");
                sbSQLCmd.Append(" AND product_id = @productid");

                arrIDataParameter[0] = dbaccess.GetINParameter("@entityid", I_DC_DeleteHoliday[0].entityid, System.Data.DbType.String);
                arrIDataParameter[1] = dbaccess.GetINParameter("@productid", I_DC_DeleteHoliday[0].Product_Id, System.Data.DbType.String);
                arrIDataParameter[2] = dbaccess.GetINParameter("@DateMode", I_DC_DeleteHoliday[0].DateMode, System.Data.DbType.String);

                return dbaccess.ExecuteSQL(sbSQLCmd.ToString(), arrIDataParameter);

            }
            catch (Exception ex)
            { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE); }
            finally
            {
                dbaccess = null;
                sbSQLCmd = null;
                arrIDataParameter = null;
            }
        }


        /// <summary>
        /// DB_Update_HolidaySetting
        /// </summary>
        public bool DB_Update_HolidaySetting(DataContract.DC_InsertHoliday[] I_DC_InsertHoliday)
        {
            // Overwrites the holiday columns of the row keyed by date mode, entity and product,
            // taken from I_DC_InsertHoliday[0]. The key columns only appear in the WHERE clause,
            // so this method cannot change them. Created_At and Created_By are left as they were.
            StringBuilder sbSQLCmd; IFINIQDBAccess dbaccess; IDbDataParameter[] arrIDataParameter;

            try
            {
                sbSQLCmd = new StringBuilder();
                dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrIDataParameter = new IDbDataParameter[17];

                sbSQLCmd.Append("update " + PELRORIO_DBN.Instance().CommonDBName + "..NetQEN_HolidaySettings " + DB_Com_Methods.WRLC() + " set");
                sbSQLCmd.AppendLine(" DCY_HOL = @DCY_HOL,");
                sbSQLCmd.Append(" ACY_HOL = @ACY_HOL,");
                sbSQLCmd.Append(" LCY_HOL = @LCY_HOL,");
                sbSQLCmd.Append(" GCY_HOL = @GCY_HOL,");
                sbSQLCmd.Append(" DCD_HOL = @DCD_HOL,");
                sbSQLCmd.Append(" Direction = @Direction,");
                sbSQLCmd.AppendLine(" LCY_WeekEnd_HOL = @LCY_WeekEnd_HOL,");
                sbSQLCmd.Append(" WeekEnd_Direction = @WeekEnd_Direction,");
                sbSQLCmd.Append(" HCY_HOL = @HCY_HOL,");
                sbSQLCmd.Append(" USD_HOL = @USD_HOL,");
                sbSQLCmd.Append(" GCY_IN_Deal_Pair_HOL = @GCY_IN_Deal_Pair_HOL,");
                sbSQLCmd.AppendLine(" ACY_NDF_HOL = @ACY_NDF_HOL,");
                sbSQLCmd.AppendLine(" DCY_NDF_HOL = @DCY_NDF_HOL, ");
                // Updated_At takes the server's GETDATE(), and Updated_By is bound from the
                // contract's Created_By field.
                sbSQLCmd.AppendLine(" Updated_At = GETDATE(), ");
                sbSQLCmd.AppendLine(" Updated_By = @updatedBy ");
                // The WHERE clause uses the same three key columns as the insert's duplicate check
                // and the delete.
                sbSQLCmd.Append(" where datemode = @DateMode");
                sbSQLCmd.Append(" and");
                sbSQLCmd.Append(" entityid = @entityid ");
                sbSQLCmd.AppendLine(" AND Product_ID = @Product_Id");



                arrIDataParameter[0] = dbaccess.GetINParameter("@DateMode", I_DC_InsertHoliday[0].DateMode, DbType.String);
                arrIDataParameter[1] = dbaccess.GetINParameter("@Product_Id", I_DC_InsertHoliday[0].Product_Id, DbType.String);
                arrIDataParameter[2] = dbaccess.GetINParameter("@DCY_HOL", I_DC_InsertHoliday[0].DCY_HOL, DbType.String);
                arrIDataParameter[3] = dbaccess.GetINParameter("@ACY_HOL", I_DC_InsertHoliday[0].ACY_HOL, DbType.String);
                arrIDataParameter[4] = dbaccess.GetINParameter("@LCY_HOL", I_DC_InsertHoliday[0].LCY_HOL, DbType.String);
                arrIDataParameter[5] = dbaccess.GetINParameter("@GCY_HOL", I_DC_InsertHoliday[0].GCY_HOL, DbType.String);
                arrIDataParameter[6] = dbaccess.GetINParameter("@DCD_HOL", I_DC_InsertHoliday[0].DCD_HOL, DbType.String);
                arrIDataParameter[7] = dbaccess.GetINParameter("@Direction", I_DC_InsertHoliday[0].Direction, DbType.String);
                arrIDataParameter[8] = dbaccess.GetINParameter("@entityid", I_DC_InsertHoliday[0].entityid, DbType.String);
                arrIDataParameter[9] = dbaccess.GetINParameter("@LCY_WeekEnd_HOL", I_DC_InsertHoliday[0].LCY_WeekEnd_HOL, DbType.String);
                arrIDataParameter[10] = dbaccess.GetINParameter("@WeekEnd_Direction", I_DC_InsertHoliday[0].WeekEnd_Direction, DbType.String);
                arrIDataParameter[11] = dbaccess.GetINParameter("@HCY_HOL", I_DC_InsertHoliday[0].HCY_HOL, DbType.String);
                arrIDataParameter[12] = dbaccess.GetINParameter("@USD_HOL", I_DC_InsertHoliday[0].USD_HOL, DbType.String);
                arrIDataParameter[13] = dbaccess.GetINParameter("@GCY_IN_Deal_Pair_HOL", I_DC_InsertHoliday[0].GCY_IN_Deal_Pair_HOL, DbType.String);
                arrIDataParameter[14] = dbaccess.GetINParameter("@ACY_NDF_HOL", I_DC_InsertHoliday[0].ACY_NDF_HOL, DbType.String);
                arrIDataParameter[15] = dbaccess.GetINParameter("@DCY_NDF_HOL", I_DC_InsertHoliday[0].DCY_NDF_HOL, DbType.String);
                arrIDataParameter[16] = dbaccess.GetINParameter("@updatedBy", I_DC_InsertHoliday[0].Created_By, DbType.String);
                
                // Returns the accessor's bool unchanged.
                return dbaccess.ExecuteSQL(sbSQLCmd.ToString(), arrIDataParameter);

            }
            catch (Exception ex)
            { throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, PelroRio.SVCLib.Core.Com.LogDestination.DISKFILE); }
            finally
            {
                dbaccess = null;
                sbSQLCmd = null;
                arrIDataParameter = null;
            }
        }
      
        #endregion
    }
}
