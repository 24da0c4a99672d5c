/*
 * Bundles a session, flow properties, queue, topic and topic endpoint in one object. It has no
 * logic, and every member starts null.
 */
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging;

namespace PelroRio.NDLib.BrarariaService
{
    public class SubscriptionProperites
    {
        public ISession Session { get; set; }

        public FlowProperties FlowProp { get; set; }

        public IQueue Queue { get; set; }

        public ITopic Topic { get; set; }

        public ITopicEndpoint TopicEndpoint { get; set; }
    }
}
