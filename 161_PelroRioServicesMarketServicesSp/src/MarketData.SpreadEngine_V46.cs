using System;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.MarketServices.SpreadEngine
{
	public partial class MarketSpreadEngine : IMarketSpreadEngine
	{
		private static string GetUploadFilePathInFolder(string baseFolder, string name, string extension)
		{
			string fullBase = System.IO.Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
			string fullPath = System.IO.Path.GetFullPath(baseFolder + "\\" + name + extension);
			if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
			{
				throw new ArgumentException("Invalid file name.", "name");
			}
			return fullPath;
		}

		// Provider and file are set as values, so a separator in either stays inside its value.
		private static string GetExcelConnectionString(string provider, string filePath)
		{
			var oleDbConnectionStringBuilder = new System.Data.OleDb.OleDbConnectionStringBuilder();
			oleDbConnectionStringBuilder.Provider = provider;
			oleDbConnectionStringBuilder.DataSource = filePath;
			oleDbConnectionStringBuilder["Extended Properties"] = filePath.EndsWith(".xlsx") ? "Excel 12.0 Xml" : "Excel 8.0";
			return oleDbConnectionStringBuilder.ConnectionString;
		}

		public PelroRio.Services.MarketServices.DataContract.FixingCrossRate_NonUSD_ImportContracts[] GenerateFilesFromByteNonUSD(long ientity, byte[] FileData, string name)
		{
			try
			{
				string tempFolderPath = string.Empty;
				string connectionString = string.Empty;
				DataTable dataTable = new DataTable();
				string oleDbVersion = "";
				tempFolderPath = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
				if (tempFolderPath == string.Empty)
				{
					tempFolderPath = "C:\\temp";
				}
				string filePath = GetUploadFilePathInFolder(tempFolderPath, name, ".xlsx");
				System.IO.File.WriteAllBytes(filePath, FileData);
				oleDbVersion = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
				if (oleDbVersion == "")
				{
					throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
				}
				connectionString = GetExcelConnectionString(oleDbVersion, filePath);
				var oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [Sheet1$]", connectionString);
				oleDbDataAdapter.TableMappings.Add("Table", "ExcelTest");
				oleDbDataAdapter.Fill(dataTable);
				dataTable.Columns["Currency Pair"].ColumnName = "Code";
				dataTable.Columns["Old Fixing Rate"].ColumnName = "CurrencySpotRate";
				dataTable.Columns["Old Date-Time"].ColumnName = "CurrencyDate";
				dataTable.Columns["Rounding"].ColumnName = "DecimalRate";
				dataTable.Columns["Fixing Rate"].ColumnName = "fixingRate";
				dataTable.Columns["New Date-Time"].ColumnName = "newDateTime";
				return dataTable.ToList<PelroRio.Services.MarketServices.DataContract.FixingCrossRate_NonUSD_ImportContracts>().ToArray();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public PelroRio.Services.MarketServices.DataContract.DCRead_HolidayData[] GenerateFilesFromByteHolidayImp(long ientity, byte[] FileData, string name)
		{
			try
			{
				string tempFolderPath = string.Empty;
				string connectionString = string.Empty;
				DataTable dataTable = new DataTable();
				string oleDbVersion = "";
				tempFolderPath = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
				if (tempFolderPath == string.Empty)
				{
					tempFolderPath = "C:\\temp";
				}
				string filePath = GetUploadFilePathInFolder(tempFolderPath, name, ".xlsx");
				System.IO.File.WriteAllBytes(filePath, FileData);
				oleDbVersion = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
				if (oleDbVersion == "")
				{
					throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
				}
				connectionString = GetExcelConnectionString(oleDbVersion, filePath);
				var oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [Sheet1$]", connectionString);
				oleDbDataAdapter.TableMappings.Add("Table", "ExcelTest");
				oleDbDataAdapter.Fill(dataTable);
				dataTable.Columns["HolidayCcy"].ColumnName = "HolidayCcy";
				dataTable.Columns["HolidayDate"].ColumnName = "HolidayDate";
				dataTable.Columns["HolidayName"].ColumnName = "HolidayName";
				dataTable.Columns["HolidayType"].ColumnName = "HolidayType";
				dataTable.Columns["Misc"].ColumnName = "Misc";
				return dataTable.ToList<PelroRio.Services.MarketServices.DataContract.DCRead_HolidayData>().ToArray();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO[] DB_Get_QuotedDays()
		{
			try
			{
				DataTable datatable = PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_Get_QuotedDays();
				return datatable.ToList<PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO[] DB_Get_MissingCurrencyFrom_AssetDef(string RMY_Entity_ID)
		{
			try
			{
				DataTable datatable = PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_Get_MissingCurrencyFrom_AssetDef(RMY_Entity_ID);
				return datatable.ToList<PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO>().ToArray();
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		public bool DB_Insert_MissingCurrency_In_RateSet_RateMoney(PelroRio.Services.MarketData.DataContract.getrateSetRateMoneyDTO arrgetrateSetRateMoney, PelroRio.Services.MarketData.DataContract.AssetDefCcyDTO[] arrAssetDefCcyDTO, PelroRio.Services.MarketData.DataContract.GetQuotedDaysNDTO[] arrGetQuotedDaysNDTO)
		{
			try
			{
				return (PelroRio.Services.MarketServices.DB.DB_MoneyYieldSpread.GetInstance().DB_Insert_MissingCurrency_In_RateSet_RateMoney(arrgetrateSetRateMoney, arrAssetDefCcyDTO, arrGetQuotedDaysNDTO));
			}
			catch (Exception ex)
			{
				throw new FaultException(ex.GetBaseException().Message);
			}
		}

		public PelroRio.DataContracts.CVP.CVPair[] Get_Vol_Exchange()
		{
			try
			{
				var dataTable = new DataTable();
				dataTable = PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_Get_Vol_Exchange_Filter();
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public PelroRio.DataContracts.CVP.CVPair[] Get_Vol_Underlying_Filter(string strExchange)
		{
			try
			{
				var dataTable = new DataTable();
				dataTable = PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_Get_Vol_Underlying_Filter(strExchange);
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.DataContracts.CVP.CVPair>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public PelroRio.Services.MarketServices.DataContract.DCGetVolatility[] GetVolatility(string strCode, string strExchange)
		{
			try
			{
				return PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_GetVolatility(strCode, strExchange).ToList<PelroRio.Services.MarketServices.DataContract.DCGetVolatility>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public int Save_Volatility(PelroRio.Services.MarketServices.DataContract.DCGetVolatility[] I_Udt_Volatility)
		{
			try
			{
				return PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_Save_Volatility(I_Udt_Volatility);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public bool Delete_Volatility(string I_EVS_Id, string strUserID, string StrCurrentHostIPAddress, string strExchange, string strCode, string FlagChkYN)
		{
			try
			{
				return PelroRio.Services.MarketServices.DB.DB_Volatility_Editor.GetInstance().DB_Delete_Volatility(I_EVS_Id, strUserID, StrCurrentHostIPAddress, strExchange, strCode, FlagChkYN);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public bool VerifyRecordsByChecker(PelroRio.Services.MarketServices.DataContract.DCVerifyByChecker VerifyRecord)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_PairCrosses.GetInstance().DB_VerifyRecordsByChecker_EQC(VerifyRecord);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public bool RejectRecordsByChecker_EQC_MIDENO(PelroRio.Services.MarketServices.DataContract.DCVerifyByChecker RejectRecord)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_PairCrosses.GetInstance().DB_RejectRecordsByChecker_EQC_MIDENO(RejectRecord);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public bool CheckForDuplicateRecord_EQC(string Code)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_PairCrosses.GetInstance().DB_CheckForDuplicateRecord_EQC(Code);
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public PelroRio.Services.MarketServices.DataContract.DCLeftRightPair[] GetLeftRightPair(string code)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_PairCrosses.GetInstance().DB_GetLeftRightPair(code).ToList<PelroRio.Services.MarketServices.DataContract.DCLeftRightPair>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCCrossDef[] GetCrossDeatils()
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().GetCurrenciesPair().ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCCrossDef>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DC_SpecialSwapSetup[] GetSpecialSwapSetupDetail()
		{
			try
			{
				var Data = PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().DB_GetSpecialSwapSetupDetail();
				return Data.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DC_SpecialSwapSetup>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
			}
		}

		public bool Insert_UpdateSpecialSwapSetupDetail(PelroRio.Services.MarketServices.SpreadEngine.DataContract.DC_SpecialSwapSetup SpecialSwapSetup)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().DB_Insert_UpdateSpecialSwapSetupDetail(SpecialSwapSetup);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool DeleteSpecialSwapSetupDetail(string CurrencyPair, string SwapPointDate)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().DB_DeleteSpecialSwapSetupDetail(CurrencyPair, SwapPointDate);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool VerifySpecialSwapSetupDetail(string Verfied_At, string Verfied_By, string Verified_YN, string SDSP_ID)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().DB_VerifySpecialSwapSetupDetail(Verfied_At, Verfied_By, Verified_YN, SDSP_ID);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool RejectSpecialSwapSetupDetail(string Rejected_At, string Rejected_By, string Rejected_YN, string SDSP_ID, string DeleteFlag)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().DB_RejectSpecialSwapSetupDetail(Rejected_At, Rejected_By, Rejected_YN, SDSP_ID, DeleteFlag);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public bool DeleteYNSpecialSwapSetupDetail(string Deleted_YN, string SDSP_ID, string UpdatedAt, string UpdatedBy)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpecialSwapSetup.GetInstance().DB_DeleteYNSpecialSwapSetupDetail(Deleted_YN, SDSP_ID, UpdatedAt, UpdatedBy);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DC_SpecialSwapSetupImportContracts[] GenerateFilesFromByteSpecialSwap(long ientity, byte[] FileData, string name)
		{
			try
			{
				string tempFolderPath = string.Empty;
				string connectionString = string.Empty;
				DataTable dataTable = new DataTable();
				string oleDbVersion = "";
				tempFolderPath = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "");
				if (tempFolderPath == string.Empty)
				{
					tempFolderPath = "C:\\temp";
				}
				string filePath = GetUploadFilePathInFolder(tempFolderPath, name, ".xls");
				System.IO.File.WriteAllBytes(filePath, FileData);
				oleDbVersion = PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("MicrosoftComponents", "OLEDBVersion", "");
				if (oleDbVersion == "")
				{
					throw new Exception("Error : OLEDB Version mentioned in INIXML file is not matched with that installed in machine");
				}
				connectionString = GetExcelConnectionString(oleDbVersion, filePath);
				var oleDbDataAdapter = new System.Data.OleDb.OleDbDataAdapter("SELECT * FROM [Sheet1$]", connectionString);
				oleDbDataAdapter.TableMappings.Add("Table", "ExcelTest");
				oleDbDataAdapter.Fill(dataTable);
				dataTable.Columns["Currency Pair"].ColumnName = "Ccy_Pair";
				dataTable.Columns["Bid Points"].ColumnName = "Bid_Points";
				dataTable.Columns["Ask Points"].ColumnName = "Ask_Points";
				dataTable.Columns["Swap Point Date"].ColumnName = "SwapPointDate";
				dataTable.Columns["Created At"].ColumnName = "Created_At";
				dataTable.Columns["Created By"].ColumnName = "Created_By";
				dataTable.Columns["Updated At"].ColumnName = "Updated_At";
				dataTable.Columns["Updated By"].ColumnName = "Updated_By";
				dataTable.Columns["Verified YN"].ColumnName = "Verified_YN";
				dataTable.Columns["Verfied At"].ColumnName = "Verfied_At";
				dataTable.Columns["Verfied By"].ColumnName = "Verfied_By";
				dataTable.Columns["Rejected YN"].ColumnName = "Rejected_YN";
				dataTable.Columns["Rejected At"].ColumnName = "Rejected_At";
				dataTable.Columns["Rejected By"].ColumnName = "Rejected_By";
				dataTable.Columns["Deleted YN"].ColumnName = "Deleted_YN";
				return dataTable.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DC_SpecialSwapSetupImportContracts>().ToArray();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

#if MISSING_IN_CODE // its data layer DB_SpotRates.DB_GetSegments is nowhere in the code (see README)
		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetSegments[] GetSegments(string I_LoginGroup, string I_EntityId)
		{
			var dataTable = new DataTable();
			try
			{
				dataTable = PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpotRates.GetInstance().DB_GetSegments(I_LoginGroup, I_EntityId);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetSegments>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
		}
#endif

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetCcyPairsMappedToSegments[] GetCcyPairsMappedToSegment(string I_LoginGroup, string I_Segment, string I_LoginId)
		{
			var dataTable = new DataTable();
			try
			{
				dataTable = PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpotRates.GetInstance().DB_GetCcyPairsMappedToSegment(I_LoginGroup, I_Segment, I_LoginId);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetCcyPairsMappedToSegments>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
		}

		public bool SaveCcyPairs(string CcyPairs, string LoginId, string CustomerSegment)
		{
			try
			{
				return PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpotRates.GetInstance().DB_SaveCcyPairs(CcyPairs, LoginId, CustomerSegment);
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
		}

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetSegmentStreamingTime[] GetSegmentsStreamingTime(string CustomerSegment, string I_EntityId)
		{
			var dataTable = new DataTable();
			try
			{
				dataTable = PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpotRates.GetInstance().DB_GetSegmentsStreamingTime(CustomerSegment, I_EntityId);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetSegmentStreamingTime>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
		}

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetBidAskSpread[] GetBidAskSpreadForIndicativeSpreadGroup(string CustomerSegment, string I_EntityId, string CcyPair)
		{
			var dataTable = new DataTable();
			try
			{
				dataTable = PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpotRates.GetInstance().DB_GetBidAskSpreadForIndicativeSpreadGroup(CustomerSegment, I_EntityId, CcyPair);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetBidAskSpread>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
			finally
			{
				dataTable = null;
			}
		}

		public PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetBidAskSpread[] DB_GetBidAskSpreadForTraderSpreadGroup(string CustomerSegment, string I_EntityId, string CcyPair)
		{
			var dataTable = new DataTable();
			try
			{
				dataTable = PelroRio.Services.MarketServices.SpreadEngine.DB.DB_SpotRates.GetInstance().DB_GetBidAskSpreadForTraderSpreadGroup(CustomerSegment, I_EntityId, CcyPair);
				if (dataTable == null)
				{
					return null;
				}
				if (dataTable.Rows.Count > 0)
				{
					return dataTable.ToList<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCGetBidAskSpread>().ToArray();
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
			finally
			{
				dataTable = null;
			}
		}
	}
}
