/*
 * Holds the header fields that travel after an event body and converts them to and from a
 * length-prefixed byte layout: an 8-byte header of total length, field count and a zero short,
 * followed by the fields. unmarshal only copies the raw bytes into _transportData. Getters for the
 * common fields then scan those bytes with locateField, while each mutation and each lookup by
 * name first parses them with unmarshalFields and drops the raw copy. Once parsed, twelve
 * well-known fields live in fixed _commonFields slots and any others in _otherFields, with
 * _nFields and _valueLength kept in step on add, replace and remove. marshal either copies
 * untouched raw bytes or writes the header followed by the common and then the other fields, and
 * named fields must first pass the static _envelopeFields registry checks.
 */
using System;
using System.Collections;

namespace dradaNor.Msg.Transport
{
    internal class TransportEnvelope : System.ICloneable
    {
        /// <summary>
        /// Counts the fields present in both collections once they are parsed; straight after
        /// unmarshal it is the count read from the envelope header, even though no field has been
        /// parsed yet.
        /// </summary>
        internal virtual int NumberOfFields
        {
            get
            {
                return _nFields;
            }
        }

        /// <summary>
        /// Names beginning with "jms" are refused by EnvelopeField.verify, so these fields can only
        /// be written through the typed properties, which call setCommonField and skip verify, not
        /// through setStringField or setIntField.
        /// </summary>
        internal const System.String JMS_MESSAGE_ID = "jms_messageID";
        internal const System.String JMS_TIMESTAMP = "jms_timestamp";
        internal const System.String JMS_TRANSPORT_TYPE = "jms_transportType";
        internal const System.String JMS_CORRELATION_ID = "jms_correlationID";
        internal const System.String JMS_DESTINATION = "jms_destination";
        internal const System.String JMS_TYPE = "jms_type";
        internal const System.String JMS_REPLY_TO_DESTINATION = "jms_replyToDestination";
        /// <summary>
        /// Event-level names; destId and replyTo are both common slots and entries in the static
        /// registry.
        /// </summary>
        internal const System.String EVENT_REPLY_TO = "replyTo";
        internal const System.String EVENT_PRIORITY = "priority";
        internal const System.String EVENT_AGE = "age";
        internal const System.String EVENT_TTL = "ttl";
        internal const System.String EVENT_STORAGE_TYPE = "storageType";
        internal const System.String EVENT_RECV_TIME = "recvTime";
        internal const System.String EVENT_DEST_ID = "destId";
        internal const System.String EVENT_ACCESS_LABEL = "controlLabel";
        /// <summary>
        /// Slot indexes into _commonFields. Each must equal the position of the matching name in
        /// COMMON_FIELD_NAMES, because unmarshalFields places parsed fields by that position while
        /// the properties read and write by these constants.
        /// </summary>
        private const int IDX_DESTINATION = 0;
        private const int IDX_STORAGE_TYPE = 1;
        private const int IDX_PRIORITY = 2;
        private const int IDX_MESSAGE_ID = 3;
        private const int IDX_TIMESTAMP = 4;
        private const int IDX_DEST_ID = 5;
        private const int IDX_TTL = 6;
        private const int IDX_REPLY_TO = 7;
        private const int IDX_REPLY_TO_DEST = 8;
        private const int IDX_CORRELATION_ID = 9;
        private const int IDX_JMS_TYPE = 10;
        private const int IDX_ACCESS_LABEL = 11;

        /// <summary>
        /// Position in this array is the slot index of each common field, matching the IDX_
        /// constants, and it is also the order in which marshal writes the common fields.
        /// </summary>
        private static System.String[] COMMON_FIELD_NAMES = {JMS_DESTINATION, EVENT_STORAGE_TYPE, EVENT_PRIORITY,
                                                        JMS_MESSAGE_ID, JMS_TIMESTAMP, EVENT_DEST_ID, EVENT_TTL,
                                                        EVENT_REPLY_TO, JMS_REPLY_TO_DESTINATION, JMS_CORRELATION_ID,
                                                        JMS_TYPE, EVENT_ACCESS_LABEL};

        /// <summary>
        /// Total encoded size of the envelope in bytes: the 8-byte header plus every field's
        /// Length. Setters adjust it step by step, subtracting a replaced field's old length before
        /// adding its new one.
        /// </summary>
        private int _valueLength;

        /// <summary>
        /// Wire-form names computed once by encodeName in the static constructor. locateField
        /// compares raw bytes against these, and a new common field takes the array's length as its
        /// name length.
        /// </summary>
        private static byte[] ENCODED_DESTINATION_NAME;
        private static byte[] ENCODED_STORAGE_TYPE_NAME;
        private static byte[] ENCODED_PRIORITY_NAME;
        private static byte[] ENCODED_MESSAGE_ID_NAME;
        private static byte[] ENCODED_TIMESTAMP_NAME;
        private static byte[] ENCODED_DEST_ID_NAME;
        private static byte[] ENCODED_TTL_NAME;
        private static byte[] ENCODED_REPLY_TO_NAME;
        private static byte[] ENCODED_REPLY_TO_DEST_NAME;
        private static byte[] ENCODED_CORRELATION_ID_NAME;
        private static byte[] ENCODED_JMS_TYPE_NAME;
        private static byte[] ENCODED_ACCESS_LABEL_NAME;

