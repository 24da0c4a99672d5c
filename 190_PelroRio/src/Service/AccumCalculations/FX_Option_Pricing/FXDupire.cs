/*
 * Declares an internal class FXDupire with no members in the FX option pricing namespace, so
 * nothing here computes a value.
 */
using System.ServiceModel;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Numerics;


namespace PelroRio.Service.AccumCalculations.FX_Option_Pricing
{
    class FXDupire
    {
    }
}
