/*
 * Passes super-entity login map queries and changes to a single provider object and adapts the
 * results for callers. The three read methods turn the provider's DataTable into an array of the
 * matching contract type with ToList. They give null when the table is null or has no rows. The
 * other three methods pass their arguments straight through and return the provider's boolean
 * unchanged. No state is kept between calls apart from the provider created in the constructor.
 */
using PelroRio.DataContracts.EntityMaster;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;

namespace PelroRio.Services.SuperEntity
{
    /// <summary>
    /// WCF entry point for mapping super-entities to login users. Each call forwards to
    /// DB_Provider.Pelrorio_SuperEntityLoginMapping and turns any exception into a FaultException
    /// carrying the innermost message.
    /// </summary>
    public class Pelrorio_SuperEntityLoginMapping : IPelrorio_SuperEntityLoginMapping
    {
        /// <summary>
        /// One provider per service object, created in the constructor and shared by every method.
        /// </summary>
        DB_Provider.Pelrorio_SuperEntityLoginMapping ODB;

        public Pelrorio_SuperEntityLoginMapping()
        {
            ODB = new DB_Provider.Pelrorio_SuperEntityLoginMapping();
        }
        /// <summary>
        /// Maps the provider's result for the entity id and search text to
        /// SuperEntity_Get_SuperEntityLoginMap_Data; the dt variable is declared outside the try
        /// only to hold that result.
        /// </summary>
        public SuperEntity_Get_SuperEntityLoginMap_Data[] DB_Get_SuperEntityLoginMap_Data(int I_Entity_Id, String I_strSearch)
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_SuperEntityLoginMap_Data(I_Entity_Id, I_strSearch);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return (dt.ToList<SuperEntity_Get_SuperEntityLoginMap_Data>()).ToArray();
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
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
        /// <summary>
        /// The public name differs from the provider method it calls,
        /// DB_GetDuplicateEntityLogin_Data, which has no underscore after Get; the boolean is
        /// returned as given.
        /// </summary>
        public Boolean DB_Get_DuplicateEntityLogin_Data(AppMode I_AppMode, SuperEntity_Login_Map[] I_udtSuperEntity_Login_Map, String ip_address, String UserID)
        {
            try
            {
                return ODB.DB_GetDuplicateEntityLogin_Data(I_AppMode, I_udtSuperEntity_Login_Map, ip_address, UserID);
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
        /// <summary>
        /// Takes no arguments and maps every row the provider returns to
        /// SuperEntity_Get_SuperLogin_Data.
        /// </summary>
        public SuperEntity_Get_SuperLogin_Data[] DB_Get_SuperLogin_Data()
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_SuperLogin_Data();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return (dt.ToList<SuperEntity_Get_SuperLogin_Data>()).ToArray();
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
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
        /// <summary>
        /// Takes no arguments and maps every row the provider returns to
        /// SuperEntity_Get_SuperEntity_All, with the same null rules as the other reads.
        /// </summary>
        public SuperEntity_Get_SuperEntity_All[] DB_Get_SuperEntity_All()
        {
            DataTable dt = null;
            try
            {
                dt = ODB.DB_Get_SuperEntity_All();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return (dt.ToList<SuperEntity_Get_SuperEntity_All>()).ToArray();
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
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
        /// <summary>
        /// The map id arrives as a string and is passed on unparsed, together with ip_address and
        /// UserID.
        /// </summary>
        public Boolean DB_Delete_SuperEntity_Login_Map(String I_EntityMemberMap_Id, String ip_address, String UserID)
        {
            try
            {
                return ODB.DB_Delete_SuperEntity_Login_Map(I_EntityMemberMap_Id, ip_address, UserID);
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
        /// <summary>
        /// Passes the mode and the whole map array in one call, so the provider handles every
        /// entry; any failure becomes a FaultException with the innermost message.
        /// </summary>
        public Boolean DB_InsertUpdate_SuperEntity_Login_Map(AppMode I_AppMode,
                                                             SuperEntity_Login_Map[] I_udtSuperEntity_Login_Map,
                                                             String ip_address, String UserID)
        {
            try
            {
                return ODB.DB_InsertUpdate_SuperEntity_Login_Map(I_AppMode, I_udtSuperEntity_Login_Map, ip_address, UserID);
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }
    }
}
