/*
 * Exposes the document-mapping service operations: lookups of entities, languages, products,
 * schemes, events, templates and mappings; mapping writes; and template verification, rejection
 * and audit. Each call goes to a new DatabaseOperaions, or to DocGen for PDF output, and every one
 * of them gets the single Logger built in the constructor. Lookup results come back from the
 * database layer and are converted to typed arrays with ToList<T>().ToArray(). Every method passes
 * exceptions on to its caller. VerifyFileTemplate is the one method with its own steps: it rescans
 * the template's tags through UsedTags before asking the database layer to mark the template
 * verified.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.DocGen.TemplateUsedTags;
using System;
using System.IO;

namespace PelroRio.Services.DocumentMapping
{
    /// <summary>
    /// No database object is kept on the instance; each method creates its own, so concurrent calls
    /// share nothing but OLogger.
    /// </summary>
    public class EventLanguageTemplateProductEventMapping : IEventLanguageTemplateProductEventMapping
   
    {
        /// <summary>
        /// Set once in the constructor and passed to every DatabaseOperaions and DocGen this class
        /// creates, so all their logging goes through the same Logger.
        /// </summary>
        Logger OLogger = null;

        public EventLanguageTemplateProductEventMapping()
        {
            // Entity name and login id are both fixed to "Auto", so log output from this instance
            // is never tagged with a caller's own entity or login.
            OLogger = InitializeLogger("Auto", "Auto");
        }

        /// <summary>
        /// Builds the logger from the LOG section of the INI reader: ServiceLogPath, LogLevel and
        /// WriteLogFileFormat. Path.GetDirectoryName keeps only the folder part of the configured
        /// path, so a ServiceLogPath of Logs\svc.log yields Logs.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {
            try
            {
                return new Logger(LoginId, "DocumentMapping", EntityName, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            }
            catch (Exception ex)
            {
                // If any part of the configured build throws, the logger is rebuilt with level
                // "DEBUG" and format "INTERNAL" instead of the INI values. ServiceLogPath is read
                // again here, so a failure in that read or in the Logger constructor escapes to
                // the service constructor.
                return new Logger(LoginId, "DocumentMapping", EntityName, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
            }
            finally
            {
            }

        }

        /// <summary>
        /// Returns the entities from DatabaseOperaions.GetEntityDetails as an EntityMaster array;
        /// an exception from building the database object or running the query reaches the caller.
        /// </summary>
        public EntityMaster[] GetEntityDetails()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetEntityDetails().ToList<EntityMaster>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the languages for one entity; EntityId is passed through unchecked, so the
        /// database layer alone decides what an unknown or zero id yields.
        /// </summary>
        public LanguageMaster[] GetLanguageDetails(int EntityId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetLanguageDetails(EntityId).ToList<LanguageMaster>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the product list from the database layer as a ProductClass array.
        /// </summary>
        public ProductClass[] GetProductDetails()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetProductDetails().ToList<ProductClass>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the scheme codes for the given product id, passed to the database layer without
        /// any check.
        /// </summary>
        public SchemeCodes[] GetProductSchemeDetails(int ProductId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetProductSchemeDetails(ProductId).ToList<SchemeCodes>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the templates filtered by both product and scheme ids, forwarded as given.
        /// </summary>
        public TemplateMaster[] GetTemplateDetails(int ProductId, int SchemeId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetTemplateDetails(ProductId, SchemeId).ToList<TemplateMaster>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the event list from the database layer as an EventMaster array.
        /// </summary>
        public EventMaster[] GetEventDetails()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetEventDetails().ToList<EventMaster>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Hands the whole bulk request to DatabaseOperaions.InsertBulkMapping and returns its
        /// bool. TemplateId arrives here as a string and is forwarded unparsed.
        /// </summary>
        public bool InsertBulkMapping(RequestBulkTemplateMap ObjTemplateDocumentMap)
        {
            DatabaseOperaions objDatabaseOperaions = null;
            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.InsertBulkMapping(ObjTemplateDocumentMap);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Forwards the request, InsertUpdateDeleteFlag included, unchanged to
        /// InsertUpdateDeleteDocMapping; the returned bool is whatever that method reports.
        /// </summary>
        public bool InsertUpdateDelete(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.InsertUpdateDeleteDocMapping(ObjTemplateDocumentMap);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }

        }

        /// <summary>
        /// Sends the request to GetMappedTemplateDetails and returns the rows as
        /// ResponseTemplateDocumentMap items: source and output paths and extensions, email subject
        /// and the two option strings.
        /// </summary>
        public ResponseTemplateDocumentMap[] GetTemplateDocumentMapDetails(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {

            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetMappedTemplateDetails(ObjTemplateDocumentMap).ToList<ResponseTemplateDocumentMap>().ToArray(); ;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }

        }

        /// <summary>
        /// Returns the full mapping list. It uses the same element type as the verified, unverified
        /// and audit lists below, so callers can handle all four the same way.
        /// </summary>
        public DC_EntityLanguageEventProductTemplateMapping[] GetEntityLanguageEventProductTemplateMappingDetails()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetEntityLanguageEventProductTemplateMapping().ToList<DC_EntityLanguageEventProductTemplateMapping>().ToArray(); ;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the mappings the database layer treats as verified, through
        /// GetVerifiedMappingDetails.
        /// </summary>
        public DC_EntityLanguageEventProductTemplateMapping[] GetVerifiedMappingDetails()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetVerifiedMappingDetails().ToList<DC_EntityLanguageEventProductTemplateMapping>().ToArray(); ;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the transaction types from GetDocGenTransactionType as a DC_TransactionType
        /// array.
        /// </summary>
        public DC_TransactionType[] GetDocGenTransactionType()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetDocGenTransactionType().ToList<DC_TransactionType>().ToArray(); ;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the transaction event codes from GetDocGenTransactionEventCode.
        /// </summary>
        public DC_TransactionEventCode[] GetDocGenTransactionEventCode()
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetDocGenTransactionEventCode().ToList<DC_TransactionEventCode>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }
        /// <summary>
        /// Looks up issuers. Entity, template, product and sub-product ids are passed to
        /// GetIssuerDetails in that order, so changing the parameter order here changes the query.
        /// </summary>
        public DC_Issuer[] GetIsserDetails( int EntityId, int TetmplateId, int ProductId, int SubProductId )
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetIssuerDetails(EntityId,TetmplateId, ProductId, SubProductId).ToList<DC_Issuer>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }

        }
        /// <summary>
        /// Returns the sub-products of one product through GetSubProductDetails.
        /// </summary>
        public DC_SubProduct[] GetSubProducts(int ProductId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetSubProductDetails(ProductId).ToList<DC_SubProduct>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the stored data for one mapping, keyed by TemplateDocumentMapId.
        /// </summary>
        public DC_MappedTemplateData[] GetMappedTemplateData(int TemplateDocumentMapId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetMappedTemplateData(TemplateDocumentMapId).ToList<DC_MappedTemplateData>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }
        /// <summary>
        /// Runs the same GetMappedTemplateData query as the method above but asks ToList for
        /// DC_FileDetails elements, so the database layer's result must be convertible to that
        /// type.
        /// </summary>
        public DC_FileDetails[] GetFileDetails(int Tdp_Id)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetMappedTemplateData(Tdp_Id).ToList<DC_FileDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }

        }

        /// <summary>
        /// Passes the replacement template details to UpdateUnverifiedFileTemplate and returns its
        /// success flag.
        /// </summary>
        public bool UpdateUnverifiedFileTemplate(DC_Unverified_Template_Update unverifiedTemplate)
        {
            DatabaseOperaions objDatabaseOperaions = null;
            DC_Unverified_Template_Update_Tracking[] objData = new DC_Unverified_Template_Update_Tracking[1];

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.UpdateUnverifiedFileTemplate(unverifiedTemplate);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Verifies a mapped template in two steps. First, if the mapping has a stored unverified
        /// template, its tags are rescanned through UsedTags. Second, the database layer is asked
        /// to mark the template verified. The order matters: if the scan throws, the verify step
        /// never runs.
        /// </summary>
        public bool VerifyFileTemplate(DC_VerifyOrRejectTemplate VerifyTemplate)
        {
            DatabaseOperaions objDatabaseOperaions = null;
            UsedTags ObjUsedTags = null;
            DC_UsedTagRequest InputUsedTagsData = null;
            System.Data.DataTable ObjTemplateDetails = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                // Reads the mapping's entity, template, event, product and unverified file data
                // for TDP_Id. A table with zero rows skips the tag scan and goes straight to
                // verification.
                ObjTemplateDetails = objDatabaseOperaions.GetMappedTempalteDetailsForUpdatingUseTagTable(VerifyTemplate.TDP_Id);



                if (ObjTemplateDetails.Rows.Count > 0)
                {
                    // Only the first row is read; any further rows are ignored.
                    InputUsedTagsData = new DC_UsedTagRequest();
                    InputUsedTagsData.HomeEntityId = Convert.ToInt32(ObjTemplateDetails.Rows[0]["entity_id"]);
                    InputUsedTagsData.HomeEntityCode = Convert.ToString(ObjTemplateDetails.Rows[0]["entity_code"]);
                    InputUsedTagsData.HomeEntityName = Convert.ToString(ObjTemplateDetails.Rows[0]["entity_name"]);
                    // Language id 1, the login id and CallingFrom "VERIFY" are fixed values, not
                    // taken from the row or from VerifyTemplate.
                    InputUsedTagsData.HomeEntityLanguageId = 1;
                    InputUsedTagsData.LoginId = "Dealer00";
                    InputUsedTagsData.TemplateCode = Convert.ToString(ObjTemplateDetails.Rows[0]["Template_Code"]);
                    InputUsedTagsData.TemplateId = Convert.ToInt32(ObjTemplateDetails.Rows[0]["Template_Id"]);
                    InputUsedTagsData.TransactionEventCode = Convert.ToString(ObjTemplateDetails.Rows[0]["Event_Code"]);
                    InputUsedTagsData.TransactionEventId = Convert.ToInt32(ObjTemplateDetails.Rows[0]["Event_Id"]);
                    InputUsedTagsData.TransactionProductCode = Convert.ToString(ObjTemplateDetails.Rows[0]["Product_Code"]);
                    InputUsedTagsData.TransactionProductId = Convert.ToInt32(ObjTemplateDetails.Rows[0]["Product_Id"]);
                    // This is a direct cast, so a DBNull in Unverified_File_Image throws
                    // InvalidCastException and aborts before verification. Convert.ToInt32 also
                    // throws on DBNull, while Convert.ToString turns DBNull into an empty string.
                    InputUsedTagsData.SourceTemplateDetails = (byte[])(ObjTemplateDetails.Rows[0]["Unverified_File_Image"]);
                    InputUsedTagsData.SourceTemplateExtension = Convert.ToString(ObjTemplateDetails.Rows[0]["Source_File_Extension"]);
                    InputUsedTagsData.CallingFrom = "VERIFY";
                    //**update the used tag table if unverified template exists else no need 
                    ObjUsedTags = new UsedTags();
                    // Scans the unverified file's tags and writes them to the used-tag store
                    // before the template is marked verified.
                    ObjUsedTags.ScanAndInsertUpdateTemplateTagsIn(InputUsedTagsData);
                }

                // A second DatabaseOperaions is created for the verify step and replaces the one
                // used for the read.
                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.VerifyFileTemplate(VerifyTemplate);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Forwards the same request type used for verification to RejectFileTemplate; no tag scan
        /// is done on rejection.
        /// </summary>
        public bool RejectFileTemplate(DC_VerifyOrRejectTemplate VerifyTemplate)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.RejectFileTemplate(VerifyTemplate);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the mappings whose templates await verification, through GetUnverifiedTemplates.
        /// </summary>
        public DC_EntityLanguageEventProductTemplateMapping[] GetUnverifiedTemplates()
        {
            DatabaseOperaions objDatabaseOperaions = null;
            DC_Unverified_Template_Update_Tracking[] objData = new DC_Unverified_Template_Update_Tracking[1];

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetUnverifiedTemplates().ToList<DC_EntityLanguageEventProductTemplateMapping>().ToArray();



            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the mappings listed for audit, in the same element type as the other mapping
        /// lists.
        /// </summary>
        public DC_EntityLanguageEventProductTemplateMapping[] GetAuditTemplates()
        {
            DatabaseOperaions objDatabaseOperaions = null;
            DC_Unverified_Template_Update_Tracking[] objData = new DC_Unverified_Template_Update_Tracking[1];

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetAuditTemplates().ToList<DC_EntityLanguageEventProductTemplateMapping>().ToArray();



            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Takes the same input type as UpdateUnverifiedFileTemplate but calls UpdateTemplateFile,
        /// a different database operation.
        /// </summary>
        public bool UpdateFile(DC_Unverified_Template_Update unverifiedTemplate)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.UpdateTemplateFile(unverifiedTemplate);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns details of the unverified file stored for one mapping id.
        /// </summary>
        public UnverifiedFileDetails[] GetUnVerifiedFileDetails(int Tdp_Id)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetUnVerifiedFileDetails(Tdp_Id).ToList<UnverifiedFileDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns audit file details for one mapping id, in the same UnverifiedFileDetails shape
        /// as the unverified file lookup.
        /// </summary>
        public UnverifiedFileDetails[] GetAuditFileDetails(int Tdp_Id)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetAuditFileDetails(Tdp_Id).ToList<UnverifiedFileDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns details of the most recent verified file for the mapping id.
        /// </summary>
        public DCLastVerifiedFileDetails[] GetLastVerifiedfileDetails(int Tdp_Id)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetLastVerifiedfileDetails(Tdp_Id).ToList<DCLastVerifiedFileDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns details of the most recent unverified file for the mapping id.
        /// </summary>
        public DCLastUnVerifiedFileDetails[] GetLastUnVerifiedfileDetails(int Tdp_Id)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetLastUnVerifiedfileDetails(Tdp_Id).ToList<DCLastUnVerifiedFileDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }

        /// <summary>
        /// Returns the segment codes for one entity id.
        /// </summary>
        public DC_SegmentCode[] GetSegmentDetails(int entityId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetSegmentDetails(entityId).ToList<DC_SegmentCode>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }

        }

        /// <summary>
        /// Generates the document through DocGen rather than the database layer, using the same
        /// request contract as InsertUpdateDelete. The bare throw passes any exception on
        /// unchanged.
        /// </summary>
        public DC_GeneratedPdf GeneratePdf(RequestTemplateDocumentMap ObjTemplateDocumentMap)
        {

            DocGen pdf;
            try
            {
                pdf = new DocGen(OLogger);
                return pdf.GeneratePdf(ObjTemplateDocumentMap);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                pdf = null;
            }

        }

        /// <summary>
        /// Returns the sub-templates of one template through GetSubTemplateMaster.
        /// </summary>
        public SubTemplateMaster[] GetSubTemplateDetails(int TemplateId)
        {
            DatabaseOperaions objDatabaseOperaions = null;

            try
            {

                objDatabaseOperaions = new DatabaseOperaions(OLogger);
                return objDatabaseOperaions.GetSubTemplateMaster(TemplateId).ToList<SubTemplateMaster>().ToArray();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDatabaseOperaions = null;
            }
        }
    }
}
