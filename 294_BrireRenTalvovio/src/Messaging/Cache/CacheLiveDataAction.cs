namespace BrireRen.Talvovio.Messaging.Cache
{
    using System;

    /// <summary>
    /// Enumeration that represents the LiveData Action.
    /// </summary>
    /// <remarks>
    /// Indicates what the cache responder should do with the live data flow and
    /// also what should happen after the request is fulfilled. 
    /// </remarks>
    public enum CacheLiveDataAction
    {
        /// <summary>
        /// Immediately starts delivering Live Data messages, interleaved with cached messages.
        /// </summary>
        FULFILL = 2,
        /// <summary>
        /// Messages that match the topic will be queued up by the Cache client while the Cache is delivered.
        /// </summary>
        QUEUE = 4,
        /// <summary>
        /// Live messages are delivered as soon as possible by the intermediary after the cached messages are delivered.
        /// </summary>
        FLOW_THRU = 8
    }
}
