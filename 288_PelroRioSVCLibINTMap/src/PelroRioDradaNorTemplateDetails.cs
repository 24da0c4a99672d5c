using PelroRio.SVCLib.Core.DB;
using System;

namespace PelroRio.SVCLib.INTMap
{
    /// <summary>
    /// PelroRio DradaNor Template Details Class
    /// </summary>
    public class PelroRioDradaNorTemplateDetails : PelroRio_Communication_Details
    {
        /// <summary>
        /// Constructor with template details initialization
        /// </summary>
        /// <param name="TemplateCode"></param>
        /// <param name="EntityID"></param>
        /// <param name="ProductCode"></param>
        public PelroRioDradaNorTemplateDetails(string TemplateCode,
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
        public PelroRioDradaNorTemplateDetails(string TemplateCode,
                        int EntityID, string ProductCode, string EventCode)
        {
            // Loads the "DRADANOR" channel mapping. The three-argument constructor passes an
            // empty event code.
            try
            {
                this.dtTemplateDetail = this.GetTemplateMappingDetails("DRADANOR", TemplateCode, EntityID, ProductCode, EventCode, null);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #region Public Properties

        /// <summary>
        /// Get FTPPortNo  (No Port # for DradaNor Rest API)
        /// </summary>
        public override string PortNo
        {
            // Always empty for this channel, whatever the row holds.
            get { return string.Empty; }
        }

        /// <summary>
        /// Get BrokerURL
        /// </summary>
        public string BrokerURL
        {
            // All getters read row 0 directly, so an empty detail table throws on first access.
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
        /// Get EventType
        /// </summary>
        public string EventType
        {
            // This and several getters below read columns whose names describe other purposes,
            // such as event description, export channel id, document path, trade id format, file
            // extension and MQ port or IP. The property names give this channel's meaning. The
            // column names do not.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Event_Description"); }
        }

        /// <summary>
        /// Get CountryCode
        /// </summary>
        public string CountryCode
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field6"); }
        }

        /// <summary>
        /// Get DomainName
        /// </summary>
        public string DomainName
        {
            // Field4 holds the domain name here, while Field6 holds the country code and Field5
            // the sub-domain.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field4"); }
        }

        /// <summary>
        /// Get SubDomainName
        /// </summary>
        public string SubDomainName
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field5"); }
        }

        /// <summary>
        /// Get CommunicationChannelName
        /// </summary>
        public string CommunicationChannelName
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_EXPORT_CHANNEL_ID"); }
        }

        /// <summary>
        /// Get the directory path where all the .pem certs are stored
        /// </summary>
        public string TrustStoreDirectory
        {
            // The certificate directory is taken from the document path column of the mapping row.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_HB_Template_Document_Path"); }
        }

        /// <summary>
        /// Get the Type name format
        /// </summary>
        public string TypeName
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Export_Trade_ID_Format"); }
        }

        /// <summary>
        /// Get the Consumer Topic to subscribe
        /// </summary>
        public string ConsumerTopic
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field7"); }
        }

        /// <summary>
        /// Get the Producer Topic
        /// </summary>
        public string ProducerTopic
        {
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field8"); }
        }

        /// <summary>
        /// Get the JMS Client ID
        /// </summary>
        public string JMSClientID
        {
            // The JMS client id is stored in the source file extension column.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Source_File_Extension"); }
        }

        /// <summary>
        /// Get the Client group name
        /// </summary>
        public string ClientGroupName
        {
            // The client group name comes from the MQ port id column and is returned as a string,
            // not parsed as a number.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_MQ_PORTID"); }
        }
        /// <summary>
        /// Get the Connection Factory
        /// </summary>
        public string ConnectionFactory
        {
            // The connection factory name is stored in the MQ IP column.
            get { return DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_MQ_IP"); }
        }
        #endregion Public Properties

    }
}
