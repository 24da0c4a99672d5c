/*
 * Implements the deal-entry contract by forwarding each operation to a new DB_PelroRio_DealEntry
 * and adapting the result. DataTable lookups return null instead of an empty table. The portfolio
 * and scheme lookups convert the table into contract arrays with the ToList extension. String
 * lookups pass through unchanged. Exceptions from the data layer, including the FaultException
 * raised by the code and currency lookups, are wrapped again here, with LogDestination.DISKFILE.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.DealEntry;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using System.Linq;


namespace PelroRio.Service.DealEntry
{
    /// <summary>
    /// WCF service layer. Every operation makes a new data access object and wraps any failure in
    /// PelroRioServiceException, logged to file.
    /// </summary>
    public class PelroRioDealEntry : IPelroRioDealEntry
    {
        /// <summary>
        /// Replaced by a new instance at the start of every operation and set to null in its
        /// finally block, so it holds nothing between calls.
        /// </summary>
        DB_PelroRio_DealEntry objclassest = new DB_PelroRio_DealEntry();

		/// <summary>
		/// Returns the description table, or null when it has no rows. If the data layer itself
		/// returns null, reading Rows throws and the caller receives a PelroRioServiceException.
		/// </summary>
		public DataTable GetProductname()
		{
			DataTable objDataTable = new DataTable();
            objclassest = new DB_PelroRio_DealEntry();
			try
			{
				objDataTable = objclassest.DB_GetProductName();				
				if ((objDataTable.Rows.Count > 0))
				{
					return objDataTable;
				}
				else
				{
					return null;
				}
				
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
                objclassest = null;
			}
		}

		/// <summary>
		/// Passes through the first contained-match product code, or "" when there is none. A null
		/// description surfaces as a FaultException wrapped in PelroRioServiceException.
		/// </summary>
		public string GetProductCode(string Product_Description)
		{
			objclassest = new DB_PelroRio_DealEntry();
			try
			{
				return objclassest.DB_GetProductCode(Product_Description);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
                objclassest = null;
			}
		}

		/// <summary>
		/// Same pass-through as GetProductCode, but returns the currency code.
		/// </summary>
		public string GetCurrency(string Product_Description)
		{
			objclassest = new DB_PelroRio_DealEntry();
			try
			{
				return objclassest.DB_GetCurrency(Product_Description);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			finally
			{
                objclassest = null;
			}
		}

        /// <summary>
        /// Returns the FC code table, or null when no common_data rows have that type.
        /// </summary>
        public DataTable Get_FCCode()
        {
            DataTable objDataTable = new DataTable();
            objclassest = new DB_PelroRio_DealEntry();
            try
            {
                objDataTable = objclassest.DB_GetFCCode();
                if ((objDataTable.Rows.Count > 0))
                {
                    return objDataTable;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objclassest = null;
            }
        }
        /// <summary>
        /// Returns the customer's account-holder documents, or null when no holder is linked. A
        /// null id is queried as an empty string.
        /// </summary>
        public DataTable Get_custdata(string customer_id)
        {
            DataTable objDataTable = new DataTable();
            objclassest = new DB_PelroRio_DealEntry();
            try
            {
                objDataTable = objclassest.DB_Getcustdata(customer_id);
                if ((objDataTable.Rows.Count > 0))
                {
                    return objDataTable;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objclassest = null;
            }
        }

        /// <summary>
        /// The function's table goes through ToList&lt;DC_GetPortfolios&gt;; only FacDesc and
        /// PortfolioName are data members, so only those reach the client.
        /// </summary>
        public DC_GetPortfolios[] DB_GetPortfolios(string CustId, string Ccy)
        {
            try
            {
                objclassest = new DB_PelroRio_DealEntry();
                return objclassest.DB_GetPortfolios(CustId, Ccy).ToList<DC_GetPortfolios>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objclassest = null;
            }
        }

        /// <summary>
        /// Returns the scalar function's string unchanged.
        /// </summary>
        public string DB_GetLatestDealNumber()
        {
            try
            {
                objclassest = new DB_PelroRio_DealEntry();
                return objclassest.DB_GetLatestDealNumber();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objclassest = null;
            }
        }

        /// <summary>
        /// The join's table is converted with ToList&lt;DC_SchemeProduct&gt;, whose members share
        /// names with scheme_alias, product_id and note_master_id.
        /// </summary>
        public DC_SchemeProduct[] DB_GetSchemeProductId(string sProductDescription)
        {
            try
            {
                objclassest = new DB_PelroRio_DealEntry();
                return objclassest.DB_GetSchemeProductId(sProductDescription).ToList<DC_SchemeProduct>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                objclassest = null;
            }
        }

    }
}
