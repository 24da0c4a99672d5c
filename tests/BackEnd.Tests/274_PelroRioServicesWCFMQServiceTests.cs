using System;
using Apache.NMS;
using Apache.NMS.Util;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 274_PelroRioServicesWCFMQService: the service that puts RFQs, orders and acknowledgements on the price providers'
    /// ActiveMQ queues and reads their answers (SOAP), as the host hosts it; the broker is stubs/Apache.NMS's, in this process.
    /// </summary>
    [Collection("BackEnd")]
    public class WCFMQServiceTests
    {
        // The broker that PelroRio_INI_XML.xml's ActiveMQ settings name.
        private static readonly Uri Broker = new Uri("activemq:failover:(tcp://127.0.0.1:61616)");
        private readonly BackEndFixture _b;

        public WCFMQServiceTests(BackEndFixture b)
        {
            _b = b;
            _b.Rows("Price_Provider", "PP_ID,PP_QueueToRead,PP_QueueToWrite,PP_BrokerURL", "P1,LP.P1.OUT,LP.P1.IN,");
        }

        private string Call(string operation, string body)
        {
            var (status, answer) = _b.Soap(_b.Address("274_PelroRioServicesWCFMQService", "WCFMQService"), "IWCFMQService", operation, body);
            Assert.True(200 == (int)status, answer);
            return answer;
        }

        // The next message on a queue of the broker, or null after the wait.
        private static IMapMessage Take(string queue, int seconds = 5)
        {
            using (IConnection connection = new NMSConnectionFactory(Broker).CreateConnection())
            using (ISession session = connection.CreateSession(AcknowledgementMode.AutoAcknowledge))
            using (IMessageConsumer consumer = session.CreateConsumer(SessionUtil.GetDestination(session, queue)))
            {
                connection.Start();
                return (IMapMessage)consumer.Receive(TimeSpan.FromSeconds(seconds));
            }
        }

        private static void Put(string queue, string msgType, string data)
        {
            using (IConnection connection = new NMSConnectionFactory(Broker).CreateConnection())
            using (ISession session = connection.CreateSession(AcknowledgementMode.Transactional))
            using (IMessageProducer producer = session.CreateProducer(SessionUtil.GetDestination(session, queue)))
            {
                IMapMessage message = session.CreateMapMessage();
                message.Body.SetString("MSGTYPE", msgType);
                message.Body.SetString("DATA", data);
                producer.Send(message, MsgDeliveryMode.NonPersistent, MsgPriority.Normal, TimeSpan.FromMinutes(1));
                session.Commit();
            }
        }

        [Fact]
        public void SendRFQDataToLP_PutsTheQuoteRequestOnTheProvidersQueue()
        {
            _b.Rows("usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId", "FPRD_GFPRD_ID,FR_RFQ_ID,FR_Product_Type,FR_Target_Solve_Field", "P1,R77,FXO,Premium");

            string body = Call("SendRFQDataToLP", "<RFQID>R77</RFQID><userID>bob</userID>");

            Assert.Contains("SendRFQDataToLPResult>true<", body);
            IMapMessage message = Take("LP.P1.IN");
            Assert.NotNull(message);
            Assert.Equal("QUOTEREQUEST", message.Body.GetString("MSGTYPE"));
            Assert.Equal("FXO", message.Properties.GetString("PRODUCT"));
            Assert.Contains("\"FR_RFQ_ID\":\"R77\",\"FR_Product_Type\":\"FXO\",\"FR_Target_Solve_Field\":\"Premium\"", message.Body.GetString("DATA"));
        }

        // An order goes to each of its providers with its rows' message type (on the queues that an RFQ send loads, and
        // the one that a provider's own lookup adds: the order send loads none).
        [Fact]
        public void SendOrderDataToLP_PutsTheOrderWithItsMessageTypeOnEachProvidersQueue()
        {
            _b.Rows("Price_Provider", "PP_ID,PP_QueueToRead,PP_QueueToWrite,PP_BrokerURL", "P1,LP.P1.OUT,LP.P1.IN,", "P2,LP.P2.OUT,LP.P2.IN,");
            Call("SendRFQDataToLP", "<RFQID>R0</RFQID><userID>bob</userID>");
            _b.Rows("usp_Get_FXO_Pending_Price_Order_Details_WithRFQId", "FPRD_GFPRD_ID,FR_RFQ_ID,Msg_Type", "P1,R78,NEW_ORDER_SINGLE", "P2,R78,NEW_ORDER_SINGLE");

            string body = Call("SendOrderDataToLP", "<OrderID>R78</OrderID><userID>bob</userID>");

            Assert.Contains("Order Sent successfully on ActiveMQ R78", body);
            foreach (string queue in new[] { "LP.P1.IN", "LP.P2.IN" })
            {
                IMapMessage message = Take(queue);
                Assert.True(message != null, queue);
                Assert.Equal("NEW_ORDER_SINGLE", message.Body.GetString("MSGTYPE"));
                Assert.Contains("\"FR_RFQ_ID\":\"R78\"", message.Body.GetString("DATA"));
            }
        }

        // A fill is acknowledged to the provider; ACK_ONLY is not sent (on the queues that an RFQ send loads).
        [Fact]
        public void SendOrderExecAckToLP_SendsOnlyRelevantUpdates()
        {
            Call("SendRFQDataToLP", "<RFQID>R0</RFQID><userID>bob</userID>");
            _b.Rows("usp_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId", "FPRD_GFPRD_ID,FR_RFQ_ID,FPRD_RFQ_ID,OrderStatus", "P1,R79,R79,FILLED");
            Assert.Contains("SendOrderExecAckToLPResult>true<", Call("SendOrderExecAckToLP", "<OrderID>R79</OrderID><userID>bob</userID>"));
            IMapMessage fill = Take("LP.P1.IN");

            _b.Rows("usp_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId", "FPRD_GFPRD_ID,FR_RFQ_ID,FPRD_RFQ_ID,OrderStatus", "P1,R80,R80,ACK_ONLY");
            Call("SendOrderExecAckToLP", "<OrderID>R80</OrderID><userID>bob</userID>");

            Assert.Equal("EXECUTION_ACKNOWLEDGEMENT", fill.Body.GetString("MSGTYPE"));
            Assert.Contains("\"OrderStatus\":\"FILLED\"", fill.Body.GetString("DATA"));
            Assert.Null(Take("LP.P1.IN", 1));
        }

        // A pending suitability request goes to its downstream provider's queue as JSON.
        [Fact]
        public void SendSuitabilityRequestToLP_PutsTheRequestOnTheDownstreamProvidersQueue()
        {
            _b.Rows("USP_Get_EQC_Pending_Suitability_Request_Details_WithRFQId", "DownStream_PP_ID,ER_Type,ER_UnderlyingCode", "P1,FCN,AAPL");

            Assert.Contains("SendSuitabilityRequestToLPResult>true<", Call("SendSuitabilityRequestToLP", "<RFQID>R82</RFQID><userID>bob</userID>"));

            IMapMessage message = Take("LP.P1.IN");
            Assert.NotNull(message);
            Assert.Equal("SUITABILITY_REQUEST", message.Body.GetString("MSGTYPE"));
            Assert.Contains("\"DownStream_PP_ID\":\"P1\",\"ER_Type\":\"FCN\"", message.Body.GetString("DATA"));
            Assert.Contains("\"ER_UnderlyingCode\":\"AAPL\"", message.Body.GetString("DATA"));
            Assert.Contains("@RFQ_ID=R82", _b.SqlOutput);
        }

        // No pending rows: nothing is sent and the answer is false (true with a message for an order).
        [Fact]
        public void NoPendingRows_SendNothing()
        {
            Assert.Contains("SendRFQDataToLPResult>false<", Call("SendRFQDataToLP", "<RFQID>R0</RFQID><userID>bob</userID>"));
            Assert.Contains("Order Details not found for DCDRFQID : R0", Call("SendOrderDataToLP", "<OrderID>R0</OrderID><userID>bob</userID>"));
            Assert.Contains("SendSuitabilityRequestToLPResult>false<", Call("SendSuitabilityRequestToLP", "<RFQID>R0</RFQID><userID>bob</userID>"));
            Assert.Null(Take("LP.P1.IN", 1));
        }

        // Once the listeners are started, a provider's quote on its read queue is saved by the response procedure.
        [Fact]
        public void CheckConnectionsAndStartAll_ListensToTheProvidersAnswers()
        {
            _b.Rows("usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId", "FPRD_GFPRD_ID,FR_RFQ_ID", "P1,R81");
            Call("SendRFQDataToLP", "<RFQID>R81</RFQID><userID>bob</userID>");
            Take("LP.P1.IN");

            Assert.Contains("checkConnectionsAndStartAllResult>true<", Call("checkConnectionsAndStartAll", "<userID>bob</userID>"));
            Put("LP.P1.OUT", "QUOTE", "<Quote RFQ='R81'/>");

            Assert.Contains("usp_Update_FXO_Price_Response_Leg_Details @xmlQuoteDetails=<Quote RFQ='R81'/> @Price_Mode=QUOTE", _b.WaitSql("usp_Update_FXO_Price_Response_Leg_Details"));
        }
    }
}
