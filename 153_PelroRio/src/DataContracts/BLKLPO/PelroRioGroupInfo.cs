/*
 * Carries a group's identifier and its numeric entity id as a plain settable record for the
 * data-contract serializer, with no checks on either value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BLKLPO
{
	[DataContract(Namespace = "http://PelroRio/DataContracts/BLKLPO/22/JAN/2016/PelroRioGroupInfo/")]
	public class PelroRioGroupInfo
	{
		#region Class Variables as Backing variables
		private string _GroupID;
		private int _GroupEntityID;
		#endregion Class Variables as Backing variables

		#region Constructor
		public PelroRioGroupInfo()
		{
			//* Default Constructor *//
		}
		#endregion Constructor

		#region Public Properties
		/// <summary>
		/// Order 1 and 2 fix GroupID before GroupEntityID on the wire, whatever the member names.
		/// </summary>
		[DataMember(Order = 1)]
		public string GroupID
		{
			get { return _GroupID; }
			set { _GroupID = value; }
		}

		[DataMember(Order = 2)]
		public int GroupEntityID
		{
			get { return _GroupEntityID; }
			set { _GroupEntityID = value; }
		}
		#endregion Public Properties
	}
}
