/*
 * Serves FX customer book deal data over WCF. The reads of customer types and deal details map
 * provider DataTables to contract arrays, turn errors into FaultException, and return null for
 * empty results. Save and delete report through a Database_Transaction_Response instead and catch
 * nothing, so provider exceptions pass through unwrapped, and only a false result becomes
 * Db_Error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.ServiceModel;
using System.ServiceProcess;  // need to add reference of System.ServiceProcess


using PelroRio.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContract.CustomerBookDeal;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.FX_CustomerBookDeal
{
    public class FX_CustomerBookDeal : IFX_CustomerBookDeal
    {
        /// <summary>
        /// A single provider, created in the constructor and shared by all four operations.
        /// </summary>
        private DB_FX_CustomerBookDeal oDB;
        public FX_CustomerBookDeal()
        {
            oDB = new DB_FX_CustomerBookDeal();
        }
        #region Public Method
        public CustomerType_Data[] Get_FX_CustomerType()
        {
            try
            {
                DataTable dtResult = this.oDB.DB_Get_FX_CustomerType();
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        return dtResult.ToList<CustomerType_Data>().ToArray();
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
            catch (Exception Ex)
            {
                // GetBaseException gives the innermost message, so the client sees the provider's
                // or database's own text.
                throw new FaultException(Ex.GetBaseException().Message);
            }

        }
        public CustomerBookDeal_Data[] Get_FX_CustomerBookDeal_Details()
        {
            try
            {
                DataTable dtResult = this.oDB.DB_Get_FX_CustomerBookDeal_Details();
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count > 0)
                    {
                        return dtResult.ToList<CustomerBookDeal_Data>().ToArray();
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
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
        public Database_Transaction_Response Save_CustomerBookDealDetails(DataTable dtSavedetails)
        {
            // The DataTable goes to the provider as received; a true result maps to Db_Successful
            // and false to Db_Error.
            if (oDB.DB_Save_CustomerBookDealDetails(dtSavedetails) == true)
                return Database_Transaction_Response.Db_Successful;
            else
                return Database_Transaction_Response.Db_Error;
        }
        public Database_Transaction_Response Delete_Details(string Deletelist)
        {
            // The delete list string is passed unchanged, and the provider's boolean is mapped the
            // same way as for save.
            if (oDB.DB_Delete_Details(Deletelist) == true)
                return Database_Transaction_Response.Db_Successful;
            else
                return Database_Transaction_Response.Db_Error;
        }
        #endregion

    }
}
