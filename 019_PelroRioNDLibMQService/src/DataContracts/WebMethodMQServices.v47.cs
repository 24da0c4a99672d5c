/*
 * Holds the request and response contracts of the publish service and a set of static helpers for
 * hex conversion, XML logging of objects, buy/sell codes and logger setup.
 * ProducerRequestProperties carries both the broker connection settings and the content of a
 * single message, and ProducerResponseProperties carries back the outcome. InitializeLogger builds
 * the service logger from the LOG section of the INI file.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace PelroRio.NDLib.MQService.DataContracts
{
    /// <summary>
    /// One request holds everything needed to publish one message: where and how to connect, and
    /// what to send.
    /// </summary>
    [DataContract]
    public class ProducerRequestProperties
    {
        /// <summary>
        /// Defaults give priority 0, which leaves the producer's priority untouched, SSL off, and
        /// an empty keystore path.
        /// </summary>
        public ProducerRequestProperties()
        {
            MsgPriority = 0;
            SSLEncryption = false;
            SSLKeystore = "";
        }

        [DataMember]
        public string URL { get; set; }
        [DataMember]
        public string Topic { get; set; }
        [DataMember]
        public string ConnectionFactory { get; set; }
        [DataMember]
        public string ClientGroup { get; set; }
        [DataMember] 
        public string BrokerList { get; set; }
        [DataMember]
        public string SSLKeystore { get; set; }
        [DataMember]
        public bool SSLEncryption { get; set; }
        [DataMember]
        public string LDAPCredentionalREQ { get; set; }
        [DataMember]
        public string LDAPUserName { get; set; }
        [DataMember]
        public string LDAPUserPassword { get; set; }
        [DataMember]
        public string PelroRioEntityName { get; set; }
        /// <summary>
        /// The service passes this property, not LogDetails below, to the producer as the log
        /// details argument.
        /// </summary>
        [DataMember]
        public string Logdetails { get; set; }

        //Publish Message Properties
        [DataMember]
        public string TrackingID { get; set; }
        [DataMember]
        public string Sender { get; set; }
        [DataMember]
        public string TypeName { get; set; }
        [DataMember]
        public string DomainName { get; set; }
        [DataMember]
        public string CountryCode { get; set; }
        [DataMember]
        public string ContractId { get; set; }
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string LogDetails { get; set; }

        [DataMember]
        public Dictionary<string, string> MsgSelector { get; set; }
        /// <summary>
        /// A non-blank value is copied into the response. A successful publish replaces it with the
        /// ID the broker assigned to the sent message.
        /// </summary>
        [DataMember]
        public string MessageID { get; set; }
        [DataMember]
        public string CorrelationID { get; set; }
        /// <summary>
        /// Zero means no priority is set on the producer; any other value is applied before
        /// sending.
        /// </summary>
        [DataMember]
        public int MsgPriority { get; set; }
    }
    public class ProducerResponseProperties
    {
        public bool IsExported { get; set; }
        public string MessageID { get; set; }
        public string CorrelationId { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}

internal enum MQCallType
{
    Sync = 0,
    AsyncGet,
    AsyncPut,
    AsyncListenerGet,
    AsyncListenerPut
}
internal enum MQOperation
{
    PUSH = 0,
    PULL,
    BROWSE
}
internal enum OpenConnection
{
    GetConnection = 0,
    PutConnection
}

namespace PelroRio.NDLib.MQService
{
    static class GlobalInternalMethods
    {
        /// <summary>
        /// Reads two hex digits per byte, so "0AFF" gives {0x0A, 0xFF}. With an odd length, the
        /// final character is ignored. A non-hex pair makes byte.Parse throw FormatException.
        /// </summary>
        internal static byte[] ConvertToBinary(string newString)
        {
            int len = newString.Length / 2;

            byte[] byteArray = new byte[len];

            string tempString;
            int startIndex = 0;
            for (int i = 0; i < byteArray.Length; i++)
            {
                tempString = new string(new char[] { newString[startIndex], newString[startIndex + 1] });
                byteArray[i] = byte.Parse(tempString, System.Globalization.NumberStyles.HexNumber);
                startIndex += 2;
            }
            return byteArray;
        }

        /// <summary>
        /// WriteBinHex writes two uppercase hex digits per byte, so {0x0A, 0xFF} gives "0AFF",
        /// which ConvertToBinary turns back into the same bytes.
        /// </summary>
        internal static string ConvertToHexaDecimal(byte[] stream)
        {
            StringBuilder sb = new StringBuilder();
            XmlTextWriter twr = new XmlTextWriter(new StringWriter(sb));
            twr.WriteBinHex(stream, 0, stream.Length);
            twr.Close();
            return sb.ToString();
        }

        /// <summary>
        /// Serializes oMessage as type t to an XML string. It returns an empty string when
        /// XmlSerializer fails, because that serializer reports both unsupported types and
        /// serialization errors as InvalidOperationException. Other exceptions propagate.
        /// </summary>
        internal static string SoapMessageLog(Object oMessage, Type t)
        {
            XmlSerializer serializer = null;
            XmlSerializerNamespaces ns = null;
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                serializer = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the xsi and xsd namespace
                // declarations from being written on the root element.
                ns.Add(String.Empty, String.Empty);
                using (TextWriter tw = new StringWriter(sb))
                    serializer.Serialize(tw, oMessage, ns);
                return sb.ToString();
            }
            catch (FaultException)
            {
                return string.Empty;
            }
            catch (InvalidOperationException)
            {
                return string.Empty;
            }
            finally
            {
                serializer = null;
                ns = null;
                sb = null;
            }
        }
        /// <summary>
        /// Matching is exact and case-sensitive: "B" gives "BUY", "S" gives "SELL", and anything
        /// else, "b" included, gives null.
        /// </summary>
        internal static string BankDirection(string DealDir)
        {
            if (DealDir == "B")
                return "BUY";
            else if (DealDir == "S")
                return "SELL";
            else
                return null;
        }

        internal static string ReverseBankDirection(string DealDir)
        {
            if (DealDir == "B")
                return "SELL";
            else if (DealDir == "S")
                return "BUY";
            else
                return null;
        }

        /// <summary>
        /// Case-insensitive: "b", "B", "buy" or "BUY" give "S". Every other value, "S" and "SELL"
        /// included, gives "B". A null Dir throws on ToUpper.
        /// </summary>
        internal static string Direction(string Dir)
        {
            if (Dir.ToUpper() == "B" || Dir.ToUpper() == "BUY")
                return "S";
            else
                return "B";
        }

        /// <summary>
        /// Log files go to the directory part of ServiceLogPath. Size control is switched on only
        /// when ControlLogFileGrowth is exactly "YES" or "Y".
        /// </summary>
        internal static Logger InitializeLogger(string SystemName, string LoginID="Auto")
        {
            Logger oLogger = null;
            try
            {
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                // If the size setting is not numeric, for example "abc", Convert.ToInt32 throws
                // and control passes to the fallback below.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                return oLogger;
            }
            catch (Exception)
            {
                // The fallback builds the logger with a fixed DEBUG level and INTERNAL format.
                // TryParse turns a bad size into 1024 KB instead of failing a second time.
                oLogger = new Logger(LoginID, SystemName, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out int maxSizeKb) ? maxSizeKb : 1024);
                return oLogger;
            }
        }
    }
}
