/*
 * Defines one public static int flag, WaitForConfirm, holding bit 0x0001.
 */
namespace BrireRen.Talvovio.Messaging {
    public class ModifyPropertyFlag {
        public static int WaitForConfirm = 0x0001;

    }
}
