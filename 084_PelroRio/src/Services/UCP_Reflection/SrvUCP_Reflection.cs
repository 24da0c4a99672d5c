/*
 * Exposes the UCP_Reflection database operations as a service contract, delegating each call to
 * one DB_Provider.UCP_Reflection instance created along with the service object. Any exception
 * becomes a FaultException carrying only the innermost exception's message, so clients receive a
 * fault rather than the raw error.
 */
using System;
using PelroRio.Services.UCP_Reflection.DB_Provider;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCP_Reflection
{
    public class SrvUCP_Reflection : ISrvUCP_Reflection
    {
        DB_Provider.UCP_Reflection oDBUCPRef;

        public SrvUCP_Reflection()
        {
            oDBUCPRef = new DB_Provider.UCP_Reflection();
        }
        /// <summary>
        /// Explicit interface implementations, so these are callable only through
        /// ISrvUCP_Reflection.
        /// </summary>
        Database_Transaction_Response ISrvUCP_Reflection.Call_Reflection(string sNoteMasterId,string  spath)
        {
            try
            {
                return oDBUCPRef.Call_Reflection(sNoteMasterId, spath);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        string ISrvUCP_Reflection.DB_GetLatestRFQID()
        {
            try
            {
                return oDBUCPRef.DB_GetLatestRFQID();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        Database_Transaction_Response ISrvUCP_Reflection.DB_UpdateUDFTableRFQ()
        {
            try
            {
                return oDBUCPRef.DB_UpdateUDFTableRFQ();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
