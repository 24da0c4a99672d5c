/*
 * Returns the stored XML for a request, looked up by its FIM identifier and product code, and also
 * offers a helper that re-indents an XML string. GetXMLFile builds a per-request logger whose name
 * carries the event, template and product codes, reads through the database provider, and brackets
 * the work with begin and end debug markers. PrintXML does not depend on the lookup and works only
 * on the string it is given.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.InterfaceCaller.DataContracts;
using PelroRio.Services.InterfaceCaller.DBProvider;
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace PelroRio.Services.InterfaceCaller
{
    public partial class ICaller : IICaller
    {
        #region Public Methods
        string IICaller.GetXMLFile(RequestXMLParam RequestParameter)
        {
            Logger logger = null;
            Database database = null;
            string xmlContent = string.Empty;
            string logprefix = string.Empty;
            try
            {
                // An empty event code drops that segment, so template "T1" and product "P1" give
                // the prefix "InterfaceCaller_T1_P1".
                if (string.IsNullOrEmpty(RequestParameter.EventCode))
                {
                    logprefix = "InterfaceCaller_" + RequestParameter.TemplateCode + "_" + RequestParameter.ProductCode;
                }
                else
                {
                    logprefix = "InterfaceCaller_" + RequestParameter.EventCode + "_" + RequestParameter.TemplateCode + "_" + RequestParameter.ProductCode;
                }
                logger = GlobalInternalStaticMethods.InitializeLogger(logprefix, RequestParameter.LoginId, false);
                logger.WriteMethodBeginDebugSymbol();

                database = new Database(logger);
                // A FIM identifier of zero returns an empty string without touching the database.
                if (RequestParameter.FIMID != 0)
                {
                    xmlContent = database.DB_GetXML(RequestParameter.FIMID, RequestParameter.ProductCode);
                }
                else
                {
                    xmlContent = "";
                }

                return xmlContent;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on both the return path and the rethrow path, so the begin marker written
                // above gets its end marker.
                logger.WriteMethodEndDebugSymbol();
            }

        }

        public string PrintXML(string xml)
        {
            string result = string.Empty;
            MemoryStream mStream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(mStream, Encoding.Unicode);
            XmlDocument document = new XmlDocument();
            // With no resolver set, external resources referenced by the input are not fetched
            // while it loads.
            document.XmlResolver = null;
            try
            {
                // Malformed input raises XmlException, which is caught below, and the method then
                // returns an empty string.
                document.LoadXml(xml);

                writer.Formatting = Formatting.Indented;

                document.WriteContentTo(writer);
                writer.Flush();
                mStream.Flush();

                // Writing leaves the stream positioned at its end, so it is rewound to zero before
                // the reader can return the indented text.
                mStream.Position = 0;

                StreamReader sReader = new StreamReader(mStream);
                result = sReader.ReadToEnd();
            }
            catch (XmlException)
            {
            }

            mStream.Close();
            writer.Close();

            return result;
        }
        #endregion
    }
}
