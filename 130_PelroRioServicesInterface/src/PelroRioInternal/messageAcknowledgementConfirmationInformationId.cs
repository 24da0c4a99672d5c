/*
 * Maps the acknowledgement's id element to a single text value.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.PelroRioInternal
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/ralvaren/messageacknack-1-0")]
    public class messageAcknowledgementConfirmationInformationId
    {
        /// <summary>
        /// XmlText makes this the element's own text instead of a child element.
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }
}
