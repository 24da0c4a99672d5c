using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using dradaNor.Msg.AdminObject;
using dradaNor.Msg.Impl;

namespace dradaNor.Msg
{
	/// <summary>
	/// Creates new instances of messaging objects (Connection Factory, Destinations)
	/// </summary>
	public class MsgFactory
	{
		/// <summary>
		/// Private so the class is used only through its static factory methods and is never
		/// instantiated.
		/// </summary>
		private MsgFactory()
		{
		}

		/// <summary>
		///  Returns a new instance of ConnectionFactory
		/// </summary>
		public static IConnectionFactory GetConnectionFactory()
		{
			// The broker address comes from MsgConfig; nothing here checks it for null or empty.
			String brokerName = MsgConfig.Broker;
			return GetConnectionFactory(brokerName);
		}

		/// <summary>
		///  Returns a new instance of ConnectionFactory
		/// </summary>
		public static IConnectionFactory GetConnectionFactory(String broker)
		{
			// The broker string is passed to ConnectionFactory as given, with no check in this
			// method.
			return new ConnectionFactory(broker);
		}
		
		/// <summary>
		///  Returns a new instance of ConnectionFactory
		/// </summary>
		public static IConnectionFactory GetConnectionFactory(String broker, String clientID)
		{
			ConnectionFactory connFactory = new ConnectionFactory(broker);
			// ClientID is assigned after construction, so it overrides whatever client ID the
			// constructor left in place.
			connFactory.ClientID = clientID;
			return connFactory;
		}

#if LDAP_LOOKUP // LDAPLookup (the directory look-up of administered objects) is not in the code: see README
		/// <summary>
		/// Returns an existing instance of ConnectionFactory based on the LDAP
		/// information provided.
		/// </summary>
		/// <param name="bindingName">LDAP binding name</param>
		public static IConnectionFactory RetrieveConnectionFactory(String bindingName)
		{
			// Directory location and credentials all come from MsgConfig; use the four-argument
			// overload to supply them explicitly.
			return RetrieveConnectionFactory(bindingName, MsgConfig.LDAPUrl, MsgConfig.LDAPUserName, MsgConfig.LDAPPassword);
		}

		/// <summary>
		/// Returns an existing instance of ConnectionFactory based on the LDAP
		/// information provided.
		/// </summary>
		/// <param name="bindingName">LDAP binding name</param>
		/// <param name="ldapUrl">LDAP connection string in the form IP_Address:Port_number</param>
		/// <param name="userName">LDAP server login name</param>
		/// <param name="password">LDAP server login password</param>
		/// <exception cref="ArgumentNullException">if <c>bindingName</c> is null or empty string</exception>
		public static IConnectionFactory RetrieveConnectionFactory(String bindingName, 
			 String ldapUrl, String userName, String password)
		{
			// An empty binding name is rejected with ArgumentNullException too, not
			// ArgumentException, as the documented contract states.
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			// A new lookup is created on every call and nothing here caches the result, so each
			// retrieval goes to the directory server.
			LDAPLookup lookup = new LDAPLookup(ldapUrl, userName, password);

			String adminConfig = lookup.getDefinition(bindingName);
			
			// The definition text is parsed into a type and a property table; the type check below
			// depends on this parse.
			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);
			// Only a ConnectionFactory definition may build a factory; a queue, topic or Invalid
			// definition ends in a MsgException instead.
			if ( obj.Type != AdminObjectType.ConnectionFactory )
			{
				// Wrong type, expected a connection factory
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Connectin factory", bindingName };
				// errId is a message resource key; args fills its placeholders with the expected
				// kind and the binding name.
				throw new MsgException(errId, args);
			}

			// Built from the directory properties rather than a broker string, so MsgConfig.Broker
			// plays no part here.
			return new ConnectionFactory(obj.Properties);
		}
#endif

		/// <summary>
		/// Creates a queue destination with the specified name
		/// </summary>
		/// <param name="name">Queue name</param>
		/// <exception cref="ArgumentNullException">if <c>name</c> is null or empty
		/// string</exception>
		public static IDestination GetQueue(String name)
		{
			// Only null or empty is rejected; a whitespace-only name is passed on to Destination
			// unchanged.
			if ( name == null || name.Length == 0 )
			{
				throw new ArgumentNullException("name");
			}
			return new Destination(DestinationType.Queue, name);
		}
#if LDAP_LOOKUP // LDAPLookup (the directory look-up of administered objects) is not in the code: see README
		
