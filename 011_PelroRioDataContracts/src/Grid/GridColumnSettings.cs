using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Runtime.Serialization.Json;

namespace PelroRio.DataContracts.Grid
{

	/// <summary>
	/// this DataContract will stor the information reguarding a specific grif's columns indices in a Json string format
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/Grid/15/SEP/2015/GridColumnSettings/")]
	public class GridColumnSettings 
	{

		private GridColumnIndices[] _Indices;
		private int _SortedColumnIndex;
		private int _SortOrder;
		private int _ColumnHeadersHeight;

		public GridColumnSettings()
		{
		}

		/// <summary>
		/// represents the indices data
		/// </summary>
		[DataMember(Name = "indices", Order = 1)]
		public  GridColumnIndices[] Indices { get { return _Indices; } set { _Indices = value; } }

		/// <summary>
		/// represents the sorted column data member. its like a serial number.
		/// </summary>
		[DataMember(Name = "sortedColumnIndex", Order = 2)]
		public  int SortedColumnIndex { get { return _SortedColumnIndex; } set { _SortedColumnIndex = value; } }

		/// <summary>
		/// represents the column sort order.
		/// </summary>
		[DataMember(Name = "sortOrder", Order = 3)]
		public  int SortOrder { get { return _SortOrder; } set { _SortOrder = value; } }

		/// <summary>
		/// represents the column height for the indices data
		/// </summary>
		[DataMember(Name = "columnHeadersHeight", Order = 4)]
		public  int ColumnHeadersHeight { get { return _ColumnHeadersHeight; } set { _ColumnHeadersHeight = value; } }

		/// <summary>
		/// converts the current object data to Json string
		/// </summary>
		/// <returns>the string</returns>
		public  string ToJSON()
		{
			string jsonStr = string.Empty;
			// The serializer writes UTF-8 bytes; ASCII decoding replaces any non-ASCII character
			// with '?', so such text does not survive.
			DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(GridColumnSettings));
			try
			{
				using (var ms = new MemoryStream())
				{
					ser.WriteObject(ms, this);
					jsonStr  = Encoding.ASCII.GetString(ms.ToArray());
					ms.Close();
				}
				return jsonStr;
			}
			catch (Exception ex)
			{
				// Rethrowing with "throw ex" resets the stack trace to this method.
				throw ex;
			}
			finally
			{
				ser = null;
			}
		}
	}
}
