/*
 * Maps an FpML reporting element whose whole content is one text value.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.PelroRioInternal
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.fpml.org/FpML-5/reporting")]
    public class headerInReplyTo
    {
        /// <summary>
        /// XmlText makes this string the element's text instead of a child element.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
