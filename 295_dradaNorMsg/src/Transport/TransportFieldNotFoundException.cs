/*
 * Signals that an envelope field is absent, or is stored with a type other than the one a getter
 * expects.
 */
using System;

namespace dradaNor.Msg.Transport
{
    [Serializable]
    internal class TransportFieldNotFoundException : TransportException
    {
        public TransportFieldNotFoundException()
        {
        }
    }
}
