/*
 * Builds connections to a broker: configuration comes from one of three constructors and from
 * settable properties, most of which fall back to MsgConfig values, and CreateConnection turns
 * that state into a Connection. Every public CreateConnection overload funnels into one private
 * method. That method picks credentials, tries each broker URL of a list in turn until a
 * BrokerProtocol constructs, copies the timeout, keep-alive, label and credential settings onto
 * that protocol and wraps it in a Connection. Setting ReadOnly to true makes the guarded setters
 * throw, while the keep-alive, timeout, label and language settings stay writable.
 */
using System;
using System.Reflection;
using dradaNor.Msg.Protocol;
using dradaNor.Msg.Util;


using log4net;

namespace dradaNor.Msg.Impl
{
	/// <summary> 
	/// A client uses a ConnectionFactory object to create JMS connections.
	/// A default instance of this class is configured using MsgConfig.
	/// </summary>
	/// <seealso> dradaNor.Msg.MsgConfig </seealso>
    [Serializable]
    internal class ConnectionFactory : IConnectionFactory
    {
	/// <summary> Initializes a new instance of the <see cref="ConnectionFactory"/> class.</summary>
	public ConnectionFactory ()
	{
	    // Defaults are no client ID, broker localhost:6849, group JMSClient, application JMS and
	    // encryption on; timeouts, keep-alive values and keystore are copied from MsgConfig here,
	    // so later MsgConfig changes do not reach this instance.
	    clientID = null;
	    broker = "localhost:6849";
	    clientGroup = "JMSClient";
	    application = "JMS";
	    brokerTimeout = MsgConfig.BrokerTimeout;
	    brokerKeepAliveInterval = MsgConfig.BrokerKeepAliveInterval;
	    brokerKeepAliveTimeout = MsgConfig.BrokerKeepAliveTimeout;
	    brokerKeepAliveAttempts = MsgConfig.BrokerKeepAliveAttempts;
	    keystore = MsgConfig.SSLKeystore;
	    encryption = true;
	}

    ///<summary>
    /// Initializes a new instance of the ConnectionFactory class.
    ///</summary>
	///<param name="broker">
	/// The broker URL, parsed by <see cref="BrokerURL"/>.
	/// </param> 
	public ConnectionFactory (string broker)
	{
	    // The argument is parsed by BrokerURL and only its URL property is stored, not the raw
	    // string.
	    BrokerURL brokerURL = new BrokerURL (broker);
	    this.clientID = null;
	    this.broker = brokerURL.URL;
	    this.clientGroup = "JMSClient";
	    this.application = "JMS";
	    brokerTimeout = MsgConfig.BrokerTimeout;
	    brokerKeepAliveInterval = MsgConfig.BrokerKeepAliveInterval;
	    brokerKeepAliveTimeout = MsgConfig.BrokerKeepAliveTimeout;
	    brokerKeepAliveAttempts = MsgConfig.BrokerKeepAliveAttempts;
	    keystore = MsgConfig.SSLKeystore;
	    encryption = true;
	}
    

	/// <summary>
	/// Defaults are applied first, then the table is handed to Reflection.PopuplateProperties, then
	/// the broker is rebuilt from the brokerName and brokerHost entries; both entries are cast to
	/// string, so a non-string value there throws InvalidCastException.
	/// </summary>
	public ConnectionFactory(System.Collections.Hashtable properties)
	{
	    BrokerURL 		brokerParameters;

	    Init ();
	    Reflection.PopuplateProperties(this, properties) ;

	    string brokerName = (string)properties["brokerName"] ;
	    string brokerHost = (string)properties["brokerHost"] ;

	    // The broker is cleared whatever the table set it to, so brokerName and brokerHost alone
	    // decide it; with neither present it stays an empty string.
	    broker = "" ;

	    if ((brokerName != null) && (brokerName.Length > 0))
		broker = brokerName ;

	    if ((brokerHost != null) && (brokerHost.Length > 0))
	    {
		// Example: brokerName 'b1' and brokerHost 'h:6849' give 'b1@h:6849', which is parsed by
		// BrokerURL and replaced by its URL; with only a host the string is 'h:6849'; a brokerName
		// without a host is stored as given, unparsed.
		if ((broker != null) && (broker.Length > 0))
		{
		    broker += "@" ;
		}
		broker += brokerHost ;
		brokerParameters = new BrokerURL (broker) ;
		broker = brokerParameters.URL ;
	    }

	}

