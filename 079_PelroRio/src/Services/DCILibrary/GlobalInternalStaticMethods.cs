/*
 * Provides shared helpers for the DCI library. Two of them render any object as XML or JSON text
 * for logging and swallow failures by returning partial or empty output. Another builds a Logger
 * from the LOG section of the INI file and falls back to fixed settings if that first attempt
 * throws. The last turns one object into a single-row DataTable by reflection. The two static
 * fields are process-wide mutable state shared by every caller.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Serialization;
namespace PelroRio.Services.DCILibrary
{
    internal static class GlobalInternalStaticMethods
    {
        /// <summary>
        /// This is a process-wide static that starts true. Any caller that changes it affects every
        /// other user of this class.
        /// </summary>
        internal static bool CheckForConnectionFlag = true;

        /// <summary>
        /// PPDetails starts null, so readers must check for null before any lookup.
        /// </summary>
        internal static Dictionary<string, string> PPDetails = null;

        /// <summary>
        /// Serializes the given object to XML so that it can be written to the log.
        /// Returns an empty string if the serializer cannot be created.
        /// </summary>
        /// <param name="oMessage">Message Object Handle</param>
        /// <returns>Message in string Format</returns>
        internal static String SoapMessageLog(Object oMessage, Type t)
        {
            XmlSerializer serializer;
            XmlSerializerNamespaces oNamespaces;
            StringBuilder sb;


            try
            {
                sb = new StringBuilder();
                serializer = new XmlSerializer(t);
                oNamespaces = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the xsi and xsd namespace
                // declarations from being written on the root element, keeping log lines shorter.
                oNamespaces.Add(String.Empty, String.Empty);
                using (TextWriter writer = new StringWriter(sb))
                {
                    try
                    {
                        // If Serialize throws, the exception is captured and discarded. The method
                        // then returns whatever XML had been written to sb, which may be partial
                        // or empty.
                        serializer.Serialize(writer, oMessage, oNamespaces);
                    }
                    catch (Exception e)
                    {
                        string exc = e.ToString();
                    }
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // This outer catch handles failures before serializing, such as the XmlSerializer
                // constructor rejecting type t. The caller receives an empty string, never an
                // exception.
                return string.Empty;
            }
            finally
            {
                serializer = null;
                oNamespaces = null;
                sb = null;
            }
        }


        internal static string JSONMessageLog(Object oMessage, Type type)
        {
            MemoryStream stream;
            try
            {
                stream = new MemoryStream();
                var ser = new DataContractJsonSerializer(type);
                ser.WriteObject(stream, oMessage);
                // WriteObject leaves the position at the end of the stream. Without this reset,
                // ReadToEnd would return an empty string.
                stream.Position = 0;
                StreamReader sr = new StreamReader(stream);
                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                // Any serialization failure, for example a type that is not a valid data contract,
                // yields an empty string instead of an exception.
                return string.Empty;
            }
            finally
            {
                stream = null;
            }
        }

        internal static Logger InitializeLogger(string SystemName, string LoginID = "SYSTEM", bool AppendUID = false)
        {
            Logger objLogger = null;
            try
            {
                // Path.GetDirectoryName keeps only the folder part of ServiceLogPath. For example,
                // "D:\logs\svc.log" passes "D:\logs" to the Logger. LogLevel, WriteLogFileFormat
                // and AppendUID are passed as read.
                objLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), AppendUID);
                // The match is exact and case-sensitive: only "YES" or "Y" turns on size control.
                // "yes" or a missing key, which defaults to "NO", leaves it off.
                if (((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")) == "YES" || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")) == "Y"))
                {
                    // Convert.ToInt32 throws on a non-numeric size such as "10MB". That exception
                    // sends control to the catch block, which rebuilds the logger with fallback
                    // settings.
                    objLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }
                return objLogger;
            }
            catch (Exception)
            {
                // The fallback uses the fixed level "DEBUG" and format "INTERNAL" and does not
                // pass AppendUID. An exception thrown while reading the INI file here is not
                // caught and reaches the caller.
                objLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")) == "YES" || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")) == "Y"))
                {
                    int maxSizeKb;
                    // TryParse with a 1024 KB fallback keeps this path from throwing. For example,
                    // "abc" gives a 1024 KB limit.
                    objLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return objLogger;
            }
        }

        /// <summary>
        /// Builds one column per public property of the compile-time type T and one row holding the
        /// entity's values. For example, a T with string Name and int? Age produces columns Name
        /// (String) and Age (Int32), with a single row.
        /// </summary>
        internal static DataTable ConvertToDataTable<T>(T entity)
        {
            // Uses typeof(T) rather than entity.GetType(). When T is a base type, properties that
            // only exist on the derived runtime type are left out.
            PropertyInfo[] properties = typeof(T).GetProperties();

            DataTable table = new DataTable();
            foreach (var prop in properties)
            {
                // Nullable.GetUnderlyingType unwraps types such as int? to int, because a
                // DataColumn cannot take a Nullable type. Non-nullable types pass through
                // unchanged through the ?? fallback.
                table.Columns.Add(new DataColumn(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType));
            }

            var values = new object[properties.Length];
            for (int i = 0; i < properties.Length; i++)
            {
                // Values are read in the same order as the columns were added, so values[i] lines
                // up with column i when the row is added.
                values[i] = properties[i].GetValue(entity);
            }

            table.Rows.Add(values);

            return table;
        }
    }
}
