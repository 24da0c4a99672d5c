/*
 * Wraps one native structured-data field struct as an ISDTField. The type is exposed directly,
 * while the value is converted to a managed object on first read and then cached. Two fields are
 * equal when their values match by object.Equals and their types match. The hash uses the value
 * alone, so equal fields hash alike.
 */
using Epi = BrireRen.Talvovio.Messaging.Native.Interop;
using SDT = BrireRen.Talvovio.Messaging.SDT;

namespace BrireRen.Talvovio.Messaging.Native
{
    class SDTFieldImpl : SDT.ISDTField
    {
        private Epi.SDTField_Struct m_field;
        private object m_value;

        internal SDTFieldImpl(Epi.SDTField_Struct fieldStruct)
        {
            m_field = fieldStruct;
        }

        public SDT.SDTFieldType Type
        {
            get { return m_field.type; }
        }

        public object Value
        {
            get
            {
                // A conversion that yields null is not cached, so it is repeated on every read.
                if (m_value == null)
                {
                    m_value = InteropUtilities.GetSDTFieldValue(m_field);
                }
                return m_value;
            }
        }

        public override int GetHashCode()
        {
            object value = this.Value;
            return value == null ? 0 : value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            SDT.ISDTField sdtObj = obj as SDT.ISDTField;
            if (sdtObj == null)
                return false;
            else
            {
                // Values are compared first and types second. Two fields with equal values but
                // different types are therefore unequal.
                if (object.Equals(this.Value, sdtObj.Value) == true)
                {
                    return this.Type.Equals(sdtObj.Type);
                }
                return false;
            }
        }

        public bool Equals(SDT.ISDTField p)
        {
            if (p == null) return false;
            if (object.Equals(this.Value, p.Value) == true)
            {
                return this.Type.Equals(p.Type);
            }
            return false;
        }
    }
}
