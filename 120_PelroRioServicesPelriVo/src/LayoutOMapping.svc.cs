/*
 * Serves layout styles, default logins, entity details, user groups and logins by forwarding each
 * request to a DB_LayoutOMapping data object. Every method assigns a new data object to the shared
 * field, makes one data call, and sets the field back to null in finally. The readers map the
 * returned DataTable to a contract array with ToList, and the insert returns the data layer's
 * bool. Exceptions are rethrown to the caller without wrapping.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data;

namespace PelroRio.Services.PelriVo
{
    public class LayoutOMapping : ILayoutOMapping

    {
        /// <summary>
        /// Holds a data object only while a call runs. No state survives between calls, and each
        /// method relies on its own assignment at entry rather than on an earlier one.
        /// </summary>
        private DB_LayoutOMapping oDB;

        ///Layout design
        public Layoutdesign_data[] layout_details()
        {
            // The empty table is a placeholder that the data layer's result replaces.
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.DB_GetLayoutStyle();
                if (dtResult != null)
                {
                    // Row counts are never negative, so any non-null table, including an empty
                    // one, becomes an array, possibly of length zero. Null is returned only when
                    // the data layer itself returns null.
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<Layoutdesign_data>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the field here, on success or failure, is why every method must create
                // its own data object first.
                oDB = null;
            }
        }

        /// <summary>
        /// Reads the default logins for one template as LayoutOverrideMapping_GetDefaultLogins, the
        /// same type Insert_login_defaults accepts, so a fetched array can be passed back to it.
        /// </summary>
        public LayoutOverrideMapping_GetDefaultLogins[] Get_defaultLogins(string strTemplateId)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.Get_defaultLogins(strTemplateId);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<LayoutOverrideMapping_GetDefaultLogins>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Hands the whole array of default rows and the user id to the data layer in one call and
        /// returns its bool. No rows are checked or filtered here.
        /// </summary>
        public bool Insert_login_defaults(LayoutOverrideMapping_GetDefaultLogins[] Struct_defaults, string UserID)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                return (oDB.DB_Insert_login_defaults(Struct_defaults, UserID));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Takes the same two arguments as Get_EntityName and maps to the same
        /// LayoutOverrideMapping_EntityDetails contract; only the data method called differs.
        /// </summary>
        public LayoutOverrideMapping_EntityDetails[] Get_EntityID(string UserID, string target)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.DB_Get_EntityID(UserID, target);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<LayoutOverrideMapping_EntityDetails>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Mirrors Get_EntityID except for the data method it calls.
        /// </summary>
        public LayoutOverrideMapping_EntityDetails[] Get_EntityName(string UserID, string target)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.DB_Get_EntityName(UserID, target);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<LayoutOverrideMapping_EntityDetails>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Search text goes to the data layer unchanged. The rows are mapped to Users, the same
        /// contract Get_UserGroupName returns.
        /// </summary>
        public Users[] Get_UserGroupID(string sSearch)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.DB_Get_UserGroupID(sSearch);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<Users>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Mirrors Get_UserGroupID except for the data method it calls.
        /// </summary>
        public Users[] Get_UserGroupName(string sSearch)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.DB_Get_UserGroupName(sSearch);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<Users>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Returns an array of Logins for the given user. Like the other readers, an empty result
        /// gives an empty array rather than null.
        /// </summary>
        public Logins[] Get_Logins(string user)
        {
            DataTable dtResult = new DataTable();
            try
            {
                oDB = new DB_LayoutOMapping();
                dtResult = oDB.DB_get_logins(user);
                if (dtResult != null)
                {
                    if (dtResult.Rows.Count >= 0)
                        return dtResult.ToList<Logins>().ToArray();
                    else
                        return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDB = null;
            }
        }

    }
}
