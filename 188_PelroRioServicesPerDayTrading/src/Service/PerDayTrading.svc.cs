/*
 * Exposes the per-day trading operations as a WCF service. Each operation creates a fresh
 * DB_PerDayTrading, passes its arguments through unchanged and turns any returned DataTable into a
 * DTO array. Each also wraps failures and clears the instance in finally, so no data is carried
 * from one call to the next.
 */
using System;
using System.Linq;

using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;


using PelroRio.Services.PerDayTrading.DB_Provider;
using PelroRio.Services.PerDayTrading.DataContract;
using PelroRio.Services.PerDayTrading.ServiceContract;
using PelroRio.SVCLib.Core.DB;




namespace PelroRio.Services.PerDayTrading.Service
{
    class PerDayTrading : IPerDayTrading
    {
        /// <summary>
        /// Set at the start of each operation and reset to null in its finally block, so it holds
        /// nothing between calls.
        /// </summary>
        DB_PerDayTrading oDBPerDayTrading;

        public FillDataGridDTO[] GetFill_DataGrid(string EntityID, string strIssuerbuyerEntity, string strAppUser)
        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();

                // The DataTable rows become FillDataGridDTO objects through the ToList extension
                // and then an array, the form the contract returns.
                return oDBPerDayTrading.DB_FillDataGrid(EntityID, strIssuerbuyerEntity, strAppUser).ToList<FillDataGridDTO>().ToArray();
            }
            catch (System.Exception e)
            {
                // Every failure is wrapped in PelroRioServiceException, tagged with the operation
                // name, so the caller sees one exception type for all errors.
                throw new PelroRioServiceException(e,
                    "GetFill_DataGrid()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// Works like GetFill_DataGrid, but the daily totals are for TradeDate; a null or empty
        /// TradeDate means today.
        /// </summary>
        public FillDataGridDTO[] GetFill_DataGrid_withTradeDate(string EntityID, string strIssuerbuyerEntity, string strAppUser, string TradeDate)
        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();

                return oDBPerDayTrading.DB_FillDataGrid_withTradeDate(EntityID, strIssuerbuyerEntity, strAppUser, TradeDate).ToList<FillDataGridDTO>().ToArray();
            }
            catch (System.Exception e)
            {
                // Tagged with the same operation name as GetFill_DataGrid.
                throw new PelroRioServiceException(e,
                    "GetFill_DataGrid()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// Returns false when a limit already exists for the entity, provider and product, or when
        /// the insert procedure reports failure. An unknown provider code ends in a
        /// PelroRioServiceException instead.
        /// </summary>
        public bool Insert_PerDayTrading(PerDayTradingTypeDef objPerDayTradingTypeDef, String StrAppUser)
        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();
                return oDBPerDayTrading.DB_Insert_PerDayTrading(objPerDayTradingTypeDef, StrAppUser);
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e,
                    "Insert_PerDayTrading()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// Returns the update procedure's success flag. PP_ID must already be the provider ID.
        /// </summary>
        public bool Update_PerDayTrading(PerDayTradingTypeDef objPerDayTradingTypeDef, String I_StrAppUser)
        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();
                return oDBPerDayTrading.DB_Update_PerDayTrading(objPerDayTradingTypeDef, I_StrAppUser);
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e,
                    "Update_PerDayTrading()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// Returns the providers marked willing on both sides in the two-way map.
        /// </summary>
        public GetCounterpartyDTO[] GetCounterparty()
        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();

                return oDBPerDayTrading.DB_GetCounterparty().ToList<GetCounterpartyDTO>().ToArray();
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e,
                    "GetCounterparty()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// LoginId selects the rows, and the result is ordered by entity name.
        /// </summary>
        public Get_LoginEntityDTO[] Get_LoginEntity(string LoginId, string LoginName)
        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();

                return oDBPerDayTrading.DB_Get_LoginEntity(LoginId, LoginName).ToList<Get_LoginEntityDTO>().ToArray();
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e,
                    "Get_LoginEntity()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// Returns true only when the check procedure runs and sets its trigger flag to true. Any
        /// other outcome short of an exception returns false.
        /// </summary>
        public bool PerDayTrading_TriggerLimit(String strProduct, String strPP_CODE, String strEntity_ID, String strOrderQty, String strCcy)

        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();

                return oDBPerDayTrading.DB_PerDayTrading_TriggerLimit(strProduct, strPP_CODE, strEntity_ID, strOrderQty, strCcy);
            }
            catch (System.Exception e)
            {
                throw new PelroRioServiceException(e,
                    "PerDayTrading_TriggerLimit()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
        /// <summary>
        /// tradedate defaults to an empty string for direct C# callers and is forwarded unchanged.
        /// </summary>
        public bool PerDayTrading_TriggerLimit_withTradeDate(String strProduct, String strPP_CODE, String strEntity_ID, String strOrderQty, String strCcy, String tradedate = "")

        {
            try
            {
                oDBPerDayTrading = new DB_PerDayTrading();

                return oDBPerDayTrading.DB_PerDayTrading_TriggerLimit_withTradeDate(strProduct, strPP_CODE, strEntity_ID, strOrderQty, strCcy, tradedate);
            }
            catch (System.Exception e)
            {
                // Shares its operation tag with PerDayTrading_TriggerLimit.
                throw new PelroRioServiceException(e,
                    "PerDayTrading_TriggerLimit()");
            }
            finally
            {
                oDBPerDayTrading = null;
            }
        }
    }
}
