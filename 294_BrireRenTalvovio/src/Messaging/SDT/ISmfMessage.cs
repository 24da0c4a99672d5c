namespace BrireRen.Talvovio.Messaging.SDT
{
    /// <summary>
    /// A raw protocol message held as a structured-data field.
    /// </summary>
    public interface ISmfMessage
    {
    }
}
