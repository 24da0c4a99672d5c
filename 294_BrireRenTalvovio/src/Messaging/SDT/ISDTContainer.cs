namespace BrireRen.Talvovio.Messaging.SDT
{
    using System;
    using System.Linq;

    /// <summary>
    /// Container with Heterogeneous Data Types (HDT).
    /// <para>
    /// This interface contains methods used for interaction between applications and messages'
    /// SDTContainers. An application uses SDTContainer objects for the purpose of adding objects
    /// to the message body and removing them from the message body on receipt of the message.</para>
    /// </summary>
    public interface ISDTContainer : IDisposable
    {
        /// <summary>
        /// Close the container for adding to and getting from. Container can still be rewinded and iterated regardless of
        /// Close state to get its contents.
        /// </summary>
        void Close();

        /// <summary>
        /// Rewind the container iterator. Subsequent <see cref="HasNext"/> calls will take place on the container
        /// starting from its beginning.
        /// </summary>
        void Rewind();

        /// <summary>
        /// Reports whether the iterator has another field; Rewind restarts the walk from the first
        /// field.
        /// </summary>
        bool HasNext();
    }
}
