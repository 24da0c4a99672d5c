/*
 * Exposes entity, language and event configuration lookups, together with audit-trail,
 * insert/update and delete operations, by forwarding each call to one data-layer object owned by
 * the service instance. Lookup methods convert the returned DataTable into a typed array, or null
 * when it has no rows. Boolean operations return the data layer's answer unchanged. Most methods
 * turn failures into FaultExceptions, but DB_Get_Template_Code swallows them and returns an empty
 * string. Several calls carry an EntityLanguageEventStrings value, the same type that
 * DB_Check_Issuer_Type_Exists returns.
 */
using System;
using System.Data;
using PelroRio.DataContracts.EntityMaster;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.EntityLanguageEvent;

namespace PelroRio.Services.EntityLanguageEvent
{
    /// <summary>
    /// Service facade over PelroRio_DB_EntityLanguageEvent: each method forwards to the data layer
    /// and rethrows any exception as a FaultException carrying only the innermost exception's
    /// message, so callers get a fault and not a stack trace.
    /// </summary>
    public class PelroRio_EntityLanguageEvent : IPelroRio_EntityLanguageEvent
    {
        /// <summary>
        /// Created once in the constructor and shared by every method of this service instance.
        /// </summary>
        private PelroRio_DB_EntityLanguageEvent ODB;
        public PelroRio_EntityLanguageEvent()
        {
            ODB = new PelroRio_DB_EntityLanguageEvent();
        }

