/*
 * Exposes common-data lookups and edits through ICommonData by passing every call to one
 * Pelrorio_Common_Data provider, which is created along with the service. Each read method takes
 * the DataTable the provider returns and maps its rows to an array of DatatypeDetails or
 * CommonDataContract with the ToList extension. When the provider returns null or a table with no
 * rows, the read method returns null instead of an array. The delete, duplicate-check, insert and
 * update methods pass their arguments straight through and return the provider's result unchanged.
 * Exceptions from the provider or the mapping are caught and thrown again, so none are absorbed
 * here.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.Static.Common_Data;
using PelroRio.Services.Static.Common_Data.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Static.Common_Data
{
    /// <summary>
    /// Every member is an explicit interface implementation, so these methods can be called only
    /// through an ICommonData reference, not through a CommonDataService variable.
    /// </summary>
    public class CommonDataService : ICommonData
    {
        /// <summary>
        /// There is one provider per service instance, shared by all calls made on it. It is
        /// assigned only in the constructor.
        /// </summary>
        private Pelrorio_Common_Data objDB;
        public CommonDataService()
        {
            objDB = new Pelrorio_Common_Data();
        }
        /// <summary>
        /// Fetches the data types for strUser and converts the rows of the returned table into
        /// DatatypeDetails.
        /// </summary>
        DatatypeDetails[] ICommonData.DB_GetDataTypes(string strUser)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_GetDataTypes(strUser);
                // A missing table and a table with zero rows both lead to null, so a caller must
                // test for null rather than for an empty array.
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.DatatypeDetails>().ToArray();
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
        /// Uses the same null-or-rows handling as DB_GetDataTypes, but the provider filters by
        /// I_strDataType and the login id. The result is still DatatypeDetails rather than full
        /// common-data records.
        /// </summary>
        DatatypeDetails[] ICommonData.DB_Read_Searched_DataType_CommonData(string I_strDataType, string I_strLoginId)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_Read_Searched_DataType_CommonData(I_strDataType, I_strLoginId);
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.DatatypeDetails>().ToArray();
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
        /// Returns CommonDataContract records for the searched data type and login, making this the
        /// detailed counterpart of DB_Read_Searched_DataType_CommonData.
        /// </summary>
        CommonDataContract[] ICommonData.DB_Read_Searched_DataType_Details_CommonData(string I_strDataType, string I_strLoginId)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_Read_Searched_DataType_Details_CommonData(I_strDataType, I_strLoginId);
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.CommonDataContract>().ToArray();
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
        /// Reads the records for I_strDataType with no user argument. Null means the provider gave
        /// no table or an empty one.
        /// </summary>
        CommonDataContract[] ICommonData.DB_Read_Sel_DataType_CommonData(string I_strDataType)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_Read_Sel_DataType_CommonData(I_strDataType);
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.CommonDataContract>().ToArray();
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
        /// All five filters go to the provider unchanged. How null or empty Misc values are treated
        /// is decided there, not here.
        /// </summary>
        CommonDataContract[] ICommonData.DB_Read_DataType_CommonData_WithFilters(string I_strDataType, string Misc1, string Misc2, string Misc3, string EntityID)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_Read_DataType_CommonData_WithFilters(I_strDataType, Misc1, Misc2, Misc3, EntityID);
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.CommonDataContract>().ToArray();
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
        /// ActionMode is passed through together with the data type. Result handling matches the
        /// other read methods.
        /// </summary>
        CommonDataContract[] ICommonData.DB_Read_Sel_DataType_Modewise_CommonData(string I_strDataType, string ActionMode)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_Read_Sel_DataType_Modewise_CommonData(I_strDataType, ActionMode);
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.CommonDataContract>().ToArray();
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
        /// Gets all records of I_strDataType for strUser. An empty result and a missing table are
        /// both reported as null.
        /// </summary>
        CommonDataContract[] ICommonData.DB_GetAllData(string I_strDataType, string strUser)
        {
            DataTable dtPndData = null;
            try
            {
                dtPndData = objDB.DB_GetAllData(I_strDataType, strUser);
                if (dtPndData != null)
                {
                    if (dtPndData.Rows.Count > 0)
                    {
                        return dtPndData.ToList<PelroRio.DataContracts.Static.Common_Data.CommonDataContract>().ToArray();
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
        /// The write operations skip the DataTable mapping and return the provider's bool directly.
        /// A false result is returned as is and is not turned into an exception.
        /// </summary>
        bool ICommonData.DB_DeleteData(CommonDataContract[] I_UdtCommonData, string str_Ip_address, string strUser)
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
        /// Returns the provider's string as is. What it means for a duplicate or unique value is
        /// set by the provider.
        /// </summary>
        string ICommonData.DB_IsDuplicateData(string I_strDataType, string I_strDataValue)
        {
            try
            {
                return objDB.DB_IsDuplicateData(I_strDataType, I_strDataValue);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// The eight values, including the login id and IP address, are handed to the provider in
        /// the order they are received.
        /// </summary>
        bool ICommonData.DB_InsertData(string I_strData_Type, string I_strData_Value, string I_LongName, string I_Misc2, string I_Misc3, string I_Misc4, string I_strloginid, string strIPAdress)
        {
            try
            {
                return objDB.DB_InsertData(I_strData_Type, I_strData_Value, I_LongName, I_Misc2, I_Misc3, I_Misc4, I_strloginid, strIPAdress);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// As with DB_DeleteData, the whole array is passed in one call along with the IP address
        /// and user.
        /// </summary>
        bool ICommonData.DB_UpdateData(CommonDataContract[] I_UdtCommonData, string I_str_IPAddress, string I_StrUser)
        {
            try
            {
                return objDB.DB_UpdateData(I_UdtCommonData, I_str_IPAddress, I_StrUser);
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }


    }
}
