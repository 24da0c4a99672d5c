using PelroRio.SVCLib.Core.DB;
using System;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// PelroRio Brararia Template Details Class
    /// </summary>
    public class PelroRioBrarariaTemplateDetails : PelroRio_Communication_Details
    {
        /// <summary>
        /// Constructor with template details initialization
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        public PelroRioBrarariaTemplateDetails(string TemplateCode,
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
        public PelroRioBrarariaTemplateDetails(string TemplateCode,
                        int EntityID, string ProductCode, string EventCode)
        {
            // Runs FillTemplateDetails virtually, so a derived override such as the SSL one
            // replaces the "BRARARIA API" lookup. That happens before the derived constructor body
            // runs.
            try
            {
                this.FillTemplateDetails(TemplateCode, EntityID, ProductCode, EventCode);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Function to fill the template details based on the template code provided
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        /// <param name="EventCode"></param>
        protected virtual void FillTemplateDetails(string TemplateCode,
                                    int EntityID, string ProductCode, string EventCode)
        {
            // Override this to change the channel name passed to the lookup. The properties below
            // all assume the result has at least one row.
            try
            {
                // Loads the rows mapped to the "BRARARIA API" channel for this template, entity,
                // product and event.
                this.dtTemplateDetail = this.GetTemplateMappingDetails("BRARARIA API", TemplateCode, EntityID, ProductCode, EventCode, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #region Public Properties

        /// <summary>
        /// Get FTPPortNo
        /// </summary>
        public override string PortNo
        {
            // Unlike the SFTP getters, these read row 0 with no try/catch, so an empty detail
            // table throws instead of returning an empty string.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field4"); }
        }

        /// <summary>
        /// Get ServerAddress
        /// </summary>
        public string ServerAddress
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field1"); }
        }

        /// <summary>
        /// Get FTPAccessUserName
        /// </summary>
        public string UserName
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field2"); }
        }

        /// <summary>
        /// Get FTPAccessPassword
        /// </summary>
        public string Password
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field3"); }
        }

        /// <summary>
        /// Get  QueueName
        /// </summary>
        public string QueueName
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field6"); }
        }

        /// <summary>
        /// Get  TRUE if MS or else for Non-MS
        /// </summary>
        public string DeliveryMode
        {
            // The value comes back as the raw string from the row. Nothing here converts it to a
            // boolean.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc1"); }
        }

        /// <summary>
        /// Get  Destination
        /// </summary>
        public string Destination
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc2"); }
        }

        /// <summary>
        /// Get  VPN Name required to log into Brararia server
        /// </summary>
        public string VPNName
        {
            // These names are fixed to the FTDP_Field and FTDP_Misc columns. The same columns
            // carry different meanings under other channel types.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc3"); }
        }
        #endregion Public Properties

    }
}
