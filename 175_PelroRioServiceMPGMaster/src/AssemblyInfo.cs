using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Permissions;


// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
[assembly: AssemblyTitle("MPG_Master_Services")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("SolvaBex")]
[assembly: AssemblyProduct("MPG_Master_Services")]
[assembly: AssemblyCopyright("Copyright © SolvaBex 2012")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("4.72.*")]
[assembly: NeutralResourcesLanguage("en-IN")]