        /// <summary>
        /// One slot per common name, null when that field is absent; parsed basic fields whose name
        /// matches a common name land here rather than in _otherFields.
        /// </summary>
        private TransportField[] _commonFields = new TransportField[COMMON_FIELD_NAMES.Length];
        /// <summary>
        /// Created on the first add; null means there are no non-common fields, which
        /// findOtherField reports as not found.
        /// </summary>
        private System.Collections.ArrayList _otherFields = null;
        private int _nFields = 0;
        /// <summary>
        /// Raw copy of the envelope bytes kept by unmarshal. While it is non-null it is the only
        /// source of field data and the parsed collections are not filled; it is set back to null
        /// as soon as the fields are parsed.
        /// </summary>
        private byte[] _transportData;
        /// <summary>
        /// Static registry of named fields, keyed by name and wrapped with Hashtable.Synchronized;
        /// it is filled in the static constructor and afterwards only read by verify.
        /// </summary>
        private static Hashtable _envelopeFields;
        /// <summary>
        /// Byte offsets within one encoded field: a 4-byte total field length at 0, a 2-byte type
        /// at 4, a 2-byte name length at 6 and the name bytes from 8.
        /// </summary>
        private static readonly int LOC_FIELD_LENGTH = 0;
        private static readonly int LOC_FIELD_TYPE = 4;
        private static readonly int LOC_FIELD_NAME = 8;
        private static readonly int LOC_FIELD_NAME_LENGTH = 6;

        internal virtual System.String Destination
        {
            get
            {
                return (getCommonStringField(IDX_DESTINATION, ENCODED_DESTINATION_NAME));
            }

            set
            {
                setCommonField(IDX_DESTINATION, ENCODED_DESTINATION_NAME, value);
            }
        }

        internal virtual int StorageType
        {
            get
            {
                return (getCommonIntField(IDX_STORAGE_TYPE, ENCODED_STORAGE_TYPE_NAME));
            }

            set
            {
                setCommonField(IDX_STORAGE_TYPE, ENCODED_STORAGE_TYPE_NAME, value);
            }
        }

        internal virtual int Priority
        {
            get
            {
                return (getCommonIntField(IDX_PRIORITY, ENCODED_PRIORITY_NAME));
            }

            set
            {
                setCommonField(IDX_PRIORITY, ENCODED_PRIORITY_NAME, value);
            }
        }

        /// <summary>
        /// Stores a TransportSequenceField of SHORT elements, so this is the one common slot that
        /// can hold something other than a TransportBasicField.
        /// </summary>
        internal virtual short[] AccessLabel
        {
            set
            {
                setCommonField(IDX_ACCESS_LABEL, ENCODED_ACCESS_LABEL_NAME, value);
            }

            get
            {
                return null;
            }
        }

        internal virtual System.String MessageId
        {
            get
            {
                return (getCommonStringField(IDX_MESSAGE_ID, ENCODED_MESSAGE_ID_NAME));
            }

            set
            {
                setCommonField(IDX_MESSAGE_ID, ENCODED_MESSAGE_ID_NAME, value);
            }
        }

        /// <summary>
        /// Read through getCommonLongField, which on raw bytes only matches a field whose stored
        /// type is LONG.
        /// </summary>
        internal virtual long Timestamp
        {
            get
            {
                return (getCommonLongField(IDX_TIMESTAMP, ENCODED_TIMESTAMP_NAME));
            }

            set
            {
                setCommonField(IDX_TIMESTAMP, ENCODED_TIMESTAMP_NAME, value);
            }
        }

        /// <summary>
        /// Unlike the other string properties, assigning null here removes the field instead of
        /// storing a value.
        /// </summary>
        internal virtual System.String DestId
        {
            get
            {
                return (getCommonStringField(IDX_DEST_ID, ENCODED_DEST_ID_NAME));
            }

            set
            {
                if (value != null)
                    setCommonField(IDX_DEST_ID, ENCODED_DEST_ID_NAME, value);
                else
                    removeCommonField(IDX_DEST_ID);
            }
        }

        internal virtual int Ttl
        {
            get
            {
                return (getCommonIntField(IDX_TTL, ENCODED_TTL_NAME));
            }

            set
            {
                setCommonField(IDX_TTL, ENCODED_TTL_NAME, value);
            }
        }

        internal virtual System.String ReplyTo
        {
            get
            {
                return (getCommonStringField(IDX_REPLY_TO, ENCODED_REPLY_TO_NAME));
            }

            set
            {
                setCommonField(IDX_REPLY_TO, ENCODED_REPLY_TO_NAME, value);
            }
        }

        internal virtual System.String ReplyToDestination
        {
            get
            {
                return (getCommonStringField(IDX_REPLY_TO_DEST, ENCODED_REPLY_TO_DEST_NAME));
            }

            set
            {
                setCommonField(IDX_REPLY_TO_DEST, ENCODED_REPLY_TO_DEST_NAME, value);
            }
        }

        internal virtual System.String CorrelationId
        {
            get
            {
                return (getCommonStringField(IDX_CORRELATION_ID, ENCODED_CORRELATION_ID_NAME));
            }

            set
            {
                setCommonField(IDX_CORRELATION_ID, ENCODED_CORRELATION_ID_NAME, value);
            }
        }

