/*
 * Holds an application's mode and its numbered extra launch arguments as data contract members.
 * The numbering runs from 04 to 13, the same as the Arg members of
 * PelroRioCreateApplicationSessionRequest.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
	/// <summary>
	/// The mode and arguments an application was launched with.
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationProfile/")]
	public class PelroRioApplicationProfile
	{
		[DataMember]
		public string ApplicationMode { get; set; }
		/// <summary>
		/// Each ArgNN_Misc member is free text, and this type gives it no fixed meaning.
		/// </summary>
		[DataMember]
		public string Arg04_Misc { get; set; }
		[DataMember]
		public string Arg05_Misc { get; set; }
		[DataMember]
		public string Arg06_Misc { get; set; }
		[DataMember]
		public string Arg07_Misc { get; set; }
		[DataMember]
		public string Arg08_Misc { get; set; }
		[DataMember]
		public string Arg09_Misc { get; set; }
		[DataMember]
		public string Arg10_Misc { get; set; }
		[DataMember]
		public string Arg11_Misc { get; set; }
		[DataMember]
		public string Arg12_Misc { get; set; }
		[DataMember]
		public string Arg13_Misc { get; set; }
	}
}
