/*
 * Read-only view over an SDKVersionImpl created per instance: each property forwards to one of its
 * fields, Equals and GetHashCode compare instances, and ToString formats the values as
 * tab-indented lines.
 */
using System.Reflection;

namespace BrireRen.Talvovio.Messaging.Native {
  internal class Version : IVersion {
    private SDKVersionImpl impl;

    internal Version() {
      this.impl = new SDKVersionImpl();
    }

    #region -CONTRACT-

    public string AssemblyVersion {
      get {
        return this.impl._AssemblyVersion;
      }
    }

    public string AssemblyFileVersion {
      get {
        return this.impl._FileVersion;
      }
    }

    public string AssemblyInformationalVersion {
      get {
        return this.impl._InformationalVersion;
      }
    }

    public string AssemblyBuildDate {
      get {
        return this.impl._BuildDate;
      }
    }

    public string NatvieTalvoVioVersion {
      get {
        return this.impl._NativeVersion;
      }
    }

    public string NativeTalvoVioBuildDate {
      get {
        return this.impl._NativeBuildDate;
      }
    }

    public string NativeTalvoVioVariant {
      get {
        return this.impl._NativeVariant;
      }
    }

    /// <summary>
    /// Compares six values; AssemblyInformationalVersion is not part of equality.
    /// </summary>
    public override bool Equals(object obj) {
      IVersion other = obj as IVersion;
      if (other == null) {
        return false;
      }

      return (this.AssemblyBuildDate.Equals(other.AssemblyBuildDate) && this.AssemblyFileVersion.Equals(other.AssemblyFileVersion) && this.AssemblyVersion.Equals(other.AssemblyVersion) && this.NativeTalvoVioBuildDate.Equals(other.NativeTalvoVioBuildDate) && this.NativeTalvoVioVariant.Equals(other.NativeTalvoVioVariant) && this.NatvieTalvoVioVersion.Equals(other.NatvieTalvoVioVersion));
    }

    /// <summary>
    /// Hashing only the file version stays consistent with Equals, because instances that Equals
    /// treats as equal always share that value.
    /// </summary>
    public override int GetHashCode() {
      return this.AssemblyFileVersion.GetHashCode();
    }

    /// <summary>
    /// Produces one tab-indented, newline-terminated line per property, seven in all, in the order
    /// below.
    /// </summary>
    public override string ToString() {
      Utils.Types.Utilities.SafeStringBuilder strBuf = new Utils.Types.Utilities.SafeStringBuilder(new System.Text.StringBuilder());
      strBuf.Append("\tAssembly Informational Version: ").Append(this.AssemblyInformationalVersion).Append("\n");
      strBuf.Append("\tAssembly File Version: ").Append(this.AssemblyFileVersion).Append("\n");
      strBuf.Append("\tAssembly Version: ").Append(this.AssemblyVersion).Append("\n");
      strBuf.Append("\tAssembly Build Date: ").Append(this.AssemblyBuildDate).Append("\n");
      strBuf.Append("\ttalvoVio Version: ").Append(this.NatvieTalvoVioVersion).Append("\n");
      strBuf.Append("\ttalvoVio Build Date: ").Append(this.NativeTalvoVioBuildDate).Append("\n");
      strBuf.Append("\ttalvoVio Variant: ").Append(this.NativeTalvoVioVariant).Append("\n");
      return strBuf.ToString();
    }
    #endregion
  }
}
