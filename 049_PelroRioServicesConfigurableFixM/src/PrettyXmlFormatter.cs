/*
 * Writes an XmlDocument to a string through an XmlWriter with default settings. The private
 * StringWriter subclass reports UTF-8 as its Encoding, so the writer declares UTF-8 in the XML
 * declaration instead of the UTF-16 that a plain StringWriter reports.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;

namespace PelroRio.Services.ConfigurableFixMessageGen
{
    public static class PrettyXmlFormatter
    {
        public static String GetPrettyXml(XmlDocument doc)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            StringWriterWithEncoding stringWriter = new StringWriterWithEncoding(Encoding.UTF8);
            using (XmlWriter xmlWriter = XmlTextWriter.Create(stringWriter, settings))
            {
                
                // Disposing the writer at the end of the using block flushes its output into
                // stringWriter before the string is read.
                doc.Save(xmlWriter);
            }
            return stringWriter.ToString();
        }

        private sealed class StringWriterWithEncoding : StringWriter
        {
            private readonly Encoding encoding;

            public StringWriterWithEncoding(Encoding encoding)
            {
                this.encoding = encoding;
            }

            public override Encoding Encoding
            {
                get { return encoding; }
            }
        }

    }
}
