using PelroRio.SVCLib.Core.DB;
using System;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// Summary description for PelroRio SonicMQ Template Details Class
    /// </summary>
    public class PelroRioSonicMQTemplateDetails : PelroRio_Communication_Details
    {
        /// <summary>
        /// Constructor with template details initialization
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        public PelroRioSonicMQTemplateDetails(string TemplateCode,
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
        public PelroRioSonicMQTemplateDetails(string TemplateCode,
                                    int EntityID, string ProductCode, string EventCode)
        {
            // Loads the "SONICMQ" channel mapping. The three-argument constructor passes an empty
            // event code.
            try
            {
                this.dtTemplateDetail = this.GetTemplateMappingDetails("SONICMQ", TemplateCode, EntityID, ProductCode, EventCode, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #region Public Properties

        /// <summary>
        /// No need of Port No for Sonic MQ
        /// </summary>
        override public string PortNo
        {
            // Always empty for this channel. Callers that use PortNo polymorphically get "" here
            // instead of a column value.
            get { return ""; }
        }

        /// <summary>
        /// Get SMQ_URL
        /// </summary>
        public string SMQ_URL
        {
            // Every getter reads row 0 of the detail table directly, so an empty table throws on
            // first access.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field1"); }
        }

        /// <summary>
        /// Get SMQ_UserName
        /// </summary>
        public string SMQ_UserName
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field2"); }
        }

        /// <summary>
        /// Get SMQ_Password
        /// </summary>
        public string SMQ_Password
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field3"); }
        }

        /// <summary>
        /// Get SMQ_SenderQueue
        /// </summary>
        public string SMQ_SenderQueue
        {
            // Field4 is the sender queue here, while the Brararia template reads Field4 as its port.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field4"); }
        }

        /// <summary>
        /// Get SMQ_ReceiverQueue
        /// </summary>
        public string SMQ_ReceiverQueue
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field5"); }
        }

        /// <summary>
        /// Get SMQ_TimeOut
        /// </summary>
        public string SMQ_TimeOut
        {
            // The timeout comes back as an unparsed string. Callers must convert it and handle
            // blank values themselves.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field6"); }
        }

        /// <summary>
        /// Get SMQ_InterfaceCommunication
        /// </summary>
        public string SMQ_InterfaceCommunication
        {
            // Misc1 and Misc2 are passed through unchanged. Any meaning given to their values is
            // decided by the caller.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc1"); }
        }

        /// <summary>
        /// Get SMQ Correlating Method
        /// </summary>
        public string SMQ_CorrelatingMethod
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Misc2"); }
        }
        #endregion Public Properties
    }
}
