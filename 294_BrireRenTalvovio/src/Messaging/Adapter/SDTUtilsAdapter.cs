/*
 * Supplies the SDT utilities object, building a new SDTUtilsImpl on every read of Instance.
 */
using BrireRen.Talvovio.Messaging.Native;

namespace BrireRen.Talvovio.Messaging.Adapter
{
    internal sealed class SDTUtilsAdapter
    {
        public static ISDTUtils Instance
        {
            get
            {
                return new SDTUtilsImpl();
            }
        }
    }
}
