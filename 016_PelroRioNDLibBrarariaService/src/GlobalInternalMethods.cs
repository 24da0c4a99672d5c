/*
 * Static helpers for the library: hex text to and from byte arrays, XML serialization of an object
 * for logging, buy and sell code mapping, and building a Logger from the LOG section of the INI
 * reader. The two hex methods are inverses, each character pair giving one byte. None of the
 * helpers keep state; the logger helper reads the INI settings on each call.
 */
using System;
using System.IO;
using System.Text;
using System.Transactions;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.NDLib.BrarariaService
{
    internal static class GlobalInternalMethods
    {
        internal static byte[] ConvertToBinary(string newString)
        {
            // The count rounds down, so an odd trailing character is dropped. For example, "0AFF"
            // gives {0x0A, 0xFF}. Non-hex text makes byte.Parse throw.
            int newCount = (newString.Length) / 2;
            byte[] BinaryArray = new byte[newCount];
            string hex;

            int i = 0;

            for (int ft = 0; ft < BinaryArray.Length; ft++)
            {
                hex = new String(new Char[] { newString[i], newString[i + 1] });
                BinaryArray[ft] = byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
                i = i + 2;
            }

            return BinaryArray;
        }

        internal static string ConvertToHexaDecimal(byte[] stream)
        {
            var sb = new StringBuilder();
            var tw = new XmlTextWriter(new StringWriter(sb));
            tw.WriteBinHex(stream, 0, stream.Length);
            // Close flushes the writer so the StringBuilder holds all the hex text before it is
            // read.
            tw.Close();
            return sb.ToString();
        }


        internal static string SoapMessageLog(object oMessage, Type t)
        {
            XmlSerializer serializer;
            XmlSerializerNamespaces ns;
            try
            {
                var sb = new StringBuilder();
                serializer = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops the serializer from adding
                // its default xsi and xsd declarations.
                ns.Add(String.Empty, String.Empty);

                // Serialize the message
                using (TextWriter writer = new StringWriter(sb))
                {
                    serializer.Serialize(writer, oMessage, ns);
                }
                return sb.ToString();
            }
            catch (FaultException)
            {
                // Only a FaultException yields empty text; other serializer exceptions reach the
                // caller.
                return string.Empty;
            }
            finally
            {
                serializer = null;
                ns = null;
                
            }
        }
        /// <summary>
        /// The match is case-sensitive, so any value other than "B" or "S" returns null, including
        /// lowercase and null.
        /// </summary>
        internal static string BankDirection(string DealDir)
        {
            if (DealDir == "B") return "BUY";
            if (DealDir == "S") return "SELL";
            return null;
        }
        internal static string ReverseBankDirection(string DealDir)
        {
            if (DealDir == "B") return "SELL";
            if (DealDir == "S") return "BUY";
            return null;
        }
        internal static string Direction(string Dir)
        {
            // "B" or "BUY" in any case gives "S", and every other value, including "S", gives "B".
            // A null argument throws.
            if (Dir.ToUpper() == "B" || Dir.ToUpper() == "BUY") return "S";
            return "B";
        }

        internal static Logger InitializeLogger(string SystemName, string LoginID = "Auto")
        {

            Logger _logger = null;
            try
            {
                // The name gets a time suffix in milliseconds, seconds, minutes, hours order, so
                // "FX" at 14:05:09.123 becomes "FX_123090514".
                _logger = new Logger(LoginID, SystemName + "_" + DateTime.Now.ToString("fffssmmHH"), "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                // Only an exact "YES" or "Y" turns growth control on. A size that is not a number
                // makes Convert.ToInt32 throw, which moves to the catch block.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    _logger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return _logger;
            }
            catch (Exception )
            {
                // If the configured logger cannot be built, it is rebuilt with level "DEBUG" and
                // format "INTERNAL". A failure here is not caught and reaches the caller; a size
                // value that is not a number falls back to 1024.
                _logger = new Logger(LoginID, SystemName + "_" + DateTime.Now.ToString("fffssmmHH"), "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    _logger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }

                return _logger;
            }
        }

    }
}
