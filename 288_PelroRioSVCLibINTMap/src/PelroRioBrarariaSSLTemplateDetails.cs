using PelroRio.SVCLib.Core.DB;
using System;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// PelroRio Brararia SSL Template Details Class
    /// </summary>
    public class PelroRioBrarariaSSLTemplateDetails : PelroRioBrarariaTemplateDetails
    {
        /// <summary>
        /// Constructor with template details initialization
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        public PelroRioBrarariaSSLTemplateDetails(string TemplateCode,
            int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
        {
        }

        /// <summary>
        /// Constructor with template details initialization + Event code
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="EventCode"></param>
        public PelroRioBrarariaSSLTemplateDetails(string TemplateCode,
                        int EntityID, string ProductCode, string EventCode)
            : base(TemplateCode, EntityID, ProductCode, EventCode)
        {
        }

        /// <summary>
        /// Function to fill the template details based on the template code provided
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="EventCode"></param>
        protected override void FillTemplateDetails(string TemplateCode,
                                    int EntityID, string ProductCode, string EventCode)
        {
            // This runs from inside the base constructor. Any field of this class that it reads
            // would not yet be initialized by this class's own constructor.
            try
            {
                // Swaps the lookup channel to "BRARARIA SSL API". All the inherited Brararia
                // properties then read the SSL mapping row.
                this.dtTemplateDetail = this.GetTemplateMappingDetails("BRARARIA SSL API", TemplateCode, EntityID, ProductCode, EventCode, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #region Public Properties

        /// <summary>
        /// SSL Trust Store directory
        /// </summary>
        public string SSLTrustStoreDir
        {
            // Misc5 holds the trust store directory here, while the SFTP template uses Misc5 for a
            // private key path.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc5"); }
        }

        /// <summary>
        /// SSL Protocol
        /// </summary>
        public string SSLProtocol
        {
            // Misc4 is the protocol here, while the SFTP template reads Misc4 as a host key.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc4"); }
        }
        #endregion Public Properties
    }
}