        internal virtual System.String JmsType
        {
            get
            {
                return (getCommonStringField(IDX_JMS_TYPE, ENCODED_JMS_TYPE_NAME));
            }

            set
            {
                setCommonField(IDX_JMS_TYPE, ENCODED_JMS_TYPE_NAME, value);
            }
        }

        /// <summary>
        /// TransportEvent adds this to the body size when it allocates the buffer that marshal
        /// writes the envelope into.
        /// </summary>
        public virtual int Length
        {
            get
            {
                return (_valueLength);
            }
        }

        /// <summary>
        /// Produces the exact bytes used for a name on the wire. marshalString16AsA writes into a
        /// scratch buffer of six bytes per character and returns the count written, and only that
        /// many bytes are kept. locateField compares against the result byte for byte, so both
        /// sides must come from the same encoding.
        /// </summary>
        private static byte[] encodeName(System.String name)
        {
            byte[] tmp = new byte[name.Length * 6];
            int nameLen = TransportUtils.marshalString16AsA(tmp, 0, name);
            byte[] nameBytes = new byte[nameLen];

            System.Array.Copy(tmp, 0, nameBytes, 0, nameLen);
            
            return nameBytes;
        }

        /// <summary>
        /// An empty envelope is just the 8-byte header of length, field count and a zero short,
        /// which is what marshal writes when no field has been added.
        /// </summary>
        public TransportEnvelope()
        {
            _valueLength = 8;
        }


        /// <summary>
        /// Runs once before first use, after the static initializer of COMMON_FIELD_NAMES. Each
        /// registry entry records the expected type and two flags, read-only and unsupported;
        /// verify rejects writes to entries whose read-only flag is set and does not look at the
        /// unsupported flag.
        /// </summary>
        static TransportEnvelope()
        {
            ENCODED_DESTINATION_NAME = encodeName(JMS_DESTINATION);
            ENCODED_PRIORITY_NAME = encodeName(EVENT_PRIORITY);
            ENCODED_STORAGE_TYPE_NAME = encodeName(EVENT_STORAGE_TYPE);
            ENCODED_MESSAGE_ID_NAME = encodeName(JMS_MESSAGE_ID);
            ENCODED_TIMESTAMP_NAME = encodeName(JMS_TIMESTAMP);
            ENCODED_DEST_ID_NAME = encodeName(EVENT_DEST_ID);
            ENCODED_TTL_NAME = encodeName(EVENT_TTL);
            ENCODED_REPLY_TO_NAME = encodeName(EVENT_REPLY_TO);
            ENCODED_REPLY_TO_DEST_NAME = encodeName(JMS_REPLY_TO_DESTINATION);
            ENCODED_CORRELATION_ID_NAME = encodeName(JMS_CORRELATION_ID);
            ENCODED_JMS_TYPE_NAME = encodeName(JMS_TYPE);
            ENCODED_ACCESS_LABEL_NAME = encodeName(EVENT_ACCESS_LABEL);

            // The entries from "activation" through "transformState" can be set by name; the ones
            // from age onward are read-only, so setStringField and setIntField throw
            // TransportReadOnlyEnvelopeField for them.
            _envelopeFields = Hashtable.Synchronized(new Hashtable());
            _envelopeFields["activation"] = new EnvelopeField("activation", TransportField.STRING, false, false);
            _envelopeFields["appSeqn"] = new EnvelopeField("appSeqn", TransportField.INT, false, false);
            _envelopeFields["appLastSeqn"] = new EnvelopeField("appLastSeqn", TransportField.INT, false, false);
            _envelopeFields["appPassword"] = new EnvelopeField("appPassword", TransportField.STRING, false, false);
            _envelopeFields["appUsername"] = new EnvelopeField("appUsername", TransportField.STRING, false, false);
            _envelopeFields["businessContext"] = new EnvelopeField("businessContext", TransportField.STRING, false, false);
            _envelopeFields["errorsTo"] = new EnvelopeField("errorsTo", TransportField.STRING, false, false);
            _envelopeFields["errorRequestsTo"] = new EnvelopeField("errorRequestsTo", TransportField.STRING, false, false);
            _envelopeFields["locale"] = new EnvelopeField("locale", TransportField.STRING, false, false);
            _envelopeFields[EVENT_REPLY_TO] = new EnvelopeField(EVENT_REPLY_TO, TransportField.STRING, false, false);
            _envelopeFields["maxResults"] = new EnvelopeField("maxResults", TransportField.INT, false, false);
            _envelopeFields["startResult"] = new EnvelopeField("startResult", TransportField.INT, false, false);
            _envelopeFields["tag"] = new EnvelopeField("tag", TransportField.INT, false, false);
            _envelopeFields["trackId"] = new EnvelopeField("trackId", TransportField.STRING, false, false);
            _envelopeFields["transactionId"] = new EnvelopeField("transactionId", TransportField.STRING, false, false);
            _envelopeFields["transformState"] = new EnvelopeField("transformState", TransportField.STRING, false, false);
            _envelopeFields[EVENT_AGE] = new EnvelopeField(EVENT_AGE, TransportField.INT, true, false);
            _envelopeFields["connectionIntegrity"] = new EnvelopeField("connectionIntegrity", TransportField.STRING, true, false);
            _envelopeFields[EVENT_DEST_ID] = new EnvelopeField(EVENT_DEST_ID, TransportField.STRING, true, false);
            _envelopeFields["enqueueTime"] = new EnvelopeField("enqueueTime", TransportField.TIME, true, false);
            _envelopeFields["logBroker"] = new EnvelopeField("logBroker", TransportField.STRING, true, false);
            _envelopeFields["logHost"] = new EnvelopeField("logHost", TransportField.STRING, true, false);
            _envelopeFields["pubDistinguishedName"] = new EnvelopeField("pubDistinguishedName", TransportField.STRING, true, false);
            _envelopeFields["pubId"] = new EnvelopeField("pubId", TransportField.STRING, true, false);
            _envelopeFields["pubNetAddr"] = new EnvelopeField("pubNetAddr", TransportField.BYTE_ARRAY, true, false);
            _envelopeFields["pubSeqn"] = new EnvelopeField("pubSeqn", TransportField.LONG, true, false);
            _envelopeFields[EVENT_RECV_TIME] = new EnvelopeField(EVENT_RECV_TIME, TransportField.TIME, true, false);
            _envelopeFields["uuid"] = new EnvelopeField("uuid", TransportField.STRING, true, false);
            _envelopeFields[EVENT_ACCESS_LABEL] = new EnvelopeField(EVENT_ACCESS_LABEL, TransportField.BYTE_ARRAY, true, true);
            _envelopeFields["signature"] = new EnvelopeField("signature", TransportField.BYTE_ARRAY, true, true);
            _envelopeFields["pubLabel"] = new EnvelopeField("pubLabel", TransportField.BYTE_ARRAY, true, true);
            _envelopeFields["route"] = new EnvelopeField("route", TransportField.BYTE_ARRAY, true, true);

        }

