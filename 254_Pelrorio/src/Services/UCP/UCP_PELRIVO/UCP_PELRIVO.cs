using System;
//
//
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
//
using PelroRio.Services.UCP;
using PelroRio.Services.UCP.UCP_PELRIVO.DataContract;
using PelroRio.Services.UCP.UCP_PELRIVO.DB_Provider;
namespace PelroRio.Services.UCP.UCP_PELRIVO
{
    /// <summary>
    /// Service facade over DB_UCP_PELRIVO; each call opens its own accessor and wraps any failure in
    /// PelroRioServiceException.
    /// </summary>
    public class UCP_PELRIVO : IUCP_PELRIVO
    {
        DB_UCP_PELRIVO oDB;

        public UCP_PELRIVO()
        {
            this.oDB = new DB_UCP_PELRIVO();
        }

        /// <summary>
        /// Returns the "- Inputs:" block; GetPELRIVORule supplies the lines that follow "-
        /// Actions:".
        /// </summary>
        public string GetMetaDataFields(int NoteMasterID)
        {
            try
            {
                return oDB.DB_Get_MetaData_Fields(NoteMasterID);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
        }

        public string GetTemplateName(int NoteMasterID)
        {
            try
            {
                return oDB.DB_Get_Template_Name(NoteMasterID);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
        }

        /// <summary>
        /// Output is indented text meant to follow the "- Actions:" header produced by
        /// GetMetaDataFields.
        /// </summary>
        public string GetPELRIVORule(int NoteMasterID)
        {
            try
            {
                return oDB.DB_Get_PELRIVO_Rule(NoteMasterID);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
        }
    }
}
