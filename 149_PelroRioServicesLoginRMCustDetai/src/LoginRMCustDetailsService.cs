/*
 * Implements the contract by passing each operation to the database layer and turning the
 * DataTable it gets back into an array of detail contracts. The conversion goes through a generic
 * ToList extension on DataTable, so that extension decides how columns map to properties. Database
 * and conversion errors are thrown again to the service host.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.LoginRMCustDetailsService.V47.DataContract;
using PelroRio.Services.LoginRMCustDetailsService.V47.DB_Provider;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.LoginRMCustDetailsService.V47
{
    public class LoginRMCustDetailsService : ILoginRMCustDetailsService
    {
        /// <summary>
        /// Each operation assigns this field anew when it starts, so no lookup depends on an
        /// earlier call having created it.
        /// </summary>
        private DB_LoginRMCustDetailsService oDB;

        public DC_LoginRMCustDetailsService[] GetLoginRMCustomerDetails(string EntityID)
        {
            DataTable Objret = new DataTable();
            this.oDB = new DB_LoginRMCustDetailsService();
            try
            {
                return this.oDB.DB_GetLoginRMCustDetailsService(EntityID).ToList<DC_LoginRMCustDetailsService>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DC_LoginRMCustDetailsService[] GetLoginRMDetails(string customerID)
        { 
            DataTable Objret = new DataTable();
            this.oDB = new DB_LoginRMCustDetailsService();
            try
            { 
                return this.oDB.DB_GetLoginRMDetailsService(customerID).ToList<DC_LoginRMCustDetailsService>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
