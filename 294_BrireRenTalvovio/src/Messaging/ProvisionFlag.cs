/*
 * Defines three public static int flag values, using only bits 0x0001 and 0x0002.
 */
namespace BrireRen.Talvovio.Messaging {
    public class ProvisionFlag {
        public static int WaitForConfirm = 0x0001;

        public static int IgnoreErrorIfEndpointAlreadyExists = 0x0002;

        public static int IgnoreErrorIfEndpointDoesNotExist = 0x0002;
    }
}
