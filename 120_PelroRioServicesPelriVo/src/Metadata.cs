/*
 * Serves a template's field metadata over WCF. Metadata reads field metadata, layout rows for one
 * field and common-data lists, and writes a field's settings back, each through one shared
 * DB_Metadata instance. Reads turn a non-null DataTable into an array of the matching contract
 * type and return null only when no table arrives. All four operations, the update included, wrap
 * failures in PelroRioServiceException around the original exception.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    [ServiceContract]
    interface IMetadata
    {
        [OperationContract]
        Metadata_Details[] Get_Metadata(string Template_ID);

        [OperationContract]
        Layout_Details[] Get_LAYOUT(string Template_ID, string field_name);

        [OperationContract]
        CommonData_Details[] Get_CommonData(string commDataRef);

        /// <summary>
        /// Twelve separate string parameters, including position and visibility. Their order must
        /// match Metadata.DB_Update_Metadata and the data-layer call it makes.
        /// </summary>
        [OperationContract]
        Boolean DB_Update_Metadata(string template_id, string field_name, string field_display_name, string field_PelroRio_Type, string field_Default_Value, string field_Reference, string field_Visibilty, string field_Position, string colDataType, string ListofValues, string LoginID, string customTabRef);
    }

    class Metadata : IMetadata
    {

        /// <summary>
        /// One data-layer object per Metadata instance, used by every operation.
        /// </summary>
        DB_Metadata oDB = new DB_Metadata();

        public Metadata_Details[] Get_Metadata(string Template_ID)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                dtTranstype = oDB.DB_Get_Metadata(Template_ID);
                if (dtTranstype != null)
                {
                    // A row count is never below zero, so an empty table gives an empty
                    // Metadata_Details array rather than null.
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<Metadata_Details>().ToArray();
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
                throw new PelroRioServiceException(ex);
            }
        }

        public Layout_Details[] Get_LAYOUT(string Template_ID, string field_name)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Layout rows are keyed by both template and field name; conversion and null
                // handling match Get_Metadata.
                dtTranstype = oDB.DB_Get_LAYOUT(Template_ID, field_name);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<Layout_Details>().ToArray();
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
                throw new PelroRioServiceException(ex);
            }
        }

        public CommonData_Details[] Get_CommonData(string commDataRef)
        {
            DataTable dtTranstype = new DataTable();
            try
            {
                // Reads the list selected by commDataRef through DB_Get_CommonDataList and returns
                // it as CommonData_Details items.
                dtTranstype = oDB.DB_Get_CommonDataList(commDataRef);
                if (dtTranstype != null)
                {
                    if (dtTranstype.Rows.Count >= 0)
                    {
                        return dtTranstype.ToList<CommonData_Details>().ToArray();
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
                throw new PelroRioServiceException(ex);
            }
        }

        public bool DB_Update_Metadata(string template_id, string field_name, string field_display_name, string field_PelroRio_Type, string field_Default_Value, string field_Reference, string field_Visibilty, string field_Position, string colDataType, string ListofValues, string LoginID, string customTabRef)
        {
            try
            {
                // Every argument passes through in declared order. The compiler cannot catch two
                // swapped arguments here because all twelve are strings.
                return oDB.DB_Update_Metadata(template_id, field_name, field_display_name, field_PelroRio_Type, field_Default_Value, field_Reference, field_Visibilty, field_Position, colDataType, ListofValues, LoginID, customTabRef);
            }
            catch (Exception ex)
            {
                // This update keeps the whole exception by wrapping it in
                // PelroRioServiceException, rather than sending only the innermost message.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
