/*
 * Exposes counterparty setup as a WCF service. Each operation forwards to the DB_CounterPartySetup
 * provider, maps returned tables to arrays of data contracts, and turns any exception into a
 * FaultException carrying the innermost message. The members are explicit interface
 * implementations, so they can be reached only through ICounterPartySetup. Lookups return null
 * instead of an empty array when the provider gives a null or empty table.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.ServiceProcess;
using System.Web;
using System.Web.UI;
using PelroRio.SVCLib.Core.DB;


using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.CounterPartySetup;
using PelroRio.Services.CounterPartySetup.DB_Provider;




namespace PelroRio.Services.CounterPartySetup
{
    public class CounterPartySetup : ICounterPartySetup
    {
        /// <summary>
        /// One provider per service instance, created in the constructor and used by all three
        /// operations.
        /// </summary>
        private DB_Provider.DB_CounterPartySetup ODB;

        public CounterPartySetup()
        {
            ODB = new DB_Provider.DB_CounterPartySetup();
        }

        #region ICounterPartySetup Members



        DB_Get_Entity_Details[] ICounterPartySetup.DB_Get_Entity_Details(string I_strUser)
        {
            DataTable dt = null;
            try
            {
                // The user name is passed to the provider unchanged.
                dt = ODB.DB_Get_Entity_Details(I_strUser);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DB_Get_Entity_Details>().ToArray();
                    }
                    else
                    {
                        // Callers get null, never an empty array, when no entity rows come back.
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

        DB_Get_CounterParty_By_EntityId[] ICounterPartySetup.DB_Get_CounterParty_By_EntityId(string strEntityId)
        {
            DataTable dt = null;
            try
            {
                // The entity id stays a string here and is passed through as received.
                dt = ODB.DB_Get_CounterParty_By_EntityId(strEntityId);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DB_Get_CounterParty_By_EntityId>().ToArray();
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

        string ICounterPartySetup.DB_GetInsertUpdateCounterParty(string CM_Entity_ID, string CM_Code, string CM_Name, string CM_Behaviour, string CM_Active_YN, string Misc1, string IUorD, string strUserName)
        {
            try
            {
                // The provider's string result is returned unchanged; IUorD and the other values
                // are interpreted only by the provider.
                return ODB.DB_GetInsertUpdateCounterParty(CM_Entity_ID, CM_Code, CM_Name, CM_Behaviour, CM_Active_YN, Misc1, IUorD, strUserName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        #endregion
    }
}
