using PelroRio.SVCLib.Core.Util;
namespace DrariRa {
    public class CFGSET {
        public CFGSET() {
        }
        /// <summary>
        /// Returns an empty string when the key is absent. Encrypt and Decrypt treat empty as DEFAULT.
        /// </summary>
        public static string KeyGenerationMethod() {
            return PELRORIO_INI_READER.Instance().Read("BackEnd", "KeyGenerationMethod", "");
        }
        public static string PreviousKeyGenerationMethod() {
            return PELRORIO_INI_READER.Instance().Read("BackEnd", "PreviousKeyGenerationMethod", "");
        }
    }
}
