/*
 * Loads message queue connection settings for a template on the "MQSERIES" export channel and
 * exposes them as strings read from the first mapping row. Construction works as in the FTP
 * variant: the base class query must return at least one row, or the constructor throws. The
 * generic columns FTDP_Field1 to FTDP_Field6 carry an MQ meaning here. Field1 to Field3 describe
 * the put side (queue manager, queue, channel), and Field4 to Field6 the get side in the same
 * order. Port, IP address and failover IP come from MQ-specific columns, and any failed read
 * yields an empty string.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.SVCLib.INTMap
{
	public class FinIQMQTemplateDetails : PelroRio_Communication_Details
	{
		/// <summary>
		/// An empty event code leaves the event table out of the mapping query.
		/// </summary>
		public FinIQMQTemplateDetails(string TemplateCode, int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
		{
		}

		public FinIQMQTemplateDetails(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			try
			{
				// Any lookup failure propagates out of the constructor, including the
				// ArgumentException raised when no active mapping matches.
				dtTemplateDetail = GetTemplateMappingDetails("MQSERIES", TemplateCode, EntityID, ProductCode, EventCode);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public string PutQName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// Property order differs from column order: the put queue name is FTDP_Field2
					// and the put queue manager is FTDP_Field1, so check the column when adding or
					// moving a property.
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

		public string Put_QManagerName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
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

		public string Put_ChannelQName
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
		public string GetQName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// Get-side columns mirror the put side shifted by three: manager in Field4,
					// queue in Field5, channel in Field6.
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
		public string Get_QManagerName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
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




		public string Get_ChannelQName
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

		public override string PortNo
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// Unlike the FTP class, the port comes from its own column rather than from a
					// generic field.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_MQ_PORTID");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string IP
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_MQ_IP");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string FailoverIP
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// The failover address lives in the miscellaneous column FTDP_Misc14, and like
					// the others it reads as an empty string when the read throws.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Misc14");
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
