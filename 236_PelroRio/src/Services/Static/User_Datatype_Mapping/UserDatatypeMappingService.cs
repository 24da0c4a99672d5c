/*
 * Exposes user and user-group data-type mapping operations by passing each call to the provider
 * created in the constructor. Every read method turns the provider's DataTable into an array
 * through DataExtendedMethods.ToList. It returns null both when the table is null and when it has
 * no rows, so callers never receive an empty array. The two write methods pass their arguments
 * through unchanged and return the provider's result.
 */
using PelroRio.DataContracts;
using PelroRio.DataContracts.Static.Common_Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data;
using System.ServiceModel;
using System.Linq;

namespace PelroRio.Services.Static.User_Datatype_Mapping
{
    public class UserDatatypeMappingService : IUserDataTypeMapping
    {
        /// <summary>
        /// One provider per service instance, created once and reused by every method.
        /// </summary>
        private DB_Provider.UserDatatypeMapping objDB;

        public UserDatatypeMappingService()
        {
            this.objDB = new DB_Provider.UserDatatypeMapping();
        }

        /// <summary>
        /// Members are implemented explicitly, so they can be called only through an
        /// IUserDataTypeMapping reference, not through a UserDatatypeMappingService variable.
        /// </summary>
        UserDetails[] IUserDataTypeMapping.DB_GetUsers(String entityname)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetUsers(entityname);

                // A null table and a zero-row table both end in null, so the caller cannot tell
                // the two apart.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return DataExtendedMethods.ToList<UserDetails>(dt).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The mapping string and login id go to the provider as given. The service adds no checks,
        /// and any exception from the provider is rethrown.
        /// </summary>
        Boolean IUserDataTypeMapping.DB_UserDatatypeMapUnmap(string sMappingSQL,string LoginId)
        {
            try
            {
                return objDB.DB_UserDatatypeMapUnmap(sMappingSQL,LoginId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same pass-through as the login variant, but keyed by the U_Id argument for a user group.
        /// </summary>
        Boolean IUserDataTypeMapping.DB_UserDatatypeMapUnmap_UserGroup(string sMappingSQL, string U_Id)
        {
            try
            {
                return objDB.DB_UserDatatypeMapUnmap_UserGroup(sMappingSQL, U_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when the provider's table has no rows, so
        /// callers must test for null before reading Length.
        /// </summary>
        DatatypeDetails[] IUserDataTypeMapping.DB_Getaccessibledatatypes(string strUser)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Getaccessibledatatypes(strUser);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return DataExtendedMethods.ToList<DatatypeDetails>(dt).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        DatatypeDetails[] IUserDataTypeMapping.DB_Getaccessibledatatypes_UserGroup(string U_ID)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Getaccessibledatatypes_UserGroup(U_ID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return DataExtendedMethods.ToList<DatatypeDetails>(dt).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        usergroupdetails[] IUserDataTypeMapping.DB_Read_All_UserGroups(String I_EntityName)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Read_All_UserGroups(I_EntityName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return DataExtendedMethods.ToList<usergroupdetails>(dt).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Both arguments go to the provider unchanged, and the result follows the same
        /// null-on-empty rule.
        /// </summary>
        UserDetails[] IUserDataTypeMapping.DB_Read_Group_Mapped_logins(string L_Id, int I_EntityId)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Read_Group_Mapped_logins(L_Id,I_EntityId);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return DataExtendedMethods.ToList<UserDetails>(dt).ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
