/*
 * Helper routines for the deal import service: they build a configured logger, check a login
 * before creating its entity manager, and turn message objects into text for the log. Logger
 * settings come from the LOG section of the service INI reader. If applying them fails, a simpler
 * fallback logger is used. Request, response and data contract objects are serialized to JSON and
 * written as debug messages, with request and response bodies framed by start and end banner
 * lines.
 */
using System;
using System.IO;
using System.IO.Compression;
namespace PelroRio.Service.Deal_Import
{
	using System.ServiceModel;
	using System.Text;

	static class GlobalInternalStaticMethods
	{

		/// <summary>
		/// Serializes a message to XML as the given type and returns the text; if serialization
		/// fails part way, whatever was already written, possibly nothing, is returned.
		/// </summary>
		internal static string SoapMessageLog(object oMessage, Type t)
		{
			System.Xml.Serialization.XmlSerializer ser;
			System.Xml.Serialization.XmlSerializerNamespaces ns;
			StringBuilder log;

			try
			{
				log = new StringBuilder();
				ser = new System.Xml.Serialization.XmlSerializer(t);
				ns = new System.Xml.Serialization.XmlSerializerNamespaces();
				// An empty prefix mapped to an empty namespace stops the serializer from writing
				// the default xsi and xsd declarations on the root element.
				ns.Add("", string.Empty);
				using (TextWriter writer = new StringWriter(log))
				{
					try
					{
						ser.Serialize(writer, oMessage, ns);
					}
					catch (Exception ex)
					{
					}
				}
				return log.ToString();
			}
			catch (FaultException fex)
			{
				return string.Empty;
			}
			finally
			{
				ser = null;
				ns = null;
				log = null;
			}
		}

		/// <summary>
		/// Returns the JSON form of a data contract object, or an empty string if it cannot be
		/// serialized as the given type.
		/// </summary>
		private static string JSONMessageLog(object oMessage, Type type)
		{
			MemoryStream stream;

			try
			{
				stream = new MemoryStream();

				var ser = new System.Runtime.Serialization.Json.DataContractJsonSerializer(type);
				ser.WriteObject(stream, oMessage);
				// Writing leaves the position at the end of the data; rewinding lets the reader
				// return the whole JSON text.
				stream.Position = 0;

				return new StreamReader(stream).ReadToEnd();
			}
			catch (Exception exMessageFormat)
			{
				return string.Empty;
			}
			finally
			{
				stream = null;
			}
		}

		internal static NDLib.Core.Com.Logger InitializeLogger(string SystemName, string LoginID = "Auto", bool AppendUID = false)
		{
			NDLib.Core.Com.Logger oLogProcess = null;

			try
			{
				// Only the directory part of ServiceLogPath is used, so a value of
				// Logs\service.log gives the folder Logs.
				oLogProcess = new NDLib.Core.Com.Logger(
						LoginID,
						SystemName,
						"",
						System.IO.Path.GetDirectoryName((SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "ServiceLogPath", "")),
						false,
						(SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "LogLevel", ""),
						(SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "WriteLogFileFormat", ""),
						AppendUID);

				// Size control is switched on only for the exact values YES or Y; lower case or
				// any other text leaves it off.
				if ((SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
					(SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "ControlLogFileGrowth", "NO") == "Y") 
				{
					oLogProcess.SetLogSizeControlParams(
						true,
						Convert.ToInt32((SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
				}

				return oLogProcess;
			}
			catch (Exception exLogInit)
			{
				// Any failure above, such as a non-numeric size limit, ends up here, and the
				// logger is rebuilt with a fixed DEBUG level and INTERNAL format instead of the
				// configured ones.
				oLogProcess = new NDLib.Core.Com.Logger(
						LoginID,
						SystemName,
						"",
						System.IO.Path.GetDirectoryName((SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "ServiceLogPath", "")),
						false,
						"DEBUG",
						"INTERNAL");

				if ((SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
					(SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "ControlLogFileGrowth", "NO") == "Y") 
				{
					int maxSizeKb;
					oLogProcess.SetLogSizeControlParams(
						true,
						int.TryParse((SVCLib.Core.Util.PELRORIO_INI_READER.Instance()).Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
				}

				return oLogProcess;
			}
		}

		internal static SVCLib.Core.LSS.PelroRio_Login_Entity_Manager GetLoginGV(string LoginID)
		{
			try
			{
				// An empty ID is rejected before the entity manager is built; a null ID does not
				// match this comparison.
				if (LoginID == "")
				{
					throw new Exception("Login ID is not set internally to get entity ID.");
				}

				return new SVCLib.Core.LSS.PelroRio_Login_Entity_Manager(LoginID);
			}
			catch (Exception exHost)
			{
				throw;
			}
		}

		internal static void LogRequestMessage(NDLib.Core.Com.Logger oLog, object RequestObject, Type t)
		{
			LogMessage(oLog, "Request", RequestObject, t);
		}

		internal static void LogResponseMessage(NDLib.Core.Com.Logger oLog, object ResponseObject, Type t)
		{
			LogMessage(oLog, "Response", ResponseObject, t);
		}

		/// <summary>
		/// The serializer is built for T, not for the object's runtime type.
		/// </summary>
		internal static void LogDataContract<T>(NDLib.Core.Com.Logger oLog, object oDataContract)
		{
			oLog.LogDebugMessage(JSONMessageLog(oDataContract, typeof(T)));
		}

		private static void LogMessage(NDLib.Core.Com.Logger oLog, string MessageType, object ResponseObject, Type t)
		{
			oLog.LogDebugMessage("******************************************** Start : " + MessageType + " Message ********************************************");
			oLog.LogDebugMessage(JSONMessageLog(ResponseObject, t));
			oLog.LogDebugMessage("******************************************** End : " + MessageType + " Message ********************************************");
		}

	}
}
