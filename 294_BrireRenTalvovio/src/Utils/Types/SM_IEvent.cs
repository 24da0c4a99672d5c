namespace BrireRen.Talvovio.Utils.Types
{
    /// <summary>
    /// An event of a state machine (SM_AutomatonBase): the key of its edges.
    /// </summary>
    internal interface SM_IEvent
    {
    }
}
