/*
 * Exposes the pledge, unpledge and suspend operations of a service contract by forwarding each
 * call to a database provider object that is created once per instance. Read methods pass a deal
 * number, login ID or tranche request to the provider, get back a DataTable and convert it with
 * the ToList extension into an array of the matching data-contract type. A null table or a table
 * with zero rows gives null rather than an empty array. Write methods return the provider's bool
 * unchanged. Every method catches any exception and rethrows it as a FaultException that carries
 * only the innermost exception's message.
 */
using System;
using System.Data;
using System.Dynamic;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;

using System.ServiceModel;
using PelroRio.Service.Deal_PledgeUnPledge.ServiceContract;
using PelroRio.Service.Deal_PledgeUnPledge.DataContract;
namespace PelroRio.Service.Deal_PledgeUnPledge.ServiceContract
{
	/// <summary>
	/// Interface members are implemented explicitly, so callers reach them only through an
	/// IPledgeUnPledge reference, not directly on a PledgeUnPledge variable.
	/// </summary>
	public class PledgeUnPledge : IPledgeUnPledge
	{

        /// <summary>
        /// The provider class has the same simple name as this class but lives in another
        /// namespace, so it must be fully qualified here. One provider instance serves every call
        /// made on this service object.
        /// </summary>
        private PelroRio.Service.Deal_PledgeUnPledge.DB_Provider.PledgeUnPledge oDBPledgeUnPledge;
        public PledgeUnPledge()
        {
            // The provider is built in the constructor and outside any try block, so an exception
            // here is not turned into a FaultException as the method bodies do.
            oDBPledgeUnPledge = new PelroRio.Service.Deal_PledgeUnPledge.DB_Provider.PledgeUnPledge();
        }
        /// <summary>
        /// DealNo goes to the provider as given, with no null or format check in this layer.
        /// </summary>
        Pledge_Details[] IPledgeUnPledge.Get_Pledge_Details(string DealNo)
        {
            DataTable oDataTable = null;
            try
            {               
                oDataTable = oDBPledgeUnPledge.DB_Get_Pledge_Details(DealNo);                
                if (oDataTable != null)
                {
                    // Callers must treat null as "nothing found". Both a missing table and a table
                    // with zero rows end here as null, and never as an empty array.
                    if (oDataTable.Rows.Count > 0)
                    {
                        
                        return oDataTable.ToList<Pledge_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {                
                // GetBaseException follows InnerException down to the innermost exception. If the
                // provider throws an exception that wraps a database error, the client gets only
                // the database error's message. The original type and stack trace are not passed
                // on.
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the same Pledge_Details type as Get_Pledge_Details. Only the provider query
        /// differs, and the same null-for-no-rows rule applies.
        /// </summary>
        Pledge_Details[] IPledgeUnPledge.Get_Suspend_Details(string DealNo)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDBPledgeUnPledge.DB_Get_Suspend_Details(DealNo);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {

                        return oDataTable.ToList<Pledge_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Rows are mapped to Cert_Details. An empty result again comes back as null.
        /// </summary>
        Cert_Details[] IPledgeUnPledge.Get_Certificate_Details(string DealNo)
        { 

            DataTable oDataTable = null;
            try
            { 
                oDataTable = oDBPledgeUnPledge.DB_Get_Certificate_Details(DealNo);                 
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                       
                        return oDataTable.ToList<Cert_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {                
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }




        /// <summary>
        /// A false from the provider reaches the caller as false. Only thrown exceptions become
        /// faults.
        /// </summary>
        bool IPledgeUnPledge.DealPledge(DealPledge_Req DealPledge_Req)
        {
            try
            {
                return oDBPledgeUnPledge.DB_DealPledge(DealPledge_Req);
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Suspend takes the same DealPledge_Req type as a pledge. The provider call decides what
        /// the request means.
        /// </summary>
        bool IPledgeUnPledge.DealSuspend(DealPledge_Req DealSuspend_Req)
        {
            try
            {
                return oDBPledgeUnPledge.DB_DealSuspend(DealSuspend_Req);
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unsuspend takes a DealPledge_Req as well and passes the provider's bool straight
        /// through.
        /// </summary>
        bool IPledgeUnPledge.DealUnSuspend(DealPledge_Req DealSuspend_Req)
        {
            try
            {
                return oDBPledgeUnPledge.DB_DealUnSuspend(DealSuspend_Req);
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns UnPledge_Details, the same type that Get_UnPledge_Details uses, filled from the
        /// provider's unsuspend query.
        /// </summary>
        UnPledge_Details[] IPledgeUnPledge.Get_UnSuspend_Details(string DealNo)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDBPledgeUnPledge.DB_Get_UnSuspend_Details(DealNo);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {

                        return oDataTable.ToList<UnPledge_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        UnPledge_Details[] IPledgeUnPledge.Get_UnPledge_Details(string DealNo)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDBPledgeUnPledge.DB_Get_UnPledge_Details(DealNo);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {

                        return oDataTable.ToList<UnPledge_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Mirrors DealPledge: the result is the provider's bool, and any exception becomes a
        /// FaultException with the innermost message.
        /// </summary>
        bool IPledgeUnPledge.Deal_UnPledge(DealPledge_Req DealPledge_Req)
        {
            try
            {
                return oDBPledgeUnPledge.DB_Deal_UnPledge(DealPledge_Req);
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The only lookup keyed by a login ID instead of a deal number. It follows the same
        /// null-for-no-rows rule.
        /// </summary>
        Entity_Details[] IPledgeUnPledge.Get_Entity_Details(string strLoginID)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDBPledgeUnPledge.DB_Get_Entity_Details(strLoginID);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {

                        return oDataTable.ToList<Entity_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The whole request object goes to the provider. The table it returns is mapped to
        /// TrancheDeals_Details, with null when there are no rows.
        /// </summary>
        TrancheDeals_Details[] IPledgeUnPledge.Build_Tranche_Deals_sql(Tranche_DealsReq TrancheDealsReq)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDBPledgeUnPledge.DB_build_Tranche_Deals_sql(TrancheDealsReq);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {

                        return oDataTable.ToList<TrancheDeals_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Rows are mapped to Loan_Details. As with the other lookups, a null or empty table gives
        /// null.
        /// </summary>
        Loan_Details[] IPledgeUnPledge.Get_Details(string DealNo)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDBPledgeUnPledge.DB_Get_Details(DealNo);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {

                        return oDataTable.ToList<Loan_Details>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
            }
            catch (Exception oException)
            {
                throw new System.ServiceModel.FaultException(oException.GetBaseException().Message);
            }
        }
    }   
}
