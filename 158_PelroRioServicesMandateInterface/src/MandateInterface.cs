/*
 * Implements the WCF contract by handing each operation to a new DB_ApplicationDetails instance.
 * Extension methods convert between contract arrays and DataTables. Any exception is turned into a
 * FaultException that carries the innermost exception's message.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MandateInterface.DataContract;

namespace PelroRio.Services.MandateInterface
{
	public class MandateInterface : IMandateInterface
	{
		public DC_INTMAPDetails[] GetMandateInterfaceTemplateMapping(string TemplateCode, string EventCode, string ProductCode, long EntityID)
		{
			// A new instance per call keeps its connection field private to this request.
			DB_ApplicationDetails dB_ApplicationDetails = new DB_ApplicationDetails();
			try
			{
				return dB_ApplicationDetails.DB_GetMandateInterfaceTemplateMapping(TemplateCode, EventCode, ProductCode, EntityID).ToList<DC_INTMAPDetails>().ToArray();
			}
			catch (Exception ex)
			{
				 // The data layer rethrows without an inner exception, so GetBaseException returns
				 // that rethrown exception, whose message is the original one.
				 throw new FaultException(ex.GetBaseException().Message);
			}
		}

		public bool SaveMandateInterface(DC_SaveMandate[] oDC_SaveMandate)
		{
			DB_ApplicationDetails dB_ApplicationDetails = new DB_ApplicationDetails();
			try
			{
				return dB_ApplicationDetails.DB_SaveMandateInterface(oDC_SaveMandate.ToDataTable<DC_SaveMandate>());
			}
			catch (Exception ex)
			{
				 throw new FaultException(ex.GetBaseException().Message);
			}
		}
	}
}
