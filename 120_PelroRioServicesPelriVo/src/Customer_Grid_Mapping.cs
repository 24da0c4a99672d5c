/*
 * Serves template-based grid mapping lookups and one save by forwarding each call to a
 * DB_Customer_Grid_Mapping object held in a field. Every read method takes the same route: the
 * data layer returns a DataTable, the ToList extension from the ExtendedMethods namespace maps its
 * rows into an array of a typed record, and that array goes back to the caller. Any exception from
 * the data layer or the mapping is rethrown wrapped in PelroRioServiceException, so callers see
 * one exception type.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    class Customer_Grid_Mapping : ICustomer_Grid_Mapping
    {
        /// <summary>
        /// One data-layer object is created with the service object and reused by every call on it;
        /// no method replaces or clears it.
        /// </summary>
        DB_Customer_Grid_Mapping oDB = new DB_Customer_Grid_Mapping();

        
        /// <summary>
        /// Returns UDMType_Details records for one Template_ID, which is passed unchanged to
        /// DB_Get_UDMType.
        /// </summary>
        public UDMType_Details[] Get_UDMType(string Template_ID)
        {
            Array arrUDMType = null;
            DataTable dtUDMType = new DataTable();
            try
            {
                dtUDMType = oDB.DB_Get_UDMType(Template_ID);
                if (dtUDMType != null)
                {
                    // Rows.Count is never negative, so a table with zero rows still goes through
                    // ToList; only a null table makes this method return null.
                    if (dtUDMType.Rows.Count >= 0)
                    {
                        arrUDMType = dtUDMType.ToList<UDMType_Details>().ToArray();
                        return (UDMType_Details[])arrUDMType;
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
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Same flow as Get_UDMType, but it reads through DB_Get_CustomerGridMapping_Data and maps
        /// rows to Customer_Grid_Mapping_Details.
        /// </summary>
        public Customer_Grid_Mapping_Details[] Get_CustomerGridMapping_Data(string Template_ID)
        {
            Array arrUDMData = null;
            DataTable dtUDMData = new DataTable();
            try
            {
                dtUDMData = oDB.DB_Get_CustomerGridMapping_Data(Template_ID);
                if (dtUDMData != null)
                {
                    if (dtUDMData.Rows.Count >= 0)
                    {
                        arrUDMData = dtUDMData.ToList<Customer_Grid_Mapping_Details>().ToArray();
                        return (Customer_Grid_Mapping_Details[])arrUDMData;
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
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Keyed by UDM_Mode rather than a template ID; rows map to UDMMode_Details, and the
        /// zero-row rule is the same as above.
        /// </summary>
        public UDMMode_Details[] GetAllFieldDBNameData(string UDM_Mode)
        {
            Array arrAllFieldDBNameData = null;
            DataTable dtAllFieldDBNameData = new DataTable();
            try
            {
                dtAllFieldDBNameData = oDB.DB_GetAllFieldDBNameData(UDM_Mode);
                if (dtAllFieldDBNameData != null)
                {
                    if (dtAllFieldDBNameData.Rows.Count >= 0)
                    {

                        arrAllFieldDBNameData = dtAllFieldDBNameData.ToList<UDMMode_Details>().ToArray();
                        return (UDMMode_Details[])arrAllFieldDBNameData;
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
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Returns the same record type as Get_CustomerGridMapping_Data, but from a separate
        /// data-layer query, DB_GetHeaderRows, for the given Template_ID.
        /// </summary>
        public Customer_Grid_Mapping_Details[] GetHeaderRows(string Template_ID)
        {
            Array arrGetHeaderRows = null;
            DataTable dtGetHeaderRows = new DataTable();
            try
            {
                dtGetHeaderRows = oDB.DB_GetHeaderRows(Template_ID);
                if (dtGetHeaderRows != null)
                {
                    if (dtGetHeaderRows.Rows.Count >= 0)
                    {
                        arrGetHeaderRows = dtGetHeaderRows.ToList<Customer_Grid_Mapping_Details>().ToArray();
                        return (Customer_Grid_Mapping_Details[])arrGetHeaderRows;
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
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// Saves a single Customer_Grid_Mapping_Details record for template_id, passing
        /// SessionUserID along, and returns whatever flag DB_UpdateInsert gives; a failure throws
        /// instead of returning false.
        /// </summary>
        public bool UpdateInsert(Customer_Grid_Mapping_Details arr_Customer_Grid_Mapping_Details, string template_id, string SessionUserID)
        {
            try
            {
                return oDB.DB_UpdateInsert(arr_Customer_Grid_Mapping_Details, template_id, SessionUserID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
    }
}
