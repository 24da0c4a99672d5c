/*
 * Exposes the mapping operations as a WCF service. Each service method writes a begin marker,
 * forwards its arguments to DB_ProductCategorySetup and writes an end marker. The query methods
 * turn the returned DataTable into an array of the matching data contract through the ToList
 * extension. CommonLogger builds a logger from the LOG section of the INI file once per service
 * instance, and the data object receives that same logger, so both layers write to one log. Errors
 * are logged with their full text and rethrown as PelroRioServiceException, on top of the wrapping
 * the data layer has already done.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace PelroRio.Service.ProductCategoryMapping
{
    internal class CommonLogger
    {
        /// <summary>
        /// Returns the given logger unchanged when it is not null; otherwise builds one from INI
        /// settings. The log directory is the directory part of ServiceLogPath, so a value of
        /// Logs\svc.log gives Logs.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger("", "Product Category Mapping", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().
                    Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().
                    Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control turns on only for the exact text YES or Y. The comparison is
                    // case-sensitive, so yes or y leave it off. The limit is read in kilobytes,
                    // with "1024" passed as the default.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(
                                PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"))
                                );

                    return oLogger;
                }
                catch (Exception)
                {
                    // Any failure above replaces the logger with one fixed at DEBUG level,
                    // INTERNAL format and no size control. An example is a limit such as 1MB,
                    // which Convert.ToInt32 cannot parse. This fallback reads ServiceLogPath again
                    // outside any try, so an error from that read leaves the method.
                    oLogger = new Logger("", "Product Category Mapping", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().
                    Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
    }
    /// <summary>
    /// WCF implementation. Each method logs begin and end and wraps any failure as
    /// PelroRioServiceException.
    /// </summary>
    public class ProductCategoryMapping : IProductCategoryMapping
    {
        /// <summary>
        /// Created once per service instance and shares the instance's logger.
        /// </summary>
        DB_ProductCategorySetup oDB;
        Logger oLogger;

        public ProductCategoryMapping()
        {
            // The field is still null at this point, so a new logger is always built here.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_ProductCategorySetup(oLogger);
        }

        /// <summary>
        /// A database error reaches the log twice: first the data layer logs the inner exception,
        /// then this layer logs ex.ToString(). The exception sent on is a PelroRioServiceException
        /// around the one the data layer threw.
        /// </summary>
        public Product[] GetProductCategoryData()
        {
            DataTable dtProductCategory = new DataTable();
            try
            {
                // Pairs with the end marker in finally. The data-layer call adds its own end
                // marker, so one call logs one begin and two ends. Get_EntityIDs and Get_PCMCodes
                // are the exception, because their data methods write no marker.
                oLogger.WriteMethodBeginDebugSymbol();

                // ToList<Product> comes from the imported extension namespace; ToArray then gives
                // WCF an array to serialize.
                return oDB.DB_GetProductCategoryData().ToList<Product>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductCategoryData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool UpdateProductRecord(string PCM_Id, string PCM_Entity_Id, string PCM_ProductCategory, string SubTemplate_Id, string PCM_Template_Code, string PCM_Updated_By, string PCM_Email_Subject, string PCM_Misc1, string PCM_Misc2, string PCM_Misc3)
        {

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Passes all ten arguments on in the same order; trimming and null handling happen
                // in the data layer.
                return oDB.DB_UpdateProductRecord(PCM_Id, PCM_Entity_Id, PCM_ProductCategory, SubTemplate_Id, PCM_Template_Code, PCM_Updated_By, PCM_Email_Subject, PCM_Misc1, PCM_Misc2, PCM_Misc3);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'UpdateProductRecord' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }


        }

        public bool InsertProductRecord(string PCM_Id, string PCM_Entity_Id, string PCM_ProductCategory, string SubTemplate_Id, string PCM_Template_Code, string PCM_Created_By, string PCM_Updated_By, string PCM_Email_Subject, string PCM_Misc1, string PCM_Misc2, string PCM_Misc3)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Passes all eleven arguments on unchanged and returns the data layer's flag.
                return oDB.DB_InsertProductRecord(PCM_Id, PCM_Entity_Id, PCM_ProductCategory, SubTemplate_Id, PCM_Template_Code, PCM_Created_By, PCM_Updated_By, PCM_Email_Subject, PCM_Misc1, PCM_Misc2, PCM_Misc3);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'InsertProductRecord' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public ProductCategory[] GetProductCategoryList()
        {
            DataTable dtProductCategory = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return oDB.DB_GetProductCategoryList().ToList<ProductCategory>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductCategoryData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public EntityId[] Get_EntityIDs()
        {
            DataTable dtProductCategory = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return oDB.DB_Get_EntityIDs().ToList<EntityId>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductCategoryData' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public bool DeleteProduct(long PCM_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A failure while obtaining the accessor in DB_DeleteProduct is not wrapped there,
                // but it propagates out and is logged and wrapped in this catch.
                return oDB.DB_DeleteProduct(PCM_ID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DeleteProduct' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public ProductName[] GetProductList()
        {
            DataTable dtProductName = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return oDB.DB_Get_Product_List().ToList<ProductName>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductList' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public ProductName[] GetProductListMapped()
        {
            DataTable dtProductName = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Reuses ProductName for the mapped list, whose query supplies only a
                // Template_Code column.
                return oDB.DB_Get_Product_List_Mapped().ToList<ProductName>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductListMapped' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public Product[] Get_PCMCodes(long PCM_ID)
        {
            DataTable dtProductName = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The table behind this array has only PCM_ProductCategory and PCM_Template_Name
                // columns to draw from.
                return oDB.DB_Get_PCMCodes(PCM_ID).ToList<Product>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Get_PCMCodes' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public ProductVariation[] GetProductVariationList(String TemplateCode)
        {
            DataTable dtProductName = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Which ProductVariation members get filled depends on the columns the stored
                // procedure returns.
                return oDB.DB_GetProductVariationList(TemplateCode).ToList<ProductVariation>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetProductVariationList' " + ex.ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

    }
}