	/// <summary> Initializes the <see cref="ConnectionFactory"/> object with standard properties.</summary>
	private void Init ()
	{
	    clientID = null;
	    broker = "localhost:6849";
	    clientGroup = "JMSClient";
	    application = "JMS";
	    brokerTimeout = MsgConfig.BrokerTimeout;
	    brokerKeepAliveInterval = MsgConfig.BrokerKeepAliveInterval;
	    brokerKeepAliveTimeout = MsgConfig.BrokerKeepAliveTimeout;
	    brokerKeepAliveAttempts = MsgConfig.BrokerKeepAliveAttempts;
	    keystore = MsgConfig.SSLKeystore;
	    encryption = true;
	}

	
	public IConnection CreateConnection ()
	{
	   // The client certificate name comes from MsgConfig; every public overload passes null as
	   // the server certificate name.
	   string activeClientCertificateName = MsgConfig.ClientCertificateName;
	    return CreateConnection (
		null, 	//Server cert
		activeClientCertificateName, 	//Client cert
		null, 	// AccessLabelHint
		null	// basicAuthInfo
		);
	}
	
	public IConnection CreateConnection (BasicAuthInfo basicAuthInfo)
	{
	    return CreateConnection (null, null, null, basicAuthInfo);
	}

	public IConnection CreateConnection (string clientCertDistiguishedName, 
	                                     string accessLabelHint)
	{
	    return CreateConnection (
	           null, 
		   clientCertDistiguishedName, 
		   accessLabelHint, 
		   null	// basicAuthInfo
		   );
	}
	
	public IConnection CreateConnection (string clientCertDistiguishedName)
	{
	    return CreateConnection (
		null, 	//Server cert
		clientCertDistiguishedName, 	//Client cert
		null, 	// AccessLabelHint
		null	// basicAuthInfo
		);
	}
		
	private IConnection CreateConnection (
	    string serverCertDistiguishedName, 
	    string clientCertDistiguishedName, 
	    string accessLabelHint, 
	    BasicAuthInfo basicAuthInfo)  
	{
	    // An explicit BasicAuthInfo must carry a username and password that are not null, empty or
	    // whitespace only, else MissingParameterException is thrown; without it both come from
	    // MsgConfig unchecked and may be null.
	    string username = null;
	    string password = null;
	    if (basicAuthInfo != null) {
		username = basicAuthInfo.UserName;
		password = basicAuthInfo.UserPassword;
		if (username == null || username.Trim().Length == 0) {
			Object[] args = {username};
		    throw new MissingParameterException("MissingParameterException.BasicAuthParameter", args);
		}
		if (password == null || password.Trim().Length == 0) {
			Object[] args = {"password"};
		    throw new MissingParameterException("MissingParameterException.BasicAuthParameter", args);
		}
	    } else {
		username = MsgConfig.Username;
		password = MsgConfig.Password;
	    }
	    logger.Debug("---> ConnectionFactory.CreateConnection:  Client group: "
                              + clientGroup + " App: " + application + " CF clientID: " + ClientID);
	    
	    // The culture is resolved once, before any broker is contacted, and applied to whichever
	    // protocol is used.
	    System.Globalization.CultureInfo currentCulture = CurrentCultureInfo;

	    // BrokerList falls back to MsgConfig.BrokerList and then to Broker; BrokerURLList expands
	    // it, together with BrokerListOrder, into the sequence of URLs tried below.
	    BrokerURLList brokerURLList = new BrokerURLList (BrokerList, BrokerListOrder);
	    System.Collections.ArrayList brokerList = brokerURLList.List;
	    BrokerProtocol  brokerProtocol = null;

	    string  brokerURL = null;
	    // Failover: URLs are tried in list order and the first BrokerProtocol that constructs
	    // without MsgException ends the loop via break. A MsgException on any URL but the last
	    // moves on; on the last it is rethrown. With three brokers where the first two fail and
	    // the third succeeds, the third is used; if all three fail, the caller sees the third
	    // failure.
	    for (int i=0; i<brokerList.Count; i++)
	    {
    		brokerURL = (string) brokerList[i];
		try
		{
		    logger.Debug("\t\t ConnectionFactory.CreateConnection:  Broker: " 
		            + brokerURL + " Client group: "
                            + clientGroup + " App: " + application + " CF clientID: " + ClientID);
		    brokerProtocol = new BrokerProtocol (
			brokerURL, clientGroup, 
			application, 
			serverCertDistiguishedName, 
			clientCertDistiguishedName, 
			encryption);
		}
		catch (MsgException connex)
		{
		    // if the last one fails, throw out the exception
		    if ((i+1) == brokerList.Count)
		        throw connex ;
		    continue;
		}
		break;
	    }

	    // Settings are copied only after a protocol was constructed, so they apply to whichever
	    // broker was chosen.
	    brokerProtocol.CurrentCultureInfo = currentCulture;
	    brokerProtocol.Timeout = brokerTimeout;
	    brokerProtocol.BrokerKeepAliveAttempts = brokerKeepAliveAttempts;
	    brokerProtocol.BrokerKeepAliveInterval = brokerKeepAliveInterval;
	    brokerProtocol.BrokerKeepAliveTimeout = brokerKeepAliveTimeout;
	    brokerProtocol.AccessLabelHint = accessLabelHint;
	    brokerProtocol.AutomaticControlLabel = automaticControlLabel;
	    brokerProtocol.UserName = username;
	    brokerProtocol.UserPassword = password;

	    Connection connection = null;

	    // If the Connection cannot be built, the protocol already opened is disconnected before
	    // the exception is rethrown, so no broker link is left without an owner.
	    try
	    {
	      connection = new Connection (brokerProtocol, clientID) ;
	    }
	    catch (MsgException mex)
	    {
	      logger.Debug("<--- ConnectionFactory.CreateConnection: Exception caught. CF clientID: " 
	                    + ClientID + " Exception: " + mex + " InnerException: " + mex.InnerException);
	      brokerProtocol.Disconnect () ;
 	      throw mex ;
	    }

	    // The connection keeps the credentials and the whole URL list; the protocol is linked back
	    // to its connection only after construction succeeded.
	    connection.UserName = username;
	    connection.UserPassword = password;
	    connection.BrokerList = brokerURLList;
	    brokerProtocol.Connection = connection;
	    logger.Debug("<--- ConnectionFactory.CreateConnection:  Client group: "
                              + clientGroup + " App: " + application + " CF clientID: " + ClientID);
	    return connection;
	}

