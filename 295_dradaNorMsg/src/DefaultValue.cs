using System.Collections;
using log4net;

namespace dradaNor.Msg
{
	/// <summary>
	/// Deafult values for various Broker provider settings
	/// </summary>
	public class DefaultValue
	{
		/// <summary>
		/// Default send buffer size in bytes
		/// </summary>
		public static readonly int SocketSendBufferSize = 64 * 1024;
		/// <summary>
		/// Default receive buffer size in bytes
		/// </summary>
		public static readonly int SocketRecvBufferSize = 64 * 1024;
		/// <summary>
		/// Default Socket.NoDelay setting
		/// </summary>
		public static readonly bool SocketTcpNoDelay = true;
		/// <summary>
		/// Default Socket.Linger enabled setting
		/// </summary>
		public static readonly bool SocketLinger = false;
		/// <summary>
		/// Default Socket.LingerTime setting in seconds
		/// </summary>
		public static readonly int SocketLingerTimeout = 1;
		/// <summary>
		/// Default Broker read/write timeout in seconds
		/// </summary>
		public static readonly int BrokerTimeout =  60;
		/// <summary>
		/// Default Broker keep alive interval in seconds
		/// </summary>
		public static readonly int BrokerKeepAliveInterval =  0;
		/// <summary>
		/// Default Broker keep alive timeout in seconds
		/// </summary>
		public static readonly int BrokerKeepAliveTimeout =  0;
		/// <summary>
		/// Default Broker keep alive attempts
		/// </summary>
		public static readonly int BrokerKeepAliveAttempts = 1;
		/// <summary>
		/// Default value for MsgXDisableMessageDestination
		/// </summary>
		public static readonly bool DisableMessageDestination = false;
		/// <summary>
		/// Default value for MsgXDisableMessageID
		/// </summary>
		public static readonly bool DisableMessageID = false;
		/// <summary>
		/// Default value for MsgXDisableMessageTimestamp
		/// </summary>
		public static readonly bool DisableMessageTimestamp = false;
		/// <summary>
		/// Default value for MsgXMaxPrefetch
		/// </summary>
		public static readonly int MaxPrefetch = 160;
		/// <summary>
		/// Default value for delivery mode
		/// </summary>
		public static readonly string DefaultDeliveryMode = "Persistent";
		/// <summary>
		/// Default value for priority
		/// </summary>
		public static readonly int DefaultPriority = 4;
		/// <summary>
		/// Default value for time to live
		/// </summary>
		public static readonly int DefaultTimeToLive = 0;
		/// <summary>
		/// Default value for compression threshhold
		/// </summary>
		public static readonly int CompressionThreshold = -1;
		/// <summary>
		/// Default value for compression level
		/// </summary>
		public static readonly int CompressionLevel = -1;
		/// <summary>
		/// Default for Auto Queue Create
		/// </summary>
		public static readonly bool AutoQueueCreate = false;
		/// <summary>
		/// Default for ClientID sharing
		/// </summary>
		public static readonly bool ClientIDSharing = false;
		/// <summary>
		/// Default for transport max cache size
		/// </summary>
		public static readonly int TransportMaxCacheSize = 2048;
		/// <summary>
		/// Default for reconnect attempts
		/// </summary>
		public static readonly int ReconnectAttempts = 0;
		/// <summary>
		/// Default for reconnect delay
		/// </summary>
		public static readonly int ReconnectDelay = 15;
		/// <summary>
		/// Default for Volatile topics delivery confirmation
		/// </summary>
		public static readonly bool ConfirmVolatileDelivery = true;
		/// <summary>
		/// The default broker
		/// </summary>
		public static readonly string Broker = "localhost:6849";
		/// <summary>
		/// Keep alive interval in seconds
		/// </summary>
		public static readonly int KeepAliveInterval = 30;
		/// <summary>
		/// Keep alive timeout in seconds
		/// </summary>
		public static readonly int KeepAliveTimeOut = 60;
		/// <summary>
		/// Keep alive attempts
		/// </summary>
		public static readonly int KeepAliveAttempts = 2;
	}
}
