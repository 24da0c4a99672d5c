using System;
using System.IO;
using System.Xml.Serialization;

namespace PelroRio.NDLib.Core.ExtendedMethods
{
    /// <summary>
    /// Extension methods on any object.
    /// </summary>
    public static class ObjectExtendedMethods
    {
        /// <summary>
        /// The object written as XML of type T (for logging); an empty string when it can't be written.
        /// </summary>
        public static string TryGetXML<T>(this object Data)
        {
            try
            {
                using (StringWriter writer = new StringWriter())
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, Data);
                    return writer.ToString();
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The object written as JSON (for logging); an empty string when it can't be written.
        /// </summary>
        public static string TryGetJSON(this object Data)
        {
            try
            {
                return new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(Data);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}
