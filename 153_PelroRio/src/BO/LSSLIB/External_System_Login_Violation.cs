/*
 * Holds one login violation reported for an external system and turns it into XML. The constructor
 * gives every field a default, so ToXML gets no null from a freshly built object. ToXML puts the
 * property values into a one-row DataTable named LoginViolation, places it in a DataSet named
 * ExternalSystem, and returns that set's XML text.
 */
using System;
using System.Data;

namespace PelroRio.BO.LSSLIB
{
	internal class External_System_Login_Violation
	{
		private string _LVES_External_Id;
		private DateTime _LVES_DateTime;
		private string _LVES_IP;
		private int _LVES_Attempts;
		private string _LVES_Action;
		private string _LVES_ExternalSystemMessage;
		private string _LVES_Misc1;
		private string _LVES_Misc2;
		private string _LVES_Misc3;

		/// <summary>
		/// Attempts starts at 1, and the timestamp is the local time at construction.
		/// </summary>
		internal External_System_Login_Violation()
		{
			LVES_External_Id = string.Empty;
			LVES_DateTime = DateTime.Now;
			LVES_IP = string.Empty;
			LVES_Attempts = 1;
			LVES_Action = string.Empty;
			LVES_ExternalSystemMessage = string.Empty;
			LVES_Misc1 = string.Empty;
			LVES_Misc2 = string.Empty;
			LVES_Misc3 = string.Empty;
		}

		internal string LVES_External_Id
		{
			get
			{
				return _LVES_External_Id;
			}
			set
			{
				_LVES_External_Id = value;
			}
		}

		internal DateTime LVES_DateTime
		{
			get
			{
				return _LVES_DateTime;
			}
			set
			{
				_LVES_DateTime = value;
			}
		}

		internal string LVES_IP
		{
			get
			{
				return _LVES_IP;
			}
			set
			{
				_LVES_IP = value;
			}
		}

		internal int LVES_Attempts
		{
			get
			{
				return _LVES_Attempts;
			}
			set
			{
				_LVES_Attempts = value;
			}
		}

		internal string LVES_Action
		{
			get
			{
				return _LVES_Action;
			}
			set
			{
				_LVES_Action = value;
			}
		}

		internal string LVES_ExternalSystemMessage
		{
			get
			{
				return _LVES_ExternalSystemMessage;
			}
			set
			{
				_LVES_ExternalSystemMessage = value;
			}
		}

		internal string LVES_Misc1
		{
			get
			{
				return _LVES_Misc1;
			}
			set
			{
				_LVES_Misc1 = value;
			}
		}

		internal string LVES_Misc2
		{
			get
			{
				return _LVES_Misc2;
			}
			set
			{
				_LVES_Misc2 = value;
			}
		}

		internal string LVES_Misc3
		{
			get
			{
				return _LVES_Misc3;
			}
			set
			{
				_LVES_Misc3 = value;
			}
		}

		/// <summary>
		/// Returns the XML string typed as object, shaped as an ExternalSystem element wrapping one
		/// LoginViolation element with one child per column.
		/// </summary>
		internal object ToXML()
		{
			object result;
			DataTable dataTable = null;
			DataSet dataSet = null;

			try
			{
				dataTable = new DataTable("LoginViolation");
				DataTable dt = dataTable;
				dt.Columns.Add("LVES_External_Id", typeof(string));
				// The time column holds text, so its written form is fixed by the format string
				// used when the row is added, not by DataSet date handling.
				dt.Columns.Add("LVES_DateTime", typeof(string));
				dt.Columns.Add("LVES_IP", typeof(string));
				dt.Columns.Add("LVES_Attempts", typeof(int));
				dt.Columns.Add("LVES_Action", typeof(string));
				dt.Columns.Add("LVES_ExternalSystemMessage", typeof(string));
				dt.Columns.Add("LVES_Misc1", typeof(string));
				dt.Columns.Add("LVES_Misc2", typeof(string));
				dt.Columns.Add("LVES_Misc3", typeof(string));
				// Values must stay in the same order as the columns added above. The time becomes
				// day, culture-dependent abbreviated month, four-digit year, then 24-hour time
				// with milliseconds after a colon.
				dataTable.Rows.Add(LVES_External_Id, LVES_DateTime.ToString("dd-MMM-yyyy HH:mm:ss:fff"), LVES_IP, LVES_Attempts, LVES_Action, LVES_ExternalSystemMessage, LVES_Misc1, LVES_Misc2, LVES_Misc3);
				dataTable.AcceptChanges();
				dataSet = new DataSet("ExternalSystem");
				dataSet.Tables.Add(dataTable);
				result = dataSet.GetXml();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Only the DataSet is disposed, which also covers the table once it has been
				// added. The null check covers a failure before the set was created.
				if (dataSet != null)
				{
					dataSet.Dispose();
				}
			}

			return result;
		}
	}
}