    private System.Globalization.CultureInfo CurrentCultureInfo
    {
        get
	{
	    // Resolution order: this factory's LanguageName if non-empty, else MsgConfig.LanguageName,
	    // else the thread's current culture when that is null. The false argument makes
	    // CultureInfo ignore user overrides of system settings; an empty configured name yields
	    // the invariant culture.
	    string currentLanguageName = languageName;
	    if (currentLanguageName == null || currentLanguageName.Length == 0)
	    {
		currentLanguageName = MsgConfig.LanguageName ;
	    }

	    System.Globalization.CultureInfo currentCulture = null;
	    if (currentLanguageName == null)
	        currentCulture = System.Globalization.CultureInfo.CurrentCulture ;
	    else
		currentCulture = new System.Globalization.CultureInfo (currentLanguageName, false) ;
	    return currentCulture;
	}
    }

	/// <summary> Gets the client Id.
	/// 
	/// </summary>
	public string ClientID
	{
		get
		{
			return clientID;
		}
		set
		{
		    // Guarded setters like this one throw MsgException once ReadOnly is true.
		    checkReadOnly () ;
		    this.clientID = value;
		}
	}

	/// <summary> Gets the broker URL.
	/// 
	/// </summary> 
	public string Broker
	{
		get
		{
		    return broker;
		}
		set
		{
		    checkReadOnly () ;
		    // As with ClientGroup and Application, null restores the default value instead of
		    // being stored.
		    if (value == null)
		    {
		      broker = "localhost:6849";
		    }
		    else 
		    {
		      broker = value;
		    }
		}
	}

	/// <summary> Gets the name of the client group.
	/// 
	/// </summary>
	public string ClientGroup
	{
		get
		{
		    return clientGroup;
		}
		set
		{
		    checkReadOnly () ;
		    if (value == null)
		    {
		      clientGroup = "JMSClient";
		    }
		    else  
		    {
		      clientGroup = value;
		    }
		}
	}

	/// <summary> Gets the name of application.
	/// 
	/// </summary>
	public string Application
	{
		get
		{
		    return application;
		}
		set
		{
		    checkReadOnly () ;
		    if (value == null)
		    {
		      application = "JMS";
		    }
		    else 
		    {
		      application = value;
		    }
		}
	}


