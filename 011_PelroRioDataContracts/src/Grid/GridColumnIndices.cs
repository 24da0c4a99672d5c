using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Grid
{


	/// <summary>
	/// this DataContract will stor the information reguarding a specific grif's column indix in a Json string format
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Grid/15/SEP/2015/GridColumnIndices/")]
	public class GridColumnIndices
	{

		/// <summary>
		/// ColumnIndex identifies the column, DisplayIndex is where it is shown; the two differ
		/// once a user reorders columns.
		/// </summary>
		private int _ColumnIndex;
		private int _DisplayIndex;
		private int _Width;

		/// <summary>
		/// represents the column index
		/// </summary>
		[DataMember(Name = "columnIndex")]
		public int ColumnIndex { get => _ColumnIndex; set => _ColumnIndex = value; }

		/// <summary>
		/// represents the index of the column on the display
		/// </summary>
		[DataMember(Name = "displayIndex")]
		public int DisplayIndex { get => _DisplayIndex; set => _DisplayIndex = value; }

		/// <summary>
		/// represents the column width
		/// </summary>
		[DataMember(Name = "width")]
		public  int Width { get => _Width; set => _Width = value; }
	}
}
