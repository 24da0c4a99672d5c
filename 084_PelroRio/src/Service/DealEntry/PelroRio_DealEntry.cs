/*
 * Forwards product lookups to DB_PelroRio_DealEntry, creating a new DB object for each call and
 * setting the field to null in finally. Any failure, including one from the DB layer, is rethrown
 * as PelroRioServiceException with LogDestination.DISKFILE.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DB_Provider;
using PelroRio.Services.GlobalCommonMethods;


namespace PelroRio.Service.DealEntry
{
    public class PelroRio_DealEntry : IPelroRio_DealEntry
    {
        DB_PelroRio_DealEntry DB = new DB_PelroRio_DealEntry();

        /// <summary>
        /// Returns null instead of an empty table when there are no product rows, so callers must
        /// check for null. If the DB layer returns a null table, reading Rows throws, and that ends
        /// in the same PelroRioServiceException.
        /// </summary>
        public DataTable GetProductname()
        {
            DataTable dtProductName = new DataTable();
            DB = new DB_PelroRio_DealEntry();

            try
            {
                dtProductName = DB.DB_GetProductName();

                if (dtProductName.Rows.Count > 0)
                {
                    return dtProductName;
                }
                else
                {

                    return null;
                }
            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
            finally
            {
                DB = null;
            }


        }
        /// <summary>
        /// Passes Product_Description through unchanged, so partial matching and null handling are
        /// those of DB_GetProductCode.
        /// </summary>
        public String GetProductCode(String Product_Description)
        {

            DB = new DB_PelroRio_DealEntry();

            try
            {


                return DB.DB_GetProductCode(Product_Description);

            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
            finally
            {
                DB = null;
            }

        }

        public String GetCurrency(String Product_Description)
        {

            DB = new DB_PelroRio_DealEntry();

            try
            {


                return DB.DB_GetCurrency(Product_Description);

            }
            catch (Exception Ex)
            {

                throw new PelroRioServiceException(Ex, LogDestination.DISKFILE);
            }
            finally
            {
                DB = null;
            }

        }

    }
}
