/*
 * Shared helpers for the service layer: converting objects, rows and tables to XML or JSON text,
 * moving between hex strings and bytes, building random identifiers, reading entity configuration,
 * filling template placeholders from database function data, and sending a notification by loading
 * an external assembly through reflection. The class has no instance fields, so any instance
 * behaves like any other, and the configuration helpers are static. Methods that reach the
 * database create their own DB_Common_Function for the call and share nothing with other calls.
 * Error handling differs per method: some log and return an empty string, empty collection or
 * false, while others log and rethrow, so callers must check which style a method uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Reflection;
using System.Xml;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Text.RegularExpressions;
using System.Net;
using PelroRio.NDLib.MQService;
using System.Net.Mail;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.SVCLib.Core.LSS;

using PelroRio.NDLib.Core.Com;
using static PelroRio.NDLib.Core.Com.Core_Log;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;
using PelroRio.Services.Interface.Common;
using PelroRio.Services.Interface.DataContracts.Json;
using PelroRio.Services.Interface.DataContracts.XML;

namespace PelroRio.Services.Interface.Service
{
    internal class CommonMethod
    {
        /// <summary>
        /// Plain static strings read through the class name; they are not readonly, so one value is
        /// shared by every caller in the process.
        /// </summary>
        internal static string FGM_HEART_BEAT = "HEART_BEAT";
        internal static string FGM_SQL_DEPENDENCY = "SQL_DEPENDENCY";
        internal static string FGM_EVENT_DRIVEN = "EVENT_DRIVEN";
        internal static string FGM_QUEUE_TABLE = "QUEUE_TABLE";
        internal static string FGM_DEFAULT = "DEFAULT";
        internal static string INTERNAL = "INTERNAL";
        internal static string EXTERNAL = "EXTERNAL";
        /// <summary>
        /// This function converts object to serialized xml document format
        /// </summary>
        /// <param name="oMessage"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        internal String SoapMessageLog(object oMessage, Type t)
        {
            // Serializes with an XmlSerializer built for the given type, so oMessage must be an
            // instance XmlSerializer can handle as type t; any mismatch ends in the catch below.
            XmlSerializer serializer;
            XmlSerializerNamespaces ns;
            StringBuilder sw;
            try
            {
                sw = new StringBuilder();
                serializer = new XmlSerializer(t);
                ns = new XmlSerializerNamespaces();
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // the default xsi and xsd namespace declarations to the root element, which keeps
                // the logged text short.
                ns.Add(string.Empty, string.Empty);
                // The StringWriter writes straight into sw, so once the using block disposes the
                // writer, sw holds the whole document.
                using (TextWriter txtWrt = new StringWriter(sw))
                {
                    serializer.Serialize(txtWrt, oMessage, ns);
                }
                return sw.ToString();
            }
            catch (Exception ex)
            {
                // Any failure, such as an unserializable type, gives an empty string, so an empty
                // result can't be told apart from a message that serialized to nothing.
                return string.Empty;
            }
            finally
            {
                serializer = null;
                ns = null;
                sw = null;
            }

        }
        /// <summary>
        /// This function converts datarow to plain xml string.
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        internal String SoapMessageLog(DataRow dr)
        {
            // Produces the XML for a single row by copying it into a new one-table DataSet and
            // writing only that table.
            StringWriter writer = null;
            String XmlString = String.Empty;
            DataSet dset = new DataSet();
            try
            {
                // Clone copies the column schema without rows; adding the clone to the DataSet
                // gives it a table name, which WriteXml needs for its element names.
                dset.Tables.Add(dr.Table.Clone());
                // ImportRow copies the row's values and row state into the clone, so the source
                // table is left unchanged.
                dset.Tables[0].ImportRow(dr);
                using (writer = new StringWriter())
                {
                    dset.Tables[0].WriteXml(writer);
                    XmlString = writer.ToString();
                }
                return XmlString;
            }
            catch (Exception ex)
            {
                // A null row or any write failure lands here and yields an empty string instead of
                // an exception.
                return "";
            }

        }
        /// <summary>
        /// This function converts string to byte.It takes hexastring ex. “0xFFFF" to convert.
        /// </summary>
        /// <param name="newString"></param>
        /// <returns></returns>
        internal byte[] ConvertToBinary(String newString)
        {
            // Two hex characters make one byte, so the buffer is half the input length and an odd
            // trailing character is ignored. For example "0AFF" gives { 0x0A, 0xFF }. Input must
            // be bare hex digits: a leading prefix such as "0x" is read as the pair "0x" and makes
            // byte.Parse throw.
            byte[] buffer = new byte[newString.Length / 2];
            String convertString;
            int x = 0;
            for (int i = 0; i < buffer.Length; i++)
            {
                // x is always 2 * i, the start of the current character pair.
                convertString = new string(new char[] { newString[x], newString[x + 1] });
                buffer[i] = byte.Parse(convertString, System.Globalization.NumberStyles.HexNumber);
                x = x + 2;
            }
            return buffer;
        }
        /// <summary>
        /// Writes the bytes as BinHex, two hex digits per byte, which is the text form
        /// ConvertToBinary reads back; for example { 0x0A, 0xFF } gives "0AFF", and an empty array
        /// gives an empty string.
        /// </summary>
        internal String ConvertToHexaDecimal(byte[] stream)
        {

            StringBuilder strBuilder = new StringBuilder();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(new StringWriter(strBuilder));
            xmlTextWriter.WriteBinHex(stream, 0, stream.Length);
            // Closing the writer flushes its buffer into strBuilder; reading the builder before
            // this could miss the end of the output.
            xmlTextWriter.Close();
            return strBuilder.ToString();
        }
        /// <summary>
        ///This function is use to generate 15 unique alpha numeric characters
        /// </summary>
        internal String GenerateRandomAlfaNumeric()
        {
            // Despite the variable names, the first string holds the uppercase letters and the
            // second the lowercase letters.
            String lowerCaseAlpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            String lowerNumerics = "abcdefghijklmnopqrstuvwxyz";
            String Numerics = "1234567890";
            String tempAlphaNumerics = "";
            tempAlphaNumerics = Numerics;
            // The pool is digits, uppercase, lowercase and digits again, 72 characters in all, so
            // each digit is twice as likely to be drawn as each letter.
            tempAlphaNumerics = tempAlphaNumerics + lowerCaseAlpha + lowerNumerics + Numerics;

            int length = 15;
            String returnValue = String.Empty;
            for (int i = 0; i < length; i++)
            {
                String temp = String.Empty;
                // A drawn character that is already in the result is rejected and redrawn, so the
                // 15 characters are all distinct; 62 distinct characters are available, so a free
                // one always exists.
                do
                {
                    int tempnum = new System.Random().Next(0, (tempAlphaNumerics.Length));
                    temp = tempAlphaNumerics.ToCharArray()[tempnum].ToString();
                    // Check character is not already exists in value, this will ensure random unique guid        
                } while (returnValue.IndexOf(temp) != -1);
                returnValue += temp;
            }
            return returnValue;
        }
        /// <summary>
        /// It takes datatable and converts to XML string
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        internal String ConvertDatatableToXML(DataTable dt)
        {
            // Writes the table and its schema as XML into memory and reads it back as one string;
            // the table must be serializable by DataTable.WriteXml.
            String xml;
            try
            {
                xml = "";
                MemoryStream stream = new MemoryStream();
                // The true argument writes the inline XSD schema ahead of the data, so the
                // returned text can rebuild the table's columns and types when read back.
                dt.WriteXml(stream, true);
                // After writing, the stream position sits at the end; without rewinding, ReadToEnd
                // would return an empty string.
                stream.Seek(0, SeekOrigin.Begin);
                xml = new StreamReader(stream).ReadToEnd();
            }
            catch (Exception ex)
            {
                // The failure is rethrown as a plain Exception whose message joins a fixed text
                // and the original exception text, so the original stack trace survives only as
                // text inside the message.
                xml = "Error while generate datatable to xml strig.";
                throw new Exception(xml + "Error while " + ex.ToString());
            }
            return xml;
        }
        /// <summary>
        /// It takes an object and serializes it into an XML string
        /// </summary>
        /// <param name="objectToSerialize"></param>
        /// <returns></returns>
        internal String SerializeToString(Object objectToSerialize)
        {
            // The serializer is built from the object's runtime type, so a null argument throws
            // before anything is written, and the type must be serializable by
            // DataContractSerializer.
            DataContractSerializer ser = new DataContractSerializer(objectToSerialize.GetType());
            StringBuilder strBuilder = new StringBuilder();
            // An XmlWriter over a StringBuilder writes an XML declaration that names UTF-16 as the
            // encoding, because the text stays as a .NET string.
            XmlWriter writer = XmlWriter.Create(strBuilder);
            ser.WriteObject(writer, objectToSerialize);
            // Close flushes the writer; the builder may be incomplete until this runs.
            writer.Close();
            return strBuilder.ToString();
        }
        /// <summary>
        /// Encodes HTML chars to HEX
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        internal String URLEncode(String parameter)
        {
            // Applies six fixed replacements in order. For example "a b=<c>" becomes
            // "a+b%3D%3Cc%3E": "<" and ">" go first, then the space becomes "+" and "=" becomes
            // "%3D". Characters outside these six, such as "&" or "%", pass through unchanged.
            parameter = parameter.Replace("<", "%3C");
            parameter = parameter.Replace(">", "%3E");
            parameter = parameter.Replace("?", "%3F");
            parameter = parameter.Replace(" ", "+");
            // The search text here is the two-character sequence backslash followed by a double
            // quote, so only that pair becomes %22 and a lone double quote is left as is.
            parameter = parameter.Replace("\\\"", "%22");
            parameter = parameter.Replace("=", "%3D");

            return parameter;
        }
        /// <summary>
        /// This method convert xml string to dataset.It comtains DTD(document type defination) so ignores this.
        /// </summary>
        /// <param name="xmlstring"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        internal Boolean GetXMLtoDS(Logger oLogger, string xmlstring, string STP_Deal_No, ref DataSet ds)
        {
            // ds is replaced through the ref parameter before any parsing, so the caller always
            // gets a new DataSet object, even when the method returns false.
            XmlTextReader xmlReader = null;
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                xmlReader = new XmlTextReader(new StringReader(xmlstring));
                // A null resolver stops the reader from fetching external resources such as a
                // referenced DTD, which is how the DTD in the input is ignored.
                xmlReader.XmlResolver = null;
                // Read moves the reader onto the first node of the document before DataSet.ReadXml
                // consumes the rest.
                xmlReader.Read();
                ds.ReadXml(xmlReader);
                return true;
            }
            catch (Exception exp)
            {

                // First Pass: Attmept to convert xml to dataset
                oLogger.LogErrorMessage(string.Format(" HttpsPost: error while xml parsing ....{0}", Convert.ToString(exp.ToString()), STP_Deal_No));
                // Both the exception and the full input text are logged, so the log can grow with
                // the size of the payload.
                oLogger.LogErrorMessage(string.Format(" HttpsPost: error while xml parsing file :{0}", Convert.ToString(xmlstring), STP_Deal_No));

                // The second pass runs only for responses that carry the Error option element; any
                // other parse failure returns false at once.
                if (xmlstring.Contains("<option name=\"Error\" value=\""))
                {
                    // Second Pass: Analysis the file
                    // Second Pass is to remove unwanted quote from the file temporary and analysis only 
                    // what is error while generating the dataset
                    try
                    {
                        ds = new DataSet();
                        // GetValidateXML strips quote characters from the first value attribute,
                        // so stray quotes inside an error text no longer break the parse.
                        xmlReader = new XmlTextReader(new StringReader(GetValidateXML(xmlstring)));
                        xmlReader.XmlResolver = null;
                        xmlReader.Read();
                        ds.ReadXml(xmlReader);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogErrorMessage(string.Format(" HttpsPost: error while xml parsing :{0}", Convert.ToString(ex.ToString()), STP_Deal_No));
                        oLogger.LogErrorMessage(string.Format(" HttpsPost: error while xml parsing file :{0}", Convert.ToString(xmlstring), STP_Deal_No));
                        // When the repaired text also fails, the caller gets false and ds is the
                        // DataSet created for the second attempt.
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Removes quotes from the first value attribute in xml string so that ReadXml will not fail.
        /// </summary>
        /// <param name="xmlstring"></param> input xmlstring
        /// <returns></returns> coverted xml string
        internal String GetValidateXML(String xmlstring)
        {
            // Rebuilds the string with every double quote removed from the text between the first
            // value=" and the next "/>", and adds a space before the new closing quote. For
            // example, given <option name="Error" value="a "b" c"/><x/> the result is <option
            // name="Error" value="a b c "/><x/>.
            string xmlValue = xmlstring;
            string[] splValue;
            string[] splEndTag;
            string[] splStartTag = { "value=\"" };
            string[] splEndTagOfIBL = { "/>" };
            string finalString = "";

            // The count of 2 splits only at the first value=" in the whole string, which need not
            // belong to the Error option; the input must contain that text, or indexing the second
            // part throws.
            splValue = xmlValue.Split(splStartTag, 2, StringSplitOptions.None);
            // The remainder is split at every "/>": segment 0 is the attribute text to clean, and
            // the later segments are the rest of the document with their "/>" separators removed.
            splEndTag = splValue[1].Split(splEndTagOfIBL, StringSplitOptions.None);
            finalString = finalString + splValue[0];
            finalString = finalString + "value=\"" + splEndTag[0].Replace("\"", "") + " \"/>";
            // Segment 1 follows the repaired element directly; the loop below puts back "/>" in
            // front of segments 2 onward. The input needs a "/>" after the value, or this index
            // throws.
            finalString = finalString + splEndTag[1];
            if (splEndTag.Length > 1)
            {
                for (int ii = 2; ii <= splEndTag.Length - 1; ii++)
                {
                    finalString = finalString + "/>" + splEndTag[ii];
                }
            }
            return finalString;
        }
        /// <summary>
        /// This method is called when tranmission fails from webex exception.It gets and return StatusCode describing the error
        /// </summary>
        /// <param name="webex"></param>
        /// <param name="StatusCode"></param>
        /// <param name="StatusDesccription"></param>
        /// <returns></returns>

        internal string GetFenicsErrorDescription(WebException webex, ref string StatusCode, ref string StatusDesccription)
        {
            // Sets StatusCode to the name of the WebExceptionStatus member and StatusDesccription
            // to a fixed description of it; a status without a case here leaves both ref values as
            // the caller passed them.
            switch (webex.Status)
            {
                case WebExceptionStatus.CacheEntryNotFound:
                    StatusCode = "CacheEntryNotFound";
                    StatusDesccription = "The specified cache entry was not found.";
                    break;

                case WebExceptionStatus.ConnectFailure:
                    StatusCode = "ConnectFailure";
                    StatusDesccription = "The remote service point could not be contacted at the transport level.";
                    break;

                case WebExceptionStatus.ConnectionClosed:
                    StatusCode = "ConnectionClosed";
                    StatusDesccription = "connection was prematurely closed.";
                    break;

                case WebExceptionStatus.KeepAliveFailure:
                    StatusCode = "KeepAliveFailure";
                    StatusDesccription = "The connection for a request that specifies the Keep-alive header was closed unexpectedly.";
                    break;

                case WebExceptionStatus.MessageLengthLimitExceeded:
                    StatusCode = "MessageLengthLimitExceeded";
                    StatusDesccription = "A message was received that exceeded the specified limit when sending a request or receiving a response from the server.";
                    break;

                case WebExceptionStatus.NameResolutionFailure:
                    StatusCode = "NameResolutionFailure";
                    StatusDesccription = "The name resolver service could not resolve the host name.";
                    break;

                case WebExceptionStatus.Pending:
                    StatusCode = "Pending";
                    StatusDesccription = "An internal asynchronous request is pending.";
                    break;

                case WebExceptionStatus.PipelineFailure:
                    StatusCode = "PipelineFailure";
                    StatusDesccription = "The request was a piplined request and the connection was closed before the response was received.";
                    break;

                case WebExceptionStatus.ProtocolError:
                    StatusCode = "ProtocolError";
                    StatusDesccription = "The response received from the server was complete but indicated a protocol-level error. For example, an HTTP protocol error such as 401 Access Denied would use this status. ";
                    break;

                case WebExceptionStatus.ProxyNameResolutionFailure:
                    StatusCode = "ProxyNameResolutionFailure";
                    StatusDesccription = "The name resolver service could not resolve the proxy host name. ";
                    break;

                case WebExceptionStatus.ReceiveFailure:
                    StatusCode = "ReceiveFailure";
                    StatusDesccription = "A complete response was not received from the remote server. ";
                    break;

                case WebExceptionStatus.RequestCanceled:
                    StatusCode = "RequestCanceled";
                    StatusDesccription = "The request was canceled, the WebRequest.Abort method was called, or an unclassifiable error occurred. This is the default value for Status. ";
                    break;

                case WebExceptionStatus.RequestProhibitedByCachePolicy:
                    StatusCode = "RequestProhibitedByCachePolicy";
                    StatusDesccription = "The request was not permitted by the cache policy. In general, this occurs when a request is not cacheable and the effective policy prohibits sending the request to the server. You might receive this status if a request method implies the presence of a request body, a request method requires direct interaction with the server, or a request contains a conditional header. ";
                    break;

                case WebExceptionStatus.RequestProhibitedByProxy:
                    StatusCode = "RequestProhibitedByProxy";
                    StatusDesccription = "This request was not permitted by the proxy. ";
                    break;

                case WebExceptionStatus.SecureChannelFailure:
                    StatusCode = "SecureChannelFailure";
                    StatusDesccription = "An error occurred while establishing a connection using SSL. ";
                    break;

                case WebExceptionStatus.SendFailure:
                    StatusCode = "SendFailure";
                    StatusDesccription = "A complete request could not be sent to the remote server. ";
                    break;

                case WebExceptionStatus.ServerProtocolViolation:
                    StatusCode = "ServerProtocolViolation";
                    StatusDesccription = "The server response was not a valid HTTP response. ";
                    break;

                case WebExceptionStatus.Success:
                    StatusCode = "Success";
                    StatusDesccription = "No error was encountered. ";
                    break;

                case WebExceptionStatus.Timeout:
                    StatusCode = "Timeout";
                    StatusDesccription = "No response was received during the time-out period for a request. ";
                    break;

                case WebExceptionStatus.TrustFailure:
                    StatusCode = "TrustFailure";
                    StatusDesccription = "A server certificate could not be validated. ";
                    break;

                case WebExceptionStatus.UnknownError:
                    StatusCode = "UnknownError";
                    StatusDesccription = "An exception of unknown type has occurred. ";
                    break;
            }
            // The return value is the full exception text, not the description, so callers read
            // the ref parameters for the mapped code and text.
            return Convert.ToString(webex.ToString());
        }


        /// <summary>
        /// Returns 0 when the row is null, has no columns, or holds text int.TryParse rejects, such
        /// as DBNull (which becomes ""), "12.5" or a value past Int32 range. An unknown field name
        /// is not caught and throws from the DataRow indexer.
        /// </summary>
        internal int Get_Int_Record_Value(DataRow dr, string fieldname)
        {
            int rValue = 0;
            if (dr != null && dr.ItemArray.Length > 0)
            {
                int.TryParse(dr[fieldname].ToString(), out rValue);
            }
            return rValue;
        }
        /// <summary>
        /// Same rules as the overload that takes a field name, but by column position; a position
        /// outside the row throws from the indexer.
        /// </summary>
        internal int Get_Int_Record_Value(DataRow dr, int index)
        {
            int rValue = 0;
            if (dr != null && dr.ItemArray.Length > 0)
            {
                int.TryParse(dr[index].ToString(), out rValue);
            }
            return rValue;
        }


        /// <summary>
        /// This method is called to get latest saved interface sequence number
        /// </summary>
        /// <param name="interfaceType"></param>
        /// <returns></returns>
        internal string Get_Interface_Sequence_Number(Logger oLogger, string interfaceType)
        {
            // Makes up to three attempts, each with a new DB_Common_Function. The value "-1" from
            // the database counts as a failed lookup and is retried, and so is an exception. The
            // first other value ends the loop. For example, results "-1", "-1", "42" return "42";
            // three failures return "".
            string sSWIFT_Sequence_Number = string.Empty;
            DB_Common_Function oDbCommon = null;
            try
            {
                for (int x = 0; x <= 2; x++)
                {
                    try
                    {
                        // Retriving Latest SEq no.
                        oDbCommon = new DB_Common_Function(oLogger);
                        sSWIFT_Sequence_Number = oDbCommon.DB_Get_Interface_Sequence_Number(interfaceType);
                        // "-1" is reset to "" before the retry, so the caller never sees "-1" even
                        // when the last attempt returns it.
                        if (sSWIFT_Sequence_Number == "-1")
                        {
                            sSWIFT_Sequence_Number = "";
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception inside an attempt is logged and the loop goes on to the
                        // next attempt instead of giving up.
                        oLogger.WriteLog(LogType.Critical_log, "Error while getting latest seq no. : " + ex.ToString());
                        sSWIFT_Sequence_Number = "";
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(LogType.Critical_log, "Error while getting latest seq no. : " + ex.ToString());
                sSWIFT_Sequence_Number = "";
            }
            finally
            {
                if (oDbCommon != null)
                {
                    oDbCommon = null;
                }
            }
            return sSWIFT_Sequence_Number;

        }


        /// <summary>
        /// This method is called for generation of unique control id for wealth manager
        /// </summary>
        /// <returns></returns>
        internal string WealthControlid(int objlength)
        {
            try
            {

                // NextDouble is in [0, 1), so the product is a whole number from 0 up to
                // 99,999,999,999,999, at most 14 digits.
                long result;

                // Draws until the number has exactly objlength digits, so objlength must be
                // between 1 and 14. Fewer digits take more draws: about 90% of draws have 14
                // digits, 9% have 13, and only 9 in 10^n draws have 14 - n digits.
                do
                {
                    Random RandNumber = new Random();
                    result = (long)(RandNumber.NextDouble() * 100000000 * 1000000);
                } while (result.ToString().Length != objlength); //Regenerate if result does not have the requested number of digits
                return result.ToString();

            }
            catch (Exception exp)
            {
                return "";
            }
            finally
            {
                // The pause runs in finally, so every call, including a failed one, returns at
                // least 100 ms later.
                System.Threading.Thread.Sleep(100); // Give ample time to generate.
            }
        }

        internal string GetUniqueID(Logger oLogger, string messageid)
        {
            string sUniqueID = string.Empty;
            try
            {
                // The message id is turned into bytes by the MQ service, and each byte is written
                // in decimal with a "|" after it. For example bytes { 65, 0, 255 } give
                // "65|0|255|", with a trailing separator.
                foreach (byte iUniqueID in ((IIBMMQService)new IBMMQService(oLogger)).GetBytesMessageID(messageid))
                {
                    sUniqueID = sUniqueID + iUniqueID.ToString() + "|";
                }
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage(string.Format("Errpr while generating GetUniqueID  : {0} ", e.ToString()));
                // The error is logged and then rethrown, so the debug log line below runs only on
                // success.
                throw e;
            }

            oLogger.LogDebugMessage(string.Format("GetUniqueID : {0} ", sUniqueID.ToString()));
            return sUniqueID;

        }

        internal DataTable GetTagInfoTableSchema()
        {
            try
            {
                // The collection initializer calls Columns.Add with each name, which creates seven
                // string-typed columns; the table comes back empty with no rows.
                DataTable tag_info_tbl = new DataTable()
                {
                    Columns =
                    {
                        "TAGS",
                        "TAGS_WITHOUT_BRACKETS",
                        "TAGS_DATATYPE",
                        "TAG_VALUE",
                        "TAG_FORMATTING_VALUE",
                        "TAG_VALUE_WITHOUT_FORMATTING",
                        "IS_XML_TAG_YN"
                    }
                };
                return tag_info_tbl;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal List<string> GetTagPrefixList()
        {
            List<string> sTagPrefix = new List<string>();
            try
            {
                // A new list with 21 entries is built on each call, so callers may change their
                // copy freely. All entries but UniqueMessageID are upper case, and
                // List<string>.Contains compares exactly, so that entry matches only with its
                // exact spelling.
                return new List<string>() {
                    "IF",
                    "FORMULA",
                    "VIEW",
                    "FUNCTION",
                    "TFUNCTION",
                    "STOREDPROC",
                    "SYSTEM_DATE",
                    "DATE",
                    "FORMATNUMBER",
                    "FORMATDATE",
                    "FORMATSTRING",
                    "UNIQUEID",
                    "UniqueMessageID",
                    "INTERFACELATESTSEQUENCENUMBER",
                    "CUSTOME_FUNCTION",
                    "INTMAP_SETTINGS",
                    "CONFIG_SETTINGS",
                    "UPPER",
                    "IFMEMBER",
                    "JSONARRAY",
                    "SUBTEMPLATE"
                };
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal string GetCSVMappedEntityByLoginId(string LoginId, Logger logger)
        {
            PelroRio_Login_Entity_Manager loginMgr;
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                // The null check throws inside the try, so a null login id is logged and returns
                // "" like any other failure.
                if (LoginId == null)
                {
                    throw new ArgumentNullException(nameof(LoginId));
                }
                // The entity list comes from the login entity manager built for this login id and
                // is returned as it stands.
                loginMgr = new PelroRio_Login_Entity_Manager(LoginId);
                return loginMgr.CSVMappedEntityIDs;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while reading CSV Mapped entity of Login ID " + ex.ToString());
                return "";
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Turns requestcontent into key/value pairs and replaces each "[Key]" in the template with
        /// its value. For example requestcontent "\"Name\":\"A\"" and template "Hi [Name]" give "Hi
        /// A".
        /// </summary>
        internal string GenerateJsonMessage(string requestcontent, string spName, string sourcetemplatecontent, Logger logger)
        {
            DataTable requestTable = new DataTable();
            string requestData = string.Empty;
            List<Authentication.KeyValueList> jsonToKeyList = new List<Authentication.KeyValueList>();
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                // The content is wrapped in braces, so callers pass the inside of a JSON object
                // without its outer braces.
                jsonToKeyList = new Authentication.PelroRioJsonToDictionaryServices(logger).ConvertJsonToList("{" + requestcontent + "}");
                if (jsonToKeyList != null && jsonToKeyList.Count > 0)
                {
                    foreach (var item in jsonToKeyList)
                    {
                        // Replacements run one key at a time in list order, so a value that itself
                        // contains "[OtherKey]" can be replaced by a later key; placeholders with
                        // no matching key stay in the output.
                        sourcetemplatecontent = sourcetemplatecontent.Replace("[" + item.Key + "]", (string)item.Value);
                    }
                }
                return sourcetemplatecontent;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while GenerateJsonMessage " + ex.ToString());
                // Any failure, including malformed JSON in requestcontent, returns "" rather than
                // the template.
                return "";
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reads a flat text of key:'value' pairs separated by "'," into a one-row table with one
        /// column per key. For example "a:'1',b:'2'" gives columns a and b with row values "1" and
        /// "2".
        /// </summary>
        internal DataTable GetRequestContentToDataTable(string requestcontent, Logger logger)
        {
            DataTable resultTable = new DataTable();
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                string tempKey = "";
                if (string.IsNullOrEmpty(requestcontent))
                {
                    return new DataTable();
                }
                // Characters build up in tempKey until a pair closes at "'," or at the final
                // character; a pair is only handled once tempKey has at least two characters.
                for (int i = 0; i < requestcontent.Length; i++)
                {
                    tempKey = tempKey + requestcontent[i].ToString();
                    if (tempKey.Length >= 2)
                    {
                        if ((tempKey.Substring(tempKey.Length - 2, 2) == "'," || i == requestcontent.Length - 1))
                        {
                            // Drops the two closing characters, or only the closing quote at the
                            // end of input. For example, "a:'1'," becomes "a:'1", which splits
                            // into key "a" and value "'1"; TrimStart then turns the value into "1".
                            tempKey = tempKey.Substring(0, tempKey.Length - (tempKey.EndsWith("'", StringComparison.Ordinal) ? 1 : 2));

                            string Keyname = "";
                            string KeyValue = "";
                            // Key and value are split at colons, so a value may not hold a colon:
                            // "t:'10:30'" yields value "10". A pair with no colon throws here, and
                            // the catch then returns an empty table.
                            Keyname = tempKey.Split(':')[0];
                            KeyValue = tempKey.Split(':')[1];

                            // Only the first occurrence of a key is kept; a later pair with the
                            // same key is skipped. Keys keep surrounding spaces, so "a:'1', b:'2'"
                            // makes a column named " b".
                            if (!resultTable.Columns.Contains(Keyname))
                            {
                                resultTable.Columns.Add(Keyname);
                                // The first new key creates the single row; later keys add a
                                // column and fill that same row.
                                if (resultTable.Rows.Count == 0)
                                {
                                    DataRow drJsonResult = resultTable.NewRow();
                                    drJsonResult[Keyname] = KeyValue.TrimStart(Convert.ToChar("'"));
                                    resultTable.Rows.Add(drJsonResult);

                                }
                                else
                                {
                                    resultTable.Rows[0][Keyname] = KeyValue.TrimStart(Convert.ToChar("'"));
                                }

                            }

                            // tempKey is cleared so the next pair starts fresh.
                            tempKey = "";
                        }
                    }
                }
                return resultTable;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while GetRequestContentToDataTable " + ex.ToString());
                return new DataTable();
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        internal bool IsNumeric(string value)
        {
            // char.IsNumber accepts any Unicode numeric character, including other scripts' digits
            // and fractions such as '½', but rejects signs and decimal points. An empty string
            // returns true because All holds on an empty sequence, and null throws.
            return value.All(char.IsNumber);
        }

        /// <summary>
        /// Builds a JSON array with one object per row, mapping each column name to the value as a
        /// string; DBNull becomes "". For example a row with Id 5 and a null Name gives
        /// [{"Id":"5","Name":""}], and a table with no rows gives "[]".
        /// </summary>
        internal string DataTableToJSON(DataTable table)
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();

            foreach (DataRow row in table.Rows)
            {
                Dictionary<string, object> dict = new Dictionary<string, object>();

                foreach (DataColumn col in table.Columns)
                {
                    dict[col.ColumnName] = Convert.ToString(row[col]);
                }
                list.Add(dict);
            }
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            return serializer.Serialize(list);

        }

        internal List<KeyValuePair<string, string>> ConvertJsonToKeyValuePair(Logger logger, string jsonContent)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            Dictionary<string, object> keyValImjs = new Dictionary<string, object>();
            List<KeyValuePair<string, string>> kv = new List<KeyValuePair<string, string>>();
            try
            {
                // Only a top-level JSON object works here: an array deserializes to object[], the
                // cast throws, and the catch returns an empty list.
                keyValImjs = (Dictionary<string, object>)jsonSerializer.DeserializeObject(jsonContent);
                if (keyValImjs != null)
                {
                    foreach (KeyValuePair<string, object> result in keyValImjs)
                    {
                        // Values go through ToString, so a nested object gives its .NET type name
                        // rather than JSON text, and a JSON null value throws, which makes the
                        // whole call return an empty list.
                        kv.Add(new KeyValuePair<string, string>(result.Key, result.Value.ToString()));
                    }
                    return kv;
                }
                else
                {
                    // The input "null" deserializes to null, which leads here to an empty list.
                    return new List<KeyValuePair<string, string>>();
                }

            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while ConvertJsonToKeyValuePair " + ex.ToString());
                return new List<KeyValuePair<string, string>>();
            }
        }

        internal static string GetConfigStringValue(string settingName, int homeEntityId)
        {
            try
            {
                // Reads the setting for the entity under the "STP" category and converts it to a
                // string; exceptions propagate unchanged through the bare throw below, which keeps
                // the original stack trace.
                return Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(settingName, homeEntityId, "STP"));
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    ex.ToString();
                }
                throw;
            }
        }

        internal static string GetConfigStringYNValue(string settingName, int homeEntityId, string defaultValue = "")
        {
            string result = "";
            try
            {
                // The result is normalized: blank or whitespace gives defaultValue unchanged,
                // "YES" or "Y" in any case gives "Y", and anything else gives "N". For example
                // "yes" gives "Y", "True" gives "N", and "  " gives defaultValue.
                result = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(settingName, homeEntityId, "STP"));
                if (string.IsNullOrWhiteSpace(result))
                {
                    result = defaultValue;
                }
                else
                {
                    if (result.ToUpper() == "YES" || result.ToUpper() == "Y")
                    {
                        result = "Y";
                    }
                    else
                    {
                        result = "N";
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    ex.ToString();
                }
                throw;
            }
        }

        internal static bool GetConfigBoolValue(string settingName, int homeEntityId, string defaultValue = "")
        {
            try
            {
                // Returns the configuration's own boolean reading of the setting for the entity
                // under "STP"; failures propagate to the caller.
                return PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue(settingName, homeEntityId, "STP");
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    ex.ToString();
                }
                throw;
            }
        }

        internal bool SendADEErrorNotification(Logger logger, string dealNo, int entityId, string eventCode, string interfaceType, string msgId)
        {

            // Sends a notification email through an external assembly only when the interface type
            // is in the configured list and the per-entity email flag is on. It returns true once
            // the call has been invoked without an exception, and false for every skip or failure.
            string assemblyLocation = string.Empty;
            string productCode = "FXC";
            string templateCode = "MMEmailNotification";
            string cfgFXC_Use_ADE_MarginMan_Email_Interface = "";
            string cfgFXC_Use_ADE_Email_Interface_Type = "";
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                Interface.DatabaseClass.PelroRioEmailNotificationDbHelper fueNotifyObj = new Interface.DatabaseClass.PelroRioEmailNotificationDbHelper(logger);
                // The dealNo argument is replaced by the trade number looked up from msgId and
                // interfaceType, and that looked-up value is what gets sent and logged.
                dealNo = fueNotifyObj.DB_Get_PelroRioTradeNo_ByMsgId(msgId, interfaceType);
                // Configuration read failures are logged inside the helper and not thrown, leaving
                // the values empty; the empty type list then matches no interface type, so the
                // method returns false below.
                ReadADEErrorNotificationConfig(logger, entityId, ref cfgFXC_Use_ADE_MarginMan_Email_Interface, ref cfgFXC_Use_ADE_Email_Interface_Type);
                // The configured list is split on commas without trimming, and each entry must
                // equal the upper-cased interface type exactly. For example "FILE,MQ" matches
                // "mq", but "FILE, MQ" holds " MQ" and does not match "MQ".
                if (!cfgFXC_Use_ADE_Email_Interface_Type.Split(new char[] { ',' }).Contains(interfaceType.ToUpper()))
                {
                    logger.LogInformationMessage("ADE email notification config does not contains the " + interfaceType + " interface type.");
                    return false;
                }
                if (!string.IsNullOrWhiteSpace(cfgFXC_Use_ADE_MarginMan_Email_Interface))
                {
                    // Only a value starting with an uppercase "Y" turns the flag on: "Yes" does,
                    // "yes" does not.
                    if (cfgFXC_Use_ADE_MarginMan_Email_Interface.StartsWith("Y"))
                    {
                        cfgFXC_Use_ADE_MarginMan_Email_Interface = "Y";
                    }
                    else
                    {
                        cfgFXC_Use_ADE_MarginMan_Email_Interface = "N";
                    }
                }
                else
                {
                    cfgFXC_Use_ADE_MarginMan_Email_Interface = "N";
                }
                if (cfgFXC_Use_ADE_MarginMan_Email_Interface == "N")
                {
                    logger.LogInformationMessage("MM email notification config is off.");
                    return false;
                }

                assemblyLocation = "";
                // The assembly path is fixed under a Bin folder of the application's base
                // directory, so the DLL must be deployed there.
                assemblyLocation = AppDomain.CurrentDomain.BaseDirectory + "\\Bin\\PelroRio.Services.ADEInterface.V45.dll";
                logger.LogDebugMessage("Email Assembly/dll path : " + assemblyLocation);

                Assembly assembly_Methods = System.Reflection.Assembly.LoadFrom(assemblyLocation);

                if (assembly_Methods == null)
                {
                    throw new Exception("Assembly method object is nothig");
                }
                else
                {
                    logger.LogDebugMessage("Loaded Methods from assembly");
                }
                // GetType and CreateInstance use fixed type names; if a type isn't found, GetType
                // returns null, CreateInstance throws, and the catch returns false.
                Type methodlib = assembly_Methods.GetType("PelroRio.Services.ADEInterface.ADEInterface");

                object adeObject = Activator.CreateInstance(methodlib);
                object requestDataObj = Activator.CreateInstance(assembly_Methods.GetType("PelroRio.Services.ADEInterface.DataContract.ADERequestData"));

                // Each property is set by name through SetPropertyValue, so every name must exist
                // on the request type and each value must fit the property's type, or the catch
                // returns false.
                SetPropertyValue(requestDataObj, "APIKey", "");
                SetPropertyValue(requestDataObj, "CertificatePath", "");
                SetPropertyValue(requestDataObj, "RequestParameters", "");
                SetPropertyValue(requestDataObj, "URL", "");
                SetPropertyValue(requestDataObj, "RequestContentType", "");
                SetPropertyValue(requestDataObj, "ExecutionMethod", 1);
                SetPropertyValue(requestDataObj, "TradeNo", dealNo);
                SetPropertyValue(requestDataObj, "ProductCode", productCode);
                SetPropertyValue(requestDataObj, "TemplateCode", templateCode);
                SetPropertyValue(requestDataObj, "EventCode", eventCode);
                SetPropertyValue(requestDataObj, "EntityId", entityId); // Entity Id
                SetPropertyValue(requestDataObj, "LoginId", logger.UserName); //Login Id

                // GetMethod looks the method up by name only, so it expects exactly one public
                // method with that name.
                System.Reflection.MethodInfo adeInterfaceReq = methodlib.GetMethod("ADERequest");

                if (adeInterfaceReq == null)
                {
                    throw new Exception("ADEInterfaceReq is nothig");
                }
                logger.LogDebugMessage("Start : Assigning passing parameters");
                object[] parametersAEInterfaceReq = new object[1];
                parametersAEInterfaceReq[0] = requestDataObj;
                logger.LogDebugMessage("End : Assigning passing parameters");

                // Call to ADE
                logger.LogDebugMessage(string.Format("Start : Send->Email->Using->ADE.Invoke->DealNo : {0} , TemplateCode : {1} ,  EventCode : {2} , Interface Type : {3}", dealNo, templateCode, eventCode, interfaceType));
                // The method's return value is not read, so true means only that the invoke
                // completed without throwing.
                adeInterfaceReq.Invoke(adeObject, parametersAEInterfaceReq);
                logger.LogDebugMessage(string.Format("End : Send->Email->Using->ADE.Invoke->DealNo : {0} , TemplateCode : {1} ,  EventCode : {2} , Interface Type : {3}", dealNo, templateCode, eventCode, interfaceType));
                return true;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error in Email Sending for deal no  " + dealNo + " :" + ex.ToString());
                return false;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
                assemblyLocation = string.Empty;
            }
        }

        private void ReadADEErrorNotificationConfig(Logger logger, int entityId, ref string cfgFXC_Use_ADE_MarginMan_Email_Interface, ref string cfgFXC_Use_ADE_Email_Interface_Type)
        {
            try
            {
                // The email flag is read for the given entity, while the interface type list is
                // read with entity 0, one setting for all entities.
                cfgFXC_Use_ADE_MarginMan_Email_Interface = GetConfigStringValue("FXC_Use_ADE_MarginMan_Email_Interface", entityId);
                cfgFXC_Use_ADE_Email_Interface_Type = GetConfigStringValue("FXC_Use_ADE_Email_Interface_Type", 0);
            }
            catch (Exception ex)
            {
                // Errors are logged, not thrown; because the reads run in order, a failure on the
                // second read leaves the first value already set.
                if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                {
                    logger.LogErrorMessage("Error while reading config " + ex.GetBaseException().Message);
                }
                else
                {
                    logger.LogErrorMessage("Error while reading config " + ex.ToString());
                }
            }
        }
        /// <summary>
        /// Sets a property reached by a '/' separated path whose segments are a property name,
        /// optionally followed by an index for an array property. For example
        /// "Header/Items[2]/Name" reads Header, takes element 2 of its Items array, then sets Name
        /// on that element. Every call in this class passes a single name.
        /// </summary>
        private void SetPropertyValue(object obj, String propertyPath, Object value)
        {
            PropertyInfo sInfo = null;
            String[] splitPropertyPath = propertyPath.Split('/');
            Object attributeValue = obj;

            for (int i = 0; i < splitPropertyPath.Length; i++)
            {
                Type currentType = attributeValue.GetType();

                // Group 1 is the property name and group 2 the optional index in brackets.
                var match = Regex.Match(splitPropertyPath[i], @"(\w+)(?:\[(\d+)\])?");
                // An unknown property name gives null here, and the next line then throws a
                // NullReferenceException.
                sInfo = currentType.GetProperty(match.Groups[1].Value);
                // An array property needs an index in the segment; without one, int.Parse gets an
                // empty string and throws.
                var index = sInfo.PropertyType.IsArray ? int.Parse(match.Groups[2].Value) : -1;

                if (i == splitPropertyPath.Length - 1)
                {
                    // On the last segment the value is assigned; an index, when present, is passed
                    // as the SetValue index argument.
                    sInfo.SetValue(attributeValue, value, (index > -1) ? new object[] { index } : null);
                }
                else
                {
                    if (sInfo.PropertyType.IsArray)
                    {
                        // On an earlier segment the walk moves to the property's value, or to the
                        // indexed array element; a null value there makes the next GetType throw.
                        attributeValue = (sInfo.GetValue(attributeValue) as Array).GetValue(index);
                    }
                    else
                    {
                        attributeValue = sInfo.GetValue(attributeValue);
                    }
                }
            }

        }

        internal string TryEvaluateFUDFFromString(string data, string dealno, Logger logger)
        {
            string result = "";
            // Matches each bracketed token, from "[" to the next "]".
            string sURLFUDF_Regex = @"\[[^\]]*\]";
            MatchCollection matches;
            List<string> lstRegOut = new List<string>();
            DB_Common_Function db = null;
            string sProduct = string.Empty;
            string sFunction_VariableRow = string.Empty;
            DataSet ds = new DataSet();
            string matchvalue = string.Empty;
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                result = data;
                logger.LogDebugMessage("URL Data : " + result);


                // Every token must have three colon-separated parts, as in "[FN:TRADE:REF]": the
                // first part is ignored, the second names the function whose data is fetched, and
                // the third names the field read from its first row. For example
                // "path/[FN:TRADE:REF]" with REF equal to "T1" in that row gives "path/T1".
                matches = Regex.Matches(data, sURLFUDF_Regex, RegexOptions.Multiline);
                if (matches != null && matches.Count == 0)
                {
                    return data;
                }
                else
                {
                    foreach (Match match in matches)
                    {
                        // Each match has exactly one capture for the whole match, so this adds one
                        // token per bracketed text.
                        foreach (Capture capture in match.Captures)
                        {
                            lstRegOut.Add(capture.Value.Trim());
                        }
                    }
                    if (lstRegOut.Count > 0)
                    {
                        db = new Interface.DatabaseClass.DB_Common_Function(logger);

                        foreach (string key in lstRegOut)
                        {
                            matchvalue = string.Empty;
                            sProduct = string.Empty;
                            sFunction_VariableRow = string.Empty;
                            matchvalue = key;
                            matchvalue = matchvalue.Replace("[", "").Replace("]", "");
                            // A token with any other number of parts throws, and the whole call
                            // fails instead of skipping that token.
                            if (matchvalue.Split(Convert.ToChar(":")).Length == 3)
                            {
                                sProduct = Convert.ToString(matchvalue.Split(':')[1]);
                                sFunction_VariableRow = Convert.ToString(matchvalue.Split(':')[2]);
                            }
                            else
                            {
                                throw new Exception("Function tag format is invalid");
                            }

                            // Data for each function name is fetched at most once per call and
                            // kept in ds, so several tokens naming the same function share one
                            // database read.
                            if (!(ds.Tables.Contains(sProduct)))
                            {
                                db.DB_GetFunctionDataFromDb(ref ds, sProduct, dealno);
                            }
                            // If the fetch adds no table for the name, the token is left in the
                            // result unchanged without an error.
                            if (ds.Tables.Contains(sProduct))
                            {
                                if (ds.Tables[sProduct].Rows.Count > 0)
                                {
                                    // Replace swaps every copy of the token at once, so a repeated
                                    // token is handled by its first pass; a field name missing
                                    // from the row throws.
                                    result = result.Replace(key, Convert.ToString(ds.Tables[sProduct].Rows[0][sFunction_VariableRow]));

                                }
                                else
                                {
                                    throw new Exception("No Data found for HTTPPOST URL");
                                }
                            }

                        }

                    }
                }
                logger.LogDebugMessage("URL Evaluate Data : " + result);
                return result;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error TryEvaluateFUDFFromString " + ex.ToString());
                throw ex;
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }

        }

        internal bool IsJsonValid(Logger logger, string jsonData)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            Dictionary<string, object> keyValImjs = new Dictionary<string, object>();
            JsonValidationResponseType result = new JsonValidationResponseType();
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                result = new JsonValidationResponseType() { IsValid = false, ErrorMsg = "", IsStringXMLContent = false };
                // Returns true only for non-blank text that deserializes to a top-level JSON
                // object. The error text built in result is not returned; the caller gets only the
                // flag.
                if (!string.IsNullOrWhiteSpace(jsonData))
                {
                    logger?.LogDebugMessage("Json validation content: " + jsonData);
                    // The pattern needs a "{", at least one character other than "}", then "}", so
                    // "{}" returns false before deserializing.
                    string jsonRegex = @"{[^}]+}";
                    var isJson = Regex.Match(jsonData, jsonRegex, RegexOptions.IgnoreCase).Success;
                    if (isJson == false) { return false; }

                    logger?.LogDebugMessage("Before: DeserializeObject");
                    // Text that passes the pattern but is a JSON array, such as [{"a":1}],
                    // deserializes to object[]; the cast throws, and the catch returns false.
                    keyValImjs = (Dictionary<string, object>)jsonSerializer.DeserializeObject(jsonData);
                    logger?.LogDebugMessage("After: DeserializeObject");
                    if (keyValImjs != null)
                    {
                        result = new JsonValidationResponseType() { IsValid = true, ErrorMsg = "", IsStringXMLContent = false };
                    }
                    else
                    {
                        result = new JsonValidationResponseType() { IsValid = false, ErrorMsg = "Input json string deserializeObject output null.", IsStringXMLContent = false };
                    }

                }
                else
                {
                    result = new JsonValidationResponseType() { IsValid = false, ErrorMsg = "Input string is blank", IsStringXMLContent = false };
                }
                return result.IsValid;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while validating the Json String " + ex.ToString());
                return false;
            }
        }

        internal XMLValidationResponseType IsXMLValid(Logger logger, string xmlData)
        {
            // Gives one of three results: text that doesn't look like XML (IsStringXMLContent
            // false), well-formed XML (both flags true), or text that looks like XML but fails to
            // load (IsStringXMLContent true, IsValid false, ErrorMsg set).
            XmlDocument xmlDoc = new XmlDocument(); //* create an xml document object.
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                if (!string.IsNullOrEmpty(xmlData))
                {
                    // The check only requires the trimmed text to start with "<" and end with ">";
                    // LoadXml then decides whether it is well formed.
                    if (xmlData.Trim().StartsWith("<") && xmlData.Trim().EndsWith(">"))
                    {
                        try
                        {
                            xmlDoc.LoadXml(xmlData);
                            return new XMLValidationResponseType() { ErrorMsg = "", IsStringXMLContent = true, IsValid = true };
                        }
                        catch (Exception ex)
                        {
                            string errorMsg = "";
                            // The innermost exception's message is preferred because it names the
                            // parse error; the full exception text is used only when that message
                            // is empty.
                            if (ex.GetBaseException() != null && !string.IsNullOrEmpty(ex.GetBaseException().Message))
                            {
                                errorMsg = ex.GetBaseException().Message;
                            }
                            else
                            {
                                errorMsg = ex.ToString();
                            }
                            logger.LogErrorMessage("Error in xml data: " + xmlData);
                            logger.LogErrorMessage("Error while validate the xml string " + errorMsg);
                            return new XMLValidationResponseType() { ErrorMsg = errorMsg, IsStringXMLContent = true, IsValid = false };
                        }
                    }
                    else
                    {
                        return new XMLValidationResponseType() { ErrorMsg = "", IsStringXMLContent = false, IsValid = false };
                    }

                }
                else
                {
                    return new XMLValidationResponseType() { ErrorMsg = "", IsStringXMLContent = false, IsValid = false };
                }

            }
            catch (Exception ex)
            {
                string errorMsg = "";
                if (ex.GetBaseException() != null && !string.IsNullOrEmpty(ex.GetBaseException().Message))
                {
                    errorMsg = ex.GetBaseException().Message;
                }
                else
                {
                    errorMsg = ex.ToString();
                }
                logger.LogErrorMessage("Error while IsXMLValid " + errorMsg);
                return new XMLValidationResponseType() { ErrorMsg = errorMsg, IsStringXMLContent = false, IsValid = false };
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Deserializes JsonData and returns the value of the first top-level key that equals
        /// tagName ignoring case, cast to a dictionary. For example {"Header":{"a":1}} with
        /// "header" gives {"a":1}. An unmatched tag gives an empty dictionary, a JSON null value
        /// gives null, and a non-object value makes the cast throw.
        /// </summary>
        internal static Dictionary<string, object> GetJsonDictionaryByTag(string tagName, string JsonData)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            try
            {
                Dictionary<string, object> keyValImjs = new Dictionary<string, object>();
                Dictionary<string, object> keyValTags = new Dictionary<string, object>();

                keyValImjs = (Dictionary<string, object>)jsonSerializer.DeserializeObject(JsonData);
                foreach (KeyValuePair<string, object> kv in keyValImjs)
                {
                    if (kv.Key.ToUpper() == tagName.ToUpper())
                    {
                        keyValTags = (Dictionary<string, object>)kv.Value;
                        break;
                    }
                }
                return keyValTags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        internal Dictionary<string, string> EvaluateTagFromMessage(Logger logger, string content, string dealNo, string outputExtension
            , string msgId, string loginId, int entityId)
        {
            // Builds a map from each column of the first row of the converted content to its
            // evaluated text. Values of the form PREFIX:part[:part] with prefix FUNCTION, DATE,
            // DATA or CONFIG, in any case, are replaced by computed values; every other value is
            // stored as it is.
            Dictionary<string, string> tagValue = new Dictionary<string, string>();
            DataSet ds = new DataSet();
            string colName = "";
            string tempStr = "";
            string configName = "";
            DB_Common_Function dbCf = null;
            try
            {
                dbCf = new DB_Common_Function(logger);
                // Blank content returns an empty dictionary without building a table.
                if (!string.IsNullOrWhiteSpace(content))
                {
                    // The extension method picks how to parse content from outputExtension; an
                    // empty result table makes Rows[0] throw, which the outer catch logs and
                    // rethrows.
                    using (DataTable dt = Common.Extension.DataTableExtensionMethod.ToDataTable(content, logger, outputExtension))
                    {
                        foreach (DataColumn dc in dt.Columns)
                        {
                            colName = "";
                            tempStr = "";
                            colName = dc.ColumnName;

                            tempStr = DB_Com_Methods.Get_Record_Value(dt.Rows[0], colName);
                            if (!string.IsNullOrWhiteSpace(tempStr))
                            {
                                if (tempStr.Contains(":"))
                                {
                                    configName = tempStr.Split(':')[0];
                                    if (!string.IsNullOrWhiteSpace(configName))
                                    {
                                        switch (configName.ToUpper())
                                        {
                                            // "FUNCTION:name:field" reads field from the first row
                                            // of the database function name for the deal. If an
                                            // inner step throws, the error is logged and the value
                                            // keeps its raw text; a fetch that reports no success
                                            // gives "".
                                            case "FUNCTION":
                                                try
                                                {
                                                    string functionName = "";
                                                    string functionField = "";
                                                    functionName = tempStr.Split(':')[1];
                                                    functionField = tempStr.Split(':')[2];
                                                    // Function data is cached in ds by name for the rest
                                                    // of this call, so later columns naming the same
                                                    // function reuse it without another read.
                                                    if (!ds.Tables.Contains(functionName))
                                                    {
                                                        if (dbCf.DB_GetFunctionDataFromDb(ref ds, functionName, dealNo) == Database_Transaction_Response.Db_Successful)
                                                        {
                                                            logger.LogDebugMessage("Data found for function " + functionName + " deal no " + dealNo);
                                                            tempStr = DB_Com_Methods.Get_Record_Value(ds.Tables[functionName].Rows[0], functionField);
                                                        }
                                                        else
                                                        {
                                                            tempStr = "";
                                                            logger.LogDebugMessage("No data for function " + functionName + " deal no " + dealNo);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        tempStr = DB_Com_Methods.Get_Record_Value(ds.Tables[functionName].Rows[0], functionField);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating function : " + ex.GetBaseException().Message);
                                                    }
                                                    else
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating function : " + ex.ToString());
                                                    }
                                                }

                                                break;
                                            // "DATE:format" formats the local current time. A
                                            // colon can't appear in the format because the value
                                            // is split on colons, so "$" stands for ":"; for
                                            // example "DATE:HH$mm" gives text such as "14:05". An
                                            // invalid format is logged and the raw text is kept.
                                            case "DATE":
                                                try
                                                {
                                                    string dateFormat = "";
                                                    dateFormat = tempStr.Split(':')[1];
                                                    dateFormat = dateFormat.Replace('$', ':');
                                                    if (!string.IsNullOrWhiteSpace(dateFormat))
                                                    {
                                                        tempStr = System.DateTime.Now.ToString(dateFormat);
                                                    }
                                                    else
                                                    {
                                                        tempStr = "";
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating date : " + ex.GetBaseException().Message);
                                                    }
                                                    else
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating date : " + ex.ToString());
                                                    }
                                                }

                                                break;
                                            // "DATA:GUID" gives msgId and "DATA:LOGINID" gives
                                            // loginId; these names are case-sensitive, and any
                                            // other name keeps the raw text.
                                            case "DATA":
                                                string dataField = "";
                                                try
                                                {

                                                    dataField = tempStr.Split(':')[1];
                                                    if (!string.IsNullOrWhiteSpace(dataField))
                                                    {
                                                        switch (dataField)
                                                        {
                                                            case "GUID":
                                                                tempStr = msgId;
                                                                break;
                                                            case "LOGINID":
                                                                tempStr = loginId;
                                                                break;
                                                        }

                                                    }
                                                    else
                                                    {
                                                        tempStr = "";
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating DATA : " + ex.GetBaseException().Message);
                                                    }
                                                    else
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating DATA : " + ex.ToString());
                                                    }
                                                }

                                                break;
                                            // "CONFIG:name:SYSTEM" reads the setting for entity 0
                                            // and "CONFIG:name:ENTITY" for entityId, both with an
                                            // empty category; any other scope keeps the raw text,
                                            // and a missing third part is logged and keeps it too.
                                            case "CONFIG":
                                                string configField = "";
                                                try
                                                {
                                                    configField = tempStr.Split(':')[1];

                                                    switch (tempStr.Split(':')[2].ToUpper())
                                                    {
                                                        case "SYSTEM":
                                                            tempStr = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configField, 0, ""));
                                                            break;
                                                        case "ENTITY":
                                                            tempStr = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(configField, entityId, ""));
                                                            break;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(ex.GetBaseException().Message))
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating CONFIG : " + ex.GetBaseException().Message);
                                                    }
                                                    else
                                                    {
                                                        logger.LogErrorMessage("Error while evaluating CONFIG : " + ex.ToString());
                                                    }
                                                }

                                                break;
                                        }
                                    }
                                }
                            }
                            // Column names within a DataTable are distinct, so Add does not meet a
                            // duplicate key.
                            tagValue.Add(colName, tempStr);
                        }
                    }
                }
                return tagValue;
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("Error while EvaluateTagFromMessage " + ex.ToString());
                throw ex;
            }
            finally
            {
                // The function data cache is disposed on every exit, success or failure.
                if (ds != null)
                {
                    ds.Dispose();
                }
                ds = null;
            }
        }

        internal void ReplaceUniCodeCharacter(Logger logger, string targetFileName, ref string content)
        {
            DataTable dtUnicodeTbl = new DataTable();
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                Interface.DatabaseClass.DB_Common_Function db = new Interface.DatabaseClass.DB_Common_Function(logger);
                // Replacement pairs come from the common data named STP_UNICODECHAR_LIST, one pair
                // per row in its Key and Value columns.
                dtUnicodeTbl = db.DB_GetCommonData("STP_UNICODECHAR_LIST");

                if (dtUnicodeTbl != null && dtUnicodeTbl.Columns.Count>0 && dtUnicodeTbl.Rows.Count>0)
                {
                    foreach (DataRow dr in dtUnicodeTbl.Rows)
                    {
                        // Pairs apply in row order, and content is the ref parameter, so a value
                        // holding a later key is replaced again, and a failure partway leaves the
                        // caller's content partly replaced.
                        content = content.Replace(DB_Com_Methods.Get_Record_Value(dr, "Key"), DB_Com_Methods.Get_Record_Value(dr, "Value"));
                    }
                    // The file is written only when there are replacement rows; File.WriteAllText
                    // overwrites it using UTF-8 without a byte order mark.
                    System.IO.File.WriteAllText(targetFileName, content);
                }
                else
                {
                    logger.LogDebugMessage("No Unicode character to replace.");
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the caller can't tell from the return
                // whether the file was written.
                logger.LogErrorMessage("Errorwhile " + ex.ToString());
            }
            finally
            {
                logger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// This method will supports json object with nested json and arrays.
        /// For the arrays this method will convert to string like ['A','B']
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="jsonContent"></param>
        /// <returns></returns>
        internal List<KeyValuePair<string, string>> ConvertNestedObjectJsonToKeyValuePair(Logger logger, string jsonContent)
        {
            System.Web.Script.Serialization.JavaScriptSerializer jsonSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            Dictionary<string, object> keyValImjs = new Dictionary<string, object>();
            List<KeyValuePair<string, string>> kv = new List<KeyValuePair<string, string>>();
            try
            {
                // Only a top-level JSON object works here; an array makes the cast throw, and the
                // catch logs and rethrows, unlike ConvertJsonToKeyValuePair, which returns an
                // empty list.
                keyValImjs = (Dictionary<string, object>)jsonSerializer.DeserializeObject(jsonContent);
                if (keyValImjs != null)
                {
                    foreach (KeyValuePair<string, object> result in keyValImjs)
                    {

                        // Nested objects deserialize to Dictionary types and arrays to object[],
                        // and both are serialized back to JSON text with double quotes. For
                        // example {"a":1,"b":{"c":2},"d":["x"]} gives "1", "{\"c\":2}" and
                        // "[\"x\"]".
                        if (result.Value.GetType().Name.Contains("Dictionary") || result.Value.GetType().Name == "Object[]")
                        {
                            var serializingObject = new System.Web.Script.Serialization.JavaScriptSerializer();
                            string jsonObjectString = serializingObject.Serialize(result.Value);
                            kv.Add(new KeyValuePair<string, string>(result.Key, jsonObjectString));
                        }
                        else
                        {
                            // Scalars use ToString, so a JSON true becomes "True"; a JSON null
                            // value makes the GetType call above throw, and the whole call fails.
                            kv.Add(new KeyValuePair<string, string>(result.Key, result.Value.ToString()));
                        }

                    }
                    return kv;
                }
                else
                {
                    return new List<KeyValuePair<string, string>>();
                }
            }
            catch(Exception ex)
            {
                logger.LogErrorMessage("Error while ToJsonToKeyValuePair "+ex.ToString());
                throw ex;
            }
        }
    }
}
