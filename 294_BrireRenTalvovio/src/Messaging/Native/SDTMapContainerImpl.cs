/*
 * Wraps a native structured-data map container, reached through an opaque handle, as a managed
 * IMapContainer whose fields are keyed by name. The operations share one pattern. They reject a
 * closed container and null arguments, then call the matching MAdapter function with the handle.
 * They return at once on TALVOVIO_OK and otherwise hand the return code to a Utilities guard,
 * which turns it into an exception. Add methods write typed fields, Get methods read them back by
 * name, GetNext walks the fields in turn, and CreateMap and CreateStream build nested containers
 * through InteropUtilities. The closed flag and the handle are not declared here but inherited, so
 * every method reads the same state.
 */
using System;
using System.Collections.Generic;
using BrireRen.Talvovio.Messaging.SDT;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging.Native
{

    /// <summary>
    /// Map flavour of the container wrapper: ContainerBase holds the native handle, the closed flag
    /// and any unmanaged buffer, and this class adds name-keyed field access on top of them.
    /// </summary>
    internal class SDTMapContainerImpl : ContainerBase, IMapContainer
    {
        /// <summary>
        /// Sentinel pair with a null key and a null value, returned by GetNext when the native call
        /// reports something other than OK and GuardAgainstFail does not throw. Callers can stop
        /// iterating when the returned Key is null. KeyValuePair is a struct, so each caller
        /// receives its own copy of it.
        /// </summary>
        static KeyValuePair<string, ISDTField> NULL_KEY_VALUE = new KeyValuePair<string, ISDTField>(null, null);

        /// <summary>
        /// Wraps an existing native map handle with no unmanaged byte buffer: the base receives
        /// IntPtr.Zero and a size of 0.
        /// </summary>
        internal SDTMapContainerImpl(IntPtr opaqueMapContainer)
            : base(opaqueMapContainer, IntPtr.Zero, 0)
        {
        }

        /// <summary>
        /// Wraps a native map handle together with an unmanaged byte buffer and its size, both
        /// handed unchanged to ContainerBase.
        /// </summary>
        internal SDTMapContainerImpl(IntPtr opaqueMapContainer, IntPtr unmanagedByteBuffer, int unmanagedByteBufferSize)
            : base(opaqueMapContainer, unmanagedByteBuffer, unmanagedByteBufferSize)
        {
        }
        /// <summary>
        /// Removes the named field from the native map. A missing name is reported as
        /// FieldNotFoundException rather than returning quietly, so a caller can tell "deleted"
        /// from "never there".
        /// </summary>
        public void DeleteField(string name)
        {
            // The closed check comes before the argument check, so a closed container reports
            // InvalidOperationException even when name is also null.
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot delete within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // Success returns immediately, and only the failure paths below build their message
            // strings.
            ReturnCode rc = MAdapter.MSDTDeleteField(m_opaqueContainer, name);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }

            // NOT_FOUND is tested before the generic guard so it surfaces as the more specific
            // FieldNotFoundException carrying the field name.
            if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
            {
                throw new FieldNotFoundException(name, name + " not found in IMapContainer");
            }

            // Any other non-OK code goes to GuardAgainstFail. If that guard does not throw for the
            // code, the method simply returns.
            Utilities.GuardAgainstFail(rc, "Failed to delete from IMapContainer with name: " + name);
        }

        /// <summary>
        /// Reads a field of any type as an ISDTField, without knowing its type in advance, unlike
        /// the typed getters further down.
        /// </summary>
        public ISDTField GetField(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get field within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            ISDTField result;
            // The adapter fills result through the out parameter, and the value is used only when
            // rc is TALVOVIO_OK.
            ReturnCode rc = MAdapter.MSDTGetField(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            // Unlike DeleteField, the generic guard runs here before the NOT_FOUND test, so
            // FieldNotFoundException is reached only for a NOT_FOUND code that GuardAgainstFail
            // lets through.
            Utilities.GuardAgainstFail(rc, "Failed to get field from IMapContainer with name: " + name);
            // A NOT_FOUND code that passes the guard raises FieldNotFoundException, using the name
            // both as the exception's field and in its message.
            if (rc == ReturnCode.TALVOVIO_NOT_FOUND)
            {
                throw new FieldNotFoundException(name, name + " not found in IMapContainer");
            }
            // Any remaining code that neither guard nor the NOT_FOUND test stops yields null
            // instead of a field.
            return null;
        }

        /// <summary>
        /// Returns the next name and field pair from the native map's own iteration position.
        /// Repeated calls walk the fields in turn, so the order is whatever the native side keeps.
        /// No name argument is needed.
        /// </summary>
        public KeyValuePair<string, ISDTField> GetNext()
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get next within a closed IMapContainer");
            }
            ISDTField field;
            string name;
            // Name and field both come back through out parameters and are packed into one pair
            // only on success.
            ReturnCode rc = MAdapter.MSDTGetNextField(m_opaqueContainer, out name, out field);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return new KeyValuePair<string, ISDTField>(name, field);
            }
            // Non-OK codes go to GuardAgainstFail first. Codes it does not treat as failures fall
            // through to the sentinel below.
            Utilities.GuardAgainstFail(rc, "Failed to get next field from IMapContainer");
            // Returning NULL_KEY_VALUE instead of throwing lets a loop end on a null Key once the
            // native side stops yielding fields.
            return NULL_KEY_VALUE;
        }

        /// <summary>
        /// Adds a boolean field under the given name. This is the simplest form of the Add pattern:
        /// a closed check, a null name check, the adapter call, then GuardAgainstNotOk on any code
        /// other than OK.
        /// </summary>
        public void AddBool(string name, bool value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add boolean within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name","field's name cannot be null");
            }

            // The bool is passed straight to the adapter, and no range check is needed for a
            // two-valued type.
            ReturnCode rc = MAdapter.MSDTAddBool(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            // GuardAgainstNotOk is used here rather than GuardAgainstFail, and it receives a
            // message that includes both the name and the value.
            Utilities.GuardAgainstNotOk(rc, "Failed to add boolean field in IMapContainer with name: " + name + "  value: " + value);
        }

        /// <summary>
        /// Adds an unsigned 8-bit field. The Byte parameter already limits the value to 0..255, so
        /// unlike AddInt8 there is no explicit range check.
        /// </summary>
        public void AddUInt8(string name, Byte value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint8 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddUInt8(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add uint8 field in IMapContainer with name: " + name + "  value: " + value);
        }

        /// <summary>
        /// Adds a signed 8-bit field from an Int16 parameter, so the range has to be checked by
        /// hand before the value reaches the native side.
        /// </summary>
        public void AddInt8(string name, Int16 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int8 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            // Accepts only -128..127. For example, 200 fails the upper bound and -129 fails the
            // lower bound, each raising ArgumentOutOfRangeException with the offending value.
            if (value < sbyte.MinValue || value > sbyte.MaxValue)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }

            // Only values that passed the sbyte range test reach the adapter, still carried in the
            // Int16.
            ReturnCode rc = MAdapter.MSDTAddInt8(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add int8 field in IMapContainer with name: " + name + "  value: " + value);
        }

        /// <summary>
        /// Adds an unsigned 16-bit field taken as Int32, since negative values must be rejectable
        /// and values above 32767 must be representable.
        /// </summary>
        public void AddUInt16(string name, Int32 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint16 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            // Accepts only 0..65535. For example, 65536 and -1 are rejected, while 65535 passes.
            if (value < ushort.MinValue || value > ushort.MaxValue)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }
            ReturnCode rc = MAdapter.MSDTAddUInt16(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add uint16 field in IMapContainer with name: " + name + "  value: " + value);
        }

        /// <summary>
        /// Adds a signed 16-bit field. The Int16 parameter already covers the full range, so only
        /// the name is checked.
        /// </summary>
        public void AddInt16(string name, Int16 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int16 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddInt16(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add int16 field in IMapContainer with name: " + name + "  value: " + value);
        }

        /// <summary>
        /// Adds an unsigned 32-bit field taken as Int64 so that the whole 0..4294967295 range fits
        /// in a signed type.
        /// </summary>
        public void AddUInt32(string name, Int64 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint32 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            // The comparison against uint bounds is done in long. For example, 4294967296 exceeds
            // uint.MaxValue and is rejected, as is any negative value.
            if (value < uint.MinValue || value > uint.MaxValue)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }

            ReturnCode rc = MAdapter.MSDTAddUInt32(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add uint32 field in IMapContainer with name: " + name + "  value: " + value);
        }

        /// <summary>
        /// Adds a signed 32-bit field. The parameter type bounds the value, so the only checks are
        /// the closed state and the name.
        /// </summary>
        public void AddInt32(string name, Int32 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int32 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddInt32(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add int32 field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds a signed 64-bit field. The full Int64 range is accepted without any checks on the
        /// value.
        /// </summary>
        public void AddInt64(string name, Int64 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add int64 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddInt64(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add int64 field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds an unsigned 64-bit field taken as Int64. Only the sign is checked, so the largest
        /// value that can be passed is long.MaxValue.
        /// </summary>
        public void AddUInt64(string name, Int64 value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add uint64 within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            // Negative values are rejected, for example -1. Zero and every positive long are
            // passed on unchanged.
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException("value", value, value + " is out of range");
            }
            ReturnCode rc = MAdapter.MSDTAddUInt64(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add uint64 field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds a char field, passing the 16-bit .NET char to the adapter unchanged.
        /// </summary>
        public void AddChar(string name, char value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add char within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            ReturnCode rc = MAdapter.MSDTAddChar(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add char field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds a single-precision field. The value is not range-checked, so NaN and infinities
        /// reach the adapter as given.
        /// </summary>
        public void AddFloat(string name, Single value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add float within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddFloat(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add float field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds a double-precision field. Like AddFloat, it forwards any double without checking
        /// the value.
        /// </summary>
        public void AddDouble(string name, double value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add double within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            ReturnCode rc = MAdapter.MSDTAddDouble(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add double field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds a string field. Both the name and the value must be non-null, but an empty string
        /// is not rejected here.
        /// </summary>
        public void AddString(string name, string value)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add string within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            // A null value is refused before the native call, so callers who want a null field
            // must use AddNull instead.
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            ReturnCode rc = MAdapter.MSDTAddString(m_opaqueContainer, name, value);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add string field in IMapContainer with name: " + name + " value: " + value);
        }

        /// <summary>
        /// Adds a destination field. The IDestination object itself goes to the adapter, which
        /// decides how to encode it.
        /// </summary>
        public void AddDestination(string name, IDestination destination)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add destination within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            // Null destinations are rejected with a message naming the value, which distinguishes
            // this case from a null name.
            if (destination == null)
            {
                throw new ArgumentNullException("destination", "field's value cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddDestination(m_opaqueContainer, name, destination);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add detstination field in IMapContainer with name: " + name + " value: " + destination);
        }

        /// <summary>
        /// Adds a byte array field. The array must be non-null, while a zero-length array passes
        /// these checks.
        /// </summary>
        public void AddByteArray(string name, byte[] values)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add byte array within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            if (values == null)
            {
                throw new ArgumentNullException("values", "field's values cannot be null");
            }

            ReturnCode rc = MAdapter.MSDTAddByteArray(m_opaqueContainer, name, values);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            // The failure message reports only the array length, not its contents, which keeps the
            // text short for large payloads.
            Utilities.GuardAgainstNotOk(rc, "Failed to add byte array field in IMapContainer with name: " + name + " length: " + values.Length);
        }

        /// <summary>
        /// Adds a field that carries no value, only a name, and is the way to store a null entry in
        /// the map.
        /// </summary>
        public void AddNull(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add null field within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            ReturnCode rc = MAdapter.MSDTAddNull(m_opaqueContainer, name);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add null field in IMapContainer with name: " + name);
        }

        /// <summary>
        /// Adds an embedded message field. A null message is rejected, and the message object is
        /// passed to the adapter as given.
        /// </summary>
        public void AddSmfMsg(string name, ISmfMessage message)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add smf message within a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            if (message == null)
            {
                throw new ArgumentNullException("message", "field's value cannot be null");
            }
            ReturnCode rc = MAdapter.MSDTAddSmfMsg(m_opaqueContainer, name, message);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add smf message field in IMapContainer with name: " + name);
        }

        /// <summary>
        /// Adds a field of a type this layer does not model, taken from an IUnknownSDTField, which
        /// is presumably one obtained when reading.
        /// </summary>
        public void AddUnknownField(string name, IUnknownSDTField unknownField)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add unknown field to a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            if (unknownField == null)
            {
                throw new ArgumentNullException("unknownField");
            }
            // Passes the unknown field object through unchanged. Success and failure are handled
            // the same way as for the other Add methods.
            ReturnCode rc = MAdapter.MSDTAddUnkownField(m_opaqueContainer, name, unknownField);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add unknown field to IMapContainer with name: " + name);
        }

        /// <summary>
        /// Adds an existing container, either a map or a stream, as a nested field under the given
        /// name.
        /// </summary>
        public void AddSDTContainer(string name, ISDTContainer container)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot add an ISDTContainer instance to a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name", "field's name cannot be null");
            }
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            // The cast to ContainerBase requires the argument to derive from that class, and any
            // other ISDTContainer implementation raises InvalidCastException here. The native side
            // receives only the nested container's unmanaged handle.
            ReturnCode rc = MAdapter.MSDTAddSDTContainer(m_opaqueContainer, name, ((ContainerBase)container).GetUnmanagedHandle());
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstNotOk(rc, "Failed to add an ISDTContainer field to IMapContainer with name: " + name);
        }

        /// <summary>
        /// Reads a boolean field by name. The typed getters share one failure path:
        /// GuardAgainstFieldNotFound runs first, then GuardAgainstNotOk.
        /// </summary>
        public bool GetBool(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get bool field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            bool result;
            ReturnCode rc = MAdapter.MSDTGetBool(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            // Checking for a missing field first lets it surface as the specific field-not-found
            // error before the generic non-OK guard sees the code.
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get bool field in IMapContainer with name: " + name);
            // Reached only if neither guard throws. It returns whatever value the adapter wrote to
            // the out parameter.
            return result;
        }

        /// <summary>
        /// Reads an unsigned 8-bit field as a Byte, using the same two-guard failure path as
        /// GetBool.
        /// </summary>
        public Byte GetUInt8(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint8 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            byte result;
            ReturnCode rc = MAdapter.MSDTGetUInt8(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get uint8 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a signed 8-bit field, widened to Int16 to match the parameter type of AddInt8.
        /// </summary>
        public Int16 GetInt8(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int8 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            short result;
            ReturnCode rc = MAdapter.MSDTGetInt8(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get int8 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads an unsigned 16-bit field as Int32, mirroring AddUInt16, so a stored 65535 comes
        /// back as 65535 rather than a negative short.
        /// </summary>
        public Int32 GetUInt16(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint16 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            int result;
            ReturnCode rc = MAdapter.MSDTGetUInt16(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get uint16 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a signed 16-bit field as Int16, using the same missing-field then non-OK guard
        /// order.
        /// </summary>
        public Int16 GetInt16(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int16 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            short result;
            ReturnCode rc = MAdapter.MSDTGetInt16(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get int16 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads an unsigned 32-bit field as Int64, mirroring AddUInt32, so values up to 4294967295
        /// come back positive.
        /// </summary>
        public Int64 GetUInt32(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint32 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            long result;
            ReturnCode rc = MAdapter.MSDTGetUInt32(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get uint32 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a signed 32-bit field as Int32.
        /// </summary>
        public Int32 GetInt32(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int32 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            int result;
            ReturnCode rc = MAdapter.MSDTGetInt32(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get int32 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a signed 64-bit field as Int64.
        /// </summary>
        public Int64 GetInt64(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get int64 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            long result;
            ReturnCode rc = MAdapter.MSDTGetInt64(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get int64 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads an unsigned 64-bit field into an Int64, the same type that AddUInt64 accepts.
        /// </summary>
        public Int64 GetUInt64(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get uint64 field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            long result;
            ReturnCode rc = MAdapter.MSDTGetUInt64(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get uint64 field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a char field, using the same lookup and guard sequence as the numeric getters.
        /// </summary>
        public char GetChar(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get char field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            char result;
            ReturnCode rc = MAdapter.MSDTGetChar(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get char field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a single-precision field. No conversion happens on the managed side.
        /// </summary>
        public float GetFloat(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get float field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            float result;
            ReturnCode rc = MAdapter.MSDTGetFloat(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get float field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a double-precision field, returning the adapter's out value on success.
        /// </summary>
        public double GetDouble(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get double field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            double result;
            ReturnCode rc = MAdapter.MSDTGetDouble(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get double field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a string field. Whether an empty string or null can come back on success depends
        /// on the adapter's out value.
        /// </summary>
        public string GetString(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get string field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            string result;
            ReturnCode rc = MAdapter.MSDTGetString(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get string field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a destination field as an IDestination built by the adapter.
        /// </summary>
        public IDestination GetDestination(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get destination field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            IDestination result;
            ReturnCode rc = MAdapter.MSDTGetDestination(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get destination field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a byte array field. The array is the one the adapter writes to the out parameter.
        /// </summary>
        public byte[] GetByteArray(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get byte array field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            byte[] result;
            ReturnCode rc = MAdapter.MSDTGetByteArray(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get byte array field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Checks that the named field exists as a null field, returning nothing on success. A
        /// missing name or any other non-OK code is turned into an exception by the guards.
        /// </summary>
        public void GetNull(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get null field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            // Only the return code matters here, because a null field carries no value to hand
            // back.
            ReturnCode rc = MAdapter.MSDTGetNull(m_opaqueContainer, name);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get(skip over) null field in IMapContainer with name: " + name);
        }

        /// <summary>
        /// Reads an embedded message field as an ISmfMessage produced by the adapter.
        /// </summary>
        public ISmfMessage GetSmfMsg(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get SmfMsg field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            ISmfMessage result;
            ReturnCode rc = MAdapter.MSDTGetSmfMsg(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get SmfMsg field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// Reads a nested map field by name and returns it as an IMapContainer supplied by the
        /// adapter.
        /// </summary>
        public IMapContainer GetMap(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get map field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            IMapContainer result;
            ReturnCode rc = MAdapter.MSDTGetMap(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get sub map field in IMapContainer with name: " + name);
            return result;
        }
        /// <summary>
        /// Reads a nested stream field by name and returns it as an IStreamContainer supplied by
        /// the adapter.
        /// </summary>
        public IStreamContainer GetStream(string name)
        {
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot get stream field from a closed IMapContainer");
            }
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            IStreamContainer result;
            ReturnCode rc = MAdapter.MSDTGetStream(m_opaqueContainer, name, out result);
            if (rc == ReturnCode.TALVOVIO_OK)
            {
                return result;
            }
            Utilities.GuardAgainstFieldNotFound(rc, name, name + " not found in IMapContainer");
            Utilities.GuardAgainstNotOk(rc, "Failed to get sub stream field in IMapContainer with name: " + name);
            return result;
        }

        /// <summary>
        /// This function creates a map SDT field within an ISDTMap container.
        /// </summary> 
        /// <param name="name">Name of the map field to be created in the ISDTMap container - cannot be null</param> 
        /// <returns>An SDT map container wrapped by IMapContainer interface</returns> 
        public IMapContainer CreateMap(String name)
        {
            // Here the name check comes before the closed check, the reverse of the Add and Get
            // methods, so a null name on a closed container raises ArgumentNullException.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot create a map within a closed IMapContainer");
            }
            // Uses GetUnmanagedHandle() rather than m_opaqueContainer directly. InteropUtilities
            // creates the nested map and returns its wrapper, so the new container is reached only
            // through the returned object.
            return InteropUtilities.SDTCreateMapInContainer(GetUnmanagedHandle(), name);
        }
 
        /// <summary>
        /// This function creates a stream SDT field within an ISDTMap container. 
        /// </summary> 
        /// <param name="name">Name of the stream field to be created in the ISDTMap container - cannot be null</param> 
        /// <returns>An SDT stream container wrapped by IStreamContainer interface</returns> 
        public IStreamContainer CreateStream(String name)
        {
            // Same order as CreateMap: a null name is rejected before the closed state is checked.
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            if (m_isClosed == Utilities.TRUE)
            {
                throw new InvalidOperationException("Cannot create a stream within a closed IMapContainer");
            }
            // Delegates to InteropUtilities with this container's unmanaged handle, and the
            // returned IStreamContainer is the only reference the caller gets to the new stream.
            return InteropUtilities.SDTCreateStreamInContainer(GetUnmanagedHandle(), name);
        }
    }
}
