/*
 * Serves the common-data administration calls of ICommonDataAdmin by passing each one to a single
 * Admin_Common_Data provider. That provider is created in the constructor. Read methods take the
 * DataTable the provider returns and map its rows into Data_Type_Details or CommonDataContract
 * arrays. They return null when the table is null or has no rows. Write methods (insert, mode-wise
 * insert, delete, verify) return the provider's Boolean unchanged, and GetInsertSQL returns the
 * provider's script text. Exceptions caught here are rethrown to the caller.
 */
using System;
using System.Linq;
using PelroRio.DataContracts.Static.Common_Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Static.Common_Data_Admin.DB_Provider;
using System.Data;

namespace PelroRio.Services.Static.Common_Data_Admin
{
    public class CommonDataAdminService:ICommonDataAdmin
    {
        /// <summary>
        /// The one provider instance every method here uses; it is assigned only in the
        /// constructor.
        /// </summary>
        private Admin_Common_Data objDB = null;
        public CommonDataAdminService()
        {
            objDB = new Admin_Common_Data();
        }
        
        #region "DB Procedures"
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an ICommonDataAdmin
        /// reference. The provider returns null when its query throws, so callers get null for a
        /// failed query, a null table and zero rows alike.
        /// </summary>
        Data_Type_Details[] ICommonDataAdmin.DB_GetDataTypes()
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetDataTypes();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Column 0 is rewritten in place before mapping, so the mapped objects
                            // carry the trimmed text; only leading whitespace goes, e.g. '
                            // Country ' becomes 'Country '.
                            dt.Rows[i][0] = dt.Rows[i].ItemArray[0].ToString().TrimStart();
                        }
                        return dt.ToList<Data_Type_Details>().ToArray();
                    }
                    else
                    {
                        // No rows gives null, not an empty array, so callers must test for null.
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
                throw ex;
            }
        }

        /// <summary>
        /// The type list and ActionMode go to the provider unchanged; with ActionMode CHECKER only
        /// rows still awaiting verification are listed.
        /// </summary>
        Data_Type_Details[] ICommonDataAdmin.DB_GetModewiseDataTypes(string I_strDataType, string ActionMode)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetModewiseDataTypes(I_strDataType, ActionMode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Data_Type_Details>().ToArray();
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
                throw ex;
            }
        }


        /// <summary>
        /// Lists the distinct data types whose name contains the given text, as found by the
        /// provider's CHARINDEX search.
        /// </summary>
        Data_Type_Details[] ICommonDataAdmin.DB_Read_Searched_DataType_CommonData(string I_strDataType)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Read_Searched_DataType_CommonData(I_strDataType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<Data_Type_Details>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// Returns detail rows (value, Misc columns, ID) for every type whose name contains the
        /// given text, mapped to CommonDataContract.
        /// </summary>
        CommonDataContract[] ICommonDataAdmin.DB_Read_Searched_DataType_Details_CommonData(string I_strDataType)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_Read_Searched_DataType_Details_CommonData(I_strDataType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CommonDataContract>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// A null or empty type string lists every row; otherwise the provider applies a LIKE
        /// contains match on Data_Type.
        /// </summary>
        CommonDataContract[] ICommonDataAdmin.DB_GetAllData(string I_strDataType)
        {
            DataTable dt = null;
            try
            {
                dt = objDB.DB_GetAllData(I_strDataType);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CommonDataContract>().ToArray();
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
                throw ex;
            }
        }

        /// <summary>
        /// Gives false if any row's audit entry or delete fails, if the array is empty, or if the
        /// provider hit an exception.
        /// </summary>
        Boolean ICommonDataAdmin.DB_DeleteData(CommonDataContract[] I_UdtCommonData, string str_Ip_address, string strUser)
        {
            try
            {
                return objDB.DB_DeleteData(I_UdtCommonData, str_Ip_address, strUser);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// mode 'I' inserts; any other mode updates the row whose ID follows the colon, e.g. 'E:42'
        /// edits CommonData_ID 42. strUser is read as 'user:entity'.
        /// </summary>
        Boolean ICommonDataAdmin.DB_InsertData(string mode, string I_strData_Type, string I_strData_Value, string I_LongName, string I_Misc2, string I_Misc3, string I_Misc4, string str_Ip_address, string strUser)
        {
            try
            {
                return objDB.DB_InsertData(mode, I_strData_Type, I_strData_Value, I_LongName, I_Misc2, I_Misc3, I_Misc4, str_Ip_address, strUser);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Inserts a row with ActiveYN 'N' and Updated_At set to ChangeTime, so it stays pending
        /// until DB_VerifyData activates it.
        /// </summary>
        Boolean ICommonDataAdmin.DB_InsertModewiseData(
            string I_strData_Type
            , string I_strData_Value
            , string I_LongName
            , string I_Misc2
            , string I_Misc3
            , string I_Misc4
            , string str_Ip_address
            , string strUser
            , string ChangeTime
            , string ActionMode
            )
        {
            try
            {
                return objDB.DB_InsertModewiseData
                (
                I_strData_Type
                ,I_strData_Value
                ,I_LongName
                ,I_Misc2
                ,I_Misc3
                ,I_Misc4
                ,str_Ip_address
                ,strUser
                , ChangeTime 
                , ActionMode 
                );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Marks the given rows verified and active; the Boolean reflects the provider's last
        /// update.
        /// </summary>
        Boolean ICommonDataAdmin.DB_VerifyData(CommonDataContract[] I_UdtCommonData)
        {
            try
            {
                return objDB.DB_VerifyData(I_UdtCommonData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Public but not part of the interface; returns a script for one row, or an empty string
        /// if building it failed.
        /// </summary>
        public string GetInsertSQL(CommonDataContract I_UdtCommonData)
        {
            try
            {
                return objDB.DB_GetInsertSQL(I_UdtCommonData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
