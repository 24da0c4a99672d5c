/*
 * WCF contract for reading and storing a grid's settings, both keyed by a GridIdentity; saving
 * reports its outcome only as a bool.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Grid;


namespace PelroRio.Services.Common
{
    [ServiceContract(Namespace = "http://PelroRio/Services/Common/09/SEP/2015/IGridSettingsService/")]
	public interface IGridSettingsService
	{
		[OperationContract()]
		GridSettings GetGridSettings(GridIdentity GridIdentifier);
		[OperationContract()]
		bool SaveGridSettings(GridIdentity GridIdentifier, GridSettings GridSettings);
	}
}