        public virtual object Clone()
        {
            return null;
        }
        /// <summary>
        /// The four overloads share one pattern. They parse any raw bytes so the slot array is
        /// current, then create and count the field if the slot is empty, or else remove its old
        /// length from _valueLength, then store the value and add the field's new length. Example:
        /// replacing a string whose field Length was 40 with one that makes it 48 raises
        /// _valueLength by 8 and leaves _nFields unchanged.
        /// </summary>
        private void setCommonField(int idx, byte[] name, System.String value_Renamed)
        {
            // Dropping _transportData after parsing makes marshal rebuild the bytes from the
            // parsed fields, so the change is written out.
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            TransportBasicField tmp_field;
            if (_commonFields[idx] == null)
            {
                _nFields++;
                // value_Renamed must be non-null when the slot is empty, because its Length is
                // read here.
                tmp_field = new TransportBasicField(value_Renamed.Length, TransportField.STRING, (System.Int16)name.Length, name);
                _commonFields[idx] = tmp_field;
            }
            else
            {
                tmp_field = (TransportBasicField)_commonFields[idx];
                _valueLength -= tmp_field.Length;
            }
            tmp_field.setStringValue(value_Renamed);

            _valueLength += tmp_field.Length;
        }

        /// <summary>
        /// Same steps for an INT field; the else branch casts the slot to TransportBasicField, so
        /// the slot must hold one.
        /// </summary>
        private void setCommonField(int idx, byte[] name, int value_Renamed)
        {
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            TransportBasicField tmp_field;
            if (_commonFields[idx] == null)
            {
                _nFields++;
                tmp_field = new TransportBasicField(4, TransportField.INT, (System.Int16)name.Length, name);
                _commonFields[idx] = tmp_field;
            }
            else
            {
                tmp_field = (TransportBasicField)_commonFields[idx];
                _valueLength -= tmp_field.Length;
            }
            tmp_field.setIntValue(value_Renamed);

            _valueLength += tmp_field.Length;
        }

        /// <summary>
        /// Used only by AccessLabel. An existing slot is cast to TransportSequenceField, and the
        /// initial element count comes from the array length, so the array must be non-null when
        /// the slot is empty.
        /// </summary>
        private void setCommonField(int idx, byte[] name, short[] value_Renamed)
        {
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            TransportSequenceField tmp_field;
            if (_commonFields[idx] == null)
            {
                _nFields++;
                tmp_field = new TransportSequenceField(value_Renamed.Length, TransportField.SHORT, (System.Int16)name.Length, name);
                _commonFields[idx] = tmp_field;
            }
            else
            {
                tmp_field = (TransportSequenceField)_commonFields[idx];
                _valueLength -= tmp_field.Length;
            }
            tmp_field.setShortArrayValue(value_Renamed);

            _valueLength += tmp_field.Length;
        }

        /// <summary>
        /// Backs Timestamp; the stored type is LONG, which is the type searchForLongField accepts
        /// on raw bytes.
        /// </summary>
        private void setCommonField(int idx, byte[] name, long value_Renamed)
        {
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            TransportBasicField tmp_field;
            if (_commonFields[idx] == null)
            {
                _nFields++;
                tmp_field = new TransportBasicField(4, TransportField.LONG, (System.Int16)name.Length, name);
                _commonFields[idx] = tmp_field;
            }
            else
            {
                tmp_field = (TransportBasicField)_commonFields[idx];
                _valueLength -= tmp_field.Length;
            }
            tmp_field.setLongValue(value_Renamed);

            _valueLength += tmp_field.Length;
        }

