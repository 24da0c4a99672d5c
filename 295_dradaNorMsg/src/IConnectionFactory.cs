using System;
using dradaNor.Msg;

namespace dradaNor.Msg
{
    /// <summary>
    /// A <see cref="IConnectionFactory"/> object encapsulates a set of connection configuration parameters that has been
    /// defined by an administrator. A ConnectionFactory object is used to create a connection with a dradaNor client
    /// Broker.
    /// </summary>
    /// <remarks>
    /// Multiple concurrent threads may use IConnectionFactory due to the synchronized
    /// properties access methods
    /// </remarks>
    public interface IConnectionFactory
    {
        /// <summary>
        /// Creates Connection with dradaNor client Broker
        /// </summary>
        /// <returns>A Connection object for communication with the Broker</returns>
        /// <exception cref="ConnectionException">If the Broker url is invalid or the Broker
        /// cannot be created
        /// </exception>
        IConnection CreateConnection();

        /// <summary>
        /// Create a connection for the specified client certificate distinguished name
        /// </summary>
        /// <param name="clientCertDistiguishedName">
        /// The client certificates' distinguished name.
        /// A call to <c>GetSubjectName()</c> on the X509Certificate2 object will
        /// return the appropriate value.
        /// e.g.,
        ///     X509Certificate x509Cert = new X509Certificate(certData);
        ///     conn = this.m_ConnFactory.CreateConnection(x509Cert.GetSubjectName());
        /// </param>
        /// <returns>A Connection object for communication with the Broker</returns>
        /// <exception cref="ConnectionException">
        /// If the Broker url is invalid or the Broker cannot be created
        /// </exception>
        /// <remarks>this.m_ConnFactory should be configured to use the certificate based authentication</remarks>
        IConnection CreateConnection(String clientCertDistiguishedName);

        /// <summary>
        /// Creates Connection to the dradaNor client Broker with an Access Label
        /// </summary>
        /// <param name="accessLabelHint">constrain control relaxation within the ACL domain</param>
        /// <param name="clientCertDistiguishedName">The client certificates' distinguished name.
        /// A call to GetSubjectName() on the X509Certificate2 object will
        /// return the appropriate value.
        /// e.g.,
        ///     X509Certificate x509Cert = new X509Certificate(certData);
        ///     conn = this.m_ConnFactory.CreateConnection(x509Cert.GetSubjectName());
        /// </param>
        /// <returns>A Connection object for communication with the Broker</returns>
        /// <exception cref="ConnectionException">
        /// If the Broker url is invalid or the Broker cannot be created
        /// </exception>
        /// <remarks>this.m_ConnFactory should be configured to use the certificate based authentication</remarks>
        IConnection CreateConnection(String clientCertDistiguishedName, String accessLabelHint);

		/// <summary>
		/// Creates Connection to the dradaNor client Broker using basic authentication
		/// </summary>
		/// <param name="basicAuthInfo">Holds username, password and accesslabel</param>
		/// <returns>A <see cref="IConnection"/> object for communication with the Broker</returns>
		/// <remarks>
		/// If it's known that the ACL domain is unannotated
		/// (does not use the enforcement of access label rules), then the
		/// access label name must to be null/empty, for better performance.
		///
		/// If the ACL domain is annotated, then the access label may be null/empty.
		/// In this case the system will find a valid access label by using a
		/// network call.
		/// </remarks>
		IConnection CreateConnection(BasicAuthInfo basicAuthInfo);

		/// <summary>
		/// Unique Client identifier. Sets the application name.
		/// </summary>
		String ClientID{ get; set; }

		/// <summary>
		/// Sets the broker name
		/// </summary>
		String Broker{ get; set; }

		/// <summary>
		/// Sets the client group
		/// </summary>
		String ClientGroup{ get; set; }

		/// <summary>
		/// Sets the connection application name
		/// </summary>
		String Application{ get; set; }

		///<summary>
		/// The keep alive interval between the client and the broker
		///</summary>
		int BrokerKeepAliveInterval{ get; set; }

		///<summary>
		/// The keep alive timeout between the client and the broker
		///</summary>
		int BrokerKeepAliveTimeout{ get; set; }

		///<summary>
		/// The number of keep alive attempts between the client and the broker
		///</summary>
		int BrokerKeepAliveAttempts{ get; set; }

		/// <summary>
		/// Sets the broker timeout
		/// </summary>
		int BrokerTimeout{ get; set; }

        /// <summary>
        /// SSL Keystore
        /// </summary>
        String SSLKeystore { get; set; }

        /// <summary>
        /// Enables SSL encryption
        /// </summary>
        bool SSLEncryption { get; set; }

        /// <summary>
        /// The comma seperated string to form the broker list
        /// </summary>
        String BrokerList { get; set; }

        /// <summary>
        /// consists of strict, once, repeat
        /// </summary>
        String BrokerListOrder { get; set; }

		/// <summary>
		/// Sets automatic control label selection
		/// </summary>
		bool AutomaticControlLabel { set; }

		/// <summary>
		/// Sets the connection language name
		/// </summary>
		String LanguageName { get; set; }

		/// <summary>
		/// Sets the connection read only
		/// </summary>
		bool ReadOnly { get; set; }
    }
}
