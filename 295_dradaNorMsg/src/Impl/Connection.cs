/*
 * Maintains a client's link to a message broker through an IProtocol. The constructor connects
 * with the client ID, routes protocol errors to OnException and may start a background keep-alive
 * thread. Sessions and temporary destinations are kept in lists guarded by their SyncRoot;
 * sessions are started and stopped with the connection, and both are released in Dispose before
 * the protocol disconnects. Errors from the protocol, or repeated keep-alive failures, close the
 * connection and are then passed to the ExceptionListener or rethrown. ReconnectServer walks the
 * broker list, restoring the protocol, then each session, then temporary queues, and stops at the
 * first broker that succeeds.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Security.Permissions;

using dradaNor.Msg;
using log4net;
using dradaNor.Msg.Protocol;
using dradaNor.Msg.Transport;
using System.IO;
using System.Xml.Serialization;

namespace dradaNor.Msg.Impl
{
	/// <summary>
	/// A connection is a client's active connection to its MsgServer. It
	/// will typically allocate a Socket which is closed when the connection
	/// is closed. Following are some connections that need external Msg
	/// components.
	/// 
	/// 	* A connection will be implemented using a protocol, using the
	/// 	  protocol that is implemented in the mserver
	/// 	* An open TCP/IP socket between the client and the MsgServer
	/// 	* Server side resources to maintain any sate associated with the
	/// 	  connection
	/// 
	/// <b>Note </b>: Connection implements the IDispose pattern.
	/// </summary>
	/// <seealso cref="IConnection" />
	/// <seealso cref="IConnectionFactory" />
	[Serializable]
	internal class Connection : IConnection, IDisposable
	{
		/**
		 * Construct a new Connection
		 * @param protocol
		 * @param clientID
		 */
		public Connection(IProtocol protocol, string clientID)
		{
			this.protocol = protocol;
			this.clientID = clientID;
			// Sessions created while stopped is true are not started until Start is called.
			this.stopped = true;
			logger.Debug("---> Connection::Connection: " + (((clientID==null) || (clientID.Length == 0)) ? " " : clientID));
			// Errors the protocol reports go to OnException, which closes this connection before
			// notifying the application.
			protocol.Connect(clientID, new ExceptionListener(OnException));
			initKeepAlive(); 
			sessions = new ArrayList();
			temporaryDestinations = new ArrayList();
			StackTrace stackTrace ;
			// The stack is dumped when StackPrintALLClientCreation is set, or when
			// StackPrintEmptyClientCreation is set and the client ID is null or empty; both flags
			// come from field initializers, which run before this body.
			if(debugAllClient || ( debugEmptyClient && ((clientID==null) || (clientID.Length == 0)))){
				try{
					// The static synDebugObject lock keeps the three log lines of concurrently
					// constructed connections from interleaving with one another.
					System.Threading.Monitor.Enter(synDebugObject);
					stackTrace = new StackTrace();
					logger.Debug("---> stack frame for client id: " + protocol.ConnectionName + "\n");
					logger.Debug(stackTrace.ToString());
					logger.Debug("<--- stack frame for client id: " + protocol.ConnectionName);
				}
				finally{
					System.Threading.Monitor.Exit(synDebugObject);
				}
			}
			logger.Debug("<--- Connection::Connection: " + protocol.ConnectionName);
		}
		
		/**
		 * @see javax.jms.Connection#close()
		 */
		public void Dispose()
		{
			lock (this)
			{
				// Only the first call does any work; later calls only log.
				if (!closed)
				{
					// Makes the keep-alive loop exit at its next condition check, after the
					// current send or sleep.
					keepAliveInterrupted = true;
					
					logger.Debug("---> Connection::Dispose : " + protocol.ConnectionName);
					closed = true;
					// Copies are iterated, so the loop is unaffected if sessions or destinations
					// leave the lists while they close.
					foreach (Session session in (ICollection)sessions.Clone())
					{
						// When the close was triggered by an error (see OnException), each session
						// is flagged before it closes.
						if ( closeOnException )
							session.CloseOnException = true;
						session.Close();
					}
					foreach(Destination destination in (ICollection)temporaryDestinations.Clone() )
					{
						destination.Dispose();
					}
					
					// The protocol is disconnected last, after every session and temporary
					// destination has been released.
					protocol.Disconnect();
				}
			}
			logger.Debug("<--- Connection::Dispose : " + protocol.ConnectionName);
		}
		
        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Close () {
            Dispose();
        }

		public void initKeepAlive() {
			Thread keepAliveThread = null;
			// A zero or negative interval disables keep-alive entirely.
			if((MsgConfig.KeepAliveInterval > 0)) {
				if (keepAliveThread == null) {
					keepAliveThread = createKeepAlive();
				}
				else { 
					keepAliveThread.Interrupt();
					keepAliveThread = null;
					keepAliveThread = createKeepAlive();
				}
			}
		}

		private Thread createKeepAlive() {
			Thread keepAliveThread = new Thread(new ThreadStart(keepalive));
			// A background thread does not keep the process running on its own.
			keepAliveThread.IsBackground = true;
			keepAliveInterrupted = false;
			keepAliveThread.Start();
			return keepAliveThread;
		}
		
		public void keepalive() {
			try {
				logger.Debug("---> Connection.keepalive");
				int numAttempts = MsgConfig.KeepAliveAttempts;
				int numAttemptsTried = 0;
				// closed is volatile, so this unlocked read sees a Dispose made on another thread.
				while((!closed) && (!keepAliveInterrupted) ) {
					try {
						protocol.SendKeepAlive(MsgConfig.KeepAliveTimeOut);
						numAttemptsTried = 0;
						// The interval is in seconds. The sleep follows only a successful send, so
						// after a failure the next attempt is sent at once.
						Thread.Sleep(MsgConfig.KeepAliveInterval * 1000);
					}
					catch(Exception ex) {
						logger.Debug("Connection.keepalive Exception: " + ex);
						numAttemptsTried++;
						// With KeepAliveAttempts 2, the first two consecutive failures are retried
						// and the third gives 3 > 2, which ends the loop; with 0 or less, the
						// first failure ends it.
						if(numAttemptsTried > numAttempts || numAttempts <= 0) {
							keepAliveInterrupted = true;
							try {
								// Anything thrown on the way to the listener, including
								// OnException's rethrow when no listener is set, is logged here so
								// the thread ends quietly.
								invokeExceptionListener(ex);
							}
							catch(Exception listenerEx) {
								logger.Debug("Connection.keepalive listener Exception: " + listenerEx);
							}
							numAttemptsTried = 0;
						}
					}
				}
			}
			finally {
				logger.Debug("<--- Connection.keepalive");
			}
		}
		/**
		 * @see javax.jms.Connection#createSession(boolean, int)
		 */
		public ISession CreateSession(bool transacted, AcknowledgeMode acknowledgeMode)
		{
			lock(this)
			{
				try{
					logger.Debug("---> Connection.CreateSessionTransacted : " + transacted+"AckMode : "+acknowledgeMode);
					CheckState();
					// A non-transacted session may not use the Transacted mode; a transacted
					// session accepts any mode.
					if (!transacted && acknowledgeMode == AcknowledgeMode.Transacted)
						throw new ArgumentException("acknowledgeMode");
					// Once a session has been created, or Start or Stop has been called, ClientID
					// can no longer be set.
					setClientIDProhibited = true;
					Session session = new Session(protocol, this, transacted, acknowledgeMode);
					if (!stopped)
						session.Start();
					AddSession(session);
					return session;
				}
				finally{
					logger.Debug("<--- Connection.CreateSessionTransacted : " + transacted+"AckMode : "+acknowledgeMode);
				}
			}
		}
		
		/**
		 * @see javax.jms.Connection#start()
		 */
		public void Start()
		{
			lock(this)
			{
				CheckState();
				setClientIDProhibited = true;
				stopped = false;
				foreach (Session session in sessions)
				{
					session.Start();
				}
			}
		}
		
		/**
		 * @see javax.jms.Connection#stop()
		 */
		public void Stop()
		{
			lock(this)
			{
				CheckState();
				setClientIDProhibited = true;				
				stopped = true;
				foreach (Session session in sessions)
				{
					session.Stop();
				}
			}
		}
		
		#region Property ClientID
		/**
		 * @see javax.jms.Connection#getClientID()
		 */
		public string ClientID
		{
			get
			{
				CheckState();
				return clientID;
			}
			set
			{
				lock(this)
				{
					CheckState();
					// The ID can be set only once, only if the connection was built without one,
					// and only before any CreateSession, Start or Stop.
					if (clientID != null || setClientIDProhibited)
						throw new IllegalStateException("IllegalStateException.ClientIDAlreadySet");
					if (value == null || value.Length == 0)
						throw new InvalidClientIDException(value);
					
					// The protocol reconnects before the field changes, so if Reconnect throws,
					// clientID stays null.
					protocol.Reconnect(value);
					this.clientID = value;
				}
			}
		}
		#endregion
		
		/**
		 * @see javax.jms.Connection#getMetaData()
		 */
		public IConnectionMetaData MetaData
		{
			get
			{
				CheckState();
				return ConnectionMetaData.GetInstance();
			}
		}
		
		/**
		 * @see javax.jms.Connection#getExceptionListener()
		 */
		public ExceptionListener ExceptionListener
		{
			get
			{
				CheckState();
				return exceptionListener;
			}
			set
			{
				CheckState();
				this.exceptionListener = value;
			}
		}
		
		/// <summary>
		/// Method invokeExceptionListener
		/// </summary>
		/// <param name="ex"></param>
		public void invokeExceptionListener(Exception ex)
		{
			OnException(ex);
		}

		public short[] AccessLabel
		{
			get 
			{
				// Throws InvalidCastException if the protocol is not a BrokerProtocol.
				return ((BrokerProtocol)protocol).AccessLabel;
			}
		}
		public string UserName
		{
			get 
			{
				return _username;
			}
			set
			{
				_username = value;
			}
		}

		public string UserPassword
		{
			set 
			{
				_password = value;
			}
		}
	
		/**
		 * @see java.lang.Object#toString()
		 */
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(GetType().FullName);
			sb.Append("[");
			sb.Append("ClientID=");
			sb.Append(clientID);
			sb.Append("]");
			return sb.ToString();
		}
		
		/**
		 * @see Impl.MsgExceptionListener#handleException(Exception)
		 */
		private void OnException(Exception exception)
		{
			try{
				logger.Debug("---> Connection.OnException closed : " + closed + " closeOnException : " + closeOnException);
				// Only an error on an open connection is handled; once closed, later errors are
				// only logged.
				if (!closed)
				{
					try{
						// Set before Close so that Dispose flags each session CloseOnException.
						closeOnException = true;
						Close();
					}catch(Exception e){
						logger.Error("Connection", e);
					}

					if ( exceptionListener != null )
					{
						logger.Debug("Connection", exception);
						exceptionListener(exception);
					}
					else
					{
						logger.Error("Connection", exception);
						// With no listener, the exception propagates to whoever reported it, and
						// closeOnException stays true.
						throw exception;
					}
						
					closeOnException = false;
				}	
			}
			finally{
				logger.Debug("<--- Connection.OnException closed : " + closed + " closeOnException : " + closeOnException);			
			}	
		}
		
		#region Check state
		private void CheckState()
		{
			lock(this)
			{
				if (closed)
					throw new IllegalStateException("IllegalStateException.Closed");
			}
		}
		#endregion
		
		internal void AddSession(Session session)
		{
			// These lists lock on their SyncRoot, not on this, so adding or removing does not wait
			// for Dispose or CreateSession.
			lock( sessions.SyncRoot ) { sessions.Add(session); }
		}
		
		internal void RemoveSession(Session session)
		{
			lock ( sessions.SyncRoot ) { sessions.Remove(session); }
		}
		
		internal void AddTemporaryDestination(Destination destination)
		{
			lock ( temporaryDestinations.SyncRoot ) { temporaryDestinations.Add(destination); }
		}
		
		
		internal void RemoveTemporaryDestination(Destination destination)
		{
			lock ( temporaryDestinations.SyncRoot ) { temporaryDestinations.Remove(destination); }
		}

		/// <summary>
		/// Reconnects the connection, trying each broker of the broker list in turn.
		/// </summary>
		public void ReconnectServer()
		{
			logger.Debug("Thread=" + Thread.CurrentThread.ToString() + " Connection::ReconnectServer:  entered");
			// BrokerList must be assigned before this is called.
			IList brokers = brokerList.List;
			BrokerURL brokerURL = new BrokerURL();

			logger.DebugFormat("Connection.ReconnectServer() started, number of brokers to reconnect: " + brokers.Count);
			try
			{
				// With an empty broker list nothing is attempted and no exception is raised.
				for( int i=0; i<brokers.Count; i++ )
				{
					logger.Debug("Reconnecting connection: client ID="+this.clientID);
					logger.Debug("Thread Name=" + Thread.CurrentThread.ToString() + " Thread State="  + Thread.CurrentThread.ThreadState  + " Connection::ReconnectServer:  Reconnecting " + (string)brokers[i] );
				    brokerURL.URL = (string)brokers[i];

				    try
				    {
					    ((BrokerProtocol)protocol).ReconnectServer();	
					    // Sessions are reconnected only after the protocol succeeds, and temporary
					    // queues only after the sessions; a MsgException at any step moves on to
					    // the next broker.
					    ReconnectSessions();		
					    ReconnectTemporaryDestinations();
					    // Stops at the first broker where all three steps succeed.
					    break;
				    }
				    catch(MsgException ex) {
					    logger.DebugFormat("Connection.ReconnectServer() exception: " + ex.InnerException);
					    //last broker
					    if ( i == (brokers.Count-1) )
					    {
						    // just sent the event out to application
						    // if we added this line when the reconnection is not succeeded,
						    // then it will send the event out twice.
						    ((BrokerProtocol)protocol).Reconnected();		
						    // After the last broker fails, Reconnected is signalled and the error
						    // is rethrown; exceptions other than MsgException skip the remaining
						    // brokers.
						    logger.DebugFormat("Connection.ReconnectServer(), failed to reconnect to broker server.");
						    throw ex;
					    }
				    }
			    }
		    }
		    catch(MsgException ex2)
		    {
		        // The outer handler only logs a warning and rethrows.
		        logger.Warn("Failed to reconnect connection", ex2);
		        throw ex2;
		    }
        }

		/// <summary>
		/// Recreates the temporary queues of this connection.
		/// </summary>
		internal void ReconnectTemporaryDestinations()
		{
			// need to save these NOW because we're about to modify destinations
			ArrayList l = new ArrayList();

			// The snapshot is taken before removal, so the temporary queues removed below can
			// still be recreated from it.
			IDestination[] a =(IDestination[]) temporaryDestinations.ToArray(typeof(IDestination));

			// Is this a temp queue? if so, remove it.
			foreach(Destination d in (ICollection)temporaryDestinations.Clone())
			{ if( ((Destination) d).Type == DestinationType.TemporaryQueue ) temporaryDestinations.Remove(d); }

			l.AddRange(a);

			// Only temporary queues are removed and recreated through Create; other destination
			// types stay in the list unchanged.
			foreach(Destination d in l)
			{ if( ((Destination) d).Type == DestinationType.TemporaryQueue ) ((Destination) d).Create(protocol, this); }
		}

		/// <summary>
		/// Reconnects all sessions of this connection.
		/// </summary>
		internal void ReconnectSessions()
		{
			// need to save these NOW because we're about to modify destinations
			ArrayList l = new ArrayList();

			// Sessions are reconnected from a snapshot array, not by enumerating the live list.
			ISession[] s =(ISession[]) sessions.ToArray(typeof(ISession));
			l.AddRange(s);

			foreach(Session ses in l)
			{ ses.Reconnect(); }
		}

		#region Property BrokerList
		public BrokerURLList BrokerList
		{
			get{ return brokerList; }
			set{ brokerList = value; }
		}
		#endregion

		IProtocol protocol;
		string clientID;
		ExceptionListener exceptionListener;
		bool setClientIDProhibited;
		/// <summary>
		/// Starts true and changes only in Start and Stop.
		/// </summary>
		bool stopped;
		volatile bool closed;
		ArrayList sessions;
		ArrayList temporaryDestinations;
		private BrokerURLList brokerList;
		bool keepAliveInterrupted;
		private bool closeOnException;
		
		private static readonly ILog logger =
			log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Each flag is read from configuration once, when the instance is created.
		/// </summary>
		private bool debugEmptyClient = MsgConfig.GetConfiguration("StackPrintEmptyClientCreation", false);
		private bool debugAllClient = MsgConfig.GetConfiguration("StackPrintALLClientCreation", false);
		private static object synDebugObject = new object();	

		private string _username;
		private string _password;
	}
}
