namespace BrireRen.Talvovio.Messaging.Cache
{
    /**
     * Represents {@link CacheSession} events.
     */
    public enum CacheRequestEvent
    {
        /**
         * Cache request completed event.
         */
        RequestCompletedNotice
    }
}
