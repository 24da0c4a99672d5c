/*
 * Declares the WCF operations of the market data import service. Most feeds use a pair: a download
 * operation returns a file-details DTO, and the matching readAndUpdate operation takes that DTO
 * back to load the file. Instrument info uses the multi-file DTO instead. The interface has no
 * access modifier, so it is internal to its assembly.
 */
using System;
using System.ServiceModel;

using PelroRio.Services.Interface.MarketDataImport.V47.DataContracts;

namespace PelroRio.Services.Interface.MarketDataImport.V47.ServiceContracts
{
    [ServiceContract]
    interface IPelroRioMarketDataImportService
    {
	[OperationContract]
	String test();
	[OperationContract]
	DownlodedFileDetails_DTO downloadFXRatesFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);
	[OperationContract]
	bool readAndUpdateFXRatesFromFile(DownlodedFileDetails_DTO objFXRatesFileDetails, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);
	[OperationContract]
	DownlodedFileDetails_DTO downloadIntradayRatesFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);
	[OperationContract]
	bool readAndUpdateIntradayRatesFromFile(DownlodedFileDetails_DTO objIntradayRatesFileDetails, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);

	[OperationContract]
	DownlodedFileDetails_DTO downloadEODRatesFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);
	[OperationContract]
	bool readAndUpdateEODRatesFromFile(DownlodedFileDetails_DTO objEODRatesFileDetails, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);

	[OperationContract]
	DownlodedMultiFileDetails_DTO downloadInstrumentInfoFile(string ProductCode, string TemplateCode, string EventCode, int EntityID, string UserID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);
	/// <summary>
	/// Unlike the other readAndUpdate operations, UserID comes before EntityID here, so positional
	/// callers must follow this order.
	/// </summary>
	[OperationContract]
	bool readAndUpdateInstrumentInfoFromFile(DownlodedMultiFileDetails_DTO objInstrumentFileDetails, string UserID, int EntityID, PelroRio_ConfigSettings oPelroRio_ConfigSettings);

	[OperationContract]
	PelroRio_ConfigSettings getConfigSettings(string configName, string EntityID, string UserID);

	[OperationContract]
	string getCompanyDescription(string UnderlyingCode, int EntityID);

	[OperationContract]
	string saveCompanyDescription(string UnderlyingCode, int EntityID);

    }
}
