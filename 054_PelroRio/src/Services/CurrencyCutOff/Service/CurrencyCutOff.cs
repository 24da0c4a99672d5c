/*
 * Implements the service contract by passing each operation to DB_CurrencyCutOff. The two reads
 * turn the returned DataTables into contract arrays with the ToList extension. The check, save and
 * delete operations return the provider's boolean unchanged. Every operation rethrows failures as
 * their innermost exception.
 */
using System;
using System.ServiceModel;
using System.Data;
using PelroRio.DataContract.Services.CurrencyCutOff;
using PelroRio.Services.CurrencyCutOff.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.CurrencyCutOff.Service
{
    public class CurrencyCutOff : ICurrencyCutOff
    {
        DB_CurrencyCutOff oCurrencyCutOff = new DB_CurrencyCutOff();
        /// <summary>
        /// Only GetCurrencyCutOffDetail uses this field; it keeps the table reachable from finally
        /// for disposal, while the currency list uses a local variable.
        /// </summary>
        DataTable dtGridData;

        public CurrencyCutOffDetail[] GetCurrencyCutOffDetail(string EntityID)
        {
            try
            {
                dtGridData = oCurrencyCutOff.DB_CurrencyCutOffDetail(EntityID);
                // ToList builds one CurrencyCutOffDetail per row; the provider's SELECT names its
                // columns after the contract's properties.
                return dtGridData.ToList<CurrencyCutOffDetail>().ToArray();
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                oCurrencyCutOff = null;

                if (dtGridData != null)
                    dtGridData.Dispose();
            }
        }

        public bool InsertUpdateCurrencyCutOff(CurrencyCutOffDetail[] strAddQueue)
        {
            try
            {
                // False means an empty batch or a row the stored procedure rejected. An exception
                // from the provider has already been rolled back before it reaches here.
                return oCurrencyCutOff.DB_InsertUpdateCurrencyCutOff(strAddQueue);
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                oCurrencyCutOff = null;
            }
        }

        public CurrencyCutOffCurrencyCode[] GetCurrencyCutOffCurrencyCode()
        {
            DataTable W_dt_CurrencyCode = null;
            try
            {
                W_dt_CurrencyCode = oCurrencyCutOff.DB_CurrencyCutOffCurrencyCode();
                // Yields the active FX currencies as ID and code pairs in code order.
                return W_dt_CurrencyCode.ToList<CurrencyCutOffCurrencyCode>().ToArray();
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                oCurrencyCutOff = null;

                if (W_dt_CurrencyCode != null)
                    W_dt_CurrencyCode.Dispose();
            }
        }

        public bool DeleteCurrencyCutOff(string Id, string EntityID)
        {
            try
            {
                // Id may list several IDs separated by commas; only rows belonging to EntityID are
                // removed.
                return oCurrencyCutOff.DB_DeleteCurrencyCutOff(Id, EntityID);
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                oCurrencyCutOff = null;
            }
        }

        public bool CheckDuplicate(string ID, string Ccy, string EntityID)
        {
            try
            {
                // True means another row of the entity already uses this currency.
                return oCurrencyCutOff.DB_CheckDuplicate(ID, Ccy, EntityID);
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                oCurrencyCutOff = null;
            }

        }
    }
}
