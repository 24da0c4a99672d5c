/*
 * Bundles order requests in two public lists: EQC_DC_OrderRequest starts null, and
 * DC_EQC_Order_Data starts empty.
 */
using System.Collections.Generic;

namespace PelroRio.Services.DataContracts
{
    public class EQC_Order_Details
    {
        

        public List<EQC_DC_OrderRequest> EQC_DC_OrderRequest;
        public List<EQC_DC_OrderRequest> DC_EQC_Order_Data = new List<EQC_DC_OrderRequest>();
    }
}
