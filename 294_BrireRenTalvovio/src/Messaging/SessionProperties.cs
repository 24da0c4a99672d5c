using System;
using System.Collections.Generic;

using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// This class holds PropertyNames and PropertyValues for a SessionProperties. To create a session, application needs
    /// to specify the Properties which need to be set while creating a Session using a ContextFactory.
    /// 
    /// While creating Session, application can create a SessionProperties and set it's properties. Default values are set
    /// for each Property on creation of SessionProperties and it is recommended that application uses only required Properties
    /// in this structure,.
    /// 
    /// Code Snippet
    /// -------------
    ///  SessionProperties sessionProps = new SessionProperties();
    ///  sessionProps.Host  = "tcp://192.168.0.100:6666";    
    ///  sessionProps.UserName = "user1";
    /// </summary>
    [Serializable]
    public class SessionProperties : BaseProperties
    {
        /// <summary> 
        /// The Username used for authenticating with the appliance.  
        /// 
        /// <code>talvoVio_session_username (string)</code>
        /// </summary>
        public string UserName
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_USERNAME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_USERNAME.ToString(), value); }
        }

        /// <summary> 
        /// The password used for authenticating with the appliance.  
        /// 
        /// <code>talvoVio_session_password (string)</code>
        /// </summary>
        public string Password
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_PASSWORD.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_PASSWORD.ToString(), value); }
        }

        /// <summary> 
        /// Indicates the name the client uses when logging in. If a name is not assigned, an internal name is assigned.
        /// 
        /// <code>talvoVio_session_clientName (string)</code>
        /// </summary>
        public string ClientName
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_CLIENT_NAME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CLIENT_NAME.ToString(), value); }
        }
        /// <summary> 
        /// The Host is the DNS name (or IP address) of the appliance host.
        /// 
        /// <code>talvoVio_session_hostName (string)</code>
        /// </summary>
        public string Host 
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_HOST.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_HOST.ToString(), value); }
        }
        /// <summary>
        /// If the Port is not specified, then Port will be determined by selecting a default value based on
        /// whether Host or CompressionLevel are Encrypted or Compressed.
        /// | Port | Protocol selected based on Host and CompressionLevel |
        /// | 55003 | Compressed (TCP) |
        /// | 55443 | Encrypted (TCPS) |
        /// | 55555 | Uncompressed (TCP) |
        ///</summary>
        [Obsolete("Port is deprecated")]
        public int Port
        {
            get
            {
                // Zero is the stored default and means that no port was chosen, so the port is
                // worked out from Host and CompressionLevel; any non-zero value stored through the
                // setter is returned unchanged.
                int porttmp = (int)GetPropertyValue(CSDKPROPERTY.SESSION_PORT.ToString());
                if (porttmp != 0) // non-zero
                {
                    return porttmp;
                }
                else // port == 0 -- determine default port from Host.Scheme
                {
                    string str = Host;
                    // The scheme test is case-insensitive, so "TCPS:" and "tcps:" both select the
                    // encrypted port. Host must not be null here, because ToLowerInvariant is
                    // called on it directly.
                    str = str.ToLowerInvariant();
                    if (str.Contains("tcps:") || str.Contains("smfs:"))
                    {
                        // An encrypted scheme takes precedence over compression. A host with an
                        // encrypted scheme and CompressionLevel 9 still resolves to 55443, not
                        // 55003.
                        return DEFAULT_PORT_ENCRYPTED;
                    }
                    else
                    {
                        // Not requesting encrypt transport (by Host), so look at CompressionLevel
                        // to determine TCP port
                        if (CompressionLevel != 0) // non-zero
                        {
                            return DEFAULT_PORT_COMPRESSED;
                        }
                        else
                        {
                            // compression level = 0 (disabled)
                            return DEFAULT_PORT_UNCOMPRESSED;
                        }
                    }
                }
            }

            // Storing 0 restores the derived behaviour above; the value is not range-checked here.
            set { SetPropertyValue(CSDKPROPERTY.SESSION_PORT.ToString(), value); }
        }

        /// <summary> 
        ///  Changes the current size (in bytes) of the API's buffer space. On publish, 
        ///  the buffer is used to store the message before transmission; 
        ///  on receive, it is used to read back a complete message. 
        ///  The smallest meaningful buffer size is 1024 bytes.
        ///  Smaller values are ignored. Larger values may be clamped to a more sensible maximum. 
        ///  Normally you would set this to a large number (1-2 MB).
        ///
        /// <code>talvoVio_session_normalBufferSize (int)</code>
        /// </summary>
        public int SdkBufferSize
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_BUFFER_SIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_BUFFER_SIZE.ToString(), value); }
        }
        /// <summary> 
        /// Set to true to enable sending messages to the appliance synchronously. 
        /// To determine when a message has been sent when this property is set to true, 
        /// check the return code of the talvoVio_Session_Send function. If the SessionProperties.SendBlocking property 
        /// is enabled, you can send only a small number of messages because the handling of the send operation 
        /// is not optimized for interleaved sends. 
        /// 
        /// <code>SESSION_SEND_BLOCKING (bool)</code>
        /// </summary>
        public bool SendBlocking 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_SEND_BLOCKING.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SEND_BLOCKING.ToString(), value); }
        }
        /// <summary> 
        /// Set to true to make subscribe operations to the appliance blocking. 
        /// 
        /// <code>SESSION_SUBSCRIBE_BLOCKING (bool)</code>
        /// </summary>
        public bool SubscribeBlocking 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_SUBSCRIBE_BLOCKING.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SUBSCRIBE_BLOCKING.ToString(), value); }
        }
        /// <summary> 
        /// Timeout in milliseconds if the TCP write goes blocked [1 - 600000ms]. 
        /// This properly controls for how long the application will tolerate blocked writes resulting from data overload. 
        /// 
        /// <code>SESSION_WRITE_TIMEOUT_MS (int)</code>
        /// </summary>
        public int BlockingWriteTimeoutInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_WRITE_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_WRITE_TIMEOUT_MS.ToString(), value); }
        }
        /// <summary> 
        /// The amount of time in milliseconds that a session waits for its first connection to complete.  
        /// 
        /// <code>SESSION_CONNECT_TIMEOUT_MS (int)</code>
        /// </summary>
        public int ConnectTimeoutInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_TIMEOUT_MS.ToString(), value); }
        }
        public int ProvisionTimeoutInMsecs
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_PROVISION_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_PROVISION_TIMEOUT_MS.ToString(), value); }
        }
        /// <summary> 
        /// Set to true to disable the buffering of packets to make a more efficient use of TCP packets; 
        /// A value of true disables the nagle algorithm for TCP. The application can achieve greater throughput 
        /// by disabling this option. Set by default to true. 
        /// 
        /// <code>SESSION_TCP_NODELAY (bool)</code>
        /// </summary>
        public bool TcpNoDelay 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_TCP_NODELAY.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_TCP_NODELAY.ToString(), value); }
        }
        /// <summary> 
        /// The size of the operating system's send buffer for the TCP socket [1 - 4096000 bytes]. 
        /// 
        /// <code>SESSION_SOCKET_SEND_BUF_SIZE (int)</code>
        /// </summary>
        public int SocketSendBufferSizeInBytes 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_SOCKET_SEND_BUF_SIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SOCKET_SEND_BUF_SIZE.ToString(), value); }
        }
        /// <summary> 
        /// The size of the operating system's receive buffer for the TCP socket.
        /// The larger the receive buffer, the better TCP is able to push data across long fat pipes.[1 - 4096000 bytes]. 
        /// 
        /// <code>SESSION_SOCKET_RCV_BUF_SIZE (int)</code>
        /// </summary>
        public int SocketReceiveBufferSizeInBytes 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_SOCKET_RCV_BUF_SIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SOCKET_RCV_BUF_SIZE.ToString(), value); }
        }

        /// <summary> 
        /// The event the session uses to acknowledge received messages.
        /// The property indicates how messages are acknowledged by the client application to the event router on the appliance.
        /// 
        /// The session communicates this value to the event router to use with the window size to determine acknowledgement 
        /// behavior for the client.
        /// <code>SESSION_ACK_EVENT_MODE (int)</code>
        /// </summary>
        public AckMode AckEventMode
        {
            get { return (AckMode)GetPropertyValue(CSDKPROPERTY.SESSION_ACK_EVENT_MODE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_ACK_EVENT_MODE.ToString(), value); }
        }

        /// <summary>
        /// The numeric values are given explicitly, so ToDictionary or FromDictionary round trips
        /// and any interop mapping depend on PER_MSG staying 0 and WINDOWED staying 1.
        /// </summary>
        public enum AckMode
        {
            /// Per message acknowledgement, takes precendence over time acknowledgement.
            PER_MSG = 0,  // TALVOVIO_SESSION_ACK_EVENT_PER_MESSAGE

            /// Window/time acknowledgement.
            WINDOWED = 1  // TALVOVIO_SESSION_ACK_EVENT_WINDOWED

        }

        /// <summary>
        /// Set this session property if you want to change the default behaviour of the system when a Guaranteed Delivery flow Reconnect attempt 
        /// fails due to the response receieved.  You would want to set this in the SessionProperties before you call
        /// SolclinetContext.CreateSession().
        /// 
        /// <code>SESSION_GD_RECONNECT_FAIL_ACTION (enum)</code>
        /// </summary>
        public GuaranteedDeliveryReconnectFailAction? GdReconnectFailAction
        {
            get
            {
                object tmp = GetPropertyValue(CSDKPROPERTY.SESSION_GD_RECONNECT_FAIL_ACTION.ToString());
                // Null is a valid stored value and means no fail action is set. The boxed value is
                // unboxed to the enum first and then lifted to the nullable type, so a stored
                // value of any other type would fail the cast.
                return tmp == null ? null : (GuaranteedDeliveryReconnectFailAction?)((GuaranteedDeliveryReconnectFailAction)tmp);
            }
            // A null value is stored as is, and the getter above maps it back to null.
            set { SetPropertyValue(CSDKPROPERTY.SESSION_GD_RECONNECT_FAIL_ACTION.ToString(), value); }
        }
        

        /// <summary>
        /// No explicit values are given, so AUTO_RETRY is 0 and DISCONNECT is 1 by declaration
        /// order. Reordering the members changes the stored numbers.
        /// </summary>
        public enum GuaranteedDeliveryReconnectFailAction
        {
            /// <summary>
            /// If talvoVio_session_connect or talvoVio_session_reconnect fails due to an error response to a guaranteed delivery
            /// flow reconnect attempt, allow the corresponding reconnect timer to continue periodic reconnects until the configured
            /// connect or reconnect attempts are exhausted.
            /// </summary> 
            AUTO_RETRY,

            /// <summary>
            /// If talvoVio_session_connect or talvoVio_session_reconnect fails due to an error response to a guaranteed delivery
            /// flow reconnect attempt, stop the corresponding reconnect timer and perform a client disconnect.
            /// </summary> 
            DISCONNECT
        };

        /// <summary> 
        /// Deprecated; specifies the SSL protocols to use for an SSL connection.
        /// 
        /// <code>SESSION_SSL_PROTOCOL (string)</code>
        /// </summary>
        [Obsolete("SSLProtocol is deprecated, please use SSLExcludedProtocols instead")]
        public string SSLProtocol
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_PROTOCOL.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_PROTOCOL.ToString(), value); }
        }

        /// <summary> 
        /// The SSL Session properties allow you to specify which SSL protocols should NOT be used to establish an SSL 
        /// connection. By default, SSLv3 is excluded. The options are SSLv3, TLSv1, TLSv1.1, and TLSv1.2.
        /// 
        /// <code>SESSION_SSL_EXCLUDED_PROTOCOLS (string)</code>
        /// </summary>
        public string SSLExcludedProtocols
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_EXCLUDED_PROTOCOLS.ToString()); }
            set { SetPropertyValue( CSDKPROPERTY.SESSION_SSL_EXCLUDED_PROTOCOLS.ToString(), value); }
        }

        /// <summary> 
        /// The SSL Session properties allows you to specify whether to validate the server certificate. If this is set to true, 
        /// a successful SSL handshake requires that the server certificate is valid.
        /// 
        /// <code>SESSION_SSL_VALIDATE_CERTIFICATE (bool)</code>
        /// </summary>
        public bool SSLValidateCertificate 
        {
            get { return (bool)GetPropertyValue( CSDKPROPERTY.SESSION_SSL_VALIDATE_CERTIFICATE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_VALIDATE_CERTIFICATE.ToString(), value); }
        }

        /// <summary> 
        /// The SSL Session properties allows you to specify whether certificate expiration dates are taken into account during certificate validation.
        /// 
        /// <code>SESSION_SSL_VALIDATE_CERTIFICATE_DATE (bool)</code>
        /// </summary>
        public bool SSLValidateCertificateDate 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_VALIDATE_CERTIFICATE_DATE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_VALIDATE_CERTIFICATE_DATE.ToString(), value); }
        }

        /// <summary> 
        /// The SSL Session properties allows you to specify that which SSL cipher suites the API should permit to be
        /// negotiated when establishing new connections to a Message VPN. The property must contain a comma-separated list of cipher 
        /// suites that are permitted for SSL/TLS connections.
        /// 
        /// <code>SESSION_SSL_CIPHER_SUITES (string)</code>
        /// </summary>
        public string SSLCipherSuites 
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_CIPHER_SUITES.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_CIPHER_SUITES.ToString(), value); }
        }

        /// <summary> 
        /// The SSL Session properties allows you to specify the directory which listing all certificates trusted by the API.
        /// The directory contains links to the actual certification files, the links are named as hash value of the certificates.
        /// 
        /// Refer to the .NET API User Guide for details on maintaining this directory
        ///
        /// <code>SESSION_SSL_TRUST_STORE_DIR (string)</code>
        /// </summary>
        public string SSLTrustStoreDir 
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_TRUST_STORE_DIR.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_TRUST_STORE_DIR.ToString(), value); }
        }

        /// <summary> 
        /// The SSL Session properties allows you to specify the common names of acceptable servers. 
        /// The parameter may be set tp string value of common names separated by semi-colon. 
        /// 
        /// <code>SESSION_SSL_TRUSTED_COMMON_NAME_LIST (string)</code>
        /// </summary>
        public string SSLTrustedCommonNameList 
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_TRUSTED_COMMON_NAME_LIST.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_TRUSTED_COMMON_NAME_LIST.ToString(), value); }
        }
        /// <summary>
        /// The SSL version to which a secure connection should be downgraded. The currently supported versions are:
        /// - TLSv1.2
        /// - TLSv1.1
        /// - TLSv1
        /// - SSLv3.
        /// 
        /// <code>SESSION_SSL_CONNECTION_DOWNGRADE_TO (string)</code>
        /// </summary>
        public string SSLConnectionDowngradeTo
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_CONNECTION_DOWNGRADE_TO.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_CONNECTION_DOWNGRADE_TO.ToString(), value); }
        }
        /// <summary>
        /// The mechanism to use to authenticate to the appliance, please see AuthenticationSchemes for a list of current supported schemes.
        /// 
        /// <code>SESSION_AUTHENTICATION_SCHEME (enum)</code>
        /// </summary>
        public AuthenticationSchemes AuthenticationScheme
        {
            get { return (AuthenticationSchemes)GetPropertyValue(CSDKPROPERTY.SESSION_AUTHENTICATION_SCHEME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_AUTHENTICATION_SCHEME.ToString(), value); }
        }
        /// <summary>
        /// The SSL certificate file to be presented to the appliance; this may include the whole certificate chain up to and 
        /// including the CA root certificate (if not preset in the appliance); may include or exclude the private key
        /// 
        /// <code>SESSION_SSL_CLIENT_CERTIFICATE_FILE (string)</code>
        /// </summary>
        public string SSLClientCertificateFile
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_CLIENT_CERTIFICATE_FILE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_CLIENT_CERTIFICATE_FILE.ToString(), value); }
        }
        /// <summary>
        /// (Optional) The private key file to be used for the SSL certificate; this is valid only if the AUTHENTICATION_SCHEME 
        /// is set to CLIENT_CERTIFICATE and the key was not provided as part of the certificate file itself 
        /// 
        /// <code>SESSION_SSL_CLIENT_PRIVATE_KEY_FILE (string)</code>
        /// </summary>
        public string SSLClientPrivateKeyFile
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_CLIENT_PRIVATE_KEY_FILE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_CLIENT_PRIVATE_KEY_FILE.ToString(), value); }
        }
        /// <summary>
        /// The login password for the private key file if it is encrypted
        /// 
        /// <code>SESSION_SSL_CLIENT_PRIVATE_KEY_FILE_PASSWORD (string)</code>
        /// </summary>
        public string SSLClientPrivateKeyFilePassword
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_SSL_CLIENT_PRIVATE_KEY_FILE_PASSWORD.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SSL_CLIENT_PRIVATE_KEY_FILE_PASSWORD.ToString(), value); }
        }
        /// <summary>
        /// The service name to use for Kerberos authentication
        /// 
        /// <code>SESSION_KRB_SERVICE_NAME (string)</code>
        /// </summary>
        public string KRBServiceName
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_KRB_SERVICE_NAME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_KRB_SERVICE_NAME.ToString(), value); }
        }

        /// <summary> 
        /// Set to false to specify that applications should not ignore non-fatal errors talvoVio_subcodeVpnSubscriptionAlreadyPresent
        /// and talvoVio_subcodeVpnSubscriptionNotFound.
        /// 
        /// <code>SESSION_IGNORE_DUP_SUBSCRIPTION_ERROR (bool)</code>
        /// </summary>
        public bool IgnoreDuplicateSubscriptionError 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_IGNORE_DUP_SUBSCRIPTION_ERROR.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_IGNORE_DUP_SUBSCRIPTION_ERROR.ToString(), value); }
        }
        /// <summary> 
        /// The interval in milliseconds between sending keep alive heartbeats. 
        /// talvoVio_propertyDefaultVal: "3000"    talvoVio_propertyCurrentVal: "3000"
        /// 
        /// <code>SESSION_KEEP_ALIVE_INTERVAL_MS (int)</code>
        /// </summary>
        public int KeepAliveIntervalInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_KEEP_ALIVE_INTERVAL_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_KEEP_ALIVE_INTERVAL_MS.ToString(), value); }
        }


        /// <summary> 
        /// The maximum number of keep alive intervals that can pass without an appliance reply before the API assumes that 
        /// the appliance is unable to communicate.
        /// This value can be set between 3 and 50.
        /// 
        /// <code>SESSION_KEEP_ALIVE_LIMIT (int)</code>
        /// </summary>
        public int KeepAliveIntervalsLimit
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_KEEP_ALIVE_LIMIT.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_KEEP_ALIVE_LIMIT.ToString(), value); }
        }

        /// <summary>
        /// An application may set an identity description that is reported by log and statistic functions.
        /// 
        /// <code>SESSION_APPLICATION_DESCRIPTION (string)</code>
        /// </summary>
        public string ClientDescription
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_APPLICATION_DESCRIPTION.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_APPLICATION_DESCRIPTION.ToString(), value); }
        }

        /// <summary> 
        /// Deprecated.
        /// An application sets this property to true if it is a client of the API.  
        /// Client mode is now automatically detected.
        ///
        /// <code>SESSION_CLIENT_MODE (bool)</code>
        /// </summary>
        [Obsolete("Setting this property has no effect; Client mode is automatically detected")]
        public bool ClientMode 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_CLIENT_MODE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CLIENT_MODE.ToString(), value); }
        }
        
        /// <summary>
        /// An application determines the IP address of an outgoing network interface for the host machine; 
        /// a machine may have multiple network interfaces. By default, the IP address for the optimal interface is supplied
        /// by the underlying operating system. An empty string is the default.
        ///
        /// <code>SESSION_BIND_IP (string)</code>
        /// </summary>
        public string BindIP
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_BIND_IP.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_BIND_IP.ToString(), value); }
        }
        /// <summary>
        /// Deprecated; no longer has any effect. Formerly this property controlled the maximum number of flows 
        /// allowed on the Session.
        ///
        /// <code>SESSION_MAX_FLOWS (int)</code>
        /// </summary>
        [Obsolete("MaxFlowsPerSession no longer has any effect on the maximum number of flows allowed per session.")]
        public int MaxFlowsPerSession 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_MAX_FLOWS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_MAX_FLOWS.ToString(), value); }
        }
        /// <summary> 
        /// The size of the publisher acknowledgement window for guaranteed messages.
        /// 
        /// The count is not the size of window space on the publisher, 
        /// but the number of packets the appliance can acknowledge per event.
        ///
        /// <code>SESSION_PUB_WINDOW_SIZE (int)</code>
        /// </summary>
        public int ADPublishWindowSize 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_PUB_WINDOW_SIZE.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_PUB_WINDOW_SIZE.ToString(), value); }
        }

        /// <summary>
        /// The maximum amount of elapsed time, in milliseconds, that can pass before the API sends an acknowledgement to the 
        /// appliance for a publisher message. The default is 2000ms.
        ///
        /// <code>SESSION_PUB_ACK_TIMER (int)</code>
        /// </summary>
        public int ADPublishAckTimerInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_PUB_ACK_TIMER.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_PUB_ACK_TIMER.ToString(), value); }
        }

        /// <summary> 
        /// Determine when the session startup, session connect are blocking. 
        /// Blocking means the session will only appear connected from a CONNECTED 
        /// event has been received.  This event will occur after all subscriptions and 
        /// client parameters have been interrogated from the appliance. 
        ///
        /// <code>SESSION_CONNECT_BLOCKING (bool)</code>
        /// </summary>
        public bool ConnectBlocking 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_BLOCKING.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_BLOCKING.ToString(), value); }
        }
        /// <summary>
        /// The amount of time (in milliseconds) to wait for a subscription confirmation. 
        /// The default is 10000 milliseconds; a value of 0 indicates to wait indefinitely.
        ///
        /// <code>SESSION_SUBCONFIRM_TIMEOUT_MS (int)</code>
        /// </summary>
        public int SubscribeConfirmTimeoutInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_SUBCONFIRM_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SUBCONFIRM_TIMEOUT_MS.ToString(), value); } 
        }
        /// <summary>
        /// Used to specify the Message VPN to use. 
        /// If not specified, the default message VPN specified in the username/password combination is used. 
        /// If the Message VPN is specified and does not exist, the login fails.
        /// 
        /// <code>SESSION_VPN_NAME (string)</code>
        /// </summary>
        public string VPNName 
        {
            get { return (string)GetPropertyValue(CSDKPROPERTY.SESSION_VPN_NAME.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_VPN_NAME.ToString(), value); } 
        }

        /// <summary>
        /// Requests a read-only name of the Message VPN to which the client has connected. This name may be
        /// different from what the user explicitly configured (note: it may even be an empty string).
        /// </summary>
        public string VPNNameInUse
        {
            get
            {
                string stmp = (string)GetPropertyValue(CSDKPROPERTY.SESSION_VPN_NAME_IN_USE.ToString());
                // A null stored value, which the constructor sets, is reported as an empty string,
                // so callers never receive null from this property.
                return stmp != null ? stmp : "";
            }

            // The setter is private so that application code cannot assign the name in use;
            // internal code updates it through Util_SetVPNNameInUse instead.
            private set { SetPropertyValue(CSDKPROPERTY.SESSION_VPN_NAME_IN_USE.ToString(), value); }
        }
        /// <summary>
        /// This is the internal route for recording the VPN name actually in use, which keeps the
        /// public property read-only.
        /// </summary>
        internal void Util_SetVPNNameInUse(string vpnNameStr)
        {
            SetPropertyValue(CSDKPROPERTY.SESSION_VPN_NAME_IN_USE.ToString(), vpnNameStr);
        }
        /// <summary> 
        /// The priority of the subscriber data at the 
        /// appliance. Default is 1.
        /// 
        /// <code>SESSION_SUBSCRIBER_LOCAL_PRIORITY (int)</code>
        /// </summary>
        public int SubscriberLocalPriority 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_SUBSCRIBER_LOCAL_PRIORITY.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SUBSCRIBER_LOCAL_PRIORITY.ToString(), value); }
        }

        /// <summary> 
        /// The priority for the network to give to your 
        /// subscriber data. Default is 1.
        /// 
        /// <code>SESSION_SUBSCRIBER_NETWORK_PRIORITY (int)</code>
        /// </summary>
        public int SubscriberNetworkPriority 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_SUBSCRIBER_NETWORK_PRIORITY.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SUBSCRIBER_NETWORK_PRIORITY.ToString(), value); }
        }
        /// <summary> 
        /// The compression level to 
        /// use to compress data before sending. 
        /// 
        /// <code>SESSION_COMPRESSION_LEVEL (int)</code>
        /// </summary>
        public int CompressionLevel 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_COMPRESSION_LEVEL.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_COMPRESSION_LEVEL.ToString(), value); }
        }
        /// <summary> 
        /// Requests that the API record timestamps when messages arrive. Set to true to enable RcvTimestamp. 
        /// This information is available in the talvoVio_msg_getRcvTimestamp function.
        /// 
        /// <code>SESSION_RCV_TIMESTAMP (bool)</code>
        /// </summary>
        public bool GenerateReceiveTimestamps 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_RCV_TIMESTAMP.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_RCV_TIMESTAMP.ToString(), value); }
        }
        /// <summary> 
        /// Requests that the API record timestamps when messages are sent; this value will be contained within all messages
        /// sent for for this session
        /// 
        /// <code>SESSION_SEND_TIMESTAMP (bool)</code>
        /// </summary>
        public bool GenerateSendTimestamps 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_SEND_TIMESTAMP.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SEND_TIMESTAMP.ToString(), value); }
        }
        /// <summary> 
        /// Requests that the API include a sender id in published messages
        /// 
        /// <code>SESSION_SEND_SENDER_ID (bool)</code>
        /// </summary>
        public bool IncludeSenderId 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_SEND_SENDER_ID.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SEND_SENDER_ID.ToString(), value); }
        }
        /// <summary> 
        /// Set to true to request that the API applies sequence numbers to outbound messages. 
        /// Sequence numbering enables drop detection based on the sequence number field in each message.
        /// 
        /// <code>SESSION_SEND_SEQUENCE_NUMBER (bool)</code>
        /// </summary>
        public bool GenerateSequenceNumber 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_SEND_SEQUENCE_NUMBER.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_SEND_SEQUENCE_NUMBER.ToString(), value); }
        }

        /// <summary> 
        /// The number of times the API attempts to connect or reconnect to each host in the host list.
        /// 
        /// <code>SESSION_CONNECT_RETRIES_PER_HOST (int)</code>
        /// </summary>
        public int ConnectRetriesPerHost 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_RETRIES_PER_HOST.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_RETRIES_PER_HOST.ToString(), value); }
        }

        /// <summary> 
        /// The number of times the API attempts to connect.
        /// 
        /// <code>SESSION_CONNECT_RETRIES (int)</code>
        /// </summary>
        public int ConnectRetries 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_RETRIES.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CONNECT_RETRIES.ToString(), value); }
        }

        /// <summary> 
        /// The number of reconnection attempts after session has been disconnected. A value of -1 indicates to retry indefinitely.
        /// 
        /// <code>SESSION_RECONNECT_RETRIES (int)</code>
        /// </summary>
        public int ReconnectRetries 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_RECONNECT_RETRIES.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_RECONNECT_RETRIES.ToString(), value); }
        }

        /// <summary> 
        /// The number of milliseconds before reconnection attempts (must be positive integer).
        /// 
        /// <code>SESSION_RECONNECT_RETRY_WAIT_MS (int)</code>
        /// </summary>
        public int ReconnectRetriesWaitInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_RECONNECT_RETRY_WAIT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_RECONNECT_RETRY_WAIT_MS.ToString(), value); }
        }

        /// <summary> Set this property true in order for connect/reconnect to block while connecting.
        /// <code>SESSION_BLOCK_WHILE_CONNECTING (bool)</code>
        /// </summary>
        public bool BlockWhileConnecting 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_BLOCK_WHILE_CONNECTING.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_BLOCK_WHILE_CONNECTING.ToString(), value); }
        }

        /// <summary> 
        /// This is a read-only SessionProperty that displays the user identification 
        /// of the client on the appliance; an empty string if none is known.
        /// 
        /// <code>SESSION_USER_ID (string)</code>
        /// </summary>
        public string UserIdentification 
        {
            get
            {
                try
                {
                    // Unlike the other read-only properties, this one also catches
                    // KeyNotFoundException, so it returns an empty string even when the key was
                    // never stored.
                    string stmp = (string)GetPropertyValue(CSDKPROPERTY.SESSION_USER_ID.ToString());
                    return stmp == null ? "" : stmp;
                }
                catch (KeyNotFoundException) { return ""; }
            }

            // The constructor assigns null here so that the key exists from the start.
            private set { SetPropertyValue(CSDKPROPERTY.SESSION_USER_ID.ToString(), value); }
        }
        /// <summary>
        /// This is the internal writer for the read-only UserIdentification.
        /// </summary>
        internal void Util_SetUserIdentification(string value)
        {
            SetPropertyValue(CSDKPROPERTY.SESSION_USER_ID.ToString(), value);
        }

        /// <summary>  This is a read-only SessionProperty that displays the default destination to 
        /// which the appliance sends all request messages if the application did 
        /// not specify a reply destination. The default reply topic has a prefix that 
        /// is unique to the session.
        /// 
        /// <code>SESSION_REPLY_TO_DEFAULT_DEST (string)</code>
        /// </summary>
        public string P2PInboxInUse 
        {
            get
            {
                // Util_GetP2PInboxBase never returns null, so calling Equals on the result here
                // cannot throw.
                string inboxBase = Util_GetP2PInboxBase();
                // An empty base means that no inbox is known yet. It is returned as is and not
                // passed through GetP2PInboxTopic, so callers get an empty string rather than a
                // topic built from an empty base.
                if(inboxBase.Equals(""))
                {
                    return inboxBase;
                }
                else
                {
                    return TopicUtil.GetP2PInboxTopic(inboxBase);
                }
            }
        }

        /// <summary>
        /// This returns the raw reply-to base as stored. A missing key and a null value both become
        /// an empty string. The constructor never sets this key, so the catch covers a freshly
        /// built instance.
        /// </summary>
        internal string Util_GetP2PInboxBase()
        {
            try 
            {
                string stmp = (string)GetPropertyValue(CSDKPROPERTY.SESSION_REPLY_TO_DEFAULT_DEST.ToString());
                return stmp == null ? "" : stmp;
            }
            catch (KeyNotFoundException) { return ""; }
        }

        /// <summary>
        /// This is the internal writer for the base that P2PInboxInUse turns into a topic.
        /// </summary>
        internal void Util_SetP2PInboxBase(string value)
        {
            SetPropertyValue(CSDKPROPERTY.SESSION_REPLY_TO_DEFAULT_DEST.ToString(), value);
        }

        /// <summary> 
        /// Set to true to have the session reapply its subscriptions after a reconnect.
        /// 
        /// <code>SESSION_REAPPLY_SUBSCRIPTIONS (bool)</code>
        /// </summary>
        public bool ReapplySubscriptions 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_REAPPLY_SUBSCRIPTIONS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_REAPPLY_SUBSCRIPTIONS.ToString(), value); }
        }
        

        /// <summary> 
        /// Indicates whether received messages are dispatched by topic. 
        /// Disabled by default.
        /// 
        /// <code>SESSION_TOPIC_DISPATCH (bool)</code>
        /// </summary>
        public bool TopicDispatch 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_TOPIC_DISPATCH.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_TOPIC_DISPATCH.ToString(), value); }
        }

        /// <summary> 
        /// Indicates whether message expiration should be calculated in the application when a message arrives for processing. Although 
        /// there is slight overhead associated with expiration calculation, it allows the application to know definitively when a 
        /// message was considered expired (instead of only finding out that a message was expired when/if later redelivered to the 
        /// application). By default, an application is not interested in the expiration status of a message. 
        /// 
        /// <code>SESSION_CALCULATE_MESSAGE_EXPIRATION (bool)</code>
        /// </summary>
        public bool CalculateMessageExpiration 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_CALCULATE_MESSAGE_EXPIRATION.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_CALCULATE_MESSAGE_EXPIRATION.ToString(), value); }
        }

        /// <summary>
        /// This is a read-only SessionProperty that displays the virtual router name currently in use.
        /// 
        /// <code>SESSION_VIRTUAL_ROUTER_NAME (string)</code>
        /// </summary>
        public string VirtualRouterName
        {
            get
            {
                string stmp = (string)GetPropertyValue(CSDKPROPERTY.SESSION_VIRTUAL_ROUTER_NAME.ToString());
                // A null value, which is the constructor default, is reported as an empty string.
                return stmp != null ? stmp : "";
            }

            private set { SetPropertyValue(CSDKPROPERTY.SESSION_VIRTUAL_ROUTER_NAME.ToString(), value); }
        }

        /// <summary>
        /// This is the internal writer for the read-only VirtualRouterName.
        /// </summary>
        internal void Util_SetVirtualRouterName(string value)
        {
            SetPropertyValue(CSDKPROPERTY.SESSION_VIRTUAL_ROUTER_NAME.ToString(), value);
        }


        /// <summary> 
        /// Indicates whether the session expects messages to carry the NO-LOCAL marker. 
        /// Picture a chat service: if you post a chat message your messages would be returned to you as the appliance relays
        /// messages. The Local Disable capability enables automatic self-filtering. The default value is false.
        /// 
        /// <code>SESSION_NO_LOCAL (bool)</code>
        /// </summary>
        public bool NoLocal 
        {
            get { return (bool)GetPropertyValue(CSDKPROPERTY.SESSION_NO_LOCAL.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_NO_LOCAL.ToString(), value); }
        }

        /// <summary> Used to specify the timeout for modify client info session property operation
        /// This property is applicable to
        /// 1) IgnoreDuplicateSubscriptionError;
        /// <code>SESSION_MODIFYPROP_TIMEOUT_MS (int)</code>
        /// </summary>
        public int ModifyPropertyTimeoutInMsecs 
        {
            get { return (int)GetPropertyValue(CSDKPROPERTY.SESSION_MODIFYPROP_TIMEOUT_MS.ToString()); }
            set { SetPropertyValue(CSDKPROPERTY.SESSION_MODIFYPROP_TIMEOUT_MS.ToString(), value); }
        }

        /// <summary>
        /// \brief   SessionProperties structure constructor.
        /// <code>
        /// public SessionProperties()
        /// </code>
        /// </summary>
        ///
        /// <remarks>
        /// This function constructs the SessionProperties: initialize
        /// memory space for a SessionProperties structure, assign default 
        /// values to the structure properties, etc.
        /// </remarks>
        public SessionProperties()
        {
            // Every property backed by a key read through a non-nullable cast (bool or int) must
            // be given a value here. Otherwise its getter would unbox null or a missing entry and
            // throw.
            UserName = TalvovioSessionPropDefaultUserName;
            Password = TalvovioSessionPropDefaultPassword;
            // VPNName is assigned twice in this constructor, and both assignments use the same
            // constant.
            VPNName = TalvovioSessionPropDefaultVpnName;
            // VPNNameInUse is first set to an empty string and later to null; the later assignment
            // is the one that stays. The getter turns both into an empty string.
            VPNNameInUse = "";
            ClientName = TalvovioSessionPropDefaultClientName;
            // Host must be set before anything reads Port, because the Port getter lowercases Host
            // and would throw on null.
            Host = TalvovioSessionPropDefaultHost;
            // This stores 0, which makes the Port getter derive the port from Host and
            // CompressionLevel instead of returning a fixed value.
            Port = TalvovioSessionPropDefaultPort;
            ConnectBlocking = TalvovioSessionPropDefaultConnectBlocking;
            SendBlocking = TalvovioSessionPropDefaultSendBlocking;
            SubscribeBlocking = TalvovioSessionPropDefaultSubscribeBlocking;
            SdkBufferSize = TalvovioSessionPropDefaultBufferSize;
            BlockingWriteTimeoutInMsecs = TalvovioSessionPropDefaultBlockingWriteTimeoutInMsecs;
            ConnectTimeoutInMsecs = TalvovioSessionPropDefaultConnectTimeoutInMsecs;
            IgnoreDuplicateSubscriptionError = TalvovioSessionPropDefaultIgnoreDupSubscrptionError;
            TcpNoDelay = TalvovioSessionPropDefaultTcpNoDelay;
            SocketSendBufferSizeInBytes = TalvovioSessionPropDefaultSocketSendBufSize;
            SocketReceiveBufferSizeInBytes = TalvovioSessionPropDefaultSocketRcvBufSize;
            KeepAliveIntervalInMsecs = TalvovioSessionPropDefaultKeepAliveIntervalInMsecs;
            KeepAliveIntervalsLimit = TalvovioSessionPropDefaultKeepAliveLimit;
            ClientDescription = TalvovioSessionPropDefaultApplicationDescription;
            // This assigns an obsolete property, which causes a compiler warning but makes sure
            // the key exists so that the bool getter can unbox it.
            ClientMode = TalvovioSessionPropDefaultClientMode;
            BindIP = TalvovioSessionPropDefaultBindIP;
            ADPublishAckTimerInMsecs = TalvovioSessionPropDefaultPubAckTimer;
            ADPublishWindowSize = TalvovioSessionPropDefaultPubWindowSize;
            // Like ClientMode, this obsolete property is still set so that its int getter has a
            // stored value.
            MaxFlowsPerSession = TalvovioSessionPropDefaultMaxFlows;
            BlockWhileConnecting = TalvovioSessionPropDefaultBlockWhileConnecting;
            SubscribeConfirmTimeoutInMsecs = TalvovioSessionPropDefaultSubscribeConfirmTimeout;
            VPNName = TalvovioSessionPropDefaultVpnName;
            VPNNameInUse = null;
            SubscriberLocalPriority = TalvovioSessionPropDefaultSubscriberLocalPriority;
            SubscriberNetworkPriority = TalvovioSessionPropDefaultSubscriberNetworkPriority;
            CompressionLevel = TalvovioSessionPropDefaultCompressionLevel;
            ReapplySubscriptions = TalvovioSessionPropDefaultReApplySubscriptions;
            GenerateReceiveTimestamps = TalvovioSessionPropDefaultGenerateReceiveTimestamp;
            GenerateSendTimestamps = TalvovioSessionPropDefaultGenerateSendTimestamp;
            IncludeSenderId = TalvovioSessionPropDefaultIncludeSenderId;
            GenerateSequenceNumber = TalvovioSessionPropDefaultGenerateSequenceNumber;
            ConnectRetries = TalvovioSessionPropDefaultConnectRetries;
            ReconnectRetries = TalvovioSessionPropDefaultReconnectRetries;
            ReconnectRetriesWaitInMsecs = TalvovioSessionPropDefaultReconnectRetriesWait;
            // ConnectRetriesPerHost shares its default constant with ConnectRetries, so both start
            // at 0.
            ConnectRetriesPerHost = TalvovioSessionPropDefaultConnectRetries;
            // This is a literal 3000 ms with no named constant, unlike the neighbouring defaults.
            ProvisionTimeoutInMsecs = 3000;
            TopicDispatch = TalvovioSessionPropDefaultTopicDispatch;
            CalculateMessageExpiration = false;
            VirtualRouterName = null;
            UserIdentification = null;
            NoLocal = false;
            // This reuses the subscribe-confirm default, so it starts at 10000 ms.
            ModifyPropertyTimeoutInMsecs = TalvovioSessionPropDefaultSubscribeConfirmTimeout;
            AckEventMode = AckMode.PER_MSG;
            SSLExcludedProtocols = TalvovioSessionPropDefaultSSLExcludedProtocols;
            SSLValidateCertificate = TalvovioSessionPropDefaultSSLValidateCertificate;
            SSLValidateCertificateDate = TalvovioSessionPropDefaultSSLValidateCertificateDate;
            SSLCipherSuites = TalvovioSessionPropDefaultSSLCipherSuite;
            SSLTrustStoreDir = null;
            SSLTrustedCommonNameList = null;
            AuthenticationScheme = AuthenticationSchemes.BASIC;
            SSLClientCertificateFile = null;
            SSLClientPrivateKeyFile = null;
            SSLClientPrivateKeyFilePassword = null;
            KRBServiceName = null;
            // Null means that no reconnect fail action is set; the nullable getter returns it as
            // null.
            GdReconnectFailAction = null;
            SSLConnectionDowngradeTo = null;
            // The deprecated SSLProtocol is stored as null. It is not taken from the unused
            // default list constant.
            SSLProtocol = null;
        }

        /// <summary> 
        /// SessionProperties structure constructor from a dictionary
        /// 
        /// </summary>
        /// <remarks>
        /// public SessionProperties FromDictionary(IDictionary<string,string> dictionary)
        /// </remarks>
        public static SessionProperties FromDictionary(IDictionary<string,string> dictionary)
        {
            // The result starts from a fully defaulted instance, so any key missing from the
            // dictionary keeps its constructor default rather than being left unset.
            SessionProperties ret = new SessionProperties();
            // A null prefix means the keys are matched without a prefix. FromDictionaryWithPrefix
            // never passes null here.
            Utilities.UpdateProperties(dictionary, ret, null);
            return ret;
        }

        /// <summary>
        /// \brief   Convert the SessionProperties to a dictionary
        /// </summary>
        ///
        /// <remarks>
        /// public IDictionary<string,string> ToDictionary()
        /// </remarks>
        ///
        /// <returns> A Dictionary with the SessionProperties properties
        /// </returns>
        public IDictionary<string, string> ToDictionary()
        {
            // The keys come from the PROPERTY enum, so only properties listed there are exported,
            // with no prefix.
            return Utilities.ToDictionary(PROPERTY_TYPE, this, null);
        }

        /// <summary> 
        /// SessionProperties properties structure constructor from a dictionary
        /// with a prefix in the dictionary keys.
        /// public FromDictionaryWithPrefix(IDictionary<string,string> dictionary, string prefix)
        /// 
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static SessionProperties FromDictionaryWithPrefix(IDictionary<string, string> dictionary, string prefix)
        {
            SessionProperties ret = new SessionProperties();
            // A null prefix falls back to "SessionProperties", so passing null is not the same as
            // calling FromDictionary, which uses no prefix.
            Utilities.UpdateProperties(dictionary, ret, prefix != null ? prefix : "SessionProperties");
            return ret;
        }

        /// <summary>
        /// Convert the SessionProperties to a dictionary with an added prefix to the dictionary key.
        /// </summary>
        ///
        /// <returns> A Dictionary with the SessionProperties properties
        /// </returns>
        public IDictionary<string, string> ToDictionaryWithPrefix(string prefix)
        {
            // As with FromDictionaryWithPrefix, a null prefix becomes "SessionProperties". This
            // keeps the two prefixed methods symmetric, so a dictionary written with a null prefix
            // reads back with a null prefix.
            return Utilities.ToDictionary(PROPERTY_TYPE, this, prefix != null ? prefix : "SessionProperties");
        }

        public override string ToString()
        {
            return Utilities.ToString(this, PROPERTY_TYPE);
        }

        /// <summary>
        /// All dictionary and string conversions are driven by this enum type, so a property
        /// missing from PROPERTY is skipped by ToDictionary and ToString.
        /// </summary>
        private static Type PROPERTY_TYPE = typeof(PROPERTY);

        /// <summary>
        /// The numeric values are explicit and not in declaration order; for example,
        /// ConnectBlocking is 6 and BlockWhileConnecting is 23. They must stay stable, and new
        /// members need unused numbers. The numbers already used run from 0 to 65 with gaps,
        /// including 58.
        /// </summary>
        public enum PROPERTY 
        {
            UserName = 0,
            Password = 1,
            ClientName = 2,
            Host = 3,
            [Obsolete("Port is deprecated")]
            Port = 4,
            SdkBufferSize = 5,
            SendBlocking = 7,
            SubscribeBlocking = 8,
            BlockingWriteTimeoutInMsecs = 9,
            ConnectTimeoutInMsecs = 10,
            IgnoreDuplicateSubscriptionError = 11,
            TcpNoDelay = 12,
            SocketSendBufferSizeInBytes = 13,
            SocketReceiveBufferSizeInBytes = 14,
            KeepAliveIntervalInMsecs = 15,
            KeepAliveIntervalsLimit = 16,
            ClientDescription = 17,
            [Obsolete("Setting this property has no effect; Client mode is automatically detected.")]
            ClientMode = 18,
            BindIP = 19,
            MaxFlowsPerSession = 20,
            ADPublishWindowSize = 21,
            ADPublishAckTimerInMsecs = 22,
            ConnectBlocking = 6,
            AckEventMode = 50,
            SSLProtocol = 51,
            SSLExcludedProtocols = 52,
            SSLValidateCertificate = 53,
            SSLValidateCertificateDate = 54,
            SSLCipherSuites = 55, 
            SSLTrustStoreDir = 56,
            SSLTrustedCommonNameList = 57,
            SSLConnectionDowngradeTo = 65,
            AuthenticationScheme = 59,
            SSLClientCertificateFile = 60,
            SSLClientPrivateKeyFile = 61,
            SSLClientPrivateKeyFilePassword = 62,
            SubscribeConfirmTimeoutInMsecs = 24,
            ProvisionTimeoutInMsecs = 40,
            VPNName = 25,
            VPNNameInUse = 26,
            SubscriberLocalPriority = 27,
            SubscriberNetworkPriority = 28,
            CompressionLevel = 29, 
            GenerateReceiveTimestamps = 30,
            GenerateSendTimestamps = 31,
            IncludeSenderId = 32,
            GenerateSequenceNumber = 33,
            ConnectRetries = 34,
            ReconnectRetries = 35,
            ReconnectRetriesWaitInMsecs = 36,
            BlockWhileConnecting = 23,
            UserIdentification = 37,
            P2PInboxInUse = 38,
            ReapplySubscriptions = 39,
            TopicDispatch = 41,
            CalculateMessageExpiration = 42, 
            VirtualRouterName = 43,
            ConnectRetriesPerHost = 44, 
            NoLocal = 45,
            ModifyPropertyTimeoutInMsecs = 49,
            KRBServiceName = 63,
            GdReconnectFailAction = 64
        }

        /// <summary>
        /// These members take implicit values in declaration order, and only their names are used,
        /// through ToString, as storage keys. Renaming a member changes its key, while reordering
        /// leaves the keys unchanged. Some members, such as SESSION_WEB_MAX_PAYLOAD and
        /// SESSION_SCHEME, have no property in this class.
        /// </summary>
        internal enum CSDKPROPERTY 
        {
            SESSION_USERNAME,
            SESSION_PASSWORD,
            SESSION_CLIENT_NAME,
            SESSION_HOST,
            SESSION_PORT,
            SESSION_BUFFER_SIZE,
            SESSION_CONNECT_BLOCKING,
            SESSION_SEND_BLOCKING,
            SESSION_SUBSCRIBE_BLOCKING,
            SESSION_WRITE_TIMEOUT_MS,
            SESSION_CONNECT_TIMEOUT_MS,
            SESSION_IGNORE_DUP_SUBSCRIPTION_ERROR,
            SESSION_TCP_NODELAY,
            SESSION_SOCKET_SEND_BUF_SIZE,
            SESSION_SOCKET_RCV_BUF_SIZE,
            SESSION_KEEP_ALIVE_INTERVAL_MS,
            SESSION_KEEP_ALIVE_LIMIT,
            SESSION_APPLICATION_DESCRIPTION,
            SESSION_CLIENT_MODE,
            SESSION_BIND_IP,
            SESSION_MAX_FLOWS,
            SESSION_PUB_WINDOW_SIZE,
            SESSION_PUB_ACK_TIMER,
            SESSION_BLOCK_WHILE_CONNECTING,
            SESSION_SUBCONFIRM_TIMEOUT_MS,
            SESSION_VPN_NAME,
            SESSION_VPN_NAME_IN_USE,
            SESSION_SUBSCRIBER_LOCAL_PRIORITY,
            SESSION_SUBSCRIBER_NETWORK_PRIORITY,
            SESSION_COMPRESSION_LEVEL,
            SESSION_RCV_TIMESTAMP,
            SESSION_SEND_TIMESTAMP,
            SESSION_SEND_SENDER_ID,
            SESSION_SEND_SEQUENCE_NUMBER,
            SESSION_CONNECT_RETRIES,
            SESSION_RECONNECT_RETRIES,
            SESSION_RECONNECT_RETRY_WAIT_MS,
            SESSION_USER_ID,
            SESSION_REPLY_TO_DEFAULT_DEST,
            SESSION_REAPPLY_SUBSCRIPTIONS,
            SESSION_PROVISION_TIMEOUT_MS,
            SESSION_TOPIC_DISPATCH,
            SESSION_CALCULATE_MESSAGE_EXPIRATION,
            SESSION_VIRTUAL_ROUTER_NAME,
            SESSION_CONNECT_RETRIES_PER_HOST,
            SESSION_NO_LOCAL,
            SESSION_WEB_MAX_PAYLOAD,
            SESSION_TRANSPORT_SCHEME,
            SESSION_WEB_USE_BROWSER_STACK,
            SESSION_MODIFYPROP_TIMEOUT_MS,
            SESSION_ACK_EVENT_MODE,
            SESSION_SSL_PROTOCOL,
            SESSION_SSL_EXCLUDED_PROTOCOLS,
            SESSION_SSL_VALIDATE_CERTIFICATE,
            SESSION_SSL_VALIDATE_CERTIFICATE_DATE,
            SESSION_SSL_CIPHER_SUITES,
            SESSION_SSL_TRUST_STORE_DIR,
            SESSION_SSL_TRUSTED_COMMON_NAME_LIST,
            SESSION_SCHEME,
            SESSION_AUTHENTICATION_SCHEME,
            SESSION_SSL_CLIENT_CERTIFICATE_FILE,
            SESSION_SSL_CLIENT_PRIVATE_KEY_FILE,
            SESSION_SSL_CLIENT_PRIVATE_KEY_FILE_PASSWORD,
            SESSION_KRB_SERVICE_NAME,
            SESSION_GD_RECONNECT_FAIL_ACTION,
            SESSION_SSL_CONNECTION_DOWNGRADE_TO,
        }

        private const string TalvovioSessionPropDefaultUserName = "";
        private const string TalvovioSessionPropDefaultPassword = "";
        private const string TalvovioSessionPropDefaultVpnName = "";
        private const string TalvovioSessionPropDefaultClientName = "";
        /// <summary>
        /// This is the Host value assumed when no Host is set. Because it carries no scheme, the
        /// derived Port falls back to the compression check.
        /// </summary>
        private const string TalvovioSessionPropDefaultHost = "127.0.0.1";
        private const string TalvovioSessionPropDefaultApplicationDescription = "";
        private const string TalvovioSessionPropDefaultReplyToDestination = "";
        private const string TalvovioSessionPropDefaultBindIP = "";
        private const string TalvovioSessionPropDefaultSSLProtocol = "TLSv1.2,TLSv1.1,TLSv1,SSLv3";
        /// <summary>
        /// Only SSLv3 is excluded by default.
        /// </summary>
        private const string TalvovioSessionPropDefaultSSLExcludedProtocols = "SSLv3";
        /// <summary>
        /// This is a single comma-separated list, matching the format that SSLCipherSuites
        /// requires. Each piece ends with a comma except the last, so adding an entry means moving
        /// the trailing comma.
        /// </summary>
        private const string TalvovioSessionPropDefaultSSLCipherSuite = "ECDHE-RSA-AES256-GCM-SHA384," 
                                                                            + "ECDHE-RSA-AES256-SHA384," 
                                                                            + "ECDHE-RSA-AES256-SHA,"
                                                                            + "AES256-GCM-SHA384,"
                                                                            + "AES256-SHA256,"
                                                                            + "AES256-SHA,"
                                                                            + "ECDHE-RSA-AES128-GCM-SHA256,"
                                                                            + "ECDHE-RSA-AES128-SHA256,"
                                                                            + "ECDHE-RSA-AES128-SHA,"
                                                                            + "AES128-GCM-SHA256,"
                                                                            + "AES128-SHA256,"
                                                                            + "AES128-SHA";
        private const bool TalvovioSessionPropDefaultConnectBlocking = true;
        private const bool TalvovioSessionPropDefaultSendBlocking = true;
        private const bool TalvovioSessionPropDefaultSubscribeBlocking = true;
        private const bool TalvovioSessionPropDefaultIgnoreDupSubscrptionError = true;
        private const bool TalvovioSessionPropDefaultTcpNoDelay = true;
        private const bool TalvovioSessionPropDefaultClientMode = false; // (false "client" is deprecated)
        private const bool TalvovioSessionPropDefaultGenerateReceiveTimestamp = false;
        private const bool TalvovioSessionPropDefaultGenerateSendTimestamp = false;
        private const bool TalvovioSessionPropDefaultIncludeSenderId = false;
        private const bool TalvovioSessionPropDefaultGenerateSequenceNumber = false;
        private const bool TalvovioSessionPropDefaultBlockWhileConnecting = true;
        private const bool TalvovioSessionPropDefaultReApplySubscriptions = false;
        private const bool TalvovioSessionPropDefaultTopicDispatch = false;
        private const bool TalvovioSessionPropDefaultSSLValidateCertificate = true;
        private const bool TalvovioSessionPropDefaultSSLValidateCertificateDate = true;
        /// <summary>
        /// A default of 0 is the sentinel that makes the Port getter derive the port.
        /// </summary>
        private const int TalvovioSessionPropDefaultPort = 0;
        private const int TalvovioSessionPropDefaultBufferSize = 90000;         // (90000 bytes)
        private const int TalvovioSessionPropDefaultBlockingWriteTimeoutInMsecs = 100000;       
        private const int TalvovioSessionPropDefaultConnectTimeoutInMsecs = 30000; // (30s)
        private const int TalvovioSessionPropDefaultSocketSendBufSize = 90000;        // (90000 bytes)
        private const int TalvovioSessionPropDefaultSocketRcvBufSize = 150000;
        private const int TalvovioSessionPropDefaultKeepAliveIntervalInMsecs = 3000;             // (3 seconds)
        private const int TalvovioSessionPropDefaultKeepAliveLimit = 3;             // (number of keep alive cycles)
        private const int TalvovioSessionPropDefaultMaxFlows = 100;
        private const int TalvovioSessionPropDefaultPubWindowSize = 50;             // (number of events for Window ACK)
        private const int TalvovioSessionPropDefaultPubAckTimer = 2000;           // (the time in milliseconds for non Window ACK)
        private const int TalvovioSessionPropDefaultSubscribeConfirmTimeout =  10000;       // (10s)

        /// Default Subscriber Local Priority (queue for serving) 
        private const int TalvovioSessionPropDefaultSubscriberLocalPriority = 1;
        /// Default Subscriber Network Priority (extra-session priority) 
        private const int TalvovioSessionPropDefaultSubscriberNetworkPriority = 1;
        ///Default Disables compression
        private const int TalvovioSessionPropDefaultCompressionLevel = 0;
        /// Default Connect Retries - disables connect retries.
        private const int TalvovioSessionPropDefaultConnectRetries = 0;
        /// Default Reconnect Retries - disables reconnecting
        private const int TalvovioSessionPropDefaultReconnectRetries = 0;
        /// Default Reconnect Retry Wait Interval
        private const int TalvovioSessionPropDefaultReconnectRetriesWait = 3000;
        /// Default maximum payload size
        private const int TalvovioSessionPropDefaultWebMaxPayload = 1048576;

        /// <summary>
        /// These are instance readonly fields, not constants, so every instance carries its own
        /// copy.
        /// </summary>
        internal readonly int SESSION_PROP_MAX_USERNAME_LEN = 189;
        internal readonly int SESSION_PROP_MAX_PASSWORD_LEN = 128;
        internal readonly int SESSION_PROP_MAX_HOST_LEN = 128;
        internal readonly int SESSION_PROP_MAX_HOSTS = 4;
        internal readonly int SESSION_PROP_MAX_APP_DESC = 254;
        internal readonly int SESSION_PROP_MAX_CLIENT_NAME_LEN = 160;
        internal readonly int SESSION_PROP_MAX_VPN_NAME_LEN = 32;

        /// <summary>
        /// These are the ports returned by the Port getter when the stored port is 0: the encrypted
        /// port for a tcps: or smfs: host, the compressed port for a non-zero CompressionLevel, and
        /// the uncompressed port otherwise.
        /// </summary>
        private readonly int DEFAULT_PORT_COMPRESSED = 55003;
        private readonly int DEFAULT_PORT_ENCRYPTED = 55443;
        private readonly int DEFAULT_PORT_UNCOMPRESSED = 55555;
    }
}