        /// <summary>
        /// Answers from the raw bytes without parsing while they are still held, so reading a
        /// common field right after unmarshal leaves _transportData in place; otherwise it reads
        /// the slot. Both paths throw TransportFieldNotFoundException when the field is absent, and
        /// the raw path also throws it when the stored type is not INT.
        /// </summary>
        private int getCommonIntField(int idx, byte[] name)
        {
            if (_transportData != null)
            {
                return (searchForIntField(name));
            }
            else
            {
                if (_commonFields[idx] == null)
                {
                    throw new TransportFieldNotFoundException();
                }
                return (((TransportBasicField)_commonFields[idx]).getIntValue());
            }
        }

        private long getCommonLongField(int idx, byte[] name)
        {
            if (_transportData != null)
            {
                return (searchForLongField(name));
            }
            else
            {
                if (_commonFields[idx] == null)
                {
                    throw new TransportFieldNotFoundException();
                }
                return (((TransportBasicField)_commonFields[idx]).getLongValue());
            }
        }

        /// <summary>
        /// Same two paths as getCommonIntField, with the raw path accepting only a STRING field.
        /// </summary>
        private System.String getCommonStringField(int idx, byte[] name)
        {
            if (_transportData != null)
            {
                return (searchForStringField(name));
            }
            else
            {
                if (_commonFields[idx] == null)
                {
                    throw new TransportFieldNotFoundException();
                }
                return (((TransportBasicField)_commonFields[idx]).getStringValue());
            }
        }

        /// <summary>
        /// Each remove method below parses any raw bytes and then clears one slot; removing an
        /// absent field changes nothing.
        /// </summary>
        internal virtual void removeMessageId()
        {
            removeCommonField(IDX_MESSAGE_ID);
        }

        internal virtual void removeCorrelationId()
        {
            removeCommonField(IDX_CORRELATION_ID);
        }

        internal virtual void removeTimestamp()
        {
            removeCommonField(IDX_TIMESTAMP);
        }

        internal virtual void removeReplyTo()
        {
            removeCommonField(IDX_REPLY_TO);
        }

        internal virtual void removeReplyToDestination()
        {
            removeCommonField(IDX_REPLY_TO_DEST);
        }

        internal virtual void removePriority()
        {
            removeCommonField(IDX_PRIORITY);
        }

        internal virtual void removeTtl()
        {
            removeCommonField(IDX_TTL);
        }

        internal virtual void removeJmsType()
        {
            removeCommonField(IDX_JMS_TYPE);
        }

        /// <summary>
        /// Subtracts the field's length and decrements the count only when the slot was occupied,
        /// so a second remove of the same field has no effect.
        /// </summary>
        private void removeCommonField(int idx)
        {
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            if (_commonFields[idx] != null)
            {
                _valueLength -= _commonFields[idx].Length;
                _commonFields[idx] = null;
                _nFields--;
            }
        }

        /// <summary>
        /// Removes a non-common field by name and does nothing when it is absent; the caught
        /// exception comes from findOtherField.
        /// </summary>
        internal virtual void removeField(System.String name)
        {
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            try
            {
                TransportField tmp = findOtherField(name);
                _otherFields.Remove(tmp);
                _valueLength -= tmp.Length;
                _nFields--;
            }
            catch (TransportFieldNotFoundException)
            {
            }
        }

        /// <summary>
        /// Checks the registry before touching any state, so an unknown, read-only, mistyped or
        /// jms-prefixed name throws without parsing the raw bytes. An existing field of another
        /// class raises TransportIncorrectTypeForEnvelopeField; otherwise the value replaces the
        /// old one, or a new field is appended and counted.
        /// </summary>
        internal virtual void setStringField(System.String name, System.String value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.STRING);
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }

