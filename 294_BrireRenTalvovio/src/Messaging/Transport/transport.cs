/*
 * Opens an HTTP POST channel to a configured URL through the HttpWebRequest and ServicePoint
 * stack. HttpTransportProperties is a settings bag whose values are read each time a request is
 * built. HttpTransportProxy parses the Url once when constructed. Its connect method looks up the
 * ServicePoint for that address, applies the buffer and Nagle settings, and opens a request
 * stream. Its close method drops that service point's connections in the shared group, so connect
 * must come first for close to have any effect.
 */
using System;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Net.Sockets;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Resources;

namespace BrireRen.Talvovio.Messaging.Transport
{
    class transport { }
    class HttpTransportProperties
    {
        private String m_url;
        private String m_urlInUse;
        /// <summary>
        /// Timeouts are in milliseconds, as HttpWebRequest.Timeout takes them, so 30000 is 30
        /// seconds.
        /// </summary>
        private int m_connectTimeout = 30000;
        private int m_readTimeout = 30000;
        /// <summary>
        /// When true, requests are labelled application/text; otherwise they are labelled
        /// application/octet-stream with charset x-user-defined.
        /// </summary>
        private bool m_useBase64 = true;
        private int m_maxWebPayload = -1;
        private int m_recvBufferSize = 8192;
        /// <summary>
        /// connect inverts this into UseNagleAlgorithm, so the default true turns Nagle off.
        /// </summary>
        private bool m_tcpNoDelay = true;
        /// <summary>
        /// A null or empty value keeps the request's default proxy. Any other value becomes a
        /// WebProxy that does not bypass local addresses.
        /// </summary>
        private String m_proxy;

        public String Url
        {
            get { return m_url; }
            set { m_url = value; }
        }

        public String UrlInUse
        {
            get { return m_urlInUse; }
            set { m_urlInUse = value; }
        }

        public int ConnectTimeout
        {
            get { return m_connectTimeout; }
            set { m_connectTimeout = value; }
        }

        public int ReadTimeout
        {
            get { return m_readTimeout; }
            set { m_readTimeout = value; }
        }

        public bool UseBase64
        {
            get { return m_useBase64; }
            set { m_useBase64 = value; }
        }

        public int MaxWebPayload
        {
            get { return m_maxWebPayload; }
            set { m_maxWebPayload = value; }
        }

        public int RecvBufferSize
        {
            get { return m_recvBufferSize; }
            set { m_recvBufferSize = value; }
        }

        public bool TcpNoDelay
        {
            get { return m_tcpNoDelay; }
            set { m_tcpNoDelay = value; }
        }

        public String Proxy
        {
            get { return m_proxy; }
            set { m_proxy = value; }
        }
    }

    // Simple HTTP Transport early alpha prototype
    class HttpTransportProxy
    {
        /// <summary>
        /// The name is static, so every instance uses it. A close on one instance ends the pooled
        /// connections of all instances that share the same service point.
        /// </summary>
        private static readonly String CONN_GROUP = "http_proxy"; // Per-CCSMP instance connection group
        private HttpTransportProperties m_props;
        private ServicePoint m_currentServicePoint;
        private Uri m_address;

        /// <summary>
        /// Changes process-wide settings the first time the type is used: at most 4 service points,
        /// no Expect: 100-continue, 2 connections per host by default, and a 100000 ms idle time.
        /// </summary>
        static HttpTransportProxy()
        {
            ServicePointManager.MaxServicePoints = 4;
            ServicePointManager.Expect100Continue = false;
            ServicePointManager.DefaultConnectionLimit = 2;
            ServicePointManager.MaxServicePointIdleTime = 100000; // 100 secs
        }

        public HttpTransportProxy(HttpTransportProperties props)
        {
            m_props = props;
            // The Uri constructor throws for a null or malformed Url, so no instance exists
            // without a parsed address.
            m_address = new Uri(props.Url);
        }

        public void connect()
        {
            m_currentServicePoint = ServicePointManager.FindServicePoint(m_address);
            m_currentServicePoint.ReceiveBufferSize = m_props.RecvBufferSize;
            m_currentServicePoint.UseNagleAlgorithm = !m_props.TcpNoDelay;
#pragma warning disable SYSLIB0014 // WebRequest, HttpWebRequest, ServicePoint, and WebClient are Obsolete
            HttpWebRequest req = createRequest("connect");
#pragma warning restore SYSLIB0014 // WebRequest, HttpWebRequest, ServicePoint, and WebClient are Obsolete

            // Opening the request stream makes the connection within ConnectTimeout. The stream is
            // then closed without writing a body.
            req.GetRequestStream().Close();
        }

        public void close()
        {
            if (m_currentServicePoint != null)
            {
                m_currentServicePoint.CloseConnectionGroup(CONN_GROUP);
            }
        }

        private HttpWebRequest createRequest(String opType)
        {
#pragma warning disable SYSLIB0014 // WebRequest, HttpWebRequest, ServicePoint, and WebClient are Obsolete
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(m_address);
#pragma warning restore SYSLIB0014 // WebRequest, HttpWebRequest, ServicePoint, and WebClient are Obsolete
            req.CookieContainer = null;
            req.ConnectionGroupName = CONN_GROUP;
            req.AllowWriteStreamBuffering = false;
            req.Method = "POST";
            // The match is exact, so only "connect" gets ConnectTimeout and any other opType gets
            // ReadTimeout.
            if (opType.Equals("connect"))
            {
                req.Timeout = m_props.ConnectTimeout;
            }
            else
            {
                req.Timeout = m_props.ReadTimeout;
            }

            if (m_props.UseBase64)
            {
                req.ContentType = "application/text";
            }
            else
            {
                req.ContentType = "application/octet-stream; charset=x-user-defined";
            }

            if (m_props.Proxy != null && !m_props.Proxy.Equals(""))
            {
                req.Proxy = new WebProxy(m_props.Proxy, false);
            }

            return req;
        }
    }

    class TransportSmfParser
    {
        
        public void encode() { }
        
        public void decode() { }
    }

}
