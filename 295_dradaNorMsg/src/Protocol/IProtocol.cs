/*
 * Declares the operations a messaging connection backend offers: connecting with a client ID and
 * exception listener, transactions, sending, consumers, subscriptions, queue browsing and
 * keep-alives. Callers hold plain number handles rather than objects. A consumer ID comes from
 * CreateConsumer, a transaction ID from BeginTransaction and a browse ID from BeginBrowse, and
 * each is passed back into later calls on the same protocol.
 */
using System.Globalization;

namespace dradaNor.Msg.Protocol
{
  internal interface IProtocol
	{
    string ConnectionName
    {
      get;
    }

    string Territory
    {
      get;
    }
    string Broker
    {
      get;
    }

    int Timeout
    {
      set;
      get;
    }

    CultureInfo CurrentCultureInfo
    {
      set;
      get;
    }
    
    void Connect(string clientID, ExceptionListener exceptionListener);
    void Reconnect(string clientID);
    void Disconnect();

    // Transaction
    //
    long BeginTransaction();
    /// <summary>
    /// Returns the long ID that the CommitTransaction, RollbackTransaction, Send, Receive and
    /// acknowledge calls take as transactionID.
    /// </summary>
    long BeginTransaction(int consumerID);

    void CommitTransaction(long transactionID);
    void CommitTransaction(int consumerID, long transactionID);

    void RollbackTransaction(long transactionID);
    void RollbackTransaction(int consumerID, long transactionID);

    // Session interface
    //
    void Unsubscribe(string name);

    void Send(dradaNor.Msg.Impl.Message message, long transactionID);
    void Send(
      IMessage[] messages,
      long transactionID,
      IDestination destination,
      DeliveryMode deliveryMode);

    // Consumer interface
    //
    int  CreateConsumer(string name, bool queue);
    /// <summary>
    /// Every consumerID parameter in this section is a value returned by CreateConsumer.
    /// </summary>
    void Close(int consumerID);
    void SetFilter(int consumerID, string filter);
    void Subscribe(int consumerID, string name, string filter);

    Subscription[] Subscriptions( int consumerID);
    void Unsubscribe(int consumerID, string name, string filter);
    int  Receive(int consumerID, long transactionID, int max, MessageListener messageListener);
    int  ReceiveSynchronous(int consumerID, long transactionID, int max, MessageListener messageListener);
    void CancelReceive(int consumerID, int requestID);
    void Acknowledge(int consumerID, long transactionID, long sequenceNumber);
    void NegativeAcknowledge(int consumerID, long transactionID, long sequenceNumber);
    void ClearQueue(int consumerID);
    long GetQueueLength(int consumerID);
    void CheckReceivePermissions(int consumerID, string name);
    void CheckSendPermissions(string name);
    int  CreateDestination(dradaNor.Msg.Impl.Destination destination);
    string GenerateMessageID();

    // Queue browser
    //
    int  BeginBrowse(int consumerID, string name, string filter);
    /// <summary>
    /// browseID is the value BeginBrowse returned, and Browse and EndBrowse also take the consumer
    /// ID and name given to it.
    /// </summary>
    void EndBrowse(int consumerID, string name, int browseID);
    dradaNor.Msg.Impl.Message Browse(int consumerID, string name,int browseID);

    void SendKeepAlive(int keepAliveTimeout);

  }
}
