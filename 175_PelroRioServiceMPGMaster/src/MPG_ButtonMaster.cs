/*
 * Business layer for buttons and for mapping buttons to user groups. The constructor builds the
 * shared logger and the button data object. Each public method hands its work to that data object,
 * logs failures and rethrows them as PelroRioServiceException. The lookups that return user groups
 * or button-group mappings return null rather than an empty array when nothing is found.
 * Get_MPG_ButtonDetails_WithUsers combines the button list with per-button permission text.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Web;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.MPG_Master;
namespace PelroRio.Service.MPG_Master
{
    /// <summary>
    /// Service-side business layer for buttons and their user-group mapping. Each method wraps a
    /// DB_MPG_ButtonMaster call and turns failures into PelroRioServiceException.
    /// </summary>
    internal class MPG_ButtonMaster : IMPG_ButtonMaster
    {

        #region Private members

        /// <summary>
        /// Data access object, created once per instance in MPG_ButtonMaster_Main and shared by
        /// every public method.
        /// </summary>
        private DB_MPG_ButtonMaster oDB = null;
        /// <summary>
        /// Logger from CommonLogger, passed to the data object so both write to the same log.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger = null;

        #endregion

        #region Constructors
        public MPG_ButtonMaster()
        {
            MPG_ButtonMaster_Main();
        }

        private void MPG_ButtonMaster_Main()
        {
            try
            {
                // The logger has to exist before the data object, because the data object is built
                // with it.
                this.oLogger = CommonLogger.InitializeClassObject(this.oLogger);

                // The null check keeps an existing data object if this routine runs again.
                if (this.oDB == null)
                {
                    this.oDB = new DB_MPG_ButtonMaster(this.oLogger);
                }

            }
            catch (Exception e)
            {
                PelroRio.SVCLib.Core.Com.PelroRioServiceException Excep = new PelroRio.SVCLib.Core.Com.PelroRioServiceException(e);
                throw Excep;
            }
        }

        #endregion

        #region Public Methods
        public DC_MPG_ButtonMaster[] Get_MPG_ButtonDetails(string Button_Caption)
        {
            DataTable oPos = new DataTable();
            try
            {

                // Each row of the button query is mapped to a DC_MPG_ButtonMaster.
                return oDB.DB_Get_MPG_ButtonDetails(Button_Caption).ToList<DC_MPG_ButtonMaster>().ToArray();
            }
            catch (Exception ezz)
            {
                // Only the message is logged; the full exception travels inside the
                // PelroRioServiceException.
                this.oLogger.LogErrorMessage("Error in function 'Get_MPG_ButtonDetails' " + ezz.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ezz);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Hands the array and login to the data object unchanged and returns the long value it
        /// gives back.
        /// </summary>
        public long DB_Insert_Update_MPG_ButtonDetails(DC_MPG_ButtonMaster[] ButtonMaster, string login)
        {
            try
            {
                return oDB.DB_Insert_Update_MPG_ButtonDetails(ButtonMaster, login);
            }
            catch (Exception ezz)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Insert_Update_MPG_ButtonDetails' " + ezz.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ezz);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Passes the array on for deletion and returns the data object's success flag.
        /// </summary>
        public bool DB_Delete_MPG_ButtonDetails(DC_MPG_ButtonMaster[] ButtonMaster)
        {

            try
            {
                return oDB.DB_Delete_MPG_ButtonDetails(ButtonMaster);
            }
            catch (Exception ezz)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Delete_MPG_ButtonDetails' " + ezz.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ezz);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns null both when the query returns no table and when it returns no rows, so
        /// callers have to check for null, not for an empty array.
        /// </summary>
        public UserGroup[] GetUserGroup(string EntityID)
        {
            DataTable UP;
            UP = null;
            try
            {
                UP = oDB.DB_GetUserGroup(EntityID);
                if (UP != null)
                {
                    if (UP.Rows.Count > 0)
                    {
                        return UP.ToList<UserGroup>().ToArray();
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
                oLogger.LogErrorMessage("Error in function 'GetUserGroup' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            
        }
        /// <summary>
        /// Same null-for-nothing rule as GetUserGroup, filtered by search text. This method also
        /// writes a method-begin debug mark.
        /// </summary>
        public UserGroup[] GetUserGroupBySearch(string search, string EntityID)
        {
            DataTable UP;
            UP = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                UP = oDB.DB_GetUserGroupBySearch(search, EntityID);
                if (UP != null)
                {
                    if (UP.Rows.Count > 0)
                    {
                        return UP.ToList<UserGroup>().ToArray();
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
                // Only errors that carry an inner exception are logged, and they are logged under
                // the label 'GetUserGroup'; the wrapped exception is thrown either way.
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'GetUserGroup' " + ex.InnerException.ToString());
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
            
        }

        /// <summary>
        /// Returns the user-group mappings for one button, or null when none are found.
        /// </summary>
        public BUGMap[] AllUsersBUG(string BtnID)
        {

            DataTable UP;
            UP = null;
            try
            {
                UP = oDB.DB_GetAllUsersBUG(BtnID);
                if (UP != null)
                {
                    if (UP.Rows.Count > 0)
                    {
                        return UP.ToList<BUGMap>().ToArray();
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
                oLogger.LogErrorMessage("Error in function 'AllUsersBUG' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes through the data object's yes/no result about button user-group mapping.
        /// </summary>
        public bool CheckButtonUserGroup()
        {
            try
            {
                return oDB.Check_ButtonUserGroup();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'CheckButtonUserGroup' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Passes the creator, group ids, button id and MappingFlag to the data object unchanged.
        /// </summary>
        public bool InsertButtonUsersMap(string CreatedBy,UserGrpID[] usergrpID, String ButtonID, bool MappingFlag)
        {
            try
            {
                return oDB.DB_InsertButtonUsersMap(CreatedBy, usergrpID, ButtonID, MappingFlag);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'InsertButtonUsersMap' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the raw permission text for a button. Get_MPG_ButtonDetails_WithUsers trims its
        /// last two characters before showing it.
        /// </summary>
        public string GetButtonIdUserMapData(string Button_ID)
        {
            try
            {
                return oDB.DB_GetButtonIdUserMapData(Button_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetButtonIdUserMapData' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns whatever permission-id text the data object builds for the button.
        /// </summary>
        public string GetUserPermissionsIDCSV(string Button_ID)
        {
            try
            {
                return oDB.DB_GetUserPermissionsIDCSV(Button_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetUserPermissionsIDCSV' " + ex.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Like GetUserGroupBySearch, this method writes both begin and end debug marks and logs
        /// only errors that have an inner exception.
        /// </summary>
        public bool ActivateDeactivateButtonMasterRecords(ButtonMaster_ActiveYN[] activateDeactivate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                return oDB.DB_ActivateDeactivateButtonMasterRecords(activateDeactivate);
            }
            catch (Exception ex)
            {
                if (ex.InnerException != null)
                {
                    oLogger.LogErrorMessage("Error in function 'ActivateDeactivateButtonMasterRecords' " + ex.InnerException.ToString());
                }
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the buttons that match the caption, each with a UserPermission text. The column
        /// is added only when at least one user group exists for the entity.
        /// </summary>
        public DC_MPG_ButtonMasterWithUsers[] Get_MPG_ButtonDetails_WithUsers(string button_Caption , string entityId)
        {
            DataTable oPos = new DataTable();
            try
            {
                oPos = oDB.DB_Get_MPG_ButtonDetails(button_Caption);
                if (oPos.Rows.Count > 0)
                {
                    DataTable dtGroups = null;
                    // An entityId of "0" asks for the groups of all entities through the "ALL"
                    // key.
                    if (entityId.Equals("0"))
                    {
                        dtGroups = oDB.DB_GetUserGroup("ALL");
                    }
                    else
                    {
                        dtGroups = oDB.DB_GetUserGroup(entityId);
                    }

                    // The group table is used only as a check: if no groups come back, the buttons
                    // are returned without a UserPermission column.
                    if (dtGroups != null && dtGroups.Rows.Count > 0)
                    {
                        oPos.Columns.Add("UserPermission");

                        foreach (DataRow dr in oPos.Rows)
                        {
                            // Button_Id must be stored as a long in the table, otherwise
                            // Field<long> throws.
                            string b_id = dr.Field<long>("Button_Id").ToString();

                            // One database call is made per button row, so the number of calls
                            // grows with the number of buttons listed.
                            string userpermission = oDB.DB_GetButtonIdUserMapData(b_id);
                            if (userpermission != null && !userpermission.Equals(""))
                            {
                                // The last two characters are dropped, so a 10-character
                                // permission text becomes its first 8. Null or empty text becomes
                                // "".
                                dr["UserPermission"] = userpermission.Substring(0, userpermission.Length - 2);
                            }
                            else
                            {
                                dr["UserPermission"] = "";
                            }

                        }
                    }
                }
                return oPos.ToList<DC_MPG_ButtonMasterWithUsers>().ToArray();
            }
            catch (Exception ezz)
            {
                this.oLogger.LogErrorMessage("Error in function 'Get_MPG_ButtonDetails' " + ezz.Message);
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ezz);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

    }
}
