/*
 * Serializes request and response objects to JSON and writes each to a Logger as a debug line
 * framed by start and end banner lines. Logging goes through LogMessage, which calls
 * ParseToJSONMessage, so a serialization failure logs an empty body line rather than throwing.
 * GetLoginGV builds a login entity manager from a login ID.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.IO;
using System.Runtime.Serialization.Json;

namespace PelroRio.Services.RMW
{
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>
        /// Serializes using the given type, not oMessage's runtime type; any exception while
        /// serializing or reading returns String.Empty.
        /// </summary>
        internal static string ParseToJSONMessage(Object oMessage, Type type)
        {
            MemoryStream oStream = null;
            try
            {
                oStream = new MemoryStream();
                DataContractJsonSerializer oDCJSerializer = new DataContractJsonSerializer(type);
                oDCJSerializer.WriteObject(oStream, oMessage);
                // Rewinds the stream so the reader starts at the written JSON instead of at its
                // end.
                oStream.Position = 0;
                var oSR = new StreamReader(oStream);
                return oSR.ReadToEnd();
            }
            catch (Exception)
            {
                return String.Empty;
            }
            finally
            {
                oStream = null;
            }
        }

        internal static void LogRequestMessage(Logger oLog, Object RequestObject, Type t)
        {
            LogMessage(oLog, "Request", RequestObject, t);
        }

        internal static void LogResponseMessage(Logger oLog, Object ResponseObject, Type t)
        {
            LogMessage(oLog, "Response", ResponseObject, t);
        }

        private static void LogMessage(Logger oLog, String MessageType, Object ResponseObject, Type t)
        {
            oLog.LogDebugMessage("******************************************** Start : " + MessageType + " Message ********************************************");
            oLog.LogDebugMessage(ParseToJSONMessage(ResponseObject, t));
            oLog.LogDebugMessage("******************************************** End : " + MessageType + " Message ********************************************");
        }

        internal static SVCLib.Core.LSS.PelroRio_Login_Entity_Manager GetLoginGV(String LoginID)
        {
            try
            {
                // Only the exact empty string is rejected here; a null LoginID passes this check
                // and reaches the constructor.
                if (LoginID == "")
                {
                    throw new Exception("Login ID is not set internally to get entity ID.");
                }
                return new SVCLib.Core.LSS.PelroRio_Login_Entity_Manager(LoginID);
            }
            catch (Exception)
            {
                // Rethrows the exception unchanged, keeping its original stack trace.
                throw;
            }
        }
    }
}
