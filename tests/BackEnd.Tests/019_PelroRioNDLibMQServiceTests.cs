/*
 * Exercises the message push service end to end. Push builds a PropertyData SOAP body from default
 * producer settings, overridden per test, and posts PushMessage. Subscribe opens a topic consumer
 * on the same broker through the messaging client before the push, so that published messages wait
 * for Receive. The first three tests compare the SOAP answer (IsExported, CorrelationId,
 * MessageID) with what the consumer gets, or with nothing arriving. The last two tests use the
 * messaging client directly, for repeated property writes and for reading back a short from a
 * bytes message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dradaNor.Msg;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 019_PelroRioNDLibMQService's WebMethodMQServices (PushMessage publishes on a topic through 295's messaging
    /// client), as the host hosts it; what it published is read by 295's own consumer from the in-process broker.
    /// </summary>
    [Collection("BackEnd")]
    public class PelroRioNDLibMQServiceTests
    {
        private const string Part = "019_PelroRioNDLibMQService";
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.NDLib.MQService.DataContracts";
        /// <summary>
        /// URL and BrokerList both default to this value, which Subscribe also connects to, so the
        /// pushed messages and the consumer meet on one broker.
        /// </summary>
        private const string Broker = "127.0.0.1:6849";
        private readonly BackEndFixture _b;

        public PelroRioNDLibMQServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Pushes a message with the producer's settings (members in data contract order) and the given ones.</summary>
        private string Push(params (string Name, string Value)[] props)
        {
            // An ordinal SortedDictionary emits the elements in ordinal key order, which is the
            // default member order of a data contract. For example, "BrokerList" comes before
            // "ClientGroup", and "URL" comes after "TypeName".
            var all = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["URL"] = Broker, ["BrokerList"] = Broker, ["ClientGroup"] = "JMSClient", ["Topic"] = "Deals",
                ["TrackingID"] = "TRK1", ["Sender"] = "PelroRio", ["TypeName"] = "Deal", ["CountryCode"] = "SG",
            };
            // A caller value replaces the default of the same name or adds a new member. An empty
            // value, as in the URL test, still emits an empty element.
            foreach (var p in props) all[p.Name] = p.Value;
            // Each pair becomes "<a:Key>Value</a:Key>" with the value inserted unescaped, so tests
            // pass plain text only.
            string data = "<PropertyData xmlns:a=\"" + Dc + "\">" + string.Concat(all.Select(p => "<a:" + p.Key + ">" + p.Value + "</a:" + p.Key + ">")) + "</PropertyData>";
            return _b.Soap(_b.Address(Part, "WebMethodMQServices"), "IWebMethodMQServices", "PushMessage", data).Body;
        }

        /// <summary>A subscriber of the topic on the in-process broker, by 295's own client.</summary>
        private static IMessageConsumer Subscribe(string topic)
        {
            // Tests call this before Push, so the subscriber exists when the service publishes.
            // Start is called last so that delivery begins only once the consumer is in place.
            IConnection connection = MsgFactory.GetConnectionFactory(Broker).CreateConnection();
            ISession session = connection.CreateSession(false, AcknowledgeMode.Auto);
            IMessageConsumer consumer = session.CreateConsumer(session.CreateTopic(topic));
            connection.Start();
            return consumer;
        }

        [Fact]
        public void PushMessage_TwoMessages_ReachTheTopicsSubscriber()
        {
            IMessageConsumer consumer = Subscribe("Deals");
            // The first message overrides priority, correlation ID and ContractId. The second
            // leaves ContractId out.
            string first = Push(("Message", "deal 1"), ("MsgPriority", "7"), ("CorrelationID", "C-1"), ("ContractId", "K1"));
            string second = Push(("Message", "deal 2"), ("MsgPriority", "2"), ("CorrelationID", "C-2"));
            Assert.Contains("IsExported>true<", first);

            // Each Receive waits up to 5000 ms, and the messages are expected in the order they
            // were pushed.
            var one = (ITextMessage)consumer.Receive(5000);
            var two = (ITextMessage)consumer.Receive(5000);
            Assert.Contains(_b.Address(Part, "WebMethodMQServices"), _b.HostOutput);
            // The priority string "7" arrives as the number 7. trackingId comes from the default
            // TrackingID, and contractId comes from the ContractId property.
            Assert.Equal(new object[] { "deal 1", 7, "C-1", "TRK1", "K1" }, new object[] { one.Text, one.MsgPriority, one.MsgCorrelationID, one.GetStringProperty("trackingId"), one.GetStringProperty("contractId") });
            Assert.Equal(new object[] { "deal 2", 2, "C-2" }, new object[] { two.Text, two.MsgPriority, two.MsgCorrelationID });
            Assert.Contains("CorrelationId>C-1<", first);
            // The MessageID in each SOAP answer must equal the ID the consumer sees on the
            // matching message.
            Assert.Contains("MessageID>" + one.MsgMessageID + "<", first);
            Assert.Contains("MessageID>" + two.MsgMessageID + "<", second);
        }

        [Fact]
        public void PushMessage_WithoutUrl_IsRefusedAndNothingIsSent()
        {
            IMessageConsumer consumer = Subscribe("Refused");
            // The empty URL is the only fault. The caller's MessageID is still echoed in the
            // refusal.
            string body = Push(("URL", ""), ("Topic", "Refused"), ("Message", "x"), ("MessageID", "M-9"));
            Assert.Contains("IsExported>false<", body);
            Assert.Contains("MessageID>M-9<", body);
            // ReceiveNoWait returning null shows that nothing was published on the topic.
            Assert.Null(consumer.ReceiveNoWait());
        }

        [Fact]
        public void PushMessage_PriorityOutOfRange_IsRefusedByTheProducer()
        {
            IMessageConsumer consumer = Subscribe("Urgent");
            // A priority of 12 is the out-of-range value from the test name, and the producer
            // refuses it.
            string body = Push(("Topic", "Urgent"), ("Message", "x"), ("MsgPriority", "12"));
            Assert.Contains("IsExported>false<", body);
            Assert.Null(consumer.ReceiveNoWait());
        }

        [Fact]
        public void Send_PropertySetTwice_ArrivesWithTheLastValue()
        {
            IConnection connection = MsgFactory.GetConnectionFactory(Broker).CreateConnection();
            ISession session = connection.CreateSession(false, AcknowledgeMode.Auto);
            IDestination queue = session.CreateQueue("PropertySetTwice");
            IMessageConsumer consumer = session.CreateConsumer(queue);
            connection.Start();
            ITextMessage message = session.CreateTextMessage("deal 3");
            message.SetStringProperty("status", "new");
            // The second write replaces the first, so only "done" travels.
            message.SetStringProperty("status", "done");
            session.CreateProducer(queue).Send(message);

            var got = (ITextMessage)consumer.Receive(5000);
            connection.Close();
            Assert.Equal(new object[] { "deal 3", "done" }, new object[] { got.Text, got.GetStringProperty("status") });
        }

        [Fact]
        public void BytesMessage_Short_ReadsBackAsUnsignedShort()
        {
            IConnection connection = MsgFactory.GetConnectionFactory(Broker).CreateConnection();
            IBytesMessage message = connection.CreateSession(false, AcknowledgeMode.Auto).CreateBytesMessage();
            message.WriteShort(1);
            // Reset switches the message from writing to reading, so the read starts at the first
            // byte.
            message.Reset();
            connection.Close();
            // The read happens after the connection is closed, so the value is held by the message
            // itself.
            Assert.Equal(1, message.ReadUnsignedShort());
        }
    }
}
