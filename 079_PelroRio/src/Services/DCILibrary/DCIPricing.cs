/*
 * Acts as the service entry point for DCI pricing. It hands each request to a DCIPricing_Processor
 * and returns that processor's response unchanged.
 */
using System;
using PelroRio.Services.DCILibrary.DataContract;

namespace PelroRio.Services.DCILibrary
{
    public class DCIPricing : IDCIPricing
    {
        public DC_DCIPricing_Response DCI_Pricing(DC_DCIPricing_Request DCIPricing_Req)
        {
            try
            {
                // A new processor is created on every call, so no processor state is shared
                // between requests.
                DCIPricing_Processor objDCIPricing_Processor = new DCIPricing_Processor();

                DC_DCIPricing_Response DCIPricing_Res = objDCIPricing_Processor.DCI_Pricing(DCIPricing_Req);

                return DCIPricing_Res;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
