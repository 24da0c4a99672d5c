/*
 * Holds the settings for a cache session and the arguments of a cache request event, and declares
 * the public interfaces and enumerations of the messaging API. CacheSessionProperties stores each
 * setting in its base class under the name of an internal key enum member, and reads it back with
 * an int or string cast. It converts to and from string dictionaries through a shared utility that
 * is given the public PROPERTY enum. The interfaces tie contexts, sessions, flows, transacted
 * sessions and browsers together, and the enums supply the codes their members return or take.
 * Several enums give two names to one value.
 */
namespace BrireRen.Talvovio.Messaging.Cache {
  /// <summary>
  /// The attribute covers this class only; serializing it also needs its base class to be
  /// serializable, since the setting values are kept through the base class's property methods.
  /// </summary>
  [System.Serializable()]
  public class CacheSessionProperties : BrireRen.Talvovio.Messaging.BaseProperties {
    /// <summary>
    /// Defaults the constructor applies are no cache name (null), one message per topic, an age
    /// value of 0 and a 10000 ms request timeout. MinimumTimeout is the lower bound the timeout
    /// setter checks. DefaultPrefix stands in for a null prefix in the two prefixed dictionary
    /// methods.
    /// </summary>
    private const string DefaultCacheName = null;
    private const int DefaultMaxMsgsPerTopic = 1;
    private const int DefaultMaxMsgAge = 0;
    private const int DefaultTimeout = 10000;
    private const int MinimumTimeout = 3000;
    private const string DefaultPrefix = "CacheSessionProperties";
    /// <summary>
    /// Each default is assigned through the public setters, so the 10000 timeout passes the same
    /// MinimumTimeout check as caller values. If DefaultTimeout were lowered below 3000, every
    /// construction would throw, including the ones inside FromDictionary and
    /// FromDictionaryWithPrefix.
    /// </summary>
    public CacheSessionProperties() {
      CacheName = DefaultCacheName;
      MaxMessagesPerTopic = DefaultMaxMsgsPerTopic;
      MaxMessageAgeInSecs = DefaultMaxMsgAge;
      CacheRequestTimeoutInMsecs = DefaultTimeout;
    }
    /// <summary>
    /// Like the three properties below, this reads and writes the base-class value keyed by the
    /// ToString() text of a CSDKPROPERTY member, here "CACHESESSION_RR_TIMEOUT_MS". The getter
    /// applies an int cast to what GetPropertyValue returns.
    /// </summary>
    public int CacheRequestTimeoutInMsecs {
      get { return (int)GetPropertyValue(CSDKPROPERTY.CACHESESSION_RR_TIMEOUT_MS.ToString()); }
      set {
        // Only the lower bound is checked: 3000 is accepted and 2999 throws
        // ArgumentOutOfRangeException naming this property. Because the throw comes before
        // SetPropertyValue, the previously stored timeout stays in place. There is no upper bound,
        // so int.MaxValue is accepted.
        if (value < MinimumTimeout) {
          throw new System.ArgumentOutOfRangeException("CacheRequestTimeoutInMsecs", "Must be greater or equal to " + MinimumTimeout);
        }
        SetPropertyValue(CSDKPROPERTY.CACHESESSION_RR_TIMEOUT_MS.ToString(), value);
      }
    }
    /// <summary>
    /// No range check, unlike the timeout, so 0 (the default) and negative numbers are passed to
    /// SetPropertyValue as given.
    /// </summary>
    public int MaxMessageAgeInSecs {
      get { return (int)GetPropertyValue(CSDKPROPERTY.CACHESESSION_MAX_AGE.ToString()); }
      set { SetPropertyValue(CSDKPROPERTY.CACHESESSION_MAX_AGE.ToString(), value); }
    }
    /// <summary>
    /// Accepts any int, including 0 and negative values, without validation; the constructor
    /// default is 1.
    /// </summary>
    public int MaxMessagesPerTopic {
      get { return (int)GetPropertyValue(CSDKPROPERTY.CACHESESSION_MAX_MSGS.ToString()); }
      set { SetPropertyValue(CSDKPROPERTY.CACHESESSION_MAX_MSGS.ToString(), value); }
    }
    /// <summary>
    /// Null is accepted and is the constructor default; the string is stored without trimming or an
    /// emptiness check, and the getter casts the stored value back to string.
    /// </summary>
    public string CacheName {
      get { return (string)GetPropertyValue(CSDKPROPERTY.CACHESESSION_CACHE_NAME.ToString()); }
      set { SetPropertyValue(CSDKPROPERTY.CACHESESSION_CACHE_NAME.ToString(), value); }
    }
    /// <summary>
    /// Formats through the shared utility with the public PROPERTY enum, not the internal
    /// CSDKPROPERTY members under which the values are keyed.
    /// </summary>
    public override string ToString() {
      return BrireRen.Talvovio.Utils.Types.Utilities.ToString(this, typeof(PROPERTY));
    }
    /// <summary>
    /// Builds a fresh instance, so every setting starts at its constructor default before the
    /// dictionary is applied, and passes a null prefix. FromDictionaryWithPrefix(d, null) is a
    /// different call, because there null becomes DefaultPrefix.
    /// </summary>
    public static BrireRen.Talvovio.Messaging.Cache.CacheSessionProperties FromDictionary(System.Collections.Generic.IDictionary<string, string> dictionary) {
      CacheSessionProperties properties = new CacheSessionProperties();
      BrireRen.Talvovio.Utils.Types.Utilities.UpdateProperties(dictionary, properties, null);
      return properties;
    }
    /// <summary>
    /// Counterpart of FromDictionary: it also passes a null prefix and names the settings with the
    /// PROPERTY enum.
    /// </summary>
    public System.Collections.Generic.IDictionary<string, string> ToDictionary() {
      return BrireRen.Talvovio.Utils.Types.Utilities.ToDictionary(typeof(PROPERTY), this, null);
    }
    /// <summary>
    /// A null prefix becomes "CacheSessionProperties", so passing null and passing that string
    /// behave alike. An empty string is not null and goes through unchanged.
    /// </summary>
    public static BrireRen.Talvovio.Messaging.Cache.CacheSessionProperties FromDictionaryWithPrefix(System.Collections.Generic.IDictionary<string, string> dictionary, string prefix) {
      CacheSessionProperties properties = new CacheSessionProperties();
      BrireRen.Talvovio.Utils.Types.Utilities.UpdateProperties(dictionary, properties, prefix ?? DefaultPrefix);
      return properties;
    }
    /// <summary>
    /// Uses the same null-to-DefaultPrefix rule as FromDictionaryWithPrefix, so passing null to
    /// both gives them the same prefix. ToDictionary and FromDictionary pass null itself.
    /// </summary>
    public System.Collections.Generic.IDictionary<string, string> ToDictionaryWithPrefix(string prefix) {
      return BrireRen.Talvovio.Utils.Types.Utilities.ToDictionary(typeof(PROPERTY), this, prefix ?? DefaultPrefix);
    }
    /// <summary>
    /// These member names are the storage keys, so renaming a member changes the key its property
    /// reads and writes. Values 0 to 3 match PROPERTY one for one, so a new member needs a PROPERTY
    /// partner with the same number to keep the numberings aligned.
    /// </summary>
    internal enum CSDKPROPERTY : int {
      CACHESESSION_CACHE_NAME = 0,
      CACHESESSION_MAX_MSGS = 1,
      CACHESESSION_MAX_AGE = 2,
      CACHESESSION_RR_TIMEOUT_MS = 3,
    }
    /// <summary>
    /// Each member name equals the C# property that holds the setting, and each value equals that
    /// of the CSDKPROPERTY member used as its key. For example, MaxMessageAgeInSecs = 2 pairs with
    /// CACHESESSION_MAX_AGE = 2.
    /// </summary>
    public enum PROPERTY : int {
      CacheName = 0,
      MaxMessagesPerTopic = 1,
      MaxMessageAgeInSecs = 2,
      CacheRequestTimeoutInMsecs = 3,
    }
  }
  /// <summary>
  /// Reports the outcome of a cache request. All fields are readonly and set only by the internal
  /// constructor, so code outside the assembly can read these arguments but not create them.
  /// </summary>
  public sealed class CacheRequestEventArgs : System.EventArgs {
    private readonly BrireRen.Talvovio.Messaging.ReturnCode returnCode;
    private readonly BrireRen.Talvovio.Messaging.SDKErrorSubcode subCode;
    private readonly long requestId;
    private readonly string topicStr;
    private readonly BrireRen.Talvovio.Messaging.Cache.CacheRequestEvent requestEvent;
    /// <summary>
    /// Argument order is returnCode, topicStr, event, id, subCode, which differs from the field
    /// order: the subcode comes last, after the request id.
    /// </summary>
    internal CacheRequestEventArgs(BrireRen.Talvovio.Messaging.ReturnCode returnCode, string topicStr, BrireRen.Talvovio.Messaging.Cache.CacheRequestEvent cacheRequestEvent, long cacheRequestId, BrireRen.Talvovio.Messaging.SDKErrorSubcode subCode) {
      this.returnCode = returnCode;
      this.subCode = subCode;
      this.requestId = cacheRequestId;
      this.topicStr = topicStr;
      this.requestEvent = cacheRequestEvent;
    }
    /// <summary>
    /// Plain accessors with no null checks; TopicStr is null if the creator passed null.
    /// </summary>
    public string TopicStr { get { return topicStr; } }
    public BrireRen.Talvovio.Messaging.ReturnCode ReturnCode { get { return returnCode; } }
    public BrireRen.Talvovio.Messaging.SDKErrorSubcode SubCode { get { return subCode; } }
    public long RequestId { get { return requestId; } }
    public BrireRen.Talvovio.Messaging.Cache.CacheRequestEvent RequestEvent { get { return requestEvent; } }
    /// <summary>
    /// Produces one line of the form "CacheRequestEventArgs=[ TopicStr: t , ReturnCode: r ,
    /// SubCode: s , RequestId: n , RequestEvent: e ]". The (object) casts pick the builder's object
    /// overload of Append for the enum and long values.
    /// </summary>
    public override string ToString() {
      // The builder wraps an ordinary StringBuilder, and each Append returns something with its
      // own Append, which allows the chained calls below.
      BrireRen.Talvovio.Utils.Types.Utilities.SafeStringBuilder builder = new BrireRen.Talvovio.Utils.Types.Utilities.SafeStringBuilder(new System.Text.StringBuilder());
      builder.Append("CacheRequestEventArgs=[ ");
      builder.Append("TopicStr: ").Append(TopicStr);
      builder.Append(" , ReturnCode: ");
      builder.Append((object)ReturnCode).Append(" , SubCode: ").Append((object)SubCode);
      builder.Append(" , RequestId: ").Append((object)RequestId).Append(" , RequestEvent: ").Append((object)RequestEvent).Append(" ]");
      return builder.ToString();
    }
  }
}
namespace BrireRen.Talvovio.Messaging {
  /// <summary>
  /// Values 0 to 2 only; a cast from any other int yields an unnamed value, and
  /// default(AuthenticationSchemes) is BASIC.
  /// </summary>
  public enum AuthenticationSchemes : int {
    BASIC = 0,
    CLIENT_CERTIFICATE = 1,
    GSS_KRB = 2,
  }
  /// <summary>
  /// Keys for ISession.GetCapability and IsCapable. Values run without gaps from 0 to 25, so a cast
  /// from any int in that range names a member.
  /// </summary>
  public enum CapabilityType : int {
    PEER_SOFTWARE_VERSION = 0,
    PEER_SOFTWARE_DATE = 1,
    PEER_PLATFORM = 2,
    TEMP_ENDPOINT = 3,
    SUB_FLOW_GUARANTEED = 4,
    PUB_GUARANTEED = 5,
    COMPRESSION = 6,
    JNDI = 7,
    PEER_PORT_SPEED = 8,
    PEER_PORT_TYPE = 9,
    MAX_GUARANTEED_MSG_SIZE = 10,
    MAX_DIRECT_MSG_SIZE = 11,
    SUPPORTS_XPE_SUBSCRIPTIONS = 12,
    BROWSER = 13,
    SELECTOR = 14,
    ENDPOINT_MANAGEMENT = 15,
    PEER_ROUTER_NAME = 16,
    QUEUE_SUBSCRIPTIONS = 17,
    ENDPOINT_MESSAGE_TTL = 18,
    SUBSCRIPTION_MANAGER = 19,
    MESSAGE_ELIDING = 20,
    NO_LOCAL = 21,
    PER_TOPIC_SEQUENCE_NUMBERING = 22,
    ENDPOINT_DISCARD_BEHAVIOR = 23,
    ACTIVE_FLOW_INDICATION = 24,
    TRANSACTED_SESSION = 25,
  }
  /// <summary>
  /// UpNotice, DownError and RejectedMessageError have the same numbers (0, 1, 3) as in
  /// SessionEvent. The two enums are still separate types, so converting between them needs an
  /// explicit cast.
  /// </summary>
  public enum FlowEvent : int {
    UpNotice = 0,
    DownError = 1,
    BindFailedError = 2,
    RejectedMessageError = 3,
    ParentSessionDown = 4,
    FlowActive = 5,
    FlowInactive = 6,
  }
  /// <summary>
  /// Disposable; GetNext comes in a no-argument form, an int timeout form and a NoWait form. Remove
  /// takes either the message or a long id, the type of IMessage.ADMessageId.
  /// </summary>
  public interface IBrowser : System.IDisposable {
    bool HasMore();
    BrireRen.Talvovio.Messaging.IMessage GetNext();
    BrireRen.Talvovio.Messaging.IMessage GetNext(int timeout);
    BrireRen.Talvovio.Messaging.IMessage GetNextNoWait();
    void Remove(BrireRen.Talvovio.Messaging.IMessage msg);
    void Remove(long ADMessageId);
  }
  /// <summary>
  /// Pairs a CapabilityType with a value typed as the structured-data field ISDTField;
  /// ISession.GetCapability returns this type.
  /// </summary>
  public interface ICapability {
    BrireRen.Talvovio.Messaging.SDT.ISDTField Value { get; }
    BrireRen.Talvovio.Messaging.CapabilityType Type { get; }
  }
  /// <summary>
  /// Start and Stop carry Obsolete without the error flag, so calls still compile, with a warning.
  /// </summary>
  public interface IContext : System.IDisposable {
    [System.Obsolete("This method has no effect, the context is already started when it is created")]
    void Start();
    [System.Obsolete("This method has no effect, the context is already started when it is created and cannot be stopped")]
    void Stop();
    /// <summary>
    /// Both handlers are supplied at creation, and this interface has no member to replace them
    /// afterwards.
    /// </summary>
    BrireRen.Talvovio.Messaging.ISession CreateSession(BrireRen.Talvovio.Messaging.SessionProperties props, System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> messageEventHandler, System.EventHandler<BrireRen.Talvovio.Messaging.SessionEventArgs> sessionEventHandler);
    System.Collections.Generic.IList<BrireRen.Talvovio.Messaging.ISession> Sessions { get; }
    BrireRen.Talvovio.Messaging.ContextProperties Properties { get; }
  }
  /// <summary>
  /// Also reached through ITopic, which combines this with ISubscription, and used as the type of
  /// IMessage.Destination and ReplyTo.
  /// </summary>
  public interface IDestination : System.IDisposable {
    string Name { get; }
    bool Temporary { get; }
  }
  /// <summary>
  /// Pairs a subscription with a message handler; instances come from
  /// IMessageDispatcher.CreateDispatchTarget and go back into its Subscribe and Unsubscribe.
  /// </summary>
  public interface IDispatchTarget {
    BrireRen.Talvovio.Messaging.ISubscription Subscription { get; }
    System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> MessageHandler { get; }
  }
  public interface IEndpoint : System.IDisposable {
    string Name { get; }
    bool Durable { get; }
  }
  /// <summary>
  /// Inherits the dispatcher and statistics members, so a flow and an ISession can both be handled
  /// through IMessageDispatcher and IStatsAccessible.
  /// </summary>
  public interface IFlow : System.IDisposable, BrireRen.Talvovio.Messaging.IMessageDispatcher, BrireRen.Talvovio.Messaging.IStatsAccessible {
    BrireRen.Talvovio.Messaging.ReturnCode Start();
    BrireRen.Talvovio.Messaging.ReturnCode Stop();
    /// <summary>
    /// Takes a long id, the same type exposed by IMessage.ADMessageId and accepted by
    /// IBrowser.Remove.
    /// </summary>
    BrireRen.Talvovio.Messaging.ReturnCode Ack(long ADMessageId);
    BrireRen.Talvovio.Messaging.FlowProperties Properties { get; }
    BrireRen.Talvovio.Messaging.ISession GetSession();
    BrireRen.Talvovio.Messaging.IEndpoint GetEndpoint();
    BrireRen.Talvovio.Messaging.ISubscription GetSubscription();
    BrireRen.Talvovio.Messaging.IDestination GetDestination();
    BrireRen.Talvovio.Messaging.ITransactedSession GetTransactedSession();
    BrireRen.Talvovio.Messaging.IMessage ReceiveMsg(int timeout);
  }
  /// <summary>
  /// Disposable message contract whose binary attachment, XML content and user data appear both as
  /// byte[] properties and as sbyte[] get/set methods.
  /// </summary>
  public interface IMessage : System.IDisposable {
    byte[] BinaryAttachment { get; set; }
    byte[] UserData { get; set; }
    byte[] XmlContent { get; set; }
    BrireRen.Talvovio.Messaging.IDestination Destination { get; set; }
    BrireRen.Talvovio.Messaging.MessageDeliveryMode DeliveryMode { get; set; }
    bool DeliverToOne { get; set; }
    BrireRen.Talvovio.Messaging.UserCos UserCos { get; set; }
    bool DiscardIndication { get; }
    bool Redelivered { get; }
    System.Collections.Generic.IList<long> ConsumerIdList { get; }
    long ADMessageId { get; }
    object CorrelationKey { get; set; }
    string CorrelationId { get; set; }
    string HttpContentType { get; set; }
    string HttpContentEncoding { get; set; }
    long ReceiverTimestamp { get; }
    long SenderTimestamp { get; set; }
    BrireRen.Talvovio.Messaging.IDestination ReplyTo { get; set; }
    string GetDestinationTopicSuffix(BrireRen.Talvovio.Messaging.ISession session);
    void SetReplyToSuffix(BrireRen.Talvovio.Messaging.ISession session, string replyToSuffix);
    string SenderId { get; set; }
    /// <summary>
    /// SequenceNumber is nullable and settable, while TopicSequenceNumber is nullable and
    /// read-only, so either can report having no value as null instead of a number.
    /// </summary>
    System.Nullable<long> SequenceNumber { get; set; }
    System.Nullable<long> TopicSequenceNumber { get; }
    string ApplicationMessageId { get; set; }
    string ApplicationMessageType { get; set; }
    /// <summary>
    /// CacheRequestId has the same long type as CacheRequestEventArgs.RequestId. CacheStatus uses
    /// MessageCacheStatus, whose Invalid member is -1.
    /// </summary>
    long CacheRequestId { get; }
    BrireRen.Talvovio.Messaging.MessageCacheStatus CacheStatus { get; }
    bool IsReplyMessage { get; }
    void SetAsReplyMessage();
    BrireRen.Talvovio.Messaging.SDT.IMapContainer UserPropertyMap { get; set; }
    BrireRen.Talvovio.Messaging.SDT.IMapContainer CreateUserPropertyMap();
    long Expiration { get; set; }
    long TimeToLive { get; set; }
    bool DMQEligible { get; set; }
    bool AckImmediately { get; set; }
    bool ElidingEligible { get; set; }
    System.Nullable<int> Priority { get; set; }
    void Reset();
    string Dump();
    string Dump(BrireRen.Talvovio.Messaging.MessageDump dumpMode);
    /// <summary>
    /// The sbyte[] members carry CLSCompliant(false) because sbyte is not a CLS type; languages
    /// limited to CLS types use the byte[] properties above instead.
    /// </summary>
    [System.CLSCompliant(false)]
    sbyte[] GetBinaryAttachment();
    [System.CLSCompliant(false)]
    void SetBinaryAttachment(sbyte[] binaryAttachment);
    [System.CLSCompliant(false)]
    sbyte[] GetXmlContent();
    [System.CLSCompliant(false)]
    void SetXmlContent(sbyte[] xmlContent);
    [System.CLSCompliant(false)]
    sbyte[] GetUserData();
    [System.CLSCompliant(false)]
    void SetUserData(sbyte[] userData);
  }
  /// <summary>
  /// Shared by ISession and IFlow. Subscribe and Unsubscribe take an int flags value and an object
  /// correlation key next to the dispatch target.
  /// </summary>
  public interface IMessageDispatcher {
    BrireRen.Talvovio.Messaging.ReturnCode Subscribe(BrireRen.Talvovio.Messaging.IDispatchTarget dispatchTarget, int flags, object correlationKey);
    BrireRen.Talvovio.Messaging.ReturnCode Unsubscribe(BrireRen.Talvovio.Messaging.IDispatchTarget dispatchTarget, int flags, object correlationKey);
    BrireRen.Talvovio.Messaging.IDispatchTarget CreateDispatchTarget(BrireRen.Talvovio.Messaging.ISubscription subscription, System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> messageCallback);
  }
  /// <summary>
  /// ICloneable.Clone returns object, so callers cast the copy back to the concrete properties
  /// type.
  /// </summary>
  public interface IProperties : System.ICloneable {
    void Clear();
    int Count { get; }
  }
  /// <summary>
  /// Made by IContext.CreateSession. It creates messages, flows, cache sessions, browsers,
  /// transacted sessions and temporary topics, queues and endpoints, and inherits dispatch and
  /// statistics members.
  /// </summary>
  public interface ISession : System.IDisposable, BrireRen.Talvovio.Messaging.IMessageDispatcher, BrireRen.Talvovio.Messaging.IStatsAccessible {
    BrireRen.Talvovio.Messaging.ReturnCode Connect();
    BrireRen.Talvovio.Messaging.ReturnCode Disconnect();
    BrireRen.Talvovio.Messaging.ReturnCode Send(BrireRen.Talvovio.Messaging.IMessage message);
    BrireRen.Talvovio.Messaging.ReturnCode Send(BrireRen.Talvovio.Messaging.IMessage[] messages, int offset, int length, out int messagesSent);
    BrireRen.Talvovio.Messaging.ReturnCode SendRequest(BrireRen.Talvovio.Messaging.IMessage requestMessage, out BrireRen.Talvovio.Messaging.IMessage replyMessage, int timeoutInMsecs);
    BrireRen.Talvovio.Messaging.ReturnCode SendReply(BrireRen.Talvovio.Messaging.IMessage messageToReplyTo, BrireRen.Talvovio.Messaging.IMessage replyMessage);
    BrireRen.Talvovio.Messaging.ReturnCode Subscribe(BrireRen.Talvovio.Messaging.ISubscription subscription, bool waitForConfirm);
    BrireRen.Talvovio.Messaging.ReturnCode Subscribe(BrireRen.Talvovio.Messaging.IEndpoint endpoint, BrireRen.Talvovio.Messaging.ISubscription subscription, int subscribeFlags, object correlationKey);
    BrireRen.Talvovio.Messaging.ReturnCode Unsubscribe(BrireRen.Talvovio.Messaging.ISubscription subscription, bool waitForConfirm);
    BrireRen.Talvovio.Messaging.ReturnCode Unsubscribe(BrireRen.Talvovio.Messaging.IEndpoint endpoint, BrireRen.Talvovio.Messaging.ISubscription subscription, int subscribeFlags, object correlationKey);
    BrireRen.Talvovio.Messaging.IMessage CreateMessage();
    BrireRen.Talvovio.Messaging.IFlow CreateFlow(BrireRen.Talvovio.Messaging.FlowProperties flowProperties, BrireRen.Talvovio.Messaging.IEndpoint endPoint, BrireRen.Talvovio.Messaging.ISubscription subscription, System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> messageEventHandler, System.EventHandler<BrireRen.Talvovio.Messaging.FlowEventArgs> flowEventHandler);
    BrireRen.Talvovio.Messaging.IFlow CreateFlow(BrireRen.Talvovio.Messaging.FlowProperties flowProperties, BrireRen.Talvovio.Messaging.IEndpoint endPoint, BrireRen.Talvovio.Messaging.ISubscription subscription, System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> messageEventHandler, System.EventHandler<BrireRen.Talvovio.Messaging.FlowEventArgs> flowEventHandler, BrireRen.Talvovio.Messaging.EndpointProperties endPointProperties);
    /// <summary>
    /// The two Unsubscribe(ITopicEndpoint, …) overloads differ only in int versus object. Passing
    /// an int argument picks this obsolete overload, because an exact int match beats the boxing
    /// conversion to object.
    /// </summary>
    [System.Obsolete("Use Unsubscribe(ITopicEndpoint,object) instead ", false)]
    BrireRen.Talvovio.Messaging.ReturnCode Unsubscribe(BrireRen.Talvovio.Messaging.ITopicEndpoint dte, int correlationId);
    BrireRen.Talvovio.Messaging.ReturnCode Unsubscribe(BrireRen.Talvovio.Messaging.ITopicEndpoint dte, object correlationKey);
    [System.Obsolete("Use ModifyProperty(SessionProperties.PROPERTY, object) instead ", false)]
    BrireRen.Talvovio.Messaging.ReturnCode SetClientDescription(string clientDescription);
    BrireRen.Talvovio.Messaging.SessionProperties Properties { get; }
    /// <summary>
    /// GetProperty and ModifyProperty pass values as object, so a value of the wrong type for a
    /// SessionProperties.PROPERTY key is only caught at run time, not by the compiler.
    /// </summary>
    object GetProperty(BrireRen.Talvovio.Messaging.SessionProperties.PROPERTY sessionProperty);
    BrireRen.Talvovio.Messaging.ReturnCode ModifyProperty(BrireRen.Talvovio.Messaging.SessionProperties.PROPERTY sessionProperty, object value);
    BrireRen.Talvovio.Messaging.ReturnCode ModifyClientInfo(BrireRen.Talvovio.Messaging.SessionProperties.PROPERTY sessionProperty, object value, int flags, object correlationKey);
    System.Collections.Generic.IList<BrireRen.Talvovio.Messaging.IFlow> Flows { get; }
    BrireRen.Talvovio.Messaging.ReturnCode ValidateTopic(string topicName);
    /// <summary>
    /// Takes the CacheSessionProperties above, whose timeout is at least 3000 whenever it was set
    /// through its property.
    /// </summary>
    BrireRen.Talvovio.Messaging.Cache.ICacheSession CreateCacheSession(BrireRen.Talvovio.Messaging.Cache.CacheSessionProperties cacheSessionProperties);
    BrireRen.Talvovio.Messaging.IContext GetContext();
    /// <summary>
    /// For the same CapabilityType key, GetCapability returns an ICapability carrying an SDT value,
    /// while IsCapable returns a bool.
    /// </summary>
    BrireRen.Talvovio.Messaging.ICapability GetCapability(BrireRen.Talvovio.Messaging.CapabilityType capabilityType);
    bool IsCapable(BrireRen.Talvovio.Messaging.CapabilityType capabilityType);
    BrireRen.Talvovio.Messaging.ITopic CreateTemporaryTopic();
    BrireRen.Talvovio.Messaging.IQueue CreateTemporaryQueue();
    BrireRen.Talvovio.Messaging.IQueue CreateTemporaryQueue(string name);
    BrireRen.Talvovio.Messaging.ITopicEndpoint CreateNonDurableTopicEndpoint();
    BrireRen.Talvovio.Messaging.ITopicEndpoint CreateNonDurableTopicEndpoint(string name);
    /// <summary>
    /// Provision and Deprovision use the same int flags plus object correlation key pattern as the
    /// endpoint Subscribe and Unsubscribe overloads.
    /// </summary>
    BrireRen.Talvovio.Messaging.ReturnCode Provision(BrireRen.Talvovio.Messaging.IEndpoint endpoint, BrireRen.Talvovio.Messaging.EndpointProperties props, int flags, object correlationKey);
    BrireRen.Talvovio.Messaging.ReturnCode Deprovision(BrireRen.Talvovio.Messaging.IEndpoint endpoint, int flags, object correlationKey);
    BrireRen.Talvovio.Messaging.IBrowser CreateBrowser(BrireRen.Talvovio.Messaging.IEndpoint endpointToBrowse, BrireRen.Talvovio.Messaging.BrowserProperties browserProperties);
    BrireRen.Talvovio.Messaging.ITransactedSession CreateTransactedSession(BrireRen.Talvovio.Messaging.TransactedSessionProperties props);
  }
  /// <summary>
  /// Implemented through ISession and IFlow. Counters come back as dictionaries from an enum key to
  /// a long value.
  /// </summary>
  public interface IStatsAccessible {
    BrireRen.Talvovio.Messaging.ReturnCode ClearStats();
    System.Collections.Generic.IDictionary<BrireRen.Talvovio.Messaging.Stats_Tx, long> GetTxStats();
    System.Collections.Generic.IDictionary<BrireRen.Talvovio.Messaging.Stats_Rx, long> GetRxStats();
  }
  /// <summary>
  /// A topic can be passed wherever an IDestination or an ISubscription is expected, for example as
  /// IMessage.Destination or to ISession.Subscribe.
  /// </summary>
  public interface ITopic : System.IDisposable, BrireRen.Talvovio.Messaging.IDestination, BrireRen.Talvovio.Messaging.ISubscription {
    bool IsReceiveAllDeliverToOne { get; }
  }
  /// <summary>
  /// Disposable; the CreateFlow overloads match ISession's, and Commit, Rollback and Send return
  /// ReturnCode, whose positive members include TALVOVIO_ROLLBACK.
  /// </summary>
  public interface ITransactedSession : System.IDisposable {
    string SessionName { get; }
    BrireRen.Talvovio.Messaging.IFlow CreateFlow(BrireRen.Talvovio.Messaging.FlowProperties flowProperties, BrireRen.Talvovio.Messaging.IEndpoint endpoint, BrireRen.Talvovio.Messaging.ISubscription subscription, System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> messageEventHandler, System.EventHandler<BrireRen.Talvovio.Messaging.FlowEventArgs> flowEventHandler, BrireRen.Talvovio.Messaging.EndpointProperties endpointProperties);
    BrireRen.Talvovio.Messaging.IFlow CreateFlow(BrireRen.Talvovio.Messaging.FlowProperties flowProperties, BrireRen.Talvovio.Messaging.IEndpoint endpoint, BrireRen.Talvovio.Messaging.ISubscription subscription, System.EventHandler<BrireRen.Talvovio.Messaging.MessageEventArgs> messageEventHandler, System.EventHandler<BrireRen.Talvovio.Messaging.FlowEventArgs> flowEventHandler);
    BrireRen.Talvovio.Messaging.ReturnCode Rollback();
    BrireRen.Talvovio.Messaging.ReturnCode Commit();
    BrireRen.Talvovio.Messaging.ReturnCode Send(BrireRen.Talvovio.Messaging.IMessage message);
  }
  /// <summary>
  /// Every entry, build dates included, is a string, so comparing versions needs parsing by the
  /// caller.
  /// </summary>
  public interface IVersion {
    string AssemblyVersion { get; }
    string AssemblyFileVersion { get; }
    string AssemblyInformationalVersion { get; }
    string AssemblyBuildDate { get; }
    string NatvieTalvoVioVersion { get; }
    string NativeTalvoVioBuildDate { get; }
    string NativeTalvoVioVariant { get; }
  }
  /// <summary>
  /// An IXpe is usable wherever an ISubscription is. Its long ConsumerId has the same element type
  /// as IMessage.ConsumerIdList.
  /// </summary>
  public interface IXpe : System.IDisposable, BrireRen.Talvovio.Messaging.ISubscription {
    bool Filter { get; }
    long ConsumerId { get; }
    string Expression { get; }
    System.Collections.Generic.IDictionary<string, string> Namespaces { get; }
  }
  /// <summary>
  /// ClienAck and ClientAck are both 2, so they compare equal and ToString for 2 may give either
  /// name. No member is 0, so default(MessageAckMode) is an unnamed value.
  /// </summary>
  public enum MessageAckMode : int {
    AutoAck = 1,
    [System.Obsolete("Use ClientAck instead", false)]
    ClienAck = 2,
    ClientAck = 2,
  }
  /// <summary>
  /// Invalid is -1, so default(MessageCacheStatus) is Live (0), not Invalid.
  /// </summary>
  public enum MessageCacheStatus : int {
    Invalid = -1,
    Live = 0,
    Cached = 1,
    Suspect = 2,
  }
  /// <summary>
  /// Values 0, 16 and 32 are not contiguous, and default(MessageDeliveryMode) is Direct. An int
  /// such as 1 cast to this type names no member, and Enum.IsDefined reports false for it.
  /// </summary>
  public enum MessageDeliveryMode : int {
    Direct = 0,
    Persistent = 16,
    NonPersistent = 32,
  }
  /// <summary>
  /// Parameter type of IMessage.Dump(MessageDump); default(MessageDump) is Brief.
  /// </summary>
  public enum MessageDump : int {
    Brief = 0,
    Full = 1,
  }
  /// <summary>
  /// Declared out of value order: the last two members are 0 and 1. Values 6 and 7 each also carry
  /// an obsolete alias, so Enum.GetValues returns them sorted by value and ToString for 6 or 7 may
  /// give either name.
  /// </summary>
  public enum MessageLevelStatistic : int {
    NumOfMessageAllocationPerformed = 2,
    NumOfMessageFreePerformed = 3,
    NumOfMessageDupPerformed = 4,
    NumOfMessageReallocationPerformed = 5,
    [System.Obsolete("Use CurrentNumOfMessagesAllocated instead", false)]
    CurrentNumOfMessagesOnFreeFlist = 6,
    CurrentNumOfMessagesOnFreeList = 6,
    CurrentNumOfMessagesAllocated = 7,
    [System.Obsolete("Use CurrentNumOfMessagesAllocated instead", false)]
    CurrentNumOfMessagesCurrentlyAllocated = 7,
    CurrentNumOfContainersOnFreeList = 8,
    CurrentNumOfContainersAllocated = 9,
    CurrentTotalMemoryInBytes = 0,
    CurrentTotalMemoryInUse = 1,
  }
  public delegate void OnSolLogInfo(BrireRen.Talvovio.Messaging.SolLogInfo logInfo);
  /// <summary>
  /// Values start at 10, one past MessageLevelStatistic's highest value 9, so the two enums share
  /// no numbers.
  /// </summary>
  public enum QuantaLevelStatistic : int {
    CurrentNumOfFreeDataBlocks = 10,
    CurentNumOfAllocatedDataBlocks = 11,
  }
  /// <summary>
  /// Only TALVOVIO_FAIL is negative, and default(ReturnCode) is TALVOVIO_OK. Testing "rc &lt; 0"
  /// differs from testing "rc != TALVOVIO_OK": the second also catches WOULD_BLOCK, IN_PROGRESS,
  /// NOT_READY and the other positive codes.
  /// </summary>
  public enum ReturnCode : int {
    TALVOVIO_OK = 0,
    TALVOVIO_WOULD_BLOCK = 1,
    TALVOVIO_IN_PROGRESS = 2,
    TALVOVIO_NOT_READY = 3,
    TALVOVIO_EOS = 4,
    TALVOVIO_NOT_FOUND = 5,
    TALVOVIO_NOEVENT = 6,
    TALVOVIO_INCOMPLETE = 7,
    TALVOVIO_ROLLBACK = 8,
    TALVOVIO_FAIL = -1,
  }
  /// <summary>
  /// Ok is 0, so default(SDKErrorSubcode) reads as Ok. There are no members for 84 or 90 to 92.
  /// Obsolete aliases share 34, 60, 62, 64 and 97 with their replacements, so a switch can use only
  /// one name per value.
  /// </summary>
  public enum SDKErrorSubcode : int {
    Ok = 0,
    ParamOutOfRange = 1,
    ParamNullReference = 2,
    ParamConflict = 3,
    InsufficientSpace = 4,
    OutOfResources = 5,
    InternalError = 6,
    OutOfMemory = 7,
    ProtocolError = 8,
    FactoryInitNotCalled = 9,
    Timeout = 10,
    KeepAliveFailure = 11,
    SessionNotEstablished = 12,
    OperatingSystemError = 13,
    CommunicationError = 14,
    UserDataTooLarge = 15,
    TopicTooLarge = 16,
    InvalidTopicSyntax = 17,
    XmlParseError = 18,
    LoginFailure = 19,
    InvalidVirtualAddress = 20,
    ClientDeleteInProgress = 21,
    TooManyClients = 22,
    SubscriptionAlreadyPresent = 23,
    SubscriptionNotFound = 24,
    SubscriptionInvalid = 25,
    SubscriptionOther = 26,
    ControlOther = 27,
    DataOther = 28,
    /// <summary>
    /// Unlike the other obsolete entries here, LogFileError keeps its own value 29 while
    /// OperatingSystemError is 13, so a test for 13 does not match 29.
    /// </summary>
    [System.Obsolete("OperatingSystemError replaces it", false)]
    LogFileError = 29,
    MessageTooLarge = 30,
    SubscriptionTooMany = 31,
    InvalidSessionOperation = 32,
    TopicMissing = 33,
    AssuredMessagingNotEstablished = 34,
    [System.Obsolete("AssuredMessagingNotEstablished replaces it", false)]
    AssuredMessagingToEstablished = 34,
    AssuredMessagingStateError = 35,
    QueueNameTopicConflict = 36,
    QueueNameTooLarge = 37,
    QueueNameInvalidMode = 38,
    MaxTotalMessageSizeExceeded = 39,
    DataBlockAlreadyExists = 40,
    NoStructuredDataInContainer = 41,
    StructuredDataContainerBusy = 42,
    InvalidStructuredDataConversion = 43,
    AttemptToModifySessionPropertyWhenNotIdle = 44,
    MessageVPNNotAllowed = 45,
    ClientNameInvalid = 46,
    MessageVPNUnavailable = 47,
    ClientUserNameIsShutdown = 48,
    DynamicClientsNotAllowed = 49,
    ClientNameAlreadyInUse = 50,
    /// <summary>
    /// Cache-related codes run from 51 to 57; CacheRequestCancelled sits apart at 107.
    /// </summary>
    CacheNoData = 51,
    CacheSuspectData = 52,
    CacheErrorResponse = 53,
    CacheInvalidSession = 54,
    CacheOperationRequestTimeout = 55,
    CacheLiveDataFulfill = 56,
    CacheRequestAlreadyInProgress = 57,
    MissingReplyTo = 58,
    CannotBindToQueue = 59,
    InvalidTopicNameForTE = 60,
    [System.Obsolete("InvalidTopicNameForTE replaces it", false)]
    InvalidTopicNameForDTE = 60,
    UnknownQueueName = 61,
    UnknownTEName = 62,
    [System.Obsolete("UnknownTEName replaces it", false)]
    UnknownDTEName = 62,
    MaxClientsForQueueReached = 63,
    MaxClientsForTEReached = 64,
    [System.Obsolete("MaxClientsForTEReached replaces it", false)]
    MaxClientsForDTEReached = 64,
    UnexpectedUnbind = 65,
    QueueNotFound = 66,
    ClientACLDenied = 67,
    SubscriptionACLDenied = 68,
    PublishACLDenied = 69,
    DTOInvalid = 70,
    SpoolOverQuota = 71,
    QueueShutdown = 72,
    TEShutdown = 73,
    NoMoreNonDurableQueueOrTE = 74,
    EndpointAlreadyExists = 75,
    PermissionNotAllowed = 76,
    InvalidSelector = 77,
    MaxMsgUsageExceeded = 78,
    EndpointPropertyMismatch = 79,
    SubscriptionManagerDenied = 80,
    UnknownClientName = 81,
    QuotaOutOfRange = 82,
    SubscriptionAttributesConflict = 83,
    NoLocalNotSupported = 85,
    UnsubscribeNotAllowed = 86,
    CannotBlockInContext = 87,
    ActiveFlowIndicationUnsupported = 88,
    UnresolvedHost = 89,
    InvalidFlowOperation = 93,
    UnknownFlowName = 94,
    ReplicationIsStandby = 95,
    LowPriorityMsgCongestion = 96,
    [System.Obsolete("Replaced by SDKErrorSubcode.LibraryNotLoaded")]
    SSLLibraryNotLoaded = 97,
    LibraryNotLoaded = 97,
    FailedLoadingTruststore = 98,
    UntrustedCertificate = 99,
    UntrustedCommonName = 100,
    CertificateDateInvalid = 101,
    FailedLoadingCertificateAndKey = 102,
    BasicAuthenticationIsShutdown = 103,
    ClientCertificateAuthenticationIsShutdown = 104,
    UntrustedClientCertificate = 105,
    ClientCertificateDateInvalid = 106,
    CacheRequestCancelled = 107,
    DeliveryModeUnsupported = 108,
    PublisherNotCreated = 109,
    FlowUnbound = 110,
    InvalidTransactedSessionID = 111,
    InvalidTransactionID = 112,
    MaxTransactedSessionsExceeded = 113,
    TransactedSessionNameInUse = 114,
    ServiceUnavailable = 115,
    NoTransactionStarted = 116,
    PublisherNotEstablished = 117,
    MessagePublishFailure = 118,
    TransactionFailure = 119,
    MessageConsumeFailure = 120,
    EndpointModified = 121,
    InvalidConnectionOwner = 122,
    KerberosAuthenticationIsShutdown = 123,
    CommitRollbackAlreadyInProgress = 124,
    UnbindResponseLost = 125,
    MaxTransactionsExceeded = 126,
    CommitStatusUnknown = 127,
    ProxyAuthRequred = 128,
    ProxyAuthFailure = 129,
    NoSubscriptionMatch = 130,
    SubscriptionMatchError = 131,
    SelectorMatchError = 132,
  }
  /// <summary>
  /// Value 7 has no member, and 9 and 10 each have an obsolete alias, so ToString for those two may
  /// give either name.
  /// </summary>
  public enum SessionEvent : int {
    UpNotice = 0,
    DownError = 1,
    ConnectFailedError = 2,
    RejectedMessageError = 3,
    SubscriptionError = 4,
    MessageTooBigError = 5,
    Acknowledgement = 6,
    AssuredDeliveryDown = 8,
    TEUnsubscribeError = 9,
    [System.Obsolete("TEUnsubscribeError replaces it", false)]
    DTEUnsubscribeError = 9,
    TEUnsubscribeOk = 10,
    [System.Obsolete("TEUnsubscribeOk replaces it", false)]
    DTEUnsubscribeOk = 10,
    CanSend = 11,
    Reconnecting = 12,
    Reconnected = 13,
    ProvisionError = 14,
    ProvisionOk = 15,
    SubscriptionOk = 16,
    VirtualRouterNameChanged = 17,
    ModifyPropertyOk = 18,
    ModifyPropertyFail = 19,
    RepublishUnackedMessages = 20,
  }
  /// <summary>
  /// Numbered 0 to 7 in member order, so a test such as level &lt;= SolLogLevel.Warning selects
  /// Warning and the four members declared before it.
  /// </summary>
  public enum SolLogLevel : int {
    Emergency = 0,
    Alert = 1,
    Critical = 2,
    Error = 3,
    Warning = 4,
    Notice = 5,
    Info = 6,
    Debug = 7,
  }
  /// <summary>
  /// Every member carries a DescriptionAttribute text that reflection can read, for example to
  /// label the counters returned by GetRxStats. Values run from 0 to 36 with no gaps.
  /// </summary>
  public enum Stats_Rx : int {
    [System.ComponentModel.DescriptionAttribute("Direct data bytes received")]
    DirectBytes = 0,
    /// <summary>
    /// Bytes is 1 and DirectBytes is 0, so unlike the aliases in the other enums these are two
    /// distinct dictionary keys despite the shared description. The same holds for Msgs (3) and
    /// DirectMsgs (2).
    /// </summary>
    [System.Obsolete("Use DirectBytes instead", false)]
    [System.ComponentModel.DescriptionAttribute("Direct data bytes received")]
    Bytes = 1,
    [System.ComponentModel.DescriptionAttribute("Direct data messages received")]
    DirectMsgs = 2,
    [System.Obsolete("Use DirectMsgs instead", false)]
    [System.ComponentModel.DescriptionAttribute("Direct data messages received")]
    Msgs = 3,
    [System.ComponentModel.DescriptionAttribute("non-empty reads")]
    NonEmptyReads = 4,
    [System.ComponentModel.DescriptionAttribute("Messages with discard indication")]
    DiscardMsgIndication = 5,
    [System.ComponentModel.DescriptionAttribute("Invalid messages (SMF parser Error)")]
    DiscardSMFUnknownElement = 6,
    [System.ComponentModel.DescriptionAttribute("Receive message too large")]
    DiscardMsgTooBig = 7,
    [System.ComponentModel.DescriptionAttribute("Guaranteed Delivery Acknowledgements sent")]
    AcksSent = 8,
    [System.ComponentModel.DescriptionAttribute("Duplicate Guaranteed Delivery messages received")]
    DiscardsDuplicate = 9,
    [System.ComponentModel.DescriptionAttribute("Guaranteed Delivery messages with unknown flow")]
    DiscardsNoMatchingFlow = 10,
    [System.ComponentModel.DescriptionAttribute("Out of order Guaranteed Delivery messages received")]
    DiscardsOutOfOrder = 11,
    [System.ComponentModel.DescriptionAttribute("Guaranteed Delivery (Persistent) bytes received")]
    PersistentBytes = 12,
    [System.ComponentModel.DescriptionAttribute("Guaranteed Delivery (Persistent) messages received")]
    PersistentMsgs = 13,
    [System.ComponentModel.DescriptionAttribute("Guaranteed Delivery (Non-Persistent) bytes received")]
    NonPersitentBytes = 14,
    [System.ComponentModel.DescriptionAttribute("Guaranteed Delivery (Non-Persistent) messages received")]
    NonPersistentMsgs = 15,
    [System.ComponentModel.DescriptionAttribute("Control (non-data) messages received")]
    ControlMsgs = 16,
    [System.ComponentModel.DescriptionAttribute("Control (non-data) bytes received")]
    ControlBytes = 17,
    [System.ComponentModel.DescriptionAttribute("Data bytes received")]
    TotalDataBytes = 18,
    [System.ComponentModel.DescriptionAttribute("Data messages received")]
    TotalDataMsgs = 19,
    [System.ComponentModel.DescriptionAttribute("Bytes received before decompression")]
    CompressedBytes = 20,
    [System.ComponentModel.DescriptionAttribute("Reply messages received")]
    ReplyMsg = 21,
    [System.ComponentModel.DescriptionAttribute("Reply messages discarded due to no outstanding request")]
    ReplyMsgDiscard = 22,
    [System.ComponentModel.DescriptionAttribute("Cache Requests completed ok")]
    CacheRequestOkResponse = 23,
    [System.ComponentModel.DescriptionAttribute("Cache Requests fulfilled by live data")]
    CacheRequestFulfillData = 24,
    [System.ComponentModel.DescriptionAttribute("Cache Requests failed due to solCache error response")]
    CacheRequestErrorResponse = 25,
    [System.ComponentModel.DescriptionAttribute("Cached Request Response discarded due to errors in response format")]
    CacheRequestDiscardResponse = 26,
    [System.ComponentModel.DescriptionAttribute("Cached messages delivered to application")]
    CacheMsg = 27,
    /// <summary>
    /// Values 28 to 33 are the cut-through counters and 34 to 36 the transacted-flow and
    /// transacted-session ones.
    /// </summary>
    [System.ComponentModel.DescriptionAttribute("On a cut-through Flow, the number of times the Flow entered cut-through delivery mode.")]
    FoundCutThroughSync = 28,
    [System.ComponentModel.DescriptionAttribute("On a cut-through Flow, the number of times the Flow left cut-through delivery mode to resynchronize with the Guaranteed message storage on the appliance.")]
    LostCutThroughSync = 29,
    [System.ComponentModel.DescriptionAttribute("On a cut-through Flow, the number of times the Flow left cut-through delivery mode to resynchronize with the Guaranteed message storage due to receiving a Guaranteed message that was not previously received as Direct.")]
    LostCutThroughSyncGM = 30,
    [System.ComponentModel.DescriptionAttribute("On a cut-through Flow, the number of times the synchronization buffer overflowed, delaying synchronization.")]
    OverflowCutThroughSyncBuffer = 31,
    [System.ComponentModel.DescriptionAttribute("On a cut-through Flow, the number of Guaranteed messages discarded because they had already been received on the cut-through Flow.")]
    AlreadyCutThrough = 32,
    [System.ComponentModel.DescriptionAttribute("On a cut-through Flow, the number of messages discarded from the synchronization list other than those discarded due to overflow.")]
    DiscardFromCutThroughSync = 33,
    [System.ComponentModel.DescriptionAttribute("On a transacted flow, the number of messages discarded because the flow is in a UNBOUND pending state.")]
    DiscardMessageFlowUnboundPending = 34,
    [System.ComponentModel.DescriptionAttribute("On a transacted flow, the number of messages discarded after a transaction rollback and becomes a message comes in with prevMsgId=0.")]
    DiscardMessageTransactionRollback = 35,
    [System.ComponentModel.DescriptionAttribute("On a transacted session, the number of transaction responses discarded due to reconnection.")]
    DiscardTransactionResponse = 36,
  }
}
