/*
 * Serves strings from a small in-memory table and does no resource file lookup. GetString returns
 * null for any key that is not in the table.
 */
using System.Collections.Generic;
using System.Resources;

namespace BrireRen.Talvovio.Messaging.Impl
{
    internal class DefaultResourceManager : ResourceManager
    {
        private IDictionary<string, string> _strings = new Dictionary<string, string>();

        public DefaultResourceManager()
        {
            _strings["session.error.connect.disposed"] = "Cannot Connect an already disposed session";
        }

        /// <summary>
        /// Only this single-argument overload is overridden. A lookup with an unknown name, such as
        /// "x", returns null.
        /// </summary>
        public override string GetString(string name)
        {
            if (_strings.ContainsKey(name))
            {
                return _strings[name];
            }
            return null;
        }
    }
}
