/*
 * Implements the deal import service contract by passing each call to the database provider and
 * returning its result unchanged. Each instance creates its own logger and hands it to the
 * provider. Each failure is logged with the message of its innermost exception and then thrown
 * again to the caller.
 */
using System;
using System.Data;
using PelroRio.Service.Deal_Import.DataContract;
namespace PelroRio.Service.Deal_Import.Service
{
	class DealImportServices : IDealImportServices 
	{
		private DBProvider.DB_DealImportServices oDB;
		private NDLib.Core.Com.Logger oLogger;

		public DealImportServices()
        {
			// The logger runs under the login SYSTEM with AppendUID set.
			oLogger = PelroRio.Service.Deal_Import.GlobalInternalStaticMethods.InitializeLogger(
					@"PelroRio.Services.Deal_Import",
					"SYSTEM",
					true);
			oDB = new DBProvider.DB_DealImportServices(oLogger);

		}

		public DataTable CheckDeals(DC_ParsedFile[] ObjparseFile)
        {
			try
			{
				return (oDB.DB_CheckDeals(ObjparseFile));
			}
            catch(Exception ex)
            {
				oLogger.LogErrorMessage(ex.GetBaseException().Message);
				throw ex;
            }
		}

        public DataTable CheckDeals_GMP(DC_ParsedFile_GMP[] ObjparseFile)
        {
			try
			{
				return (oDB.DB_CheckDeals_GMP(ObjparseFile));
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage(ex.GetBaseException().Message);
				throw ex;
			}
		}
        public string ReadConfig(string setting_name)
        {
			try
			{
				return (oDB.DB_ReadConfig(setting_name));
			}
			catch(Exception ex)
            {
				oLogger.LogErrorMessage(ex.GetBaseException().Message);
				throw ex;
			}
		}
    }
}
