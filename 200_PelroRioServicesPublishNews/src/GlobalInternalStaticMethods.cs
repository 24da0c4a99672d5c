/*
 * Helpers for the API operations. They write a request or response as JSON between start and end
 * markers at debug level, and they build the entity manager for a login. A serialization failure
 * never stops the operation; it only leaves the JSON body empty.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.IO;
using System.Runtime.Serialization.Json;

namespace PelroRio.Services.PublishNews
{
    /// <summary>The API operations' helpers: the request and response written to the debug log as JSON, and the login's entity settings.</summary>
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>
        /// Request and response differ only in the marker text passed to LogMessage.
        /// </summary>
        internal static void LogRequestMessage(Logger oLog, Object RequestObject, Type t)
        {
            LogMessage(oLog, "Request", RequestObject, t);
        }

        internal static void LogResponseMessage(Logger oLog, Object ResponseObject, Type t)
        {
            LogMessage(oLog, "Response", ResponseObject, t);
        }

        private static void LogMessage(Logger oLog, String MessageType, Object oMessage, Type t)
        {
            string json;
            try
            {
                using (var oStream = new MemoryStream())
                {
                    // The serializer is built for t, not for oMessage's runtime type, so t must be
                    // the message's data contract type, or serialization fails into the
                    // empty-string path.
                    new DataContractJsonSerializer(t).WriteObject(oStream, oMessage);
                    // The stream must be rewound after writing; otherwise ReadToEnd starts at the
                    // end and returns "".
                    oStream.Position = 0;
                    json = new StreamReader(oStream).ReadToEnd();
                }
            }
            catch (Exception)
            {
                // The markers are still written, so a failed message shows as an empty body
                // between them.
                json = String.Empty;
            }
            oLog.LogDebugMessage("******** Start : " + MessageType + " Message ********");
            oLog.LogDebugMessage(json);
            oLog.LogDebugMessage("******** End : " + MessageType + " Message ********");
        }

        internal static PelroRio_Login_Entity_Manager GetLoginGV(String LoginID)
        {
            // Only the empty string is rejected here; a null LoginID goes on to the manager's
            // constructor.
            if (LoginID == "")
            {
                throw new Exception("Login ID is not set internally to get entity ID.");
            }
            // Each call builds a new manager; nothing is cached here.
            return new PelroRio_Login_Entity_Manager(LoginID);
        }
    }
}
