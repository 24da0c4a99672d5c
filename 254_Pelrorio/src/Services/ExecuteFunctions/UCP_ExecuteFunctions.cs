/*
 * Forwards service calls to a database helper and reshapes its replies. Each public method passes
 * its arguments to a matching DB_ call on one helper built in the constructor. Function results
 * come back as a DataTable serialized to an XML string. Field details pass through as an array,
 * and dropdown rows are mapped to UDFData objects. A null or empty reply becomes null for the
 * caller, and exceptions from the helper are rethrown.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.ExecuteFunctions
{
    public class UCP_ExecuteFunctions : IUCP_ExecuteFunctions
    {
        /// <summary>
        /// All three methods share this helper, which is created once per instance, so each service
        /// instance holds its own.
        /// </summary>
        DB_UCP_ExecuteFunctions oDB = null;
        public UCP_ExecuteFunctions()
        {
            oDB = new DB_UCP_ExecuteFunctions();
        }
        public string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam)
        {
            string strResult = string.Empty;

            try
            {
                DataTable oDS_Result = new DataTable();
                oDS_Result = oDB.DB_ExecuteFunction(strFunctionName, strDBName,strFunctionOutputForm,strParam);
                if (oDS_Result != null)
                {
                    StringWriter oSW = new StringWriter();

                    // The table's rows and columns become XML text, and the caller must parse that
                    // text to get the values back.
                    oDS_Result.WriteXml(oSW);

                    return oSW.ToString();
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


        public FieldDetails[] ReadFieldDetails(ReadDataRequest iDataRequest)
        {
            FieldDetails[] sFieldMaster = null;
            try
            {
                // The arguments are positional, so their order must match the parameter order of
                // DB_ReadFieldDetails.
                sFieldMaster = oDB.DB_ReadFieldDetails(iDataRequest.TemplateCode, iDataRequest.TemplateID, iDataRequest.TemplateSrNo, iDataRequest.SubTemplateId, iDataRequest.EditModeMappedTOWFBMST, iDataRequest.UserGroup, iDataRequest.QueueId, iDataRequest.UCPMODE, iDataRequest.LoginId, iDataRequest.EntityID, iDataRequest.Application);

                if (sFieldMaster != null)
                {
                    return sFieldMaster;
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

        public UDFData[] GetCommonDataDropdownValues()
        {
            DataTable sFieldMaster = new DataTable();
            try
            {
                // An empty string is passed as the only argument, and zero rows yields null rather
                // than an empty array.
                sFieldMaster = oDB.DB_GetCommonDataDropdownValues("");

                if (sFieldMaster.Rows.Count > 0)
                {
                    return sFieldMaster.ToList<UDFData>().ToArray();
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
    }
}
