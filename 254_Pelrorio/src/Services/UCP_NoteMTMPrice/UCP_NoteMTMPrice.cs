/*
 * Serves mark-to-market price records for notes by handing each request to a fresh
 * DB_UCP_NoteMTMPrice. Fetched tables are turned into MTM_Price_Data arrays, and any failure is
 * wrapped in PelroRioServiceException.
 */
using PelroRio.DataContract.UCP_NoteMTMPrice;
using PelroRio.DB_Provider.UCP_NoteMTMPrice;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;

namespace PelroRio.Services.UCP_NoteMTMPrice
{
	public class UCP_NoteMTMPrice : IUCP_NoteMTMPrice
	{
		/// <summary>
		/// Each method assigns a new provider here before it uses one, and nothing reads the field
		/// before that assignment.
		/// </summary>
		private DB_UCP_NoteMTMPrice oDB;
		public MTM_Price_Data[] GetMTMPriceDetails(MTM_Price_Input_Data MTM_Input)
		{
			try
			{
				oDB = new DB_UCP_NoteMTMPrice();
				DataTable dtTemp = new DataTable();
				dtTemp = oDB.DB_GetMTMPriceDetails(MTM_Input);
				return dtTemp.ToList<MTM_Price_Data>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

		}

		public bool UpdateMTMPriceDetails(MTM_Price_Edit_Data MTM_Edit)
		{
			try
			{
				oDB = new DB_UCP_NoteMTMPrice();
				return oDB.DB_UpdateMTMPriceDetails(MTM_Edit);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

		}

		/// <summary>
		/// The whole batch goes to the provider in one call, and its bool result is returned as is.
		/// </summary>
		public bool InsertMTMPriceDetails(MTM_Price_Insert_Data[] MTM_Insert)
		{
			try
			{
				oDB = new DB_UCP_NoteMTMPrice();
				return oDB.DB_Insert_MTMPriceDetails(MTM_Insert);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

		}
	}
}
