using System.ServiceModel;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using PelroRio.Service.BeltaBexLtoCS_GMC_Pricing.PelroRioPricingModels.BonusAccumulationConsumersJsonInitialization;
using PelroRio.Service.BeltaBexLtoCS_GMC_Pricing.PelroRioPricingModels;
using PelroRio.Services.Common.DataTransferObject.Services;
using PelroRio.Service.BeltaBexLtoCS_GMC_Pricing.PelroRioPricingModels.BonusAccumulation;
using PelroRio.Service.VolQuery;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using PelroRio.Service.Maths;
using PelroRio.Services.Common.DataTransferObject.Services.PremiumCalculation;
using PelroRio.Service.VolSurf;
using System.Numerics;


namespace PelroRio.Service.AccumCalculations.FX_Option_Pricing
{
    /// <summary>
    /// Has no members. Dupire pricing is implemented in FXPremiumCalculation.Dupire.
    /// </summary>
    class FXDupire
    {
    }
}
