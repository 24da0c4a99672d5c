using System;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization.Json;
using System.Data;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    /// <summary>
    /// Serialization helpers shared by the service contracts.
    /// </summary>
    public static class ExtensionMethods
    {
        #region Serialize, Deserialize XML, JSON String Methods

        /// <summary>
        /// Extension method is used to serialize any object of type T into JSON string.
        /// This can be used only if type T has DataContract attribute set.
        /// The members of type T that has to be serialized needs to have the attribute DataMember set
        /// </summary>
        /// <typeparam name="T">The Type of the input method parameter</typeparam>
        /// <param name="JSONSerializableObject">Object of type T that has to be serialized into JSON string format</param>
        /// <returns>JSON string of an object passed into this function</returns>
        internal static string ToJSON<T>(this T JSONSerializableObject, Logger MsgLogger)
        {
            try
            {
                // Every call to MsgLogger is guarded, so a null logger turns off logging without
                // turning off serialization.
                if (MsgLogger != null) { MsgLogger.WriteMethodBeginDebugSymbol(); }

                // A null input is logged and gives an empty string, not a JSON "null".
                if (JSONSerializableObject == null)
                {
                    if (MsgLogger != null) { MsgLogger.LogErrorMessage("Object used for serialzing to JSON is null"); }
                    return string.Empty;
                }

                // Checks the runtime type, while the serializer below is built for the static type
                // T.
                if (!JSONSerializableObject.GetType().IsSerializable && !Attribute.IsDefined(JSONSerializableObject.GetType(), typeof(DataContractAttribute)))
                {
                    if (MsgLogger != null) { MsgLogger.LogErrorMessage("Type of the object used is not serializable"); }
                    return string.Empty;
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    if (MsgLogger != null) { MsgLogger.LogDebugMessage("Memory stream created to hold the serialized JSON"); }

                    // The serializer is keyed on typeof(T). If the runtime object is a subtype
                    // that is not a declared known type, it throws, and the catch block returns an
                    // empty string.
                    DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));

                    if (MsgLogger != null) { MsgLogger.LogDebugMessage("DataContractJsonSerializer object is created for (JSON) serializing the object of type " + typeof(T).ToString()); }

                    ser.WriteObject(ms, JSONSerializableObject);
                    if (MsgLogger != null) { MsgLogger.LogDebugMessage("Object is serialized to JSON string"); }
                    // The stream holds UTF-8 without a BOM, so decoding the whole buffer gives the
                    // JSON text.
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch (Exception ex)
            {
                // Every failure is swallowed. Callers cannot tell a serialization error from a
                // null input, because both return string.Empty.
                if (MsgLogger != null) { MsgLogger.LogErrorMessage("Error occurred during (JSON) serializing object of type " + typeof(T).ToString()); }
                if (MsgLogger != null) { MsgLogger.LogErrorMessage(ex.ToString()); }

                return string.Empty;
            }
            finally
            {
                // Runs on every return path, including the early exits, so the begin and end
                // markers always pair up.
                if (MsgLogger != null) { MsgLogger.WriteMethodEndDebugSymbol(); }
            }
        }
        #endregion
    }
}
