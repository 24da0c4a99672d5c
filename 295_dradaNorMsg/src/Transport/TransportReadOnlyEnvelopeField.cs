/*
 * Raised by EnvelopeField.verify for jms-prefixed names and read-only registry entries, passing
 * the field name and the requested type name to its base.
 */
using System;

namespace dradaNor.Msg.Transport
{
    [Serializable]
    internal class TransportReadOnlyEnvelopeField : TransportEnvelopeException
    {
        public TransportReadOnlyEnvelopeField(System.String fieldName, System.String fieldType) : base(fieldName, fieldType)
        {
        }
    }
}
