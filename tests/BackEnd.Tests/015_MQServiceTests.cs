/*
 * Drives the hosted MQ queue service through SOAP calls sent by the shared BackEnd fixture. The
 * tests cover push and pull round trips, request and reply, pulls matched by message ID, the
 * message ID converters and closing the connection pool. Most tests go through Call, which builds
 * the PropertyData connection settings, overlays each test's queue names and options, and appends
 * any further operation parameters after it. Each test uses its own queue names, which keeps one
 * test's pulls apart from another test's messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>015_MQService (IBM MQ over the IBM.WMQ replacement), as the host hosts it.</summary>
    [Collection("BackEnd")]
    public class MQServiceTests
    {
        /// <summary>
        /// The fixture's Address takes this part name together with the service name to form the
        /// endpoint that every call targets.
        /// </summary>
        private const string Part = "015_MQService";
        /// <summary>
        /// The a: prefix binds each PropertyData member to this data contract namespace, because
        /// members in any other namespace would not be read as the contract's.
        /// </summary>
        private const string Dc = "http://schemas.datacontract.org/2004/07/PelroRio.NDLib.MQService.DataContracts";
        private readonly BackEndFixture _b;

        public MQServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>Calls an operation with queue settings on 127.0.0.1 (members in data contract order) and extra parameters.</summary>
        private (int Status, string Body) Call(string operation, string extra, params (string Name, string Value)[] props)
        {
            // The ordinal comparer emits members in ordinal key order, which is the order a data
            // contract without explicit Order expects. For example, ReceiveTimeout comes before
            // ReceiverQueueChannelName because 'T' (0x54) sorts below 'r' (0x72).
            var all = new SortedDictionary<string, string>(StringComparer.Ordinal)
            {
                ["ServerIP"] = "127.0.0.1", ["ServerPortNumber"] = "1414", ["ReceiveTimeout"] = "1",
                ["SenderQueueManagerName"] = "QM1", ["SenderQueueChannelName"] = "CH1",
                ["ReceiverQueueManagerName"] = "QM1", ["ReceiverQueueChannelName"] = "CH1",
            };
            // A prop with a default's name replaces that default, and a new name slots into sorted
            // position. For example, SenderQueueName lands after SenderQueueManagerName because
            // 'M' sorts below 'N'.
            foreach (var p in props) all[p.Name] = p.Value;
            // Values go into the XML unescaped, so test values must contain no markup characters.
            string data = "<PropertyData xmlns:a=\"" + Dc + "\">" + string.Concat(all.Select(p => "<a:" + p.Key + ">" + p.Value + "</a:" + p.Key + ">")) + "</PropertyData>";
            // The extra parameters follow PropertyData in the request body.
            var (status, body) = _b.Soap(_b.Address(Part, "IBMMQService"), "IIBMMQService", operation, data + extra);
            // The status is turned into its numeric code so that tests can compare it with plain
            // numbers such as 500.
            return ((int)status, body);
        }

        [Fact]
        public void HostOpensTheService()
        {
            // The captured host output lists the endpoints the host opened.
            Assert.Contains(_b.Address(Part, "IBMMQService"), _b.HostOutput);
        }

        [Fact]
        public void ASynchronousMessagePush_ThenPull_GetsTheMessage()
        {
            // One push is followed by two pulls on the same queue, so the first pull takes "hello"
            // and the second pull finds the queue empty.
            var push = Call("ASynchronousMessagePush", "<SendMessage>hello</SendMessage>", ("SenderQueueName", "Q.ASYNC"));
            var pull = Call("ASynchronousMessagePull", "", ("ReceiverQueueName", "Q.ASYNC"));
            var empty = Call("ASynchronousMessagePull", "", ("ReceiverQueueName", "Q.ASYNC"));
            Assert.Contains("<ASynchronousMessagePushResult>true<", push.Body);
            Assert.Contains("<ASynchronousMessagePullResult>hello<", pull.Body);
            Assert.Equal(500, empty.Status); // nothing left: the wait ends with MQ reason 2033
        }

        [Fact]
        public void SynchronousMessage_ReturnsTheReplyFromTheReceiverQueue()
        {
            // Sender and receiver share one queue, so the receive after the put returns the sent
            // message itself as the reply.
            var (_, body) = Call("SynchronousMessage", "<SendMessage>ping</SendMessage>",
                ("SenderQueueName", "Q.LOOP"), ("ReceiverQueueName", "Q.LOOP"));
            Assert.Contains("<SynchronousMessageResult>ping<", body);
        }

        [Fact]
        public void SynchronousRequestMessage_ReturnsTheReplyAndBothFlags()
        {
            // The answer carries the reply together with separate flags for the put and for the
            // whole exchange.
            var (_, body) = Call("SynchronousRequestMessage", "<SendMessage>req</SendMessage>",
                ("SenderQueueName", "Q.REQ"), ("ReceiverQueueName", "Q.REQ"));
            Assert.Contains("ResponseMessage>req<", body);
            Assert.Contains("isPutSuccessful>true<", body);
            Assert.Contains("isSuccessful>true<", body);
        }

        [Fact]
        public void SynchronousRequestMessage_MissingSenderQueue_ReportsTheGap()
        {
            // Call's defaults hold no SenderQueueName, so leaving it out of props leaves it unset,
            // and the answer body reports the gap.
            var (_, body) = Call("SynchronousRequestMessage", "<SendMessage>req</SendMessage>", ("ReceiverQueueName", "Q.REP"));
            Assert.Contains("Sender Queue name missing.", body);
            Assert.Contains("isPutSuccessful>false<", body);
        }

        [Fact]
        public void SynchronousMessagePush_ThenPullByMessageId_GetsThatMessage()
        {
            // Two messages go to Q.ID under different correlation IDs. The pull then asks for
            // MessageID BAUG with MessageIDToMessageID, so it must return "two" even though "one"
            // is older.
            var first = Call("SynchronousMessagePush", "<SendMessage>one</SendMessage>",
                ("SenderQueueName", "Q.ID"), ("CorrelationID", "AQID"), ("UseCorrelationMethod", "true"));
            Call("SynchronousMessagePush", "<SendMessage>two</SendMessage>",
                ("SenderQueueName", "Q.ID"), ("CorrelationID", "BAUG"), ("UseCorrelationMethod", "true"));
            var (_, body) = Call("SynchronousMessagePull", "", ("SenderQueueName", "Q.ID"), ("ReceiverQueueName", "Q.ID"), ("MessageID", "BAUG"),
                ("IBMMessageType", "REQUEST"), ("UseCorrelationMethod", "true"), ("CorrelationMethod", "MessageIDToMessageID"));
            Assert.Contains("<SynchronousMessagePushResult>true<", first.Body);
            Assert.Contains("MQResponseMessage>two<", body);
        }

        [Fact]
        public void MessageIdHelpers_ConvertBetweenHexAndBytes()
        {
            // The input mixes letter case while the expected result is upper case, so the
            // conversion normalises case.
            var (_, hex) = _b.Soap(_b.Address(Part, "IBMMQService"), "IIBMMQService", "GetStringMessageID", "<msgID>0a0B</msgID>");
            // The byte array result is serialised as base64 text in the response.
            var (_, bytes) = _b.Soap(_b.Address(Part, "IBMMQService"), "IIBMMQService", "GetBytesMessageID", "<msgID>0A0B</msgID>");
            Assert.Contains("<GetStringMessageIDResult>0A0B<", hex);
            Assert.Contains("<GetBytesMessageIDResult>Cgs=<", bytes);
        }

        [Fact]
        public void CloseMQConnectionPool_ReturnsTrue()
        {
            var (_, body) = _b.Soap(_b.Address(Part, "IBMMQService"), "IIBMMQService", "CloseMQConnectionPool", "");
            Assert.Contains("<CloseMQConnectionPoolResult>true<", body);
        }
    }
}
