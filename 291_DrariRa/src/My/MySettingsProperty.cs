/*
 * Exposes the shared, synchronized MySettings.Default through a static Settings property; the
 * validator and the PelroRioApp updater read TRACEPATH through it for their log directory.
 */
namespace DrariRa.My
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static class MySettingsProperty
    {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal static MySettings Settings {
            get {
                return MySettings.Default;
            }
        }
    }
}
