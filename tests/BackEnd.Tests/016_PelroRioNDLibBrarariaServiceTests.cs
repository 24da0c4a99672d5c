/*
 * Tests the hosted Brararia queue service's put and get operations. Puts go as SOAP through the
 * fixture to the host. The successful get runs on a BrarariaService created in the test process,
 * because only an in-process caller can set EventCallBack to collect received messages. The tests
 * check delivery order and correlation IDs, plus the failure answers for a blank queue name, for
 * zero retries and for a get with no queue.
 */
using System;
using System.Collections.Concurrent;
using PelroRio.NDLib.BrarariaService;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>
    /// 016_PelroRioNDLibBrarariaService, as the host hosts it, on 294's client over the native library's stand-in
    /// (stubs/libtalvovio: the broker in the process).
    /// </summary>
    [Collection("BackEnd")]
    public class BrarariaServiceTests
    {
        /// <summary>
        /// The fixture's Address combines this part name with BrarariaService to form the endpoint.
        /// </summary>
        private const string Part = "016_PelroRioNDLibBrarariaService";
        private readonly BackEndFixture _b;

        public BrarariaServiceTests(BackEndFixture b)
        {
            _b = b;
        }

        /// <summary>
        /// Put builds one message's full PropertyData with members in ordinal order; for example,
        /// STP_Deal_No precedes ServerAddress because 'T' (0x54) sorts below 'e' (0x65). MessageID
        /// is derived from the correlation ID, so "C1" gives "M-C1", and retries defaults to 1 so
        /// that a send is attempted.
        /// </summary>
        private (int Status, string Body) Put(string queue, string correlationId, string content, int retries = 1)
        {
            string data = "<PropertyData xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.NDLib.BrarariaService\">"
                + "<a:CorrelationID>" + correlationId + "</a:CorrelationID><a:Destination>Queue</a:Destination>"
                + "<a:MessageDeliveryMode>Persistent</a:MessageDeliveryMode><a:MessageID>M-" + correlationId + "</a:MessageID>"
                + "<a:MsgDestination>Queue</a:MsgDestination><a:NumberOfRetry>" + retries + "</a:NumberOfRetry><a:PortNo>55555</a:PortNo>"
                + "<a:QueueName>" + queue + "</a:QueueName><a:RequestMessageContent>" + content + "</a:RequestMessageContent>"
                + "<a:STP_Deal_No>D1</a:STP_Deal_No><a:ServerAddress>127.0.0.1</a:ServerAddress><a:VirtualPrivateNetworkName>vpn</a:VirtualPrivateNetworkName></PropertyData>";
            // Every put goes to the AsyncPutMessage operation, and the caller gets the status as a
            // number together with the raw response body.
            var (status, body) = _b.Soap(_b.Address(Part, "BrarariaService"), "IBrarariaService", "AsyncPutMessage", data);
            return ((int)status, body);
        }

        [Fact]
        public void AsyncPutMessage_TwoMessages_AreDeliveredInOrderByAsyncGetMessage()
        {
            // A fresh GUID-named queue, "Q" followed by 32 hex digits, keeps messages left from
            // other tests or runs out of this test's gets.
            string queue = "Q" + Guid.NewGuid().ToString("N");

            var first = Put(queue, "C1", "first");
            var second = Put(queue, "C2", "second");
            // A get hands what it receives to the service's EventCallBack, which only a caller in the process sets:
            // the get is called so, on the broker that the host's puts reached.
            var got = new BlockingCollection<BrarariaSyncResponse>();
            // Passing got.Add as the callback queues each delivered response, so the test can wait
            // on it with a timeout.
            IBrarariaService service = new BrarariaService { EventCallBack = got.Add };
            // The get runs only after both puts have answered, so both messages are already
            // waiting on the queue.
            var get = service.AsyncGetMessage(new BrarariaProperties
            {
                ServerAddress = "127.0.0.1", PortNo = "55555", VirtualPrivateNetworkName = "vpn", QueueName = queue, NumberOfRetry = 1,
                Destination = MessageDestinationType.Queue, MessageSubscribedWay = MessageSubscribedWayType.Flow, FlowAckmode = MessageAckModeType.AutoAck
            });

            // Passing the body as the failure message shows the service's answer whenever the
            // status is not 200.
            Assert.True(200 == first.Status, first.Body);
            Assert.Contains("isPutSuccessful>true<", first.Body);
            Assert.Contains("isPutSuccessful>true<", second.Body);
            Assert.True(get.isGetSuccessful, Convert.ToString(get.exceptionDetails));
            // Each take waits up to 10000 ms, and the order of the takes is what checks the
            // delivery order.
            Assert.True(got.TryTake(out BrarariaSyncResponse one, 10000));
            Assert.True(got.TryTake(out BrarariaSyncResponse two, 10000));
            Assert.Equal(("first", "C1"), (one.ResponseMessage, one.CorrelationID));
            Assert.Equal(("second", "C2"), (two.ResponseMessage, two.CorrelationID));
        }

        [Fact]
        public void AsyncPutMessage_ToAQueueWithNoName_AnswersNotExported()
        {
            // A blank queue name makes the put fail, yet it still answers with status 200 and a
            // failure body.
            var (status, body) = Put("", "C1", "hello");

            Assert.True(200 == status, body);
            Assert.Contains("isPutSuccessful>false<", body);
            Assert.Contains(">Failed to export message on brararia topic/queue.</Message>", body);
        }

        // With no send attempt allowed (NumberOfRetry 0, as a blank setting gives), nothing is sent: not exported.
        [Fact]
        public void AsyncPutMessage_WithNoRetries_AnswersNotExported()
        {
            // A fresh, valid queue leaves the zero retry count as the only cause of the failure.
            var (status, body) = Put("Q" + Guid.NewGuid().ToString("N"), "C1", "hello", 0);

            Assert.True(200 == status, body);
            Assert.Contains("isPutSuccessful>false<", body);
        }

        // A get that fails (no queue name given) answers not subscribed, with the failure's message (a plain exception, as a put's).
        [Fact]
        public void AsyncGetMessage_FromAQueueWithNoName_AnswersNotSubscribedWithTheMessage()
        {
            // QueueName is left out, together with every message field.
            string data = "<PropertyData xmlns:a=\"http://schemas.datacontract.org/2004/07/PelroRio.NDLib.BrarariaService\"><a:Destination>Queue</a:Destination>"
                + "<a:NumberOfRetry>1</a:NumberOfRetry><a:PortNo>55555</a:PortNo><a:ServerAddress>127.0.0.1</a:ServerAddress>"
                + "<a:VirtualPrivateNetworkName>vpn</a:VirtualPrivateNetworkName></PropertyData>";

            var (status, body) = _b.Soap(_b.Address(Part, "BrarariaService"), "IBrarariaService", "AsyncGetMessage", data);

            Assert.True(200 == (int)status, body);
            Assert.Contains("isGetSuccessful>false<", body);
            // This is the start of the standard .NET message for a null argument, carried in the
            // answer's exception details.
            Assert.Contains(">Value cannot be null.", body);
        }
    }
}
