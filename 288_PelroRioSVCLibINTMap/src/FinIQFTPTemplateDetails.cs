/*
 * Loads the FTP delivery settings for one template, entity, product and optional event, and
 * exposes them as strings. The constructor asks the base class for mapping rows on the "FTP"
 * export channel. That lookup throws when nothing matches, so a constructed instance normally
 * holds at least one row. Each property reads a fixed generic column from the first row:
 * FTDP_Field1 to FTDP_Field6 hold server, user, password, port, target folder and target file name
 * here, and the base class reads the shared columns.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.SVCLib.INTMap
{
	public class FinIQFTPTemplateDetails : PelroRio_Communication_Details
	{

		/// <summary>
		/// Leaves dtTemplateDetail unset, so every property falls into its catch and returns an
		/// empty string, or false for the base class Y/N flags.
		/// </summary>
		protected FinIQFTPTemplateDetails()
		{
		}

		/// <summary>
		/// Passes an empty event code, which makes the mapping query leave out the event table
		/// join.
		/// </summary>
		public FinIQFTPTemplateDetails(string TemplateCode, int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
		{
		}

		public FinIQFTPTemplateDetails(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{

			try
			{
				// Resolves to the EventCode overload. A null EventCode fails in its Trim call, and
				// that exception, like the no-match ArgumentException, is rethrown here, so no
				// instance is created.
				dtTemplateDetail = GetTemplateMappingDetails("FTP", TemplateCode, EntityID, ProductCode, EventCode);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public string FTPServerName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// An empty table or an unset dtTemplateDetail raises an exception here, and
					// the catch turns it into an empty string; every getter below follows the same
					// pattern.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field1");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string FTPUserName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field2");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string FTPUserPassword
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field3");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public override string PortNo
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// Implements the abstract base port. For FTP it is the generic FTDP_Field4
					// column, whereas the MQ class reads a dedicated column.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field4");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}


		public string FTPTargetFolder
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field5");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string FTPTargetFileName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field6");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}




	}

}