		/// <summary>
		/// Retreives an existing instance of Queue destination based on the LDAP
		/// information provided.
		/// </summary>
		/// <param name="bindingName">LDAP binding name</param>
		public static IDestination RetrieveQueue(String bindingName)
		{
			return RetrieveQueue(bindingName, MsgConfig.LDAPUrl, MsgConfig.LDAPUserName, MsgConfig.LDAPPassword);
		}

		/// <summary>
		/// Retreives an existing instance of Queue destination based on the LDAP
		/// information provided.
		/// </summary>
		/// <param name="bindingName">LDAP binding name</param>
		/// <param name="ldapUrl">LDAP connection string in the form IP_Address:Port_number</param>
		/// <param name="userName">LDAP server login name</param>
		/// <param name="password">LDAP server login password</param>
		/// <exception cref="ArgumentNullException">if <c>bindingName</c> is null or empty string</exception>
		public static IDestination RetrieveQueue(String bindingName,
			 String ldapUrl, String userName, String password)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup = new LDAPLookup(ldapUrl, userName, password);

			String adminConfig = lookup.getDefinition(bindingName);

			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);
			// Any other type, Invalid included, throws before a Destination is created.
			if ( obj.Type != AdminObjectType.Queue )
			{
				// Wrong type, expected a Queue
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Queue", bindingName };
				throw new MsgException(errId, args);
			}

			// The queue is defined by the directory properties, not by a plain name as in
			// GetQueue(String).
			return new Destination(DestinationType.Queue, obj.Properties);
		}
#endif

		/// <summary>
		/// Creates a topic destination with the specified name
		/// </summary>
		/// <param name="name">Topic name</param>
		/// <exception cref="ArgumentNullException">if <c>name</c> is null or empty
		/// string</exception>
		public static IDestination GetTopic(String name)
		{
			if ( name == null || name.Length == 0 )
			{
				throw new ArgumentNullException("name");
			}
			return new Destination(DestinationType.Topic, name);
		}
