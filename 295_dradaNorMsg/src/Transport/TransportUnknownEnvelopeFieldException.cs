/*
 * Raised for names missing from the envelope registry and by the typed setters other than the
 * string and int ones; the field name and a type name go to its base.
 */
using System;

namespace dradaNor.Msg.Transport
{
    [Serializable]
    internal class TransportUnknownEnvelopeFieldException : TransportEnvelopeException
    {
        public TransportUnknownEnvelopeFieldException(System.String fieldName, System.String fieldType) : base(fieldName, fieldType)
        {
        }
    }
}
