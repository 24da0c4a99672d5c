/*
 * A public static facade whose methods all forward to a single ISDTUtils. Because
 * SDTUtilsAdapter.Instance builds a new object on every read, storing the result once means that
 * one instance serves every call made through this class.
 */
using BrireRen.Talvovio.Messaging.Adapter;

namespace BrireRen.Talvovio.Messaging.SDT
{
    public class SDTUtils
    {
        /// <summary>
        /// Read once when the type is initialised, so later calls never construct another
        /// SDTUtilsImpl.
        /// </summary>
        private static readonly ISDTUtils ADAPTER = SDTUtilsAdapter.Instance;

        public static string GetText(IMessage message)
        {
            return ADAPTER.GetText(message);
        }

        public static void SetText(IMessage message, string text)
        {
            ADAPTER.SetText(message, text);
        }

        public static ISDTContainer GetContainer(IMessage message)
        {
            return ADAPTER.GetContainer(message);
        }

        /// <summary>
        /// Takes a message and an initial size, while the single-argument overloads below take only
        /// a buffer size. All of these values are passed through unchecked.
        /// </summary>
        public static IMapContainer CreateMap(IMessage message, int initialSize)
        {
            return ADAPTER.CreateMap(message, initialSize);
        }

        public static IStreamContainer CreateStream(IMessage message, int initialSize)
        {
            return ADAPTER.CreateStream(message, initialSize);
        }

        public static IStreamContainer CreateStream(int bufferSize)
        {
            return ADAPTER.CreateStream(bufferSize);
        }

        public static IMapContainer CreateMap(int bufferSize)
        {
            return ADAPTER.CreateMap(bufferSize);
        }

        /// <summary>
        /// Passes both the message and the container through as they are. What setting the
        /// container does is decided by the implementation.
        /// </summary>
        public static void SetSDTContainer(IMessage msg, ISDTContainer container)
        {
            ADAPTER.SetSDTContainer(msg, container);
        }
    }
}
