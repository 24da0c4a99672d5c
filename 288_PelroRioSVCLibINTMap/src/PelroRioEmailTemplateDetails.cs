/*
 * Loads the "E-MAIL" template mapping row for a template, entity, product and optional event, then
 * exposes mail-server settings read from its columns. Each getter reads the first row on every
 * call and has no catch. If the mapping table has no rows, every property throws instead of
 * returning a blank.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.SVCLib.INTMap
{
	public class PelroRioEmailTemplateDetails : PelroRio_Communication_Details
	{

		/// <summary>
		/// Passes an empty event code on to the four-argument constructor.
		/// </summary>
		public PelroRioEmailTemplateDetails(string TemplateCode, int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
		{
		}

		public PelroRioEmailTemplateDetails(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			try
			{
				// The result is the only state this class keeps; every property below indexes its
				// first row.
				dtTemplateDetail = GetTemplateMappingDetails("E-MAIL", TemplateCode, EntityID, ProductCode, EventCode, null);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw ex2;
			}
		}

		public override string PortNo
		{
			get
			{
				// Overrides the base PortNo with an empty string; the mail port comes from
				// OutgoingMailServerPort instead.
				return "";
			}
		}

		public string OutgoingMailServerName
		{
			get
			{
				// FTDP_Field1 through FTDP_Field6 map in order to server name, port, sender
				// address, sender password, To address and Cc address.
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field1");
			}
		}

		public string OutgoingMailServerPort
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field2");
			}
		}

		public string DefaultMailSenderAddress
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field3");
			}
		}

		public string DefaultMailSenderPassword
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field4");
			}
		}

		public string DefaultMailToAddress
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field5");
			}
		}

		public string DefaultMailCcAddress
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field6");
			}
		}



		public bool SSLEnabled
		{
			get
			{
				// True only when the trimmed, upper-cased FTDP_Misc1 starts with "Y", so "yes" is
				// true and "N" or "" is false.
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Misc1").Trim().ToUpper().StartsWith("Y");
			}
		}

		public string SenderDisplayName
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_DisplayName").Trim();
			}
		}
	}
}
