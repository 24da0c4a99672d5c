using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;

using dradaNor.Msg.Resources;

namespace dradaNor.Msg {

	/// <summary>
	/// The <c>MsgConfig</c> class provides some static properties for
	/// setting/configuring a application configuration. 
	/// The property values can be specified on a configuration file.
	/// </summary>
	/// <example> Here is the example code for application configuration file.
	/// <code>
	///	&lt;configuration>
	///	&lt;configSections>
	///		&lt;section name="dradaNor.Msg" type="System.Configuration.NameValueSectionHandler,System,Version=1.0.5000.0,Culture=neutral,PublicKeyToken=b77a5c561934e089"/>
	///	&lt;/configSections>
	///
	///	&lt;dradaNor.Msg>
	///         &lt;add key="BrokerTimeout" value="60000" />
	///         &lt;add key="Encrypted" value="true" />
	///         &lt;add key="Broker" value="broker1.example:6849,broker2.example:6849" />
	///         &lt;add key="ConfirmVolatileDelivery" value="true" />
	///	&lt;/dradaNor.Msg>
	///
	///
	///	&lt;/configuration>
	/// </code>
	/// </example>
	public class MsgConfig {
		#region Socket
		/// <summary>
		/// Get/Set the send buffer size of socket.
		/// </summary>
		public static int SocketSendBufferSize {
			get {
				return GetConfiguration("SocketSendBufferSize", DefaultValue.SocketSendBufferSize);
			}
			set {
				CheckPositive("SocketSendBufferSize", value);
				SetConfiguration("SocketSendBufferSize", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the receive buffer size of socket.
		/// </summary>
		public static int SocketRecvBufferSize {
			get {
				return GetConfiguration("SocketRecvBufferSize", DefaultValue.SocketRecvBufferSize);
			}
			set {
				CheckPositive("SocketRecvBufferSize", value);
				SetConfiguration("SocketRecvBufferSize", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set Tcp no delay option of socket. If <c>true</c>, data is sent
		/// as soon as possible without combining segments. 
		/// </summary>
		public static bool SocketTcpNoDelay {
			get {
				return GetConfiguration("SocketTcpNoDelay", DefaultValue.SocketTcpNoDelay);
			}
			set {
				SetConfiguration("SocketTcpNoDelay", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set socket linger option. If <c>true</c>, the socket stays
		/// close for the length of linger time.
		/// </summary>
		public static bool SocketLinger {
			get {
				return GetConfiguration("SocketLinger", DefaultValue.SocketLinger);
			}
			set {
				SetConfiguration("SocketLinger", value.ToString());
			}
		}

		/// <summary>
		///  Get/Set socket linging time, specified in milliseconds.
		/// </summary>
		public static int SocketLingerTimeout {
			get {
				return GetConfiguration("SocketLingerTimeout", DefaultValue.SocketLingerTimeout);
			}
			set {
				CheckPositive("SocketLingerTimeout", value);
				SetConfiguration("SocketLingerTimeout", value.ToString());
			}
		}
		#endregion

		#region Broker
		/// <summary>
		/// Get/Set the broker timeout value, specified in milliseconds.
		/// Set to <c>0</c>, if no timeout is desired.
		/// </summary>
		public static int BrokerTimeout {
			get {
				return GetConfiguration("BrokerTimeout", DefaultValue.BrokerTimeout);
			}
			set {
				CheckPositive("BrokerTimeout", value);
				SetConfiguration("BrokerTimeout", value.ToString());
			}
		}

        /// <summary>
        /// Get/Set the interval between KeepAlive messages, specified in milliseconds.
        /// Set to <c>0</c> to disable KeepAlive detection.
        /// </summary>
        public static int BrokerKeepAliveInterval {
            get {
                return GetConfiguration("BrokerKeepAliveInterval", DefaultValue.BrokerKeepAliveInterval);
            }
            set {
                CheckPositive("BrokerKeepAliveInterval", value);
                SetConfiguration("BrokerKeepAliveInterval", value.ToString());
            }

        }

        /// <summary>
        /// Get/Set the timeout value, specified in milliseconds, to wait for a 
        /// response from the broker for the last received broker keepalive request.
        /// </summary>
        public static int BrokerKeepAliveTimeout {
            get {
                return GetConfiguration("BrokerKeepAliveTimeout", DefaultValue.BrokerKeepAliveTimeout);
            }
            set {
                CheckPositive("BrokerKeepAliveTimeout", value);
                SetConfiguration("BrokerKeepAliveTimeout", value.ToString());
            }
        }

        /// <summary>
        /// Get/Set the maximum number of unanswered keepalive packets allowed 
        /// before concluding that broker is dead. 
        /// </summary>
        public static int BrokerKeepAliveAttempts {
            get {
                return GetConfiguration("BrokerKeepAliveAttempts", DefaultValue.BrokerKeepAliveAttempts);
            }
            set {
                CheckPositive("BrokerKeepAliveAttempts", value);
                SetConfiguration("BrokerKeepAliveAttempts", value.ToString());
            }
        }
		#endregion

		#region Message headers
		/// <summary>
		/// Get/Set the flag disabling message destination.
		/// </summary>
		public static bool DisableMessageDestination {
			get {
				return GetConfiguration("DisableMessageDestination", DefaultValue.DisableMessageDestination);
			}
			set {
				SetConfiguration("DisableMessageDestination", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the flag disabling message ID.
		/// </summary>
		public static bool DisableMessageID {
			get {
				return GetConfiguration("DisableMessageID", DefaultValue.DisableMessageID);
			}
			set {
				SetConfiguration("DisableMessageID", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the flag disabling message timestamp.
		/// </summary>
		public static bool DisableMessageTimestamp {
			get {
				return GetConfiguration("DisableMessageTimestamp", DefaultValue.DisableMessageTimestamp);
			}
			set {
				SetConfiguration("DisableMessageTimestamp", value.ToString());
			}
		}
		#endregion

		#region Pull consumer settings
		/// <summary>
		/// Get/Set the maximum number of messages delivered to the client at a time.
		/// </summary>
		public static int MaxPrefetch {
			get {
				return GetConfiguration("MaxPrefetch", DefaultValue.MaxPrefetch);
			}
			set {
				CheckPositive("MaxPrefetch", value);
				SetConfiguration("MaxPrefetch", value.ToString());
			}
		}
		#endregion

		#region Producer settings
		/// <summary>
		/// Get/Set the default delivery mode. 
		/// </summary>
		public static DeliveryMode DefaultDeliveryMode {
			get {
				string val = GetConfiguration("DefaultDeliveryMode", DefaultValue.DefaultDeliveryMode);
				// Any stored value other than "NonPersistent", in any case, including a misspelled
				// one, is read as Persistent.
				if ("NonPersistent".Equals(val, StringComparison.OrdinalIgnoreCase)) {
					return DeliveryMode.NonPersistent;
				} else {
					return DeliveryMode.Persistent;
				}
			}
			set {
				SetConfiguration("DefaultDeliveryMode", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the default message priority value. Valid values are 0-9.
		/// </summary>
		/// <exception cref="ArgumentException"> thrown if the specified
		///  priority value is invalid. 
		///</exception>
		public static int DefaultPriority {
			get {
				return GetConfiguration("DefaultPriority", DefaultValue.DefaultPriority);
			}
			set {

				// Both ends are allowed: 0 and 9 pass, while -1 and 10 throw.
				if ((value < 0) || (value > 9)) {
					string msg = "Config.InvalidPriorityRange";
					// The arguments fill the message: property name, rejected value, then the
					// lower and upper bounds.
					msg = MsgResources.GetLocalized(msg, new object[] { "DefaultPriority", Convert.ToString(value), 0, 9 });
					throw new ArgumentException(msg);
				}

				SetConfiguration("DefaultPriority", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the default message time-to-live.
		/// </summary>
		public static int DefaultTimeToLive {
			get {
				return GetConfiguration("DefaultTimeToLive", DefaultValue.DefaultTimeToLive);
			}
			set {
				CheckPositive("DefaultTimeToLive", value);
				SetConfiguration("DefaultTimeToLive", value.ToString());
			}
		}	
		#endregion

		#region Compression and Encryption
		/// <summary>
		/// Get/Set the compression threshold size.
		/// </summary>
		public static int CompressionThreshold {
			get {
				return GetConfiguration("CompressionThreshold", DefaultValue.CompressionThreshold);
			}
			set {
				// Unlike most numeric settings, compression threshold and level are stored without
				// a range check.
				SetConfiguration("CompressionThreshold", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the compression level.
		/// </summary>
		public static int CompressionLevel {
			get {
				return GetConfiguration("CompressionLevel", DefaultValue.CompressionLevel);
			}
			set {
				SetConfiguration("CompressionLevel", value.ToString());
			}
		}
		#endregion

		#region Logon settings
		/// <summary>
		/// Get/Set a value for enabling the auto-creation of the
		/// on-demand queue. 
		/// </summary>
		public static bool AutoQueueCreate {
			get {
				return GetConfiguration("AutoQueueCreate", DefaultValue.AutoQueueCreate);
			}
			set {
				SetConfiguration("AutoQueueCreate", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set a value for enabling client ID sharing.
		/// </summary>
		public static bool ClientIDSharing {
			get {
				return GetConfiguration("ClientIDSharing", DefaultValue.ClientIDSharing);
			}
			set {
				SetConfiguration("ClientIDSharing", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set a user name for establishing a client connection.
		/// </summary>
		public static string Username {
			get {
				return GetConfiguration("Username", null);
			}
			set {
				// Null is stored as is; the getter then returns null, the same as when nothing is
				// set.
				SetConfiguration("Username", value);
			}
		}

		/// <summary>
		/// Get/Set a password for establishing a client connection.
		/// </summary>
		public static string Password {
			get {
				return GetConfiguration("Password", null);
			}
			set {
				SetConfiguration("Password", value);
			}
		}

		/// <summary>
		/// Get/Set a client's SSL key store.
		/// </summary>
		public static string SSLKeystore {
			get {
				return GetConfiguration("SSLKeystore", null);
			}
			set {
				SetConfiguration("SSLKeystore", value);
			}
		}

		#endregion

		#region Transport reliability
		/// <summary>
		/// Get/Set the cache size for transport level reliability.
		/// </summary>
		public static int TransportMaxCacheSize {
			get {
				return GetConfiguration("TransportMaxCacheSize", DefaultValue.TransportMaxCacheSize);
			}
			set {
				CheckPositive("TransportMaxCacheSize", value);
				SetConfiguration("TransportMaxCacheSize", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the number of attempts to reconnect to the broker, if the
		/// connection is lost.
		/// </summary>
		public static int ReconnectAttempts {
			get {
				return GetConfiguration("ReconnectAttempts", DefaultValue.ReconnectAttempts);
			}
			set {
				CheckPositive("ReconnectAttempts", value);
				SetConfiguration("ReconnectAttempts", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the delay between the attempts to reconnect to the broker.
		/// </summary>
		public static int ReconnectDelay {
			get {
				return GetConfiguration("ReconnectDelay", DefaultValue.ReconnectDelay);
			}
			set {
				CheckPositive("ReconnectDelay", value);
				SetConfiguration("ReconnectDelay", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the interval between client keepalive notifications to the broker. 
		/// </summary>
		public static int KeepAliveInterval {
			get {
				return GetConfiguration("KeepAliveInterval", DefaultValue.KeepAliveInterval);
			}
			set {
				CheckPositive("KeepAliveInterval", value);
				SetConfiguration("KeepAliveInterval", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the keepalive time-out. 
		/// </summary>
		public static int KeepAliveTimeOut {
			get {
				return GetConfiguration("KeepAliveTimeOut", DefaultValue.KeepAliveTimeOut);
			}
			set {
				CheckPositive("KeepAliveTimeOut", value);
				SetConfiguration("KeepAliveTimeOut", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set the maximum number of unanswered keepalive packets before concluding
		/// that the broker or SSL proxy is dead. 
		/// </summary>
		public static int KeepAliveAttempts {
			get {
				return GetConfiguration("KeepAliveAttempts", DefaultValue.KeepAliveAttempts);
			}
			set {
				CheckPositive("KeepAliveAttempts", value);
				SetConfiguration("KeepAliveAttempts", value.ToString());
			}
		}
		#endregion

		#region Mutual Authentication
		/// <summary>
		/// Get/Set client certificate name.
		/// </summary>
		public static string ClientCertificateName {
			get {
				return GetConfiguration("ClientCertificateName", null);
			}
			set {
				// Calling ToString on a null value throws NullReferenceException, so this setting
				// cannot be cleared to null; the same applies to LanguageName.
				SetConfiguration("ClientCertificateName", value.ToString());
			}
		}
		#endregion

		#region Encryption
		/// <summary>
		/// Get/Set encryption flag.
		/// </summary>
		public static bool Encrypted {
			get {
				// The default is the literal false, not a DefaultValue entry.
				return GetConfiguration("Encrypted", false);
			}
			set {
				SetConfiguration("Encrypted", value.ToString());
			}
		}
		#endregion

		#region Performance
		/// <summary>
		/// Get/Set confirmation of volatile message delivery. Applies to a pull consumer.
		/// <list type="number">
		/// <item><description><c>true</c>: confirm volatile messages.</description></item> 
		/// <item><description><c>false</c>: do not confirm volatile messages.</description></item> 
		/// </list>
		/// </summary>
		public static bool ConfirmVolatileDelivery {
			get {
				return GetConfiguration("ConfirmVolatileDelivery", DefaultValue.ConfirmVolatileDelivery);
			}
			set {
				SetConfiguration("ConfirmVolatileDelivery", value.ToString());
			}

		}
		#endregion

		#region Others
		/// <summary>
		/// Get/Set language name.
		/// </summary>
		public static string LanguageName {
			get {
				return GetConfiguration("LanguageName", null);
			}
			set {
				SetConfiguration("LanguageName", value.ToString());
			}
		}

		/// <summary>
		/// Get/Set Broker address, in the form of hostname:port.
		/// </summary>
        /// <remarks>
        /// Use the <see cref="BrokerList"/> property for multiple Broker address
        /// configuration. 
        /// </remarks>
		public static string Broker {
			get {
				return GetConfiguration("Broker", DefaultValue.Broker);
			}
			set { 
				SetConfiguration("Broker", value);
			}
		}

        /// <summary>
        /// Get/Set the list of Broker addresses.
        /// </summary>
        /// <remarks>
        /// The format of value can be host:port,host:port,...,host:port.
        /// Use the <see cref="Broker"/> property for single Broker server.
        /// </remarks>
        public static string BrokerList {
            get {
                return GetConfiguration("BrokerList", null);
            }
            set {
                SetConfiguration("BrokerList", value);
			}
        }

        /// <summary>
        /// Get/Set ldap server address, in the form of protocol://hostname:port.
        /// </summary>
        public static string LDAPUrl {
            get {
                return GetConfiguration("LDAPUrl", null);
            }
            set {
                SetConfiguration("LDAPUrl", value);
            }
        }

        /// <summary>
        /// Get/Set user name for ldap server.
        /// </summary>
        public static string LDAPUserName {
            get {
                return GetConfiguration("LDAPUserName", null);
            }
            set {
                SetConfiguration("LDAPUserName", value);
            }
        }
        
        /// <summary>
        /// Get/Set password for ldap server.
        /// </summary>
        public static string LDAPPassword {
            get {
                return GetConfiguration("LDAPPassword", null);
            }
            set {
                SetConfiguration("LDAPPassword", value);
            }
        }
		#endregion

		#region Definition
		/// <summary>
		/// Apply a setting value to a configuration.
		/// </summary>
		/// <param name="name">configuration name</param>
		/// <param name="val">configuration value</param>
		internal static void SetConfiguration(string name, string val) {
			// Set replaces any value already held for the name rather than appending to it.
			configuration.Set(name, val);
		}

		/// <summary>
		/// Get a string setting value of a configuration.
		/// </summary>
		/// <param name="name">configuration name</param>
		/// <param name="defaultValue">default configuration value</param>
		/// <returns>setting configuration value</returns>
		internal static string GetConfiguration(string name, string defaultValue) {
			string val = defaultValue;
			string configVal = configuration.Get(name);

			if (configVal != null) {
				val = configVal;
			}

			return val;
		}

		/// <summary>
		/// Get a boolean setting value of a configuration.
		/// </summary>
		/// <param name="name">configuration name</param>
		/// <param name="defaultValue">default configuration value</param>
		/// <returns>setting configuration value</returns>
		internal static bool GetConfiguration(string name, bool defaultValue) {
			bool val = defaultValue;
			string configVal = configuration.Get(name);

			// A missing key, or text that does not parse as a boolean, yields the default, so a
			// misspelled setting fails silently.
			if (configVal != null) {
				try {
					val = Convert.ToBoolean(configVal);
				} catch (FormatException ) {
				}
			}

			return val;
		}

		/// <summary>
		/// Get a integer setting value of a configuration.
		/// </summary>
		/// <param name="name">configuration name</param>
		/// <param name="defaultValue">default configuration value</param>
		/// <returns>setting configuration value</returns>
		internal static int GetConfiguration(string name, int defaultValue) {
			int val = defaultValue;
			string configVal = configuration.Get(name);
			// Non-numeric text yields the default, but a number too large for an int raises
			// OverflowException, which is not caught here.
			if (configVal != null) {
				try {
					val = Convert.ToInt32(configVal);
				} catch (FormatException ) {
				}
			}

			return val;
		}

		/// <summary>
		/// Check if a value is valid as positive number.
		/// </summary>
		/// <param name="property">property name</param>
		/// <param name="value">value to be checked</param>
		private static void CheckPositive(string property, int value) {
			// Zero passes this check, which lets properties document 0 as "no timeout" or
			// "disabled"; only negatives are refused.
			if (value < 0) {
				string msg = "Config.InvalidPositiveValue";
				msg = MsgResources.GetLocalized(msg, new object[] { property, Convert.ToString(value) });
				throw new ArgumentException(msg);
			}
		}

		/// <summary>
		/// The private constructor blocks instances; every member is static.
		/// </summary>
		private MsgConfig() {
		}
		#endregion

		#region Implementation

		/// <summary>
		/// application configuration.
		/// </summary>
		private static NameValueCollection configuration = new NameValueCollection();

		/// <summary>
		/// Static construction. Read the configuration of application.
		/// </summary>
		static MsgConfig() {
			// get application configuration
			object o = ConfigurationManager.GetSection("dradaNor.Msg");
			// NameValueSectionHandler yields a NameValueCollection, as for the section shown in the
			// class example; a Hashtable section is also read. Any other section type leaves only
			// built-in defaults.
			Hashtable ht = o as Hashtable;
			if (ht != null) {

				IDictionaryEnumerator ien = ht.GetEnumerator();
				while (ien.MoveNext()) {
					// Values are copied once, when the type is first used; later setter calls
					// change only this in-memory collection, never the configuration file.
					SetConfiguration((string) ien.Key, (string) ien.Value);
				}
			} else if (o is NameValueCollection) {
				NameValueCollection nvc = (NameValueCollection) o;
				foreach (string key in nvc.AllKeys) {
					SetConfiguration(key, nvc[key]);
				}
			}
		}
		#endregion
	}

}
