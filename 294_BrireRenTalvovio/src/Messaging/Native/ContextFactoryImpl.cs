using System;
using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;
using System.Diagnostics.CodeAnalysis;

namespace BrireRen.Talvovio.Messaging.Native
{
  [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal sealed class ContextFactoryImpl : BrireRen.Talvovio.Messaging.Adapter.IContextFactory {
        
        /// <summary> Singgleton instance of the ContextFactoryImpl </summary>
        private static readonly ContextFactoryImpl INSTANCE = new ContextFactoryImpl();

        #region Inner Type: LogToDelegate
    private delegate void LogToDelegate(string message);
        #endregion
        #region Log delegates
        /// <summary>Writes the App message to the Application log.debug channel</summary>
    private static void AppLogToDebug(string message)
    {
      if (AppLogger.IsDebugEnabled)
        AppLogger.Debug(message);
    }
        /// <summary>Writes the App message to the Application log.alert channel</summary>
        private static void AppLogToAlert(string message)
        {
            if (AppLogger.IsAlertEnabled)
                AppLogger.Alert(message);
        }
        /// <summary>Writes the App message to the Application log.critical channel</summary>
        private static void AppLogToCritical(string message)
        {
          if (AppLogger.IsCriticalEnabled)
            AppLogger.Critical(message);
        }
        /// <summary>Writes the App message to the Application log.error channel</summary>
        private static void AppLogToError(string message)
        {
            if (AppLogger.IsErrorEnabled)
                AppLogger.Error(message);
        }
        /// <summary>Writes the App message to the Application log.emergency channel</summary>
        private static void AppLogToEmergency(string message)
        {
            if (AppLogger.IsEmergencyEnabled)
                AppLogger.Emergency(message);
        }
        /// <summary>Writes the App message to the Application log.info channel</summary>
        private static void AppLogToInfo(string message)
        {
            if (AppLogger.IsInfoEnabled)
                AppLogger.Info(message);
        }
        /// <summary>Writes the App message to the Application log.notice channel</summary>
        private static void AppLogToNotice(string message)
        {
            if (AppLogger.IsNoticeEnabled)
                AppLogger.Notice(message);
        }
        /// <summary>Writes the App message to the Application log.warn channel</summary>
        private static void AppLogToWarn(string message)
        {
            if (AppLogger.IsWarnEnabled)
                AppLogger.Warn(message);
        }
        #endregion //Log delegates
        #region SDK Log delegates
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.debug channel</summary>
        private static void SdkLogToDebug(string message)
        {
            if (SdkLogger.IsDebugEnabled)
                SdkLogger.Debug(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.error channel</summary>
        private static void SdkLogToError(string message)
        {
            if (SdkLogger.IsErrorEnabled)
                SdkLogger.Error(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.emergency channel</summary>
        private static void SdkLogToEmergency(string message)
        {
            if (SdkLogger.IsEmergencyEnabled)
                SdkLogger.Emergency(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.info channel</summary>
        private static void SdkLogToInfo(string message)
        {
            if (SdkLogger.IsInfoEnabled)
                SdkLogger.Info(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.notice channel</summary>
        private static void SdkLogToNotice(string message)
        {
            if (SdkLogger.IsNoticeEnabled)
                SdkLogger.Notice(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.warn channel</summary>
        private static void SdkLogToWarn(string message)
        {
            if (SdkLogger.IsWarnEnabled)
                SdkLogger.Warn(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.alert channel</summary>
        private static void SdkLogToAlert(string message)
        {
            if (SdkLogger.IsAlertEnabled)
                SdkLogger.Alert(message);
        }
        /// <summary>Writes the SDK message to the talvoVio.core.Context.LoggingDelegate.critical channel</summary>
        private static void SdkLogToCritical(string message)
        {
            if (SdkLogger.IsCriticalEnabled)
                SdkLogger.Critical(message);
        }
        #endregion // SDK Log delegates        
        #region Static & Const

        /// <summary> The LOGGER </summary>
        private static ISolLogger logger
                                                        = SolLogManager.GetCurrentClassSolLogger(typeof(ContextFactoryImpl));

        /// <summary> Array of delagates that will log Application messages </summary>
                                                private static readonly LogToDelegate[] APPLOGGER = new LogToDelegate[]{
                                                                                                                         AppLogToEmergency, /* TALVOVIO_LOG_EMERGENCY */
                                                                                                                         AppLogToAlert,     /* TALVOVIO_LOG_ALERT     */
                                                                                                                         AppLogToCritical,  /* TALVOVIO_LOG_CRITICAL  */
                                                                                                                         AppLogToError,     /* TALVOVIO_LOG_ERROR     */
                                                                                                                         AppLogToWarn,      /* TALVOVIO_LOG_WARNING   */
                                                                                                                         AppLogToNotice,    /* TALVOVIO_LOG_NOTICE    */
                                                                                                                         AppLogToInfo,      /* TALVOVIO_LOG_INFO      */
                                                                                                                         AppLogToDebug,     /* TALVOVIO_LOG_DEBUG     */
                                                                                                                         };

        /// <summary> Array of delagates that will log SDK messages </summary>
        private static readonly LogToDelegate[] SDKLOGGER = new LogToDelegate[]{
                                                                                     SdkLogToEmergency,
                                                                                     SdkLogToAlert,
                                                                                     SdkLogToCritical,
                                                                                     SdkLogToError,
                                                                                     SdkLogToWarn,
                                                                                     SdkLogToNotice,
                                                                                     SdkLogToInfo,
                                                                                     SdkLogToDebug,
                                                                                     };
        #endregion //Static & Const

        #region Data Members

        /// <summary>Logger for Application specific message / events.</summary>
        private static ISolLogger AppLogger;

        /// <summary>Logger for logging the API messages from the SDK </summary>
        private static ISolLogger SdkLogger;

        /// <summary>Stores the ContextFactoryProperties that are passed into the Init function</summary>
        private ContextFactoryProperties m_factoryFactoryProperties = null;

        /// <summary> This is a reference to the unmanaged Log callback function </summary>
        LogCallbackHandler m_logCallbackHandler = null;

        // Track number of times Init called
        private static readonly object m_initLock = new object(); // Lock for initCalled value modifications
        /// <summary>
        /// Init/Cleanup nesting depth, guarded by m_initLock. The first Init sets up logging and
        /// the last Cleanup disposes the contexts.
        /// </summary>
        private static int m_initCalled = 0;             // Number of currently nested successfully initialized classes

        private IVersion m_version;

        // Track all allocated contexts
        private readonly System.Collections.Generic.List<IContext> m_contexts = new System.Collections.Generic.List<IContext>();

        #endregion // Data Members

        #region Ctors

        private ContextFactoryImpl() {
        }
        #endregion // Ctors

        #region Properties
        #region Static

        /// <summary> A reference to the static singleton instance of the ContextFactoryImpl </summary>
        public static ContextFactoryImpl Instance
        {
            get
            {
                return INSTANCE;
            }
        }
        #endregion
        #endregion // Properties

        #region Methods

        /// <summary>
        /// Validate that the Assembly and native library versions are present.
        /// </summary>
        private void CheckVersionCompatibility() {
            IVersion version = this.GetVersion();
            if (version != null) {
                string vA = version.AssemblyVersion;
                string vS = version.NatvieTalvoVioVersion;
                if ((vA == null) || (vS == null)) {
                    logger.Error(string.Format("Missing Assembly or Native libraries: {0} ",version.ToString()));
                }
            }
        }

        /// <summary>
        /// Init the underlying managed and unmanaged libraries. Every call must be matched by a call to Cleanup().
        /// </summary>
        /// <param name="props"> the context factory properties to init with </param>
        public void Init(ContextFactoryProperties props)
        {
            lock (m_initLock)
            {
                // The properties are stored before the counter moves, so a null argument throws
                // without changing the nesting depth.
                if (props != null)
                    m_factoryFactoryProperties = props;
                else throw new ArgumentNullException("Parameter ctxProps cannot be null", "props");

                m_initCalled++;

                //Do intialization on first call
                if (m_initCalled == 1)
                {
                    // Logging is wired only on the first nested Init; later calls reuse the same
                    // loggers and native log callback.
                    Utils.Logger.SolLogManager.Init(props.LogDelegate, props.TalvoVioLogLevel);

                    AppLogger = Utils.Logger.SolLogManager.GetSolLogger("App");
                    SdkLogger = Utils.Logger.SolLogManager.GetSolLogger("Sdk");

                    // From here on, this class's own log output goes to the "Sdk" logger instead
                    // of the per-class logger.
                    logger = SdkLogger;
                    // Initialize the log callback.
                    m_logCallbackHandler = new LogCallbackHandler(Context_LogCallbackFunc);
                    // The delegate is kept in m_logCallbackHandler so the garbage collector cannot
                    // collect it while native code still holds the callback.
                    ReturnCode rc = MAdapter.MTalvoVioSetLogCallback(this.m_logCallbackHandler,System.IntPtr.Zero);
                    if (rc != ReturnCode.TALVOVIO_OK && AppLogger.IsErrorEnabled)
                        AppLogger.Error("Failed to set Log callback ");
                }

                // Init the unmanaged library.
                using (UnManagedStrings strs = CustomMarshaller.DoMarshal(m_factoryFactoryProperties))
                {
                    // The native init runs on every Init call, not just the first, which matches
                    // Cleanup calling native cleanup on every call.
                    ReturnCode rc = MAdapter.MTalvoVioInit(props.TalvoVioLogLevel,strs.MarshalledData);
                    if (rc != ReturnCode.TALVOVIO_OK)
                    {
                        if (AppLogger.IsCriticalEnabled)
                            AppLogger.Critical("Failed to Init the ContextFactory " + m_factoryFactoryProperties + " Return Code: " + rc);

                        // The counter was already incremented, so a failed native init still
                        // counts as one Init; the caller must balance it with Cleanup.
                        throw new FatalErrorException("Failed to Init the ContextFactory, Return Code: " + rc);
                    }
                }

                var v = new Version();
                // Only variants not containing ".NET" hand the version to the native layer and
                // cache it in m_version.
                if (!v.NativeTalvoVioVariant.Contains(".NET"))
                { // If its not None (i.e. its native) then set the version for interoperability checks
                 	            if(MAdapter.MTalvoVioAppendToVersion(v)== ReturnCode.TALVOVIO_FAIL && AppLogger.IsErrorEnabled)
                	                AppLogger.Error("Failed to set internal version in unmanaged lib ");
                    this.m_version = v;
                    this.CheckVersionCompatibility();
                }
            }
        }

        public IVersion GetVersion()
        {
            // The cache is rebuilt while the native version reads "-" or "n/a", so a later call
            // can pick up real native values.
            if(this.m_version==null)
            	this.m_version = new Version();
            else if (this.m_version.NatvieTalvoVioVersion.Equals("-") || this.m_version.NatvieTalvoVioVersion.Equals("n/a"))
            	this.m_version = new Version();
            return this.m_version;
        }
        
        /// <summary>
        /// Should be invoked by each component using the ContextFactory that does not want to leak resources.
        /// Every call cleans up the unmanaged library once; on the last call matching the Init() calls
        /// all current contexts are disposed as well.
        /// 
        /// Complementary to Init()
        /// </summary>
        public void Cleanup()
        {
            lock (m_initLock)
            {
                // Throws rather than letting the counter go negative when Cleanup has no matching
                // Init.
                if (m_initCalled == 0)
                {
                    throw new InvalidOperationException("Cleanup called before Init. Must call ContextFactory.Instance.Init(...) first");
                }
                else
                {
                    m_initCalled--;
                    if (m_initCalled == 0)
                    {
                        // Contexts is read inside this lock so no context can be added or removed
                        // between the snapshot and the Clear.
                        lock (((System.Collections.ICollection)m_contexts).SyncRoot)
                        {
                            foreach (IContext context in this.Contexts)
                            {
                                try
                                {
                                    // A dispose failure is logged and skipped so the remaining
                                    // contexts are still disposed.
                                    context.Dispose();
                                }
                                catch (OperationErrorException oe)
                                {
                                    if (AppLogger.IsErrorEnabled)
                                        AppLogger.ErrorException("Failed to destroy ctx, in ContextFactory.Instance.Cleanup()", oe);
                                }
                            }
                            m_contexts.Clear();
                        }
                    }

                    // Cleanup the unmanaged talvovio layer
                    var rc = MAdapter.MTalvoVioCleanup();
                    if (rc != ReturnCode.TALVOVIO_OK)
                    {
                        // The counter has already been decremented, so this failure still counts
                        // as a completed Cleanup.
                        throw new OperationErrorException(rc, "Failed to Cleanup ContextFactory");
                    }
                }
            } // ~lock m_initLock
}

        #region IContextFactory Members

        /// <summary>
        /// Used to fetch a list of live Contexts that this SDK instance has created. The Contexts are removed automatically after
        /// their Dispose(...) method or their unmanaged resource are destroyed. So do not cache the list. Query it only when you need it and then
        /// release it after use.
        /// </summary>
        /// <sererve><see cref="ContextFactoryImpl.Init">Init(ContextFactoryProperties)</see></sererve>
        /// <sererve><see cref="ContextFactoryImpl.Cleanup">Cleanup()</see></sererve>
        public System.Collections.Generic.IList<IContext> Contexts
        {
            get
            {
                // Disposed contexts are pruned on every read, and callers get a read-only copy
                // taken under the lock.
                lock (((System.Collections.ICollection)m_contexts).SyncRoot)
                {
                    // Remove disposed contexts
                    m_contexts.RemoveAll(ContextImplIsDisposedPredicate);
                    // Copy into new list;
                    var li = new System.Collections.Generic.List<IContext>();
                    foreach (IContext ctx in m_contexts)
                    {
                        li.Add(ctx);
                    }
                    return li.AsReadOnly();
                }
            }
        }

        private static bool ContextImplIsDisposedPredicate(IContext ctx)
        {
            // The cast assumes every tracked context is a ContextImpl, which holds because
            // CreateContext adds only ContextImpl.
            return ((ContextImpl)ctx)._IsDisposed();
        }

        public IContext CreateContext(ContextProperties contextProperties, System.EventHandler<ContextEventArgs> contextEventHandler)
        {
            var impl = new ContextImpl(contextProperties, contextEventHandler);
            // The context is built outside the lock, and only the list insertion is serialized.
            lock (((System.Collections.ICollection)m_contexts).SyncRoot)
            {
                m_contexts.Add(impl);
            }
            return impl;
        }

        public ITopic CreateTopic(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            return new BrireRen.Talvovio.Messaging.Impl.NonTemporaryTopicImpl(name, true, false);
        }

        public ITopic CreateTopic(string name, bool receiveAllDeliverToOne)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            return new BrireRen.Talvovio.Messaging.Impl.NonTemporaryTopicImpl(name, true, receiveAllDeliverToOne);
        }

        public ITopic CreateTopic(TopicProperties properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }
            if (properties.Topic == null)
            {
                throw new ArgumentNullException("properties.Topic");
            }
            return new BrireRen.Talvovio.Messaging.Impl.NonTemporaryTopicImpl(properties.Topic, true, properties.IsReceiveAllDeliverToOne);
        }


        public IXpe CreateXpe(XpeProperties xpeProperties)
        {
            if (xpeProperties == null)
            {
                throw new ArgumentNullException("xpeProperties");
            }
            return new XpeImpl(xpeProperties);
        }

        public IQueue CreateQueue(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            return new BrireRen.Talvovio.Messaging.Impl.NonTemporaryQueueImpl(name, true);
        }

        public IQueue CreateQueue(string name, string virtualRouterName)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (virtualRouterName == null)
            {
                throw new ArgumentNullException("virtualRouterName");
            }

            string networkName = null;
            // The native layer builds the network name from the queue name and virtual router
            // name. A failure or a null result throws with the return code.
            ReturnCode rc = MAdapter.MCreateQueueNetworkName(name, virtualRouterName, System.IntPtr.Zero, true, out networkName);
            if (rc == ReturnCode.TALVOVIO_OK && networkName != null)
            {
                return new BrireRen.Talvovio.Messaging.Impl.NonTemporaryQueueImpl(networkName, true);
            }
            else
            {
                throw new OperationErrorException(rc, "Failed to create queue name with name='" + name + "' an virtualRouterName='" + virtualRouterName + "'");
            }
        }

        public IMessage CreateMessage()
        {
            return MessageManager.CreateBasicMessage();
        }

        public IClientName CreateClientName(string clientName)
        {
            return new BrireRen.Talvovio.Messaging.Impl.ClientNameImpl(clientName, true);
        }

        [System.Obsolete("Use CreateDurableTopicEndpointEx(...) instead")]
        public IDurableTopicEndpoint CreateDurableTopicEndpoint(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            return new BrireRen.Talvovio.Messaging.Impl.DurableTopicEndPointImpl(name, true);
        }

        public ITopicEndpoint CreateDurableTopicEndpointEx(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            return new BrireRen.Talvovio.Messaging.Impl.DurableTopicEndPointImpl(name, true);
        }

        public ISubscriberEndpoint CreateSubscriberEndpoint(ISession associatedSession)
        {
            if (associatedSession == null)
            {
                throw new ArgumentNullException("associatedSession");
            }
            var sessionProps = associatedSession.Properties;
            if (sessionProps == null)
            {
                throw new ArgumentNullException("sessionProps");
            }
            return new BrireRen.Talvovio.Messaging.Impl.SubscriberEndpointImpl(sessionProps.UserName, true);
        }

        public SDKErrorInfo GetLastSDKErrorInfo()
        {
            return MAdapter.MGetLastError();
        }

        public long GetMessageLevelStat(MessageLevelStatistic stat)
        {
            return MAdapter.MGetMessageLevelStat(stat);
        }

        public long GetQuantaLevelStat(QuantaLevelStatistic stat,int quantaIndex)
        {
            // Only quanta indexes 0 through 4 are accepted, and the value is converted to uint for
            // the native call.
            if (quantaIndex < 0 || quantaIndex > 4)
                throw new ArgumentOutOfRangeException("quantaIndex", "Must be in the interval [0,4]");
            return MAdapter.MGetQuantaLevelStat(stat,(uint)quantaIndex);
        }


        #endregion

        #endregion // Methods
        #region Log callback
        void Context_LogCallbackFunc(ref LogCallbackInfo logCallBack, System.IntPtr user)
        {
            string message = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(logCallBack.message);
            SolLogLevel logLevel = logCallBack.level;
            // Only the Application category goes to the App logger; every other category goes to
            // the Sdk logger.
            LogToDelegate[] logDelegates = logCallBack.category == SDKLogCategory.Application ? ContextFactoryImpl.APPLOGGER : ContextFactoryImpl.SDKLOGGER;
            // The native level indexes the delegate arrays directly. Their order (emergency=0
            // through debug=7) must match the SolLogLevel values, and a level outside 0..7 throws
            // IndexOutOfRangeException.
            logDelegates[(int)logLevel].Invoke(message);
        }
        #endregion // Log callback

        #region IContextFactory Members

        public bool ReleaseDisposedContext(IContext ctx)
        {
            lock (((System.Collections.ICollection)m_contexts).SyncRoot)
            {
                // Returns false when the context was already pruned or was never tracked.
                return m_contexts.Remove(ctx);
            }
      
        }

    #endregion
  }
}
