namespace PelroRio.Services.RatesUpdate
{
    using System;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.SVCLib.Core.Com;

    /// <summary>
    /// Rates Update Sevices.
    /// </summary>
    public class RatesUpdate : IRatesUpdate
    {
        /// <summary>Gets the rates update.</summary>
        /// <returns>Rates update</returns>
        /// <exception cref="PelroRioServiceException"></exception>
        public DC_RatesUpdate[] Get_RatesUpdate(string CcyPair)
        {
            DB_RatesUpdate db_ru = new DB_RatesUpdate();
            try
            {
                return db_ru.DB_Get_RatesUpdate(CcyPair).ToList<DC_RatesUpdate>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_ru = null;
            }
        }

        /// <summary>Gets the currency pairs.</summary>
        /// <returns>Currency pairs</returns>
        /// <exception cref="PelroRioServiceException"></exception>
        public DC_CCY[] DB_Get_ddlCCY()
        {
            DB_RatesUpdate db_ru = new DB_RatesUpdate();
            try
            {
                return db_ru.DB_Get_ddlCCY().ToList<DC_CCY>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_ru = null;
            }
        }

        /// <summary>Update Rates.</summary>
        /// <param name="RBR_Bid">The rb r_ bid.</param>
        /// <param name="RBR_Ask">The rb r_ ask.</param>
        /// <param name="RBR_Mid">The rb r_ mid.</param>
        /// <param name="RBR_Id">The rb r_ id.</param>
        /// <param name="strDecimal">The string decimal.</param>
        /// <param name="Unit">The unit.</param>
        /// <param name="RBR_Updated_By">The rb r_ updated by.</param>
        /// <returns>result</returns>
        /// <exception cref="PelroRioServiceException"></exception>
        public bool UpdateRates(string RBR_Bid, string RBR_Ask, string RBR_Mid, string RBR_Id, string strDecimal, string Unit, string RBR_Updated_By)
        {
            DB_RatesUpdate db_ru = new DB_RatesUpdate();
            try
            {
                return db_ru.DB_UpdateRates(RBR_Bid, RBR_Ask, RBR_Mid, RBR_Id, strDecimal, Unit, RBR_Updated_By);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_ru = null;
            }
        }

        /// <summary>Update All Data.</summary>
        /// <param name="RBR_Updated_By">The rb r_ updated by.</param>
        /// <returns>result</returns>
        /// <exception cref="PelroRioServiceException"></exception>
        public bool DB_UpdateAllData(string RBR_Updated_By)
        {
            DB_RatesUpdate db_ru = new DB_RatesUpdate();
            try
            {
                return db_ru.DB_UpdateAllData(RBR_Updated_By);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_ru = null;
            }
        }

        /// <summary>Rates Update.</summary>
        /// <param name="rates">Rate Data.</param>
        /// <returns>Success or not.</returns>
        /// <exception cref="PelroRioServiceException">Something wrong.</exception>
        public bool ImportUpdate(DC_RatesUpdate[] rates)
        {
            DB_RatesUpdate db_ru = new DB_RatesUpdate();
            try
            {
                return db_ru.DB_ImportUpdate(rates);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                db_ru = null;
            }
        }
    }
}