            TransportField tmp_field;
            try
            {
                tmp_field = findOtherField(name);
                if (tmp_field is TransportBasicField)
                {
                    // Removes the old length before the value changes, so the shared addition at
                    // the end leaves _valueLength changed by the difference.
                    _valueLength -= tmp_field.Length;
                    ((TransportBasicField)tmp_field).setStringValue(value_Renamed);
                }
                else
                    throw new TransportIncorrectTypeForEnvelopeField(name, typeToString(tmp_field._type), typeToString(TransportField.STRING));
            }
            catch (TransportFieldNotFoundException)
            {
                // Reached when the name is absent, including when _otherFields has not been
                // created yet.
                tmp_field = new TransportBasicField(name);
                ((TransportBasicField)tmp_field).setStringValue(value_Renamed);
                addToOtherFields(tmp_field);
                _nFields++;
            }
            // Runs for both the replace path and the new-field path.
            _valueLength += tmp_field.Length;
        }

        /// <summary>
        /// Same checks and lookup as setStringField, for an INT field; the length of a newly
        /// created field is added to _valueLength inside the not-found branch.
        /// </summary>
        internal virtual void setIntField(System.String name, int value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.INT);
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            TransportField tmp_field;
            try
            {
                tmp_field = findOtherField(name);
                if (tmp_field is TransportBasicField)
                {
                    ((TransportBasicField)tmp_field).setIntValue(value_Renamed);
                }
                else
                    throw new TransportIncorrectTypeForEnvelopeField(name, typeToString(tmp_field._type), typeToString(TransportField.INT));
            }
            catch (TransportFieldNotFoundException)
            {
                tmp_field = new TransportBasicField(name);
                ((TransportBasicField)tmp_field).setIntValue(value_Renamed);
                addToOtherFields(tmp_field);
                _nFields++;
                _valueLength += tmp_field.Length;
            }
        }

        /// <summary>
        /// No registry entry has SHORT type, so verify throws for every name before the next line:
        /// read-only for jms-prefixed or read-only entries, unknown for unregistered names and
        /// incorrect-type for the rest.
        /// </summary>
        internal virtual void setShortField(System.String name, System.Int16 value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.SHORT);
            throw new TransportUnknownEnvelopeFieldException(name, "Short");
        }

        /// <summary>
        /// The only LONG entry in the registry is read-only, so verify throws for every name here
        /// as it does in setShortField.
        /// </summary>
        internal virtual void setLongField(System.String name, long value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.LONG);
            throw new TransportUnknownEnvelopeFieldException(name, "Long");
        }

        /// <summary>
        /// No registry entry has FLOAT type, so verify throws for every name; the same holds for
        /// the DOUBLE, BOOL and BYTE setters below.
        /// </summary>
        internal virtual void setFloatField(System.String name, float value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.FLOAT);
            throw new TransportUnknownEnvelopeFieldException(name, "Float");
        }

        internal virtual void setDoubleField(System.String name, double value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.DOUBLE);
            throw new TransportUnknownEnvelopeFieldException(name, "Double");
        }

        internal virtual void setBooleanField(System.String name, bool value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.BOOL);
            throw new TransportUnknownEnvelopeFieldException(name, "Boolean");
        }

        internal virtual void setByteField(System.String name, byte value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.BYTE);
            throw new TransportUnknownEnvelopeFieldException(name, "Byte");
        }

        /// <summary>
        /// Every BYTE_ARRAY entry in the registry is read-only, so verify throws for every name
        /// before the next line.
        /// </summary>
        internal virtual void setByteArrayField(System.String name, byte[] value_Renamed)
        {
            EnvelopeField.verify(name, TransportField.BYTE_ARRAY);
            throw new TransportUnknownEnvelopeFieldException(name, "ByteArray");

        }

        /// <summary>
        /// Looks only in _otherFields, so common fields such as destination are not found by name
        /// here, and the lookup parses any raw bytes first. A field that is not a
        /// TransportBasicField is reported as not found.
        /// </summary>
        internal virtual System.Object getField(System.String name)
        {
            TransportField tmp = findOtherField(name);
            if (tmp is TransportBasicField)
                return (((TransportBasicField)tmp).Value);
            throw new TransportFieldNotFoundException();
        }

        /// <summary>
        /// getIntField and getLongField below use the same lookup and differ only in the typed
        /// accessor they call.
        /// </summary>
        internal virtual System.String getStringField(System.String name)
        {
            TransportField tmp = findOtherField(name);
            if (tmp is TransportBasicField)
                return (((TransportBasicField)tmp).getStringValue());
            throw new TransportFieldNotFoundException();
        }

        internal virtual int getIntField(System.String name)
        {
            TransportField tmp = findOtherField(name);
            if (tmp is TransportBasicField)
                return (((TransportBasicField)tmp).getIntValue());
            throw new TransportFieldNotFoundException();
        }

        internal virtual long getLongField(System.String name)
        {
            TransportField tmp = findOtherField(name);
            if (tmp is TransportBasicField)
                return (((TransportBasicField)tmp).getLongValue());
            throw new TransportFieldNotFoundException();
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name in which the first match wins; absence,
        /// including a list that was never created, is signalled by TransportFieldNotFoundException
        /// rather than null.
        /// </summary>
        private TransportField findOtherField(System.String name)
        {
            if (_transportData != null)
            {
                unmarshalFields();
                _transportData = null;
            }
            if (_otherFields == null)
            {
                throw new TransportFieldNotFoundException();
            }
            TransportField field;
            for (int i = 0; i < _otherFields.Count; i++)
            {
                field = (TransportField)_otherFields[i];
                if (name.Equals(field.Name))
                {
                    return (field);
                }
            }
            throw new TransportFieldNotFoundException();
        }

        /// <summary>
        /// Validates and stores the envelope at offset without parsing its fields. The leading int
        /// is the total envelope length, which must cover at least the 8-byte header and fit in the
        /// remaining data, and the short after it is the field count. Example: with data.Length 200
        /// and offset 100, a length of 60 copies bytes 100 to 159 and returns 160, while a length
        /// of 120 exceeds the 100 bytes available and throws ArgumentException.
        /// </summary>
        protected internal virtual int unmarshal(byte[] data, int offset)
        {
            int valueLength = TransportUtils.unmarshalInt(data, offset);
            if (valueLength < 8 || valueLength > data.Length - offset)
            {
                throw new System.ArgumentException("Envelope length exceeds the available data", "data");
            }
            _valueLength = valueLength;
            _nFields = TransportUtils.unmarshalShort(data, offset + 4);
            _transportData = new byte[_valueLength];
            System.Array.Copy(data, offset, _transportData, 0, _valueLength);
            return offset + _valueLength;
        }

        /// <summary>
        /// Parses _nFields fields from the raw bytes, starting after the 8-byte header and stepping
        /// by each field's Length. Basic fields with a common name fill their slot and everything
        /// else is appended in order. It leaves _transportData set, so each caller nulls it
        /// afterwards to mark the parsed state as current.
        /// </summary>
        private void unmarshalFields()
        {
            if (_transportData == null)
                return ;
            int fieldOffset = 8;
            for (int i = 0; i < _nFields; i++)
            {
                TransportField tmpField = TransportField.unmarshal(_transportData, fieldOffset);
                if (tmpField is TransportBasicField)
                {
                    TransportBasicField basicField = (TransportBasicField)tmpField;
                    int idx = isCommonField(basicField);
                    if (idx > - 1)
                    {
                        _commonFields[idx] = basicField;
                    }
                    else
                    {
                        addToOtherFields(basicField);
                    }
                }
                else
                {
                    addToOtherFields(tmpField);
                }
                // Example: a first field of Length 32 at offset 8 puts the next field at offset
                // 40.
                fieldOffset += tmpField.Length;
            }
        }


        private void addToOtherFields(TransportField field)
        {
            if (_otherFields == null)
            {
                _otherFields = new System.Collections.ArrayList();
            }
            _otherFields.Add(field);
        }

        /// <summary>
        /// Returns the slot index for a common name, or -1; the index is only correct because
        /// COMMON_FIELD_NAMES is ordered like the IDX_ constants.
        /// </summary>
        private int isCommonField(TransportBasicField field)
        {
            System.String name = field.Name;
            for (int i = 0; i < COMMON_FIELD_NAMES.Length; i++)
            {
                if (name.Equals(COMMON_FIELD_NAMES[i]))
                {
                    return (i);
                }
            }
            return (- 1);
        }
        /// <summary>
        /// Writes the envelope at offset and returns the offset just past it; destination must have
        /// Length bytes free from offset. Untouched unmarshaled bytes are copied as they are, an
        /// empty envelope writes only the header, and otherwise the header is followed by the
        /// common fields in slot order and then the other fields in insertion order.
        /// </summary>
        public virtual int marshal(byte[] destination, int offset)
        {
            if (_transportData != null)
            {
                System.Array.Copy(_transportData, 0, destination, offset, _transportData.Length);
                return (offset + _transportData.Length);
            }
            else if (_nFields == 0)
            {
                offset = TransportUtils.marshalInt(destination, offset, _valueLength);
                offset = TransportUtils.marshalShort(destination, offset, 0);
                offset = TransportUtils.marshalShort(destination, offset, 0);
                return offset;
            }
            // Header: total length, field count, then a zero short, 8 bytes in all, which matches
            // the initial _valueLength.
            offset = TransportUtils.marshalInt(destination, offset, _valueLength);
            offset = TransportUtils.marshalShort(destination, offset, (System.Int16) _nFields);
            offset = TransportUtils.marshalShort(destination, offset, (short)0);
            for (int i = 0; i < _commonFields.Length; i++)
            {
                TransportField field = _commonFields[i];
                if (field != null)
                {
                    offset = field.marshal(destination, offset);
                }
            }
            if (_otherFields != null)
            {
                int otherFieldCnt = _otherFields.Count;
                for (int i = 0; i < otherFieldCnt; i++)
                {
                    TransportField field1 = (TransportField) _otherFields[i];
                    offset = field1.marshal(destination, offset);
                }
            }
            return (offset);
        }

        /// <summary>
        /// Reads an INT value straight from the raw bytes. The value starts at the field offset
        /// plus 8 plus the name length, passed through round4. A field found under this name but
        /// stored with another type is reported as not found.
        /// </summary>
        private int searchForIntField(byte[] encodedFieldName)
        {
            int offset = locateField(encodedFieldName);
            System.Int16 type = TransportUtils.unmarshalShort(_transportData, offset + LOC_FIELD_TYPE);
            System.Int16 nameLen = TransportUtils.unmarshalShort(_transportData, offset + LOC_FIELD_NAME_LENGTH);
            if (type == TransportField.INT)
            {
                int valOffset = TransportUtils.round4(offset + LOC_FIELD_NAME + nameLen);
                int retVal = TransportUtils.unmarshalInt(_transportData, valOffset);
                return (retVal);
            }
            throw new TransportFieldNotFoundException();

        }

        private long searchForLongField(byte[] encodedFieldName)
        {
            int offset = locateField(encodedFieldName);
            System.Int16 type = TransportUtils.unmarshalShort(_transportData, offset + LOC_FIELD_TYPE);
            System.Int16 nameLen = TransportUtils.unmarshalShort(_transportData, offset + LOC_FIELD_NAME_LENGTH);
            if (type == TransportField.LONG)
            {
                int valOffset = TransportUtils.round4(offset + LOC_FIELD_NAME + nameLen);
                long retVal = TransportUtils.unmarshalLong(_transportData, valOffset);
                return (retVal);
            }
            throw new TransportFieldNotFoundException();

        }

        /// <summary>
        /// The string's value area starts with an int that counts its own 4 bytes, so strLen - 4
        /// bytes of character data follow it.
        /// </summary>
        private System.String searchForStringField(byte[] encodedFieldName)
        {
            int offset = locateField(encodedFieldName);
            System.Int16 type = TransportUtils.unmarshalShort(_transportData, offset + LOC_FIELD_TYPE);
            System.Int16 nameLen = TransportUtils.unmarshalShort(_transportData, offset + LOC_FIELD_NAME_LENGTH);
            if (type == TransportField.STRING)
            {
                int valOffset = TransportUtils.round4(offset + LOC_FIELD_NAME + nameLen);
                int strLen = TransportUtils.unmarshalInt(_transportData, valOffset);
                System.String retVal = TransportUtils.unmarshalString16(_transportData, valOffset + 4, strLen - 4);
                return (retVal);
            }
            throw new TransportFieldNotFoundException();
        }

        /// <summary>
        /// Walks the raw fields in order by each field's length prefix and returns the start offset
        /// of the first one whose encoded name matches exactly. Each step checks that an 8-byte
        /// field header fits, that the field length is at least 8 and within the data, and that the
        /// name fits inside the field. A bad length or running out of fields gives
        /// TransportFieldNotFoundException instead of an out-of-range read.
        /// </summary>
        private int locateField(byte[] encodedFieldName)
        {
            if (_transportData == null)
            {
                throw new TransportFieldNotFoundException();
            }
            int fieldOffset = 8;
            for (int i = 0; i < _nFields; i++)
            {
                if (fieldOffset > _transportData.Length - LOC_FIELD_NAME)
                {
                    throw new TransportFieldNotFoundException();
                }
                int fieldLen = TransportUtils.unmarshalInt(_transportData, fieldOffset + LOC_FIELD_LENGTH);
                if (fieldLen < LOC_FIELD_NAME || fieldLen > _transportData.Length - fieldOffset)
                {
                    throw new TransportFieldNotFoundException();
                }
                System.Int16 nameLen = TransportUtils.unmarshalShort(_transportData, fieldOffset + LOC_FIELD_NAME_LENGTH);
                // Only names of equal length are compared, byte for byte against the precomputed
                // encoding.
                if (nameLen == encodedFieldName.Length && nameLen <= fieldLen - LOC_FIELD_NAME)
                {
                    int offset = fieldOffset + LOC_FIELD_NAME;
                    bool found = true;
                    for (int j = 0; j < encodedFieldName.Length; j++, offset++)
                    {
                        if (encodedFieldName[j] != _transportData[offset])
                        {
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        return fieldOffset;
                    }

                }
                fieldOffset += fieldLen;
            }
            throw new TransportFieldNotFoundException();
        }
        /// <summary>
        /// Recomputes _valueLength from scratch as 8 plus the Length of every parsed field,
        /// overwriting the running total; it reads only the parsed collections.
        /// </summary>
        protected internal virtual int calcLength()
        {
            _valueLength = 8;
            for (int i = 0; i < _commonFields.Length; i++)
            {
                _valueLength += (_commonFields[i] != null)?_commonFields[i].Length:0;
            }
            if (_otherFields != null)
            {
                for (int i = 0; i < _otherFields.Count; i++)
                {
                    _valueLength += ((TransportField) _otherFields[i]).Length;
                }
            }
            return (_valueLength);
        }


        /// <summary>
        /// Maps a type code to the name used in envelope exception messages; UNKNOWN and any
        /// unlisted code give "Unknown".
        /// </summary>
        internal static System.String typeToString(System.Int16 type)
        {
            switch (type)
            {

                case TransportField.BYTE:
                    return ("Byte");

                case TransportField.SHORT:
                    return ("Short");

                case TransportField.BOOL:
                    return ("Boolean");

                case TransportField.CHAR:
                    return ("Character");

                case TransportField.INT:
                    return ("Integer");

                case TransportField.LONG:
                    return ("Long");

                case TransportField.FLOAT:
                    return ("Float");

                case TransportField.DOUBLE:
                    return ("Double");

                case TransportField.STRING:
                    return ("String");

                case TransportField.BYTE_ARRAY:
                    return ("ByteArray");

                case TransportField.UNKNOWN:
                    return ("Unknown");
                default:
                    return ("Unknown");
            }
        }

        /// <summary>
        /// Registry entry holding the expected value type plus read-only and unsupported flags,
        /// looked up by verify.
        /// </summary>
        private class EnvelopeField
        {
            internal System.String _name;
            internal System.Int16 _type;
            internal bool _readOnly;
            internal bool _unsupported;

            internal EnvelopeField(System.String name, short type, bool readOnly, bool unsupported)
            {
                this._name = name;
                this._type = type;
                this._readOnly = readOnly;
                this._unsupported = unsupported;
            }

            /// <summary>
            /// The order of the checks decides which exception a caller sees: a jms prefix first,
            /// then an unregistered name, then the read-only flag, then a type mismatch. Example:
            /// setIntField("locale", 1) passes the first three checks and throws
            /// TransportIncorrectTypeForEnvelopeField with "String" and "Integer", while
            /// setStringField("uuid", ...) throws TransportReadOnlyEnvelopeField.
            /// </summary>
            internal static void  verify(System.String name, short type)
            {
            	if (name.StartsWith("jms"))
            	{
            		// attempt to modify or remove JMS headers via JMSHeaders not allowed
            		throw new TransportReadOnlyEnvelopeField(name, TransportEnvelope.typeToString(type));
            	}
                EnvelopeField fld = (EnvelopeField) _envelopeFields[name];
                if (fld == null)
                {

                    throw new TransportUnknownEnvelopeFieldException(name, TransportEnvelope.typeToString(type));
                }
                if (fld._readOnly)
                {

                    throw new TransportReadOnlyEnvelopeField(name, TransportEnvelope.typeToString(type));
                }
                if (fld._type != type)
                {

                    throw new TransportIncorrectTypeForEnvelopeField(name, TransportEnvelope.typeToString(fld._type), TransportEnvelope.typeToString(type));
                }
            }
        }
    }


}
