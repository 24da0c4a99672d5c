using System;
using System.Collections;
using System.Reflection;

namespace dradaNor.Msg.Impl 
{
	/// <summary>
	/// The connection meta-data provides configuration information about a provider. It is recommended that providers
	/// be actively pessimistic regarding the returned values.
	/// </summary>
	internal class ConnectionMetaData : IConnectionMetaData
	{
		private static readonly int		MSG_MAJOR_VERSION = 9;
		private static readonly int		MSG_MINOR_VERSION = 0;
		private static readonly string	MSG_VERSION = "9.0";

		private static AssemblyName assemblyName;
		private static ConnectionMetaData instance = new ConnectionMetaData();

		/// <summary>
		/// Get the only instance of ConnectionMetaData.
		/// </summary>
		/// <returns>
		/// The only instance of ConnectionMatData
		/// </returns>
		public static ConnectionMetaData GetInstance()
		{
			return instance;
		}
		/// <summary>
		/// Creates an instance of a ConnectionMetaData object.
		/// </summary>
		private ConnectionMetaData()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			assemblyName = new AssemblyName(assembly.FullName);
		}

		/// <summary>
		/// Gets the version of this provider. For example: "9.0"
		/// </summary>
		public string MsgVersion
		{
			get { return MSG_VERSION; }
		}
		/// <summary>
		/// Gets the major version number of this provider.
		/// </summary>
		public int MsgMajorVersion
		{
			get { return MSG_MAJOR_VERSION; }
		}
		/// <summary>
		/// Gets the minor version number of this provider.
		/// </summary>
		public int MsgMinorVersion
		{
			get { return MSG_MINOR_VERSION; }
		}
		/// <summary>
		/// Gets the API major version number, taken from the assembly version.
		/// </summary>
		public int MsgAPIMajorVersion
		{
			get { return assemblyName.Version.Major; }
		}
		/// <summary>
		/// Gets the API minor version number, taken from the assembly version.
		/// </summary>
		public int MsgAPIMinorVersion
		{
			get { return assemblyName.Version.Minor; }
		}
		/// <summary>
		/// Gets the API version of this provider, taken from the assembly version.
		/// </summary>
		public string MsgAPIVersion
		{
			get { return assemblyName.Version.ToString(); }
		}
		/// <summary>
		/// Gets an enumeration of the optional JMS properties.
		/// </summary>
		public IEnumerator MsgXPropertyNames
		{
			get
			{
				ArrayList properties = new ArrayList();
				properties.Add("JMSXGroupID");
				properties.Add("JMSXGroupSeq");
				properties.Add("JMSXDeliveryCount");
				return properties.GetEnumerator();
			}
		}
	}
}
