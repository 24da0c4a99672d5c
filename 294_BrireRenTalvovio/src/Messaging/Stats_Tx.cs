namespace BrireRen.Talvovio.Messaging
{
	using System;

	/// <summary>
	/// Counters are numbered by declaration order from zero, so inserting or reordering members
	/// shifts every later value and changes which counter each name reads.
	/// </summary>
	public enum Stats_Tx
	{
        /// <summary>
        /// 43.17/V8.6.2 COMMON_STATS_TX_TOTAL_DATA_BYTES
        /// </summary>
		[Description("Data bytes transmitted")]
		TotalDataBytes = 0,  // Must be first member

        /// <summary>
        /// Declared without an explicit value, so this obsolete alias gets the next number (1) and
        /// is a distinct counter from TotalDataBytes, not a synonym of it.
        /// </summary>
        [Obsolete("Use TotalDataBytes instead")]
        [Description("Data bytes transmitted")]
        Bytes,

        /// <summary>
        /// 43.18/V8.6.3 COMMON_STATS_TX_TOTAL_DATA_MSGS
        /// </summary>
        [Description("Data messages transmitted")]
		TotalDataMsgs,

        /// <summary>
        /// Also implicitly numbered (3), so it stays a separate member from TotalDataMsgs despite
        /// the matching description.
        /// </summary>
        [Obsolete("Use TotalDataMsgs instead")]
        [Description("Data messages transmitted")]
		Msgs,

        /// <summary>
        /// 43.7/V8.6.4 COMMON_STATS_TX_WOULD_BLOCK
        /// </summary>
		[Description("Session Send returned would block")]
		WouldBlock,

        /// <summary>
        /// 43.16/V8.6.5 COMMON_STATS_TX_SOCKET_FULL
        /// </summary>
		[Description("Session socket full detected")]
		SocketFull,

        /// <summary>
        /// 43.12/V8.6.6 COMMON_STATS_TX_DIRECT_BYTES
        /// </summary>
        [Description("Direct data bytes transmitted")]
		DirectBytes,

        /// <summary>
        /// 43.13/V8.6.7 COMMON_STATS_TX_DIRECT_MSGS
        /// </summary>
        [Description("Direct data messages transmitted")]
		DirectMsgs,

        /// <summary>
        /// 43.14/V8.6.8 COMMON_STATS_TX_PERSISTENT_BYTES
        /// </summary>
        [Description("Persistent data bytes transmitted")]
		PersistentBytes,

        /// <summary>
        /// 43.15/V8.6.9 COMMON_STATS_TX_NON_PERSISTENT_BYTES
        /// </summary>
        [Description("Non-Persistent data bytes transmitted")]
		NonPeristentBytes,

        /// <summary>
        /// 43.10/V8.6.10 COMMON_STATS_TX_PERSISTENT_MSGS
        /// </summary>
        [Description("Persistent data messages transmitted")]
		PersistentMsgs,

        /// <summary>
        /// 43.11/V8.6.11 COMMON_STATS_TX_NON_PERSISTENT_MSGS
        /// </summary>
        [Description("Non-Persistent data messages transmitted")]
		NonPersistentMsgs,

        /// <summary>
        /// 43.47/V8.6.12 COMMON_STATS_TX_PERSISTENT_MSGS_REDELIVERED
        /// </summary>
        [Description("Persistent data messages redelivered")]
		PersistentMsgsRedelivered,

        /// <summary>
        /// 43.48/V8.6.13 COMMON_STATS_TX_NON_PERSISTENT_MSGS_REDELIVERED
        /// </summary>
        [Description("Non-Persistent data messages redelivered")]
		NonPeristentMsgsRedelivered,

        /// <summary>
        /// 43.49/V8.6.14 COMMON_STATS_TX_PERSISTENT_BYTES_REDELIVERED
        /// </summary>
        [Description("Persistent data bytes redelivered")]
		PersistentBytesRedelivered,

        /// <summary>
        /// 43.50
        /// </summary>
        [Description("Non-Persistent data messages redelivered")]
		NonPersistentBytesRedelivered,

        /// <summary>
        /// 43.54/V8.6.15 COMMON_STATS_TX_ACKS
        /// </summary>
		[Description("Guaranteed Delivery message acknowledgements received")]
		AcksReceived,

        /// <summary>
        /// 43.8/V8.6.16 COMMON_STATS_TX_WINDOW_CLOSE
        /// </summary>
        [Description("Guaranteed Delivery window closed")]
		WindowClose,

        /// <summary>
        /// 43.9/V8.6.17 COMMON_STATS_TX_ACK_TIMEOUT
        /// </summary>
        [Description("Guaranteed Delivery acknowledgement timer expired")]
		AckTimeout,

        /// <summary>
        /// 43.18/V8.6.18 COMMON_STATS_TX_CONTROL_MSGS
        /// </summary>
        [Description("Control (non-data) messages transmitted")]
		ControlMsgs,

        /// <summary>
        /// 43.17/V8.6.19 COMMON_STATS_TX_CONTROL_BYTES
        /// </summary>
        [Description("Control (non-data) bytes transmitted")]
		ControlBytes,

        /// <summary>
        /// 43.45/V8.6.20 COMMON_STATS_TX_COMPRESSED_BYTES
        /// </summary>
        [Description("Bytes transmitted after compression")]
		CompressedBytes,

        /// <summary>
        /// 43.23/V8.6.21 COMMON_STATS_SESSION_CONNECT_TCP_ATTEMPTS
        /// </summary>
        [Description("TCP connections attempted")]
		TotalConnectionAttempts,

        /// <summary>
		/// 43.55/V8.6.22 COMMON_STATS_TX_SESSION_REQUESTS
        /// </summary>
        [Description("Request messages sent")]
		RequestMsgSent,

        /// <summary>
        /// 43.56/V8.6.23 COMMON_STATS_TX_SESSION_REPLY_TIMEOUT
        /// </summary>
        [Description("Request message timeout failures")]
		RequestTimeout,

        /// <summary>
		/// 23.6/V8.6.24 COMMON_STATS_TX_CACHE_REQUESTS_SENT
        /// </summary>
        [Description("Cache Requests sent")]
		CacheRequestSent,

        /// <summary>
        /// TALVOVIO_STATS_TX_GUARANTEED_MSGS_CONFIRMED 
        /// </summary>
        [Description("Guaranteed Delivery messages acknowledged")]
		GuaranteedMsgsSentConfirmed,

        /// <summary>
        /// TALVOVIO_STATS_TX_DISCARDS_NO_MATCH
        /// </summary>
        [Description("Discarded messages due to no subscription match (IPC)")]
		DiscardNoMatch,

        /// <summary>
        /// TALVOVIO_STATS_TX_DISCARDS_CHANNEL_ERROR
        /// </summary>
        [Description("Messages discarded due to channel failure.")]
		DiscardChannelError,

         /// <summary>
        /// TALVOVIO_STATS_TX_BLOCK_COUNT
        /// </summary>
        [Description(" Number of times session blocked on socket full (blocking only).")]
        BlockedOnSend,

	} // enum Stats_Tx

} // namespace BrireRen.Talvovio.Messaging
