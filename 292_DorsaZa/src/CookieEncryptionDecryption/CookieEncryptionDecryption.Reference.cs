#pragma warning disable 1591

namespace DorsaZa.CookieEncryptionDecryption {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CookieEncryptionDecryptionClient : System.ServiceModel.ClientBase<ICookieEncryptionDecryption>, ICookieEncryptionDecryption {
        
        public string Encrypt(string data, string key) {
            return base.Channel.Encrypt(data, key);
        }
        
        public System.Threading.Tasks.Task<string> EncryptAsync(string data, string key) {
            return base.Channel.EncryptAsync(data, key);
        }
        
        public string Decrypt(string data, string key) {
            return base.Channel.Decrypt(data, key);
        }
        
        public System.Threading.Tasks.Task<string> DecryptAsync(string data, string key) {
            return base.Channel.DecryptAsync(data, key);
        }
    }
}

#pragma warning restore 1591
