using System.Runtime.Serialization;
using System.Runtime.CompilerServices;


namespace PelroRio.DataContracts.Grid
{


	/// <summary>
	/// this data contract works as a key on which grid's data will be stored. when a grid want to save data, this will be references to store it
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Grid/15/SEP/2015/GridIdentity/")]
	public class GridIdentity : IExtensibleDataObject
	{

		/// <summary>
		/// The properties together form the key under which a grid's settings are saved, so two
		/// grids differ only if at least one of these values differs.
		/// </summary>
		private string _ApplicationName;
		private string _ApplictionMode;
		private string _ContainerName;
		private string _GridType;
		private string _GridName;
		private string _UserID;
		private int _EntityID;

		/// <summary>
		/// represents the key "Application Name" in the grid identity 
		/// </summary>
		[DataMember]
		public string ApplicationName { get => _ApplicationName; set => _ApplicationName = value; }

		/// <summary>
		/// represents the key "ApplictionMode" in the grid identity 
		/// </summary>
		[DataMember]
		public string ApplictionMode { get => _ApplictionMode; set => _ApplictionMode = value; }

		/// <summary>
		/// represents the key "ContainerName" in the grid identity 
		/// </summary>
		[DataMember]
		public string ContainerName { get => _ContainerName; set => _ContainerName = value; }

		/// <summary>
		/// represents the key "GridType" in the grid identity 
		/// </summary>
		[DataMember]
		public string GridType { get => _GridType; set => _GridType = value; }

		/// <summary>
		/// represents the key "GridName" in the grid identity 
		/// </summary>
		[DataMember]
		public string GridName { get => _GridName; set => _GridName = value; }

		/// <summary>
		/// represents the key "User ID" in the grid identity 
		/// </summary>
		[DataMember]
		public string UserID { get => _UserID; set => _UserID = value; }

		/// <summary>
		/// represents the key "EntityID" in the grid identity 
		/// </summary>
		[DataMember]
		public int EntityID { get => _EntityID; set => _EntityID = value; }

		/// <summary>
		/// Holds members from a newer contract version that this type does not know, so they are
		/// written back unchanged on reserialization.
		/// </summary>
		private ExtensionDataObject _ExtensionData;
		public ExtensionDataObject ExtensionData { get => _ExtensionData; set => _ExtensionData = value; }
	}
}
