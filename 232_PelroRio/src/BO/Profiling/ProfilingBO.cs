/*
 * Turns comma-separated lines from two feed formats into record objects, and defines the small
 * result and data types that the profiling code passes around. ParsedMDAFile and ParsedMDCFile
 * split each non-blank line on commas. They keep only lines with exactly 4 or 8 columns, building
 * MDARecord or MDCRecord objects that trim their fields. A parse succeeds only when every
 * non-blank line produced a record. PelroRioActionResponse carries a status and message, and
 * POSData holds a user code and role name pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using PelroRio.NDLib.Core.Com;

namespace PelroRio.BO.Profiling
{
	[DataContract]
	public class PelroRioActionResponse
	{
		/// <summary>
		/// Starts unsuccessful with an empty message, so code that builds one must set
		/// PS_Successful itself. DataContractSerializer does not run constructors, so these
		/// defaults apply only to instances created in code.
		/// </summary>
		internal PelroRioActionResponse()
		{
			this.ResponseMessage = string.Empty;
			this.Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
		}

		[DataMember]
		public string ResponseMessage { get; set; }
		[DataMember]
		public NDLib.Core.Com.Core_Const.ProcessStatus Status { get; set; }
	}

	internal class ParsedMDAFile
	{
		internal ParsedMDAFile()
		{ }

		/// <summary>
		/// Returns true with an empty message only when every non-blank line splits into exactly 4
		/// columns. records is always a new list, even on failure, and then holds whatever lines
		/// did parse.
		/// </summary>
		internal bool Parse(string[] dataLines, out List<MDARecord> records, out string responseMessage)
		{
			records = null;
			records = new List<MDARecord>();
			if (dataLines == null)
			{
				responseMessage = "dataLines parameter should not be null!";
				return false;
			}

			if (dataLines.Length == 0)
			{
				responseMessage = "dataLines parameter should not be empty!";
				return false;
			}

			string[] columns;
			int actualRowCount = dataLines.Length;
			foreach (var lineItem in dataLines)
			{
				// Blank or whitespace-only lines are dropped from the expected count. A null
				// element in the array would throw here.
				if (string.IsNullOrEmpty(lineItem.Trim()))
				{
					actualRowCount--;
					continue;
				}

				// The split does no quoting, so a value containing a comma yields more than 4
				// columns and that line is skipped without a record.
				columns = lineItem.Split(',');
				if (columns.Length == 4)
				{
					records.Add(new MDARecord(columns[0], columns[1], columns[2], columns[3]));
				}
			}

			// Example: 5 lines, 1 of them blank and 1 with 3 columns, give an expected count of 4
			// against 3 records, so this fails. The message reports 5, the raw line count, not 4.
			if (actualRowCount != records.Count)
			{
				responseMessage = "Parsing errors occurred. Lines read from file = " + dataLines.Length.ToString() + ". Parsed record count = " + records.Count.ToString();
				return false;
			}

			responseMessage = string.Empty;

			return true;
		}
	}

	internal class MDARecord
	{
		public MDARecord(string field1, string field2, string field3, string field4)
		{
			this.UserCode = field1.Trim();
			this.SetCode = field2.Trim();
			this.AttributeName = field3.Trim();
			this.AttributeValue = field4.Trim();
		}

		internal string UserCode { get; }
		internal string SetCode { get; }
		internal string AttributeName { get; }
		internal string AttributeValue { get; }
	}

	internal class ParsedMDCFile
	{
		internal ParsedMDCFile()
		{ }

		/// <summary>
		/// Same rules as the MDA parser, but a line must split into exactly 8 columns, in the order
		/// the MDCRecord constructor takes them.
		/// </summary>
		internal bool Parse(string[] dataLines, out List<MDCRecord> records, out string responseMessage)
		{
			records = null;
			records = new List<MDCRecord>();
			if (dataLines == null)
			{
				responseMessage = "dataLines parameter should not be null!";
				return false;
			}

			if (dataLines.Length == 0)
			{
				responseMessage = "dataLines parameter should not be empty!";
				return false;
			}

			string[] columns;
			int actualRowCount = dataLines.Length;
			foreach (var lineItem in dataLines)
			{
				if (string.IsNullOrEmpty(lineItem.Trim()))
				{
					actualRowCount--;
					continue;
				}

				columns = lineItem.Split(',');
				if (columns.Length == 8)
				{
					records.Add(new MDCRecord(columns[0], columns[1], columns[2], columns[3], columns[4], columns[5], columns[6], columns[7]));
				}
			}

			if (actualRowCount != records.Count)
			{
				responseMessage = "Parsing errors occurred. Lines read from file = " + dataLines.Length.ToString() + ". Parsed record count = " + records.Count.ToString();
				return false;
			}

			responseMessage = string.Empty;

			return true;
		}
	}

	internal class MDCRecord
	{
		public MDCRecord(string userCode, string roleName, string userFirstName, string userLastName1, string userLastName2, string email, string geography, string orgUnit)
		{
			this.UserCode = userCode.Trim();
			this.RoleName = roleName.Trim();
			// Strips role prefixes before trimming; Replace is case-sensitive and matches anywhere
			// in the text. Example: "ROLE 123" becomes "123", and "Role 45" becomes " 45" and then
			// "45".
			this.DerivedGroupID = roleName.Replace("ROLE ", "").Replace("Role", "").Replace("ROL ", "").Replace("Rol ", "").Trim();
			// Only the code and role name are trimmed without a null check, so a null for either
			// would throw. Values from the parser's split are never null.
			this.UserFirstName = userFirstName?.Trim();
			this.UserLastName1 = userLastName1?.Trim();
			this.UserLastName2 = userLastName2?.Trim();
			this.Email = email?.Trim();
			this.Geography = geography?.Trim();
			this.OrganizationalUnit = orgUnit?.Trim();
		}

		internal string UserCode { get; }
		internal string RoleName { get; }
		internal string DerivedGroupID { get; }
		internal string UserFirstName { get; set; }
		internal string UserLastName1 { get; set; }
		internal string UserLastName2 { get; set; }
		internal string Email { get; set; }
		internal string Geography { get; set; }
		internal string OrganizationalUnit { get; set; }
	}

	internal class POSData
	{
		public POSData() { }

		public string UserCode { get; set; }
		public string RoleName { get; set; }
	}
}
