/*
 * Exposes currency-pair-to-trader mapping operations as a WCF service. Each method forwards its
 * arguments to the internal database provider method of the same name. It turns the returned
 * DataTable into an array of data-contract objects and converts any failure into a FaultException
 * carrying the innermost exception message. Lookups return null rather than an empty array when
 * the table is null or has no rows, except the currency-pair list. The two save methods return
 * nothing and report failure only through a fault.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.ServiceModel;
using System.ServiceProcess;  // need to add reference of System.ServiceProcess



using PelroRio.DataContracts.CurrencyPairTraderMapping;
using PelroRio.DataContracts.Common;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.CPT.DB_Provider;
using PelroRio.DataContracts;

namespace PelroRio.Services.CPT
{
    public class CurrencyPairTrader : ICPT
    {
        /// <summary>
        /// Created once in the constructor, and every operation goes through it; each provider
        /// method opens its own database accessor per call, so the provider keeps nothing between
        /// calls.
        /// </summary>
        private PelroRio.Services.CPT.DB_Provider.CurrencyPairTrader ODB;

        public CurrencyPairTrader()
        {
            ODB = new PelroRio.Services.CPT.DB_Provider.CurrencyPairTrader();
        }
        #region CurrencyPairTraderMapping

        //This function is used to get Login
        public DB_Get_Login[] DB_Get_Login(int Entity_Id)
        {
            DataTable dt = null;
            try
            {
                // Entity_Id goes to the provider unchanged, where it is bound as a string
                // parameter.
                dt = ODB.DB_Get_Login(Entity_Id);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DB_Get_Login>().ToArray();
                    }
                    else
                    {
                        // Callers must treat null as "no logins", because an empty array is never
                        // returned here.
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException walks to the innermost exception, so the client sees the
                // underlying database or provider message rather than any wrapper.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        //This function is used to get Mapped Entity
        public DB_Get_Entity[] DB_Get_Entity(string strEntityName,string strCSV_MappedEntities)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Entity(strEntityName,  strCSV_MappedEntities);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DB_Get_Entity>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The provider rewraps its errors as a new exception with an "Error while :
                // DB_Get_Entity :" prefix and no inner exception, so that prefixed text is what
                // reaches the client.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        //This function is used to get CrossCurrencyPairs and Currency Pair Id
        public DB_Get_Pairs[] DB_Get_CurrrencyPairs()
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_CurrrencyPairs();
                // Unlike the other lookups, no null or row-count check is made, so an empty pair
                // list is not turned into null here.
                return dt.ToList<DB_Get_Pairs>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        //This function is used to get Mapping Record
        public DB_Get_Mapping[] DB_Get_Mapping(int Entity_Id, string strloginname)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Mapping(Entity_Id, strloginname);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // Each element carries one pair id that the trader is actively mapped to
                        // for the entity.
                        return dt.ToList<DB_Get_Mapping>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        //This function is used to save the pair trader mapping.

        public void SaveCurrenyPairTraderMapping(string loginname, string PairID, string  EntityID,string User)
        {
            try
            {
                // Replaces the login's mappings: the provider first deletes the existing rows,
                // then inserts one row per comma-separated pair id.
                ODB.SaveCurrenyPairTraderMapping(loginname, PairID, EntityID, User);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public void SaveFXUserCcyPairMapping(string loginname, string PairIDAdd, string PairIDRemove, string EntityID, string User)
        {
            try
            {
                // Applies an incremental change: pairs in PairIDRemove are deleted and pairs in
                // PairIDAdd are inserted for this login and entity.
                ODB.SaveFXUserCcyPairMapping(loginname, PairIDAdd, PairIDRemove, EntityID, User);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region CurrencyPiarTraderRpt

        /// <summary>
        /// This Function is used to get details for Currency Pair Trader Report
        /// </summary>
        public Asset_Pair_Trader_Map_Log[] DB_CurrencyPairTrader_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            DataTable dt = null;
            try
            {
                // The provider already returns null when the report has no rows, so the row-count
                // branch below only repeats that outcome.
                dt = ODB.DB_CurrencyPairTrader_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Asset_Pair_Trader_Map_Log>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion
    }
}
