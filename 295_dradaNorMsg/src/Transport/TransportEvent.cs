/*
 * Splits a received byte array into a parsed header, the event bytes and an optional trailing
 * envelope, and rebuilds the bytes with the envelope marshaled again after the event. The
 * constructor keeps the first EventLength bytes of data, counted from its start, as _eventBody and
 * hands any remaining bytes to TransportEnvelope.unmarshal.
 */
using System;

namespace dradaNor.Msg.Transport
{
    internal class TransportEvent
    {
        public virtual byte[] TransportData
        {
            get
            {
                int size = 0;
                size += _eventBody.Length;
                byte[] retVal = new byte[size + _envelope.Length];
                System.Array.Copy(_eventBody, 0, retVal, 0, size);
		
                _envelope.marshal(retVal, size);
                return (retVal);
            }
        }
        protected internal TransportHeader _eventHeader;
        protected internal byte[] _eventBody;
        protected internal TransportEnvelope _envelope;
        /// <summary>
        /// Null removes the destination id from the envelope.
        /// </summary>
        public virtual String DestinationId
        {
            set
            {
                _envelope.DestId = value;
            }
        }

        /// <summary>
        /// Example: with EventLength 240 and a 300-byte array the envelope is read from offset 240;
        /// with exactly 240 bytes it stays empty, and TransportData later returns 248 bytes.
        /// </summary>
        public TransportEvent(byte[] data)
        {
            int offset = 0;
            _eventHeader = new TransportHeader(data, offset);
            offset = _eventHeader.HeaderLength;
            _eventBody = new byte[_eventHeader.EventLength];
            Array.Copy(data, 0, _eventBody, 0, _eventHeader.EventLength);
            _envelope = new TransportEnvelope();
            offset = _eventHeader.EventLength;
            if (offset < data.Length)
            {
                _envelope.unmarshal(data, offset);
            }
        }
    }
}
