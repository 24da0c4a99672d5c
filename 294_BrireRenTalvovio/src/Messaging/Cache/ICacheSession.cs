/*
 * Cache session contract: it exposes its ISession through GetSession, sends cache requests for a
 * topic and cancels them, reporting each outcome as a ReturnCode, and is disposed through
 * IDisposable.
 */
namespace BrireRen.Talvovio.Messaging.Cache
{
    using BrireRen.Talvovio.Messaging;
    using System;

    public interface ICacheSession : IDisposable
    {
        ISession GetSession();
        /// <summary>
        /// The four SendCacheRequest overloads combine two options: a startSequenceId and
        /// endSequenceId pair, and an EventHandler for CacheRequestEventArgs.
        /// </summary>
        ReturnCode SendCacheRequest(Int64 requestId,ITopic topic, bool subscribe, CacheLiveDataAction liveDataAction);
        ReturnCode SendCacheRequest(Int64 requestId, ITopic topic, bool subscribe, CacheLiveDataAction liveDataAction, Int64 startSequenceId, Int64 endSequenceId);
        ReturnCode SendCacheRequest(
                        Int64 requestId, 
                        ITopic topic, 
                        bool subscribe, 
                        CacheLiveDataAction liveDataAction, 
                        EventHandler<CacheRequestEventArgs> cacheRequestListener);
        ReturnCode SendCacheRequest(
                        Int64 requestId, 
                        ITopic topic, 
                        bool subscribe, 
                        CacheLiveDataAction liveDataAction, 
                        EventHandler<CacheRequestEventArgs> cacheRequestListener,
                       Int64 startSequenceId, 
                        Int64 endSequenceId);
        /// <summary>
        /// Takes no request id, so it cannot pick out a single request.
        /// </summary>
        ReturnCode CancelCacheRequests();
    }
}
