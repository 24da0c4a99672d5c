/*
 * Declares a WCF service contract whose operations take date-calculation request objects, some
 * also a user or page name, and return date results as response objects, arrays or strings. Each
 * method reaches clients only through its OperationContract attribute; the interface holds no
 * state and sets no call order.
 */
using System.ServiceModel;
//TMPusing PelroRio.NDLib.Common.V47;
//TMPusing PelroRio.SVCLib.Core.V47;

namespace PelroRio.Service.VolsurfDateCalculation
{
    /// <summary>
    /// Renaming the interface, a method or a parameter changes the contract that clients bind to,
    /// because WCF builds message and action names from them.
    /// </summary>
    [ServiceContract]
    public interface IVolsurfDateCalculation
    {
        [OperationContract]
        DC_VolatilitySurfaceDataResponse[] VolsurfDateCalculationData(DC_VolsurfDateCalculationRequest Request, DC_VolatilitySurfaceDataResponse[] Request1, string user);

        /// <summary>
        /// Defaults such as OptionCut and strDebugOnOff are filled in by the C# compiler only for
        /// callers built against this interface; clients generated from service metadata must pass
        /// them.
        /// </summary>
        [OperationContract]
        DC_PelroRioDateCalculationCrossVOLSURFResponse getDatesThroughTenor(DC_DateCalculationRequest Request, string OptionCut = "");

        [OperationContract]
        DC_DateCalculationResponseForPublishMatrix[] getDatesForPublishMatrix(DC_DateCalculationRequestForPublishMatrix Request);
        [OperationContract]
        DC_ProductDetails[] getProductDetails(string ProductCode, string user, string pageImplemented, string currencyPair);
        [OperationContract]
        string calculateSpotDate(DC_DateCalculationRequest objRequest, string pageImplemented, string user);

        [OperationContract]
        DC_DateCalculationResponseForYieldCurve[] getDatesCountForYieldCurve(DC_DateCalculationRequestForYieldCurveDayCount Request, string strDebugOnOff = "YES");

        [OperationContract]
        DC_MonthlyVolResponse[] getDaysCountForMonthlyVol(DC_VolsurfDateCalculationRequest Request, DC_MonthlyVolResponse[] respRequest, string User, string strDebugOnOff = "YES");

        [OperationContract]
        DC_DateCalculationResponseForYieldCurve[] getDatesCountForVolatiltySurface(DC_DateCalculationRequestForYieldCurveDayCount Request, string strDebugOnOff = "YES");

        [OperationContract]
        DC_DateCalculationResponseForBoardRate[] getDatesCountForBoardRate(DC_DateCalculationRequestForYieldCurveDayCount Request, string strDebugOnOff = "YES");
        
        [OperationContract]
        string getMaturityFixingDate(DC_DateCalculationRequest Request,string FixingMaturityDate ,string OptionCut,bool getMaturity, string pageImplemented, string user);


    }
}