	public int BrokerKeepAliveInterval
	{
	    get
	    {
	        return brokerKeepAliveInterval;
	    }
	    set
	    {
		// The keep-alive and timeout setters do not call checkReadOnly, so these values can still
		// change on a read-only factory and take effect on the next CreateConnection.
		brokerKeepAliveInterval = value;
	    }
	}
	
	public int BrokerKeepAliveTimeout
	{
	    get
	    {
	        return brokerKeepAliveTimeout;
	    }
	    set
	    {
		brokerKeepAliveTimeout = value;
	    }
	}

	public int BrokerKeepAliveAttempts
	{
	    get
	    {
	        return brokerKeepAliveAttempts;
	    }
	    set
	    {
		brokerKeepAliveAttempts = value;
	    }
	}

	public int BrokerTimeout
	{
	    get
	    {
	        return brokerTimeout;
	    }
	    set
	    {
		brokerTimeout = value;
	    }
	}

	public string SSLKeystore
	{
	    get
	    {
	        return keystore;
	    }
	    set
	    {
		checkReadOnly () ;
		keystore = value;
	    }
	}

	
	public bool SSLEncryption
	{
	    get
	    {
	        return encryption;
	    }
	    set
	    {
		checkReadOnly () ;
		encryption = value;
	    }
	}

	public string BrokerList 
	{
        get
	    {
	        // An explicitly set list wins; otherwise MsgConfig.BrokerList, and only when that is
	        // null the single Broker value.
	        if (brokerList != null)
			return brokerList;
		string mcList = MsgConfig.BrokerList;
        if (mcList != null) {
			return mcList;
		} else {
			return Broker;
		}
	    }
	    set
	    {
		checkReadOnly () ;
		brokerList = value;
	    }
	} 

	
        public bool AutomaticControlLabel 
        {
	    get
	    {
	        return automaticControlLabel;
	    }
	    set
	    {
		automaticControlLabel = value;
	    }
	} 

	public string LanguageName 
        {
	    get
	    {
	        return languageName;
	    }
	    set
	    {
		languageName = value;
	    }
	} 

	public bool ReadOnly 
        {
	    get
	    {
	        return readOnly;
	    }
	    // This flag is not guarded itself, so setting it back to false unlocks the guarded setters
	    // again.
	    set
	    {
		readOnly = value;
	    }
	} 

	public string BrokerListOrder
	{
		get
		{
			return brokerListOrder;
		}
		set
		{
			checkReadOnly();
			// No constructor here assigns this field, so it stays null until set; assigning null
			// stores 'random'.
			if (value == null)
				value = "random";
			brokerListOrder = value;
		}
	}

	/// <summary> Returns the <see cref="ConnectionFactory"/> values as a string.
	/// 
	/// </summary>
	/// <returns> string
	/// </returns>
	public override System.String ToString()
	{
		System.Text.StringBuilder str = new System.Text.StringBuilder(GetType().FullName);
		
		str.Append("[");
		str.Append("ClientID=");
		// Only the identity fields are printed, each null as <null>; credentials, keystore and
		// broker list are left out.
		str.Append((clientID != null)?clientID:"<null>");
		str.Append(" Broker=");
		str.Append((broker != null)?broker:"<null>");
		str.Append(" ClientGroup=");
		str.Append((clientGroup != null)?clientGroup:"<null>");
		str.Append(" Application=");
		str.Append((application != null)?application:"<null>");
		str.Append("]");
		
		return str.ToString();
	}
	
	/// <summary> Checks whether this instance is available for changes. If not an exception is thrown.
	/// </summary>
    /// <seealso cref="readOnly" />
	private void checkReadOnly()
	{
		if (readOnly)
		{
			throw new MsgException(dradaNor.Msg.Resources.MsgResources.GetLocalized(
				"MsgException.ConnectionFactory.ReadOnly"));
		}
	}
	
	private static readonly ILog logger = LogManager.GetLogger
		(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
#region Private member variables
	private string clientID;
	private string broker;
	private string clientGroup;
	private string application;
	private int brokerKeepAliveInterval;
	private int brokerKeepAliveTimeout;
	private int brokerKeepAliveAttempts;
	private int brokerTimeout;
	private string languageName = null;
	private string keystore;
	private bool encryption;
	private string brokerList = null;
	private bool automaticControlLabel;
	private string brokerListOrder;
	private bool readOnly;

#endregion
    }
}
