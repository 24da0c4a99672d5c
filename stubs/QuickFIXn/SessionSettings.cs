// Part of the QuickFIX/n replacement (see QuickFIXn.cs): a QuickFIX settings file: a [DEFAULT] section and one
// [SESSION] section a session (BeginString, SenderCompID, TargetCompID, SocketConnectHost, SocketConnectPort, ...),
// each a list of Key=Value lines; a session's value falls back to the default section's.
using System;
using System.Collections.Generic;
using System.IO;

namespace QuickFix
{
    public class SessionSettings
    {
        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly List<KeyValuePair<SessionID, Dictionary<string, string>>> _sessions = new List<KeyValuePair<SessionID, Dictionary<string, string>>>();

        public SessionSettings(string file)
        {
            List<Dictionary<string, string>> sections = new List<Dictionary<string, string>>();
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("["))
                {
                    if (line.Equals("[DEFAULT]", StringComparison.OrdinalIgnoreCase))
                        current = _defaults;
                    else
                    {
                        current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        sections.Add(current);
                    }
                    continue;
                }
                int equals = line.IndexOf('=');
                if (current == null || equals < 0)
                    throw new ConfigError("Bad line in " + file + ": " + raw);
                current[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            foreach (Dictionary<string, string> section in sections)
            {
                Dictionary<string, string> merged = new Dictionary<string, string>(_defaults, StringComparer.OrdinalIgnoreCase);
                foreach (KeyValuePair<string, string> kv in section)
                    merged[kv.Key] = kv.Value;
                SessionID id = new SessionID(Required(merged, "BeginString"), Required(merged, "SenderCompID"), Required(merged, "TargetCompID"));
                // Duplicate sessions are all kept here and Get answers from the first one, whereas
                // QuickFIX/n throws ConfigError for a repeated session.
                _sessions.Add(new KeyValuePair<SessionID, Dictionary<string, string>>(id, merged));
            }
        }

        public HashSet<SessionID> GetSessions()
        {
            HashSet<SessionID> ids = new HashSet<SessionID>();
            foreach (KeyValuePair<SessionID, Dictionary<string, string>> session in _sessions)
                ids.Add(session.Key);
            return ids;
        }

        /// <summary>The session's value of key, or null.</summary>
        public string Get(SessionID sessionID, string key)
        {
            foreach (KeyValuePair<SessionID, Dictionary<string, string>> session in _sessions)
            {
                string value;
                if (session.Key.Equals(sessionID) && session.Value.TryGetValue(key, out value))
                    return value;
            }
            // An absent setting gives null in this stub, while reading an absent key from
            // QuickFIX/n's settings dictionary throws ConfigError.
            return null;
        }

        private static string Required(Dictionary<string, string> section, string key)
        {
            string value;
            if (!section.TryGetValue(key, out value))
                throw new ConfigError("Session setting " + key + " is missing");
            return value;
        }
    }
}
