using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Grid
{


	/// <summary>
	/// this DataContract represents a grid setting. this data will be stored in the database
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Grid/15/SEP/2015/GridSettings/")]
	public class GridSettings
	{

		/// <summary>
		/// Key for the stored settings row; ColumnSettings holds the layout itself.
		/// </summary>
		private string _SettingID;
		private GridColumnSettings _ColumnSettings;

		/// <summary>
		/// represents the key for the grid
		/// </summary>
		[DataMember]
		public string SettingID { get => _SettingID; set => _SettingID = value; }

		/// <summary>
		/// represents the colums settings
		/// </summary>
		[DataMember]
		public GridColumnSettings ColumnSettings { get => _ColumnSettings; set => _ColumnSettings = value; }
	}
}
