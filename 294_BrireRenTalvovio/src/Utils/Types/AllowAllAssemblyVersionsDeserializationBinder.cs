using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace BrireRen.Talvovio.Utils.Types
{
	/// <summary>
	/// Binder which allows deserialization across different versions.
	/// </summary>
	internal sealed class AllowAllAssemblyVersionsDeserializationBinder : SerializationBinder
	{
		/// <see cref="System.Runtime.Serialization.SerializationBinder.BindToType"/>
		public override Type BindToType(String assemblyName, String typeName)
		{
			// The requested assembly name and version are ignored; the type is looked up in the
			// executing assembly, and Type.GetType yields null when absent.
			String executingAssemblyName = Assembly.GetExecutingAssembly().FullName;
			return Type.GetType(String.Format("{0}, {1}", typeName, executingAssemblyName));
		}
		
	} // class AllowAllAssemblyVersionsDeserializationBinder
	
} // namespace BrireRen.Talvovio.Utils.Types
