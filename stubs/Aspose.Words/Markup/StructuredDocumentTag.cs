// Replacement for Aspose.Words.Markup's StructuredDocumentTag (added for 094): a content control (w:sdt), its kind,
// its tag, and the removal of its content or of the control itself (its content then stands in its place).
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Markup
{
    public class StructuredDocumentTag : Node
    {
        private readonly W.SdtElement sdt;

        internal StructuredDocumentTag(W.SdtElement sdt)
            : base(sdt)
        {
            this.sdt = sdt;
        }

        private OpenXmlElement Content => sdt.ChildElements.FirstOrDefault(e => e.LocalName == "sdtContent");

        /// <summary>Rich text unless the properties name another kind (plain text, picture, lists, date, ...).</summary>
        public SdtType SdtType
        {
            get
            {
                W.SdtProperties properties = sdt.SdtProperties;
                if (properties == null || properties.GetFirstChild<W.SdtContentRichText>() != null)
                {
                    return SdtType.RichText;
                }
                if (properties.GetFirstChild<W.SdtContentText>() != null)
                {
                    return SdtType.PlainText;
                }
                return properties.ChildElements.Any(e => e is W.SdtContentPicture || e is W.SdtContentComboBox || e is W.SdtContentDropDownList
                    || e is W.SdtContentDate || e is W.SdtContentDocPartObject || e is W.SdtContentDocPartList || e is W.SdtContentEquation
                    || e is W.SdtContentCitation || e is W.SdtContentBibliography || e is W.SdtContentGroup) ? SdtType.Other : SdtType.RichText;
            }
        }

        public string Tag => sdt.SdtProperties?.GetFirstChild<W.Tag>()?.Val?.Value ?? "";

        public void RemoveAllChildren()
        {
            Content?.RemoveAllChildren();
        }

        public void RemoveSelfOnly()
        {
            OpenXmlElement content = Content;
            if (content != null)
            {
                foreach (OpenXmlElement child in content.ChildElements.ToList())
                {
                    child.Remove();
                    sdt.InsertBeforeSelf(child);
                }
            }
            sdt.Remove();
        }
    }
}
