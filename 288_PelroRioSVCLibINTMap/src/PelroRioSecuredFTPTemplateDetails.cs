using PelroRio.SVCLib.Core.DB;
using System;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// Summary description for PelroRio SFTP Template Details Class
    /// </summary>
    public class PelroRioSecuredFTPTemplateDetails : FinIQFTPTemplateDetails
    {
        /// <summary>
        /// Constructor with template details initialization
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        public PelroRioSecuredFTPTemplateDetails(string TemplateCode,
                        int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
        {
        }

        /// <summary>
        /// Constructor with template details initialization
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="EventCode"></param>
        public PelroRioSecuredFTPTemplateDetails(string TemplateCode,
                                    int EntityID, string ProductCode, string EventCode)
        {
            // Loads the mapping rows for the "SFTP" channel. The three-argument constructor passes
            // an empty event code.
            this.dtTemplateDetail = this.GetTemplateMappingDetails("SFTP", TemplateCode, EntityID, ProductCode, EventCode, null);
        }

        /// <summary>
        /// Get the host key to verify the authenticity of the receiving ftp server
        /// </summary>
        public string HostKey
        {
            // Any failure reading row 0 gives an empty string instead of an exception. That
            // includes a table with no rows.
            get
            {
                try
                {
                    // Only the first mapping row is used, even when the lookup returns several.
                    return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc4");
                }
                catch (Exception)
                {
                    return "";
                }
            }

        }

        /// <summary>
        /// Get the private key file path to verify the authenticity of our ftp client
        /// </summary>
        public string PrivateKeyFilePath
        {
            // Like HostKey, this swallows any error and returns an empty string, so an empty
            // result can also mean the template was not found.
            get
            {
                try
                {
                    return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc5");
                }
                catch (Exception)
                {
                    return "";
                }
            }

        }

    }
}
