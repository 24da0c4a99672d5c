/*
 * Bundles two arrays for one response, one of DC_UDT_WhatIf_GMC_BackTest items and one of
 * DC_IndexHistory_WhatIf_GMC_BackTest items; either is null until set.
 */
#region NAME SPACES
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
#endregion
namespace PelroRio.DataContract.PremiumCalculations
{
    public class DC_WhatIf_GMC_BackTestCommon 
    {

        [DataMember(Order =1)]
        public DC_UDT_WhatIf_GMC_BackTest[] dC_UDT_WhatIf_GMC_BackTests { get; set; }

        [DataMember(Order = 2)]
        public DC_IndexHistory_WhatIf_GMC_BackTest[] dC_IndexHistory_WhatIf_GMC_BackTests { get; set; }

    }
}
