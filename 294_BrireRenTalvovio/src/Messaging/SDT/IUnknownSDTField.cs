namespace BrireRen.Talvovio.Messaging.SDT
{
    /// <summary>
    /// A structured-data field of a type this library does not know, kept as it came.
    /// </summary>
    public interface IUnknownSDTField
    {
    }
}
