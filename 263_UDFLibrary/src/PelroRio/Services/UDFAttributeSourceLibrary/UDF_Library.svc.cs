/*
 * Implements the UDF attribute-source service by passing each operation to a DB_UDFLibrary
 * instance created with the service object. Query operations take the DataTable that the database
 * layer builds and convert it through the ToList extension into an array of the contract type.
 * Save, existence check and delete return the database layer's boolean unchanged. Every method
 * rethrows whatever the database layer throws, so callers see those exceptions directly.
 */
namespace PelroRio.Services.UDFAttributeSourceLibrary
{
    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using UDFLibrary.DB_Provider;
    using UDFLibrary.DataContract;
    using PelroRio.NDLib.Core.ExtendedMethods;
    public class UDF_Library : IUDFLibrary
    {
        /// <summary>
        /// Database layer used by all operations of this service instance; the query text and
        /// accessor it stores in its fields are only meaningful within a single call.
        /// </summary>
        private DB_UDFLibrary obj;
        public UDF_Library()
        {
            obj = new DB_UDFLibrary();
        }

        public UDF_Attribute[] DB_getSchemeCodes()
        {
            DataTable dtTemp = new DataTable();
            try
            {
                // Replaces the constructor's instance with a new one before querying. This method
                // has no zero-row check, so it does not take the null path that the other queries
                // use.
                obj = new DB_UDFLibrary();
                return obj.DB_getSchemeCodes().ToList<UDF_Attribute>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
                                               
        }

        public UDF_Template[] DB_getTemplate(string I_strSchemeID)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                dtTemp = obj.DB_getTemplate(I_strSchemeID);
                // Zero rows yield null rather than an empty array, so clients must test for null;
                // the target-field, attribute-source and link queries below behave the same way.
                if (dtTemp.Rows.Count > 0)
                    return dtTemp.ToList<UDF_Template>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public UDF_Information_schema[] DB_Get_Target_Fields(string I_Template_Name)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                dtTemp = obj.DB_Get_Target_Fields(I_Template_Name);
                if (dtTemp.Rows.Count > 0)
                    return dtTemp.ToList<UDF_Information_schema>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public UDF_Source[] DB_Get_UDF_Attributes_Source(string I_Scheme_Alias, string I_Template_ID = "")
        {
            DataTable dtTemp = new DataTable();
            try
            {
                dtTemp = obj.DB_Get_UDF_Attributes_Source(I_Scheme_Alias, I_Template_ID);
                if (dtTemp.Rows.Count > 0)
                    return dtTemp.ToList<UDF_Source>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public UDF_Rule_Master[] DB_Get_Link(string strScheme = "", string strTemplateID = "", string strActionType = "")
        {
            DataTable dtTemp = new DataTable();
            try
            {
                dtTemp = obj.DB_Get_Link(strScheme, strTemplateID, strActionType);
                if (dtTemp.Rows.Count > 0)
                    return dtTemp.ToList<UDF_Rule_Master>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when any row's statement fails, and in that case the database layer has
        /// already rolled back every row of the batch.
        /// </summary>
        public bool DB_save_UDF_Attributes(UDF_AttributesSource[] EditedRows, string UserID)
        {

            try
            {
                return obj.DB_save_UDF_Attributes(EditedRows, UserID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        public bool Check_UA_ID_Present(int UA_Id)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return obj.Check_UA_ID_Present(UA_Id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Delete_from_UDF_Attribute_Source(string I_strUA_ID)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return obj.Delete_from_UDF_Attribute_Source(I_strUA_ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
