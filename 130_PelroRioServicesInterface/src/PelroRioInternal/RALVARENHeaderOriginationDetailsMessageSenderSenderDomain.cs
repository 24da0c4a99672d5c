/*
 * Declares another member-less type in the RALVAREN-1 namespace, whose serialized element has no
 * attributes or children.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PelroRio.Services.Interface.PelroRioInternal
{
    [Serializable]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.bank.example/RALVAREN-1")]
    public class RALVARENHeaderOriginationDetailsMessageSenderSenderDomain
    {
    }
}
