/*
 * Loads the "HARDDRIVE" template mapping row and exposes three file paths from FTDP_Field1 to
 * FTDP_Field3. The getters read the first row on every call without catching errors. Each returns
 * the column string typed as object, so callers must convert it back to a string.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.SVCLib.INTMap
{
	public class PelroRioHardDriveTemplateDetails : PelroRio_Communication_Details
	{

		public override string PortNo
		{
			get
			{
				return "";
			}
		}

		/// <summary>
		/// Passes an empty event code on to the four-argument constructor.
		/// </summary>
		public PelroRioHardDriveTemplateDetails(string TemplateCode, int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
		{
		}

		public PelroRioHardDriveTemplateDetails(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			try
			{
				dtTemplateDetail = GetTemplateMappingDetails("HARDDRIVE", TemplateCode, EntityID, ProductCode, EventCode, null);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw ex2;
			}
		}



		public object HD_ExportFilePath
		{
			get
			{
				// Rows[0] throws if the mapping table has no rows.
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field1");
			}
		}

		public object HD_ImportFilePath
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field2");
			}
		}

		public object HD_ImportArchiveFilePath
		{
			get
			{
				return DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field3");
			}
		}
	}
}