#if LDAP_LOOKUP // LDAPLookup (the directory look-up of administered objects) is not in the code: see README
				
		/// <summary>
		/// Retreives an existing instance of Topic destination based on the
		/// LDAP information provided.
		/// </summary>
		/// <param name="bindingName">LDAP binding name</param>
		public static IDestination RetrieveTopic(String bindingName)
		{
			return RetrieveTopic(bindingName, MsgConfig.LDAPUrl, MsgConfig.LDAPUserName, MsgConfig.LDAPPassword);
		}

		/// <summary>
		/// Retreives an existing instance of Topic destination based on the
		/// LDAP information provided.
		/// </summary>
		/// <param name="bindingName">LDAP binding name</param>
		/// <param name="ldapUrl">LDAP connection string in the form IP_Address:Port_number</param>
		/// <param name="userName">LDAP server login name</param>
		/// <param name="password">LDAP server login password</param>
		/// <exception cref="ArgumentNullException">if <c>bindingName</c> is null or empty string</exception>
		public static IDestination RetrieveTopic(String bindingName,
			 String ldapUrl, String userName, String password)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup = new LDAPLookup(ldapUrl, userName, password);

			String adminConfig = lookup.getDefinition(bindingName);

			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);
			if ( obj.Type != AdminObjectType.Topic )
			{
				// Wrong type, expected a Topic
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Topic", bindingName };
				throw new MsgException(errId, args);
			}

			return new Destination(DestinationType.Topic, obj.Properties);
		}

		/// <summary>
		/// Builds a queue or topic from whatever definition is found, without requiring one
		/// particular type.
		/// </summary>
		public static IDestination RetrieveDestination(String bindingName,
			 String ldapUrl, String userName, String password)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup = new LDAPLookup(ldapUrl, userName, password);

			String adminConfig = lookup.getDefinition(bindingName);

			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);

			// A Queue definition yields a queue and a Topic definition yields a topic; any other
			// type, ConnectionFactory and Invalid included, ends in a MsgException.
			if ( obj.Type != AdminObjectType.Queue && obj.Type != AdminObjectType.Topic )
			{
				// Wrong type, expected a Queue or a Topic
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Destination", bindingName };
				throw new MsgException(errId, args);
			}
			DestinationType type = (obj.Type == AdminObjectType.Queue
			                        ? DestinationType.Queue
			                        : DestinationType.Topic);
			return new Destination(type, obj.Properties);
		}
		
		/// <summary>
		/// Same steps as the four-argument RetrieveTopic, but hands the caller's
		/// AuthenticationTypes on to LDAPLookup.
		/// </summary>
		public static IDestination RetrieveTopic(String bindingName,
			 String ldapUrl, String userName, String password, AuthenticationTypes authentication)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup =  new LDAPLookup(ldapUrl, userName, password, authentication) ;

			String adminConfig = lookup.getDefinition(bindingName);

			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);
			if ( obj.Type != AdminObjectType.Topic )
			{
				// Wrong type, expected a Topic
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Topic", bindingName };
				throw new MsgException(errId, args);
			}

			return new Destination(DestinationType.Topic, obj.Properties);
		}
		
		/// <summary>
		/// Same mapping as the four-argument RetrieveDestination, with the caller's
		/// AuthenticationTypes passed to LDAPLookup.
		/// </summary>
		public static IDestination RetrieveDestination(String bindingName,
			 String ldapUrl, String userName, String password, AuthenticationTypes authentication)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup =  new LDAPLookup(ldapUrl, userName, password, authentication);

			String adminConfig = lookup.getDefinition(bindingName);

			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);

			if ( obj.Type != AdminObjectType.Queue && obj.Type != AdminObjectType.Topic )
			{
				// Wrong type, expected a Queue or a Topic
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Destination", bindingName };
				throw new MsgException(errId, args);
			}
			DestinationType type = (obj.Type == AdminObjectType.Queue
			                        ? DestinationType.Queue
			                        : DestinationType.Topic);
			return new Destination(type, obj.Properties);
		}
		
		/// <summary>
		/// Same checks as the four-argument RetrieveConnectionFactory, with the caller's
		/// AuthenticationTypes passed to LDAPLookup.
		/// </summary>
		public static IConnectionFactory RetrieveConnectionFactory(String bindingName,
			 String ldapUrl, String userName, String password, AuthenticationTypes authentication)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup = new LDAPLookup(ldapUrl, userName, password, authentication);

			String adminConfig = lookup.getDefinition(bindingName);
			
			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);
			if ( obj.Type != AdminObjectType.ConnectionFactory )
			{
				// Wrong type, expected a connection factory
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Connection factory", bindingName };
				throw new MsgException(errId, args);
			}

			return new ConnectionFactory(obj.Properties);
		}
		
		/// <summary>
		/// Same checks as the four-argument RetrieveQueue, with the caller's AuthenticationTypes
		/// passed to LDAPLookup.
		/// </summary>
		public static IDestination RetrieveQueue(String bindingName,
			 String ldapUrl, String userName, String password, AuthenticationTypes authentication)
		{
			if ( bindingName == null || bindingName.Length == 0 )
			{
				throw new ArgumentNullException("bindingName");
			}

			LDAPLookup lookup = new LDAPLookup(ldapUrl, userName, password, authentication);

			String adminConfig = lookup.getDefinition(bindingName);

			AdminObject.AdminObject obj = new AdminObject.AdminObject(adminConfig);
			if ( obj.Type != AdminObjectType.Queue )
			{
				// Wrong type, expected a Queue
				String errId = "MsgException.AdministeredObject.WrongType";
				Object[] args = { "Queue", bindingName };
				throw new MsgException(errId, args);
			}

			return new Destination(DestinationType.Queue, obj.Properties);
		}
