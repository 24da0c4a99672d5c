/*
 * Implements the service by building a fresh WebMethodProducer for every PushMessage call, so
 * broker connections are not shared between requests. The request's connection settings go to the
 * producer constructor and its message fields go to JMSPublishToTopic. The result, or any
 * exception, is turned into a ProducerResponseProperties that is always returned and never thrown.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService.DataContracts;
using System;

namespace PelroRio.NDLib.MQService
{
    public class WebMethodMQServices : IWebMethodMQServices
    {
        Logger oLogger;

        #region Constructor
        /// <summary>The service's own logger, from the LOG section of the INI file, when the host makes it.</summary>
        public WebMethodMQServices() : this(GlobalInternalMethods.InitializeLogger("WebMethodMQServices"))
        {
        }

        /// <summary>
        /// The producer writes to this logger as soon as it is constructed, so a null logger makes
        /// every PushMessage call fail.
        /// </summary>
        public WebMethodMQServices(Logger logger)
        {
            oLogger = logger;
        }
        #endregion

        #region IWebMethodMQServices Members 
        ProducerResponseProperties IWebMethodMQServices.PushMessage(ProducerRequestProperties PropertyData)
        {
            WebMethodProducer oDradaNorProducer = null;
            ProducerResponseProperties objProducerRespProp = new ProducerResponseProperties();
            bool State = false;
            // Passed by ref so the producer can replace it with the sent message's ID. Until then
            // it holds the caller's ID, or stays empty when none was given.
            string MessageID = "";
            try
            {
                if (!string.IsNullOrWhiteSpace(PropertyData.MessageID))
                {
                    MessageID = PropertyData.MessageID;
                    objProducerRespProp.MessageID = MessageID;
                }
                oDradaNorProducer =
                    new WebMethodProducer(oLogger,
                        PropertyData.URL, PropertyData.Topic, PropertyData.ConnectionFactory, PropertyData.ClientGroup, PropertyData.BrokerList,
                        PropertyData.LDAPCredentionalREQ, PropertyData.LDAPUserName, PropertyData.LDAPUserPassword, PropertyData.PelroRioEntityName);

                State = oDradaNorProducer.JMSPublishToTopic(PropertyData.TrackingID, PropertyData.Sender, PropertyData.TypeName, PropertyData.DomainName, 
                            PropertyData.CountryCode, PropertyData.ContractId, PropertyData.Message, PropertyData.Logdetails, PropertyData.MsgSelector, ref MessageID, 
                            PropertyData.SSLEncryption, PropertyData.SSLKeystore, PropertyData.CorrelationID, PropertyData.MsgPriority);
                // On false the producer has already logged and cleaned up, so ErrorMessage stays
                // null. MessageID keeps any value the caller supplied.
                if(State)
                {
                    objProducerRespProp.MessageID = MessageID;
                    objProducerRespProp.CorrelationId = PropertyData.CorrelationID;
                    objProducerRespProp.IsExported = true;
                }
                else
                {
                    objProducerRespProp.IsExported = false;
                }
                return objProducerRespProp;
            }
            catch (Exception ex)
            {
                objProducerRespProp.IsExported = false;
                objProducerRespProp.ErrorCode = "";
                objProducerRespProp.ErrorMessage = "Error while publish message on topic " + ex.ToString();
                return objProducerRespProp;
            }
            finally
            {

            }
        }

        #endregion
    }
}
