using System.ServiceModel;
using PelroRio.DataContracts.UCPRPT;

namespace PelroRio.Services.UCPRPT
{
	/// <summary>
	/// Provides access to methods that are specific to UCP Reports
	/// </summary>
	[ServiceContract]
	public interface IUCPReportService
	{
		/// <summary>
		/// Summary description for GetUCPReportLogSettings.
		/// </summary>
		/// <returns>Instance of UCPReportLogSettings</returns>
		[OperationContract]
		UCPReportLogSettings GetUCPReportLogSettings();

		/// <summary>
		/// Summary description for GetReportNamesByToken.
		/// </summary>
		/// <param name="TokenId">string[]</param>
		/// <returns>string[]</returns>
		[OperationContract]
		string [] GetReportNamesByToken(string [] TokenId);

		/// <summary>
		/// Summary description for GetUCPReportInfo.
		/// </summary>
		/// <param name="SerialNumber">string</param>
		/// <param name="TokenID">string</param>
		/// <param name="SessionUserID">string</param>
		/// <param name="HomeEntityID">int</param>
		/// <param name="HomeEntityName">string</param>
		/// <returns>Instance of UCPReportInfo</returns>
		[OperationContract]
		UCPReportInfo GetUCPReportInfo(string SerialNumber, string TokenID, string SessionUserID, int HomeEntityID, string HomeEntityName);

		/// <summary>
		/// Summary description for GetProductLaunchKeyParams.
		/// </summary>
		/// <param name="NoteMasterID">string</param>
		/// <returns>Instance of UCPReportProductLaunchParameters</returns>
		[OperationContract]
		UCPReportProductLaunchParameters GetProductLaunchKeyParams(string NoteMasterID);
	}
}
