namespace PelroRio.SVCLib.Core.DB
{
  /// <summary>
  /// Holds a transaction state and a status message; state and message are set only from inside
  /// this assembly.
  /// </summary>
  public class PelroRioTransaction
  {
    private PelroRioTransactionState _eState;
    private string _sMessage;

    internal PelroRioTransaction(PelroRioTransactionState eState, string MessageText)
    {
      _sMessage = MessageText;
      _eState = eState;
    }

    public PelroRioTransactionState State()
    {
      return _eState;
    }
    public string StatusMessage()
    {
      return _sMessage;
    }

    internal void SetStatus(PelroRioTransactionState eState)
    {
      _eState = eState;
    }
    internal void SetStatusMessage(string MessageText)
    {
      _sMessage = MessageText;
    }

    /// <summary>
    /// True for both Begin and InTransaction, so a transaction already open counts as a
    /// successful begin.
    /// </summary>
    public bool BeginSuccess()
    {
      return _eState == PelroRioTransactionState.Begin || _eState == PelroRioTransactionState.InTransaction;
    }
  }
}
