/*
 * Defines three int flags, each a distinct single bit: 0x0002, 0x0010, 0x0008.
 */
namespace BrireRen.Talvovio.Messaging {
    public class SubscribeFlag {
        public static int WaitForConfirm = 0x0002;
        public static int RequestConfirm = 0x0010;
        public static int LocalDispatchOnly = 0x0008;
    }
}