        /// <summary>
        /// Passes through whatever EntityLanguageEventStrings the data layer returns. The same type
        /// is taken as the last argument by DB_Get_EntityLanguageEvent_Data and by the
        /// insert/update, audit and delete methods.
        /// </summary>
        public EntityLanguageEventStrings DB_Check_Issuer_Type_Exists()
        {
            try
            {
                return ODB.DB_Check_Issuer_Type_Exists();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Rows is read without checking the table for null, so a null table raises inside the try
        /// and reaches the caller as a FaultException. A zero-row table returns null instead of an
        /// empty array.
        /// </summary>
        public DCDB_Get_Language_Details[] DB_Get_Language_Details(int I_Entity_Id)
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_Language_Details(I_Entity_Id);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_Language_Details>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        
        /// <summary>
        /// Takes no filter and maps whatever rows the data layer returns to
        /// DCDB_Get_Product_Details. It gives null when there are no rows.
        /// </summary>
        public DCDB_Get_Product_Details[] DB_Get_Product_Details()
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_Product_Details();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_Product_Details>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }  
        /// <summary>
        /// Parameterless like DB_Get_Product_Details. Rows map to DCDB_Get_Template_Master, and an
        /// empty table gives null.
        /// </summary>
        public DCDB_Get_Template_Master[] DB_Get_Template_Master()
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_Template_Master();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_Template_Master>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Filtered by an int entity id only, and follows the same null-when-no-rows rule.
        /// </summary>
        public DCDB_Fixing_Source_Master[] DB_Fixing_Source_Master(int I_Entity_Id)
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Fixing_Source_Master(I_Entity_Id);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Fixing_Source_Master>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All twelve arguments are forwarded in the same order, with no checks or defaults applied
        /// here, so the data layer alone decides how each filter value is applied.
        /// </summary>
        public DCDB_Get_EntityLanguageEvent_Data[] DB_Get_EntityLanguageEvent_Data(int I_Entity_Id, int I_Language_Id, int I_Template_Id, int I_Event_Id, int I_Product_Id, string I_Order_Entry_Type, int I_Fixing_Source_Id, string I_Issuer_Type, string I_FX_RateSet_Id, string I_Underlying, string I_Party, EntityLanguageEventStrings I_EntityLangEvent)
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_EntityLanguageEvent_Data(I_Entity_Id, I_Language_Id, I_Template_Id, I_Event_Id, I_Product_Id, I_Order_Entry_Type, I_Fixing_Source_Id, I_Issuer_Type,I_FX_RateSet_Id,I_Underlying,I_Party,I_EntityLangEvent);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_EntityLanguageEvent_Data>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// I_All and I_Event_Id are both forwarded, and how they combine is decided in the data
        /// layer.
        /// </summary>
        public DCDB_Get_Event_Master[] DB_Get_Event_Master(string I_All, int I_Event_Id)
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_Event_Master(I_All, I_Event_Id);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_Event_Master>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes an array of EntityLanguageEvents, so several records go to the data layer in one
        /// call. Its boolean is returned as is, and exceptions become FaultExceptions instead of
        /// false.
        /// </summary>
        public bool DB_InsertUpdate_EntityLanguageEvent(string CurrentHostIPAddress, string UserID, AppMode I_AppMode, EntityLanguageEvents[] I_udtEntityLanguageEvent, EntityLanguageEventStrings I_EntityLangEvent)
        {
            try
            {
                return ODB.DB_InsertUpdate_EntityLanguageEvent(CurrentHostIPAddress, UserID, I_AppMode, I_udtEntityLanguageEvent, I_EntityLangEvent);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the data layer's boolean for the given operation string and TDP id. No rows are
        /// read or mapped here.
        /// </summary>
        public bool Get_Audit_Trail_EntityLanguageEvent(string UserID, string I_strOperation, string I_TDP_Id, string CurrentHostIPAddress, EntityLanguageEventStrings I_EntityLangEvent)
        {
            try
            {
                return ODB.Get_Audit_Trail_EntityLanguageEvent(UserID, I_strOperation, I_TDP_Id, CurrentHostIPAddress, I_EntityLangEvent);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The record key arrives as a DCI_TDP_Id object rather than a string and is forwarded with
        /// the user and host details unchanged.
        /// </summary>
        public bool DB_Delete_EntityLanguageEvent(string UserID, string CurrentHostIPAddress, DCI_TDP_Id I_TDP_Id, EntityLanguageEventStrings I_EntityLangEvent)
        {
            try
            {
                return ODB.DB_Delete_EntityLanguageEvent(UserID, CurrentHostIPAddress, I_TDP_Id, I_EntityLangEvent);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same shape as DB_Get_Entity in the customer ID service, but it maps to DCDB_Get_Entity
        /// and reads Rows without a null check.
        /// </summary>
        public DCDB_Get_Entity[] DB_Get_Entity(string EntityName, string CSV_MappedEntities)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_Entity(EntityName, CSV_MappedEntities);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_Entity>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Rows map to DCUO, with null when the table has no rows.
        /// </summary>
        public DCUO[] DB_Get_Fill_UDF_Event_UnderlyingObject()
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_Fill_UDF_Event_UnderlyingObject();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCUO>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Rows map to DCDGP, with null when the table has no rows.
        /// </summary>
        public DCDGP[] DB_Get_Fill_UDF_Event_DocumentGenerationParty()
        {
            try
            {
                DataTable dt = null;
                dt = ODB.DB_Get_Fill_UDF_Event_DocumentGenerationParty();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDGP>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The only method here that does not fault. Any exception is discarded and the initial
        /// empty string is returned, so a caller cannot tell a failed lookup from an empty code. On
        /// success the data layer's string is returned unchanged.
        /// </summary>
        public string DB_Get_Template_Code(string I_Template_Id)
        {
            string strTemplateCode = "";
            try
            {
                strTemplateCode = ODB.DB_Get_Template_Code(I_Template_Id);
                return strTemplateCode;
            }
            catch (Exception)
            {
                return strTemplateCode;
            }
        }

        /// <summary>
        /// Takes the entity and product ids as strings, whereas DB_Fixing_Source_Master takes an
        /// int entity id. Both are forwarded unchanged, and the result is null when there are no
        /// rows.
        /// </summary>
        public DCDB_Get_FX_Rateset_Master[] DB_Get_FX_Rateset_Master(string I_Entity_Id, string I_Product_Id)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_FX_Rateset_Master(I_Entity_Id, I_Product_Id);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<DCDB_Get_FX_Rateset_Master>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


    }
}