#endif
		
		/// <summary>
		/// Helper method to create destination with the specified parameters.
		/// </summary>
		private static IDestination GetDestination(DestinationType type,
		                                           String name,
		                                           String eventType,
		                                           String sharedStateOrdering,
		                                           Boolean sharedState,
		                                           Boolean deadLetterOnly,
		                                           Boolean localOnly,
		                                           Boolean priorityOrdering,
		                                           Boolean readOnly)
		{
			// Hashtable.Add throws on a duplicate key; each key below is added exactly once, so
			// the adds cannot collide.
			Hashtable props = new Hashtable();

			props.Add("name", name);
			props.Add("eventType", eventType);
			props.Add("sharedStateOrdering", sharedStateOrdering);

			// Flags are stored as lowercase text, so sharedState true becomes "true";
			// bool.ToString() would give "True" instead.
			String sharedStateStr = "false";
			if ( sharedState ) sharedStateStr = "true";
			props.Add("sharedState", sharedStateStr);

			String deadLetterOnlyStr = "false";
			if ( deadLetterOnly ) deadLetterOnlyStr = "true";
			props.Add("deadLetterOnly", deadLetterOnlyStr);

			String localOnlyStr = "false";
			if ( localOnly ) localOnlyStr = "true";
			props.Add("localOnly", localOnlyStr);

			String priorityOrderingStr = "false";
			if ( priorityOrdering ) priorityOrderingStr = "true";
			props.Add("priorityOrdering", priorityOrderingStr);

			String readOnlyStr = "false";
			if ( readOnly ) readOnlyStr = "true";
			props.Add("readOnly", readOnlyStr);

			return new Destination(type, (System.Collections.Hashtable)props);
		}

		/// <summary>
		/// Creates a queue destination with the specified properties.
		/// </summary>
		/// <param name="name">Name of the destination</param>
		/// <param name="eventType">Message type the queue accepts</param>
		/// <param name="sharedStateOrdering">ordering for the queue in
		/// redundnat setup(value 'relaxed' indicates not documented
		/// behavior)</param>
		/// <param name="sharedState">Enable state sharing</param>
		/// <param name="deadLetterOnly">Destination of poison messages</param>
		/// <param name="localOnly">Delivery type constraint</param>
		/// <param name="priorityOrdering">Use message priorities</param>
		/// <param name="readOnly">The destination forbids write operations</param>
		/// <exception cref="ArgumentNullException">if <c>name</c>,
		/// <c>eventType</c>, or <c>sharedStateOrdering</c> is null</exception>
		public static IDestination GetQueue(String name,
		                                    String eventType,
		                                    String sharedStateOrdering,
		                                    Boolean sharedState,
		                                    Boolean deadLetterOnly,
		                                    Boolean localOnly,
		                                    Boolean priorityOrdering,
		                                    Boolean readOnly)
		{
			// Unlike GetQueue(String), eventType and sharedStateOrdering are also required here,
			// and an empty string counts as missing.
			if ( name == null || name.Length == 0 )
			{
				throw new ArgumentNullException("name");
			}
			if ( eventType == null || eventType.Length == 0 )
			{
				throw new ArgumentNullException("eventType");
			}
			if ( sharedStateOrdering == null || sharedStateOrdering.Length == 0 )
			{
				throw new ArgumentNullException("sharedStateOrdering");
			}
			// All validation happens before this call because GetDestination itself checks none of
			// its arguments.
			return GetDestination(DestinationType.Queue, name, eventType, sharedStateOrdering, sharedState,
			                      deadLetterOnly, localOnly, priorityOrdering, readOnly);
		}
		
		/// <summary>
		/// Creates a topic destination with the specified properties.
		/// </summary>
		/// <param name="name">Name of the destination</param>
		/// <param name="eventType">Message payload type the topic delivers</param>
		/// <param name="sharedStateOrdering">ordering for the topic in
		/// redundnat setup(value 'relaxed' indicates not documented
		/// behavior)</param>
		/// <param name="sharedState">Enable state sharing</param>
		/// <param name="deadLetterOnly">Destination of poison messages</param>
		/// <param name="localOnly">Delivery type constraint</param>
		/// <param name="priorityOrdering">Use message priorities</param>
		/// <param name="readOnly">The destination forbids write operations</param>
		public static IDestination GetTopic(String name,
		                                    String eventType,
		                                    String sharedStateOrdering,
		                                    Boolean sharedState,
		                                    Boolean deadLetterOnly,
		                                    Boolean localOnly,
		                                    Boolean priorityOrdering,
		                                    Boolean readOnly)
		{
			// Same checks as the queue overload: a null or empty name, eventType or
			// sharedStateOrdering throws ArgumentNullException.
			if ( name == null || name.Length == 0 )
			{
				throw new ArgumentNullException("name");
			}
			if ( eventType == null || eventType.Length == 0 )
			{
				throw new ArgumentNullException("eventType");
			}
			if ( sharedStateOrdering == null || sharedStateOrdering.Length == 0 )
			{
				throw new ArgumentNullException("sharedStateOrdering");
			}
			return GetDestination(DestinationType.Topic, name, eventType, sharedStateOrdering, sharedState,
			                      deadLetterOnly, localOnly, priorityOrdering, readOnly);
		}
	}
}
