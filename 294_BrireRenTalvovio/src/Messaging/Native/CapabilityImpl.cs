using SDT=BrireRen.Talvovio.Messaging.SDT;

namespace BrireRen.Talvovio.Messaging.Native {
  /** 
   * This class represents a capability in the context of a Basic Message
   */
  internal class CapabilityImpl : ICapability {
    /**
     * Constructor
     * @param type
     * @param value
     */
    public CapabilityImpl(CapabilityType type, SDT.ISDTField value) {
      m_type = type;
      m_value = value;
    }
    /**
     * Get the value portion of this capability.
     * @return SDT.ISDTField
     */
    public SDT.ISDTField Value {
      get { return m_value; }
    }
    /**
     * Get the type portion of this capability.
     * @return CapabilityType
     */
    public CapabilityType Type {
      get { return m_type; }
    }

    /**
     * Test passed capability object for equality by comparison of the values of their
     * fields.
     */
    public override bool Equals(object obj) {
      if (obj == null) return false;
      // Any ICapability can compare equal, not only a CapabilityImpl.
      ICapability p = obj as ICapability;
      if (p == null) return false;
      return Type.Equals(p.Type) && Value.Equals(p.Value);
    }
    /**
     * Test passed capability object for equality by comparison of the values of their
     * fields.
     */
    public bool Equals(ICapability p) {
      if (p == null) return false;
      return Type.Equals(p.Type) && Value.Equals(p.Value);
    }
    /// <summary>
    /// Hashes on the type only, so two capabilities that Equals treats as equal (same type and
    /// value) always share a hash code. Same-type capabilities with different values collide but
    /// stay distinct.
    /// </summary>
    public override int GetHashCode() {
      return Type.GetHashCode();
    }

    readonly private CapabilityType m_type;
    readonly private SDT.ISDTField m_value;
  }
}
