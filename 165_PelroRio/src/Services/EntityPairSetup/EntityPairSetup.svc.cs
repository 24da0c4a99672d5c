/*
 * Serves entity-pair setup data by handing every call to one database provider object and
 * reshaping what it returns. Each read method takes the provider's DataTable and maps it to an
 * array of data-contract objects through the ToList extension. When the table has no rows, a read
 * returns null. The duplicate check and the insert, update and delete methods pass their string
 * arguments straight through and return the provider's bool. Every method catches any exception
 * and rethrows a FaultException that carries only the innermost exception's message.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts.EntityPairSetup;
using PelroRio.Services.EntityPairSetup.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.EntityPairSetup
{
    public class PelroRio_EntityPairSetup : IPelroRio_EntityPairSetup
    {
        /// <summary>
        /// The constructor creates this provider once per service instance, and every method here
        /// uses it; no method replaces it.
        /// </summary>
        PelroRio_DB_EntityPairSetup  ODB;
       
        public PelroRio_EntityPairSetup()
        {
            ODB = new PelroRio_DB_EntityPairSetup();
        }

        #region Hard Coded
        public   DCGet_Entity_Data[] Get_Entity_Data(string strMappedEntities,string g_EntityName)
        {
            try
            {
                DataTable dt = null;

                dt = ODB.Get_Entity_Data(strMappedEntities, g_EntityName);
                // Zero rows returns null rather than an empty array, so callers must test for
                // null. A null table makes dt.Rows throw here, and the catch turns that into a
                // fault like any provider error.
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGet_Entity_Data>().ToArray();
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the innermost exception, so the
                // client sees only the root error text, not any outer wrapper message.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
          
        public DCGet_Asset_Data[] Get_Asset_Data()
        {
            try
            {
                DataTable dt = null;
              
                dt = ODB.Get_Asset_Data();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGet_Asset_Data>().ToArray();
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
        
        public DCGet_Pair_Data[] Get_Pair_Data()
        {
            try
            {
                DataTable dt = null;

                dt = ODB.Get_Pair_Data();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGet_Pair_Data>().ToArray();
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
       

        /// <summary>
        /// Runs the same provider query as Get_Pair_Data but maps the rows to DC_GetPairSetupData,
        /// so both methods see the same rows in different contract shapes.
        /// </summary>
        public DC_GetPairSetupData[] Get_PairSetupData()
        {
            try
            {
                DataTable dt = null;

                dt = ODB.Get_Pair_Data();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_GetPairSetupData>().ToArray();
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

        /// <summary>
        /// The entity name, user id and product id go to the provider as given; an empty result
        /// comes back as null, as in the other reads.
        /// </summary>
        public DCGet_All_EntityPairSetup_Data[] Get_All_EntityPairSetup_Data(string g_EntityName,string User_ID,string ProductId)
        {
            try
            {
                DataTable dt = null;
               
                dt = ODB.Get_All_EntityPairSetup_Data(g_EntityName, User_ID,ProductId);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCGet_All_EntityPairSetup_Data>().ToArray();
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
        public Get_Product_Data[] DB_Get_Product_Data()
        {
            DataTable dt = null;
            

            try
            {
                dt = ODB.DB_Get_Product_Data();

                // Unlike the reads above, this method checks for a null table and returns null
                // instead of raising a fault; zero rows also returns null.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Get_Product_Data>().ToArray();
                    }
                    else { return null; }
                }
                else { return null; }
               
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
       
        /// <summary>
        /// setMode and the pair fields reach the provider unchanged; the true or false answer comes
        /// straight from its duplicate query, and errors become faults.
        /// </summary>
        public  bool Is_Duplicate(string setMode, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow,string _ProductId)
        {
            try
            {
                return ODB.Is_Duplicate(setMode, _EPS_Entity, _EPS_Type, _EPS_Pair, _EPS_Priority, _EPS_Allow,_ProductId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #region Insert Update
        /// <summary>
        /// The creation details, product id and client IP are forwarded together with the pair
        /// fields; the returned bool is the provider's success flag.
        /// </summary>
        public bool Insert_EntityPair_Data(string _EPS_ENTITY_ID, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _EPS_CreatedBy, string _EPS_CreatedAt, string _Product_id,string IP)
        {
            try
            {
                return ODB.Insert_EntityPair_Data(_EPS_ENTITY_ID, _EPS_Entity, _EPS_Type, _EPS_Pair, _EPS_Priority, _EPS_Allow, _EPS_CreatedBy, _EPS_CreatedAt, _Product_id,IP);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Update_EntityPair_Data(string _EPS_Id, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _EPS_CreatedBy, string _EPS_CreatedAt, string _Product_id,string IP)
        {
            try
            {
                return ODB.Update_EntityPair_Data(_EPS_Id, _EPS_Entity, _EPS_Type, _EPS_Pair, _EPS_Priority, _EPS_Allow, _EPS_CreatedBy, _EPS_CreatedAt, _Product_id,IP);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A delete needs only the row id plus the acting user, time and IP, which the provider
        /// receives alongside the id.
        /// </summary>
        public bool Delete_EntityPair_Data(string _EPS_Id, string _EPS_CreatedBy, string _EPS_CreatedAt, string IP)
        {
            try
            {
                return ODB.Delete_EntityPair_Data(_EPS_Id, _EPS_CreatedBy, _EPS_CreatedAt, IP);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion

     
    }
}
