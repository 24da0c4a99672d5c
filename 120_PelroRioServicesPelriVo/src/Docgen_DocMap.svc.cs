using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    public class Docgen_DocMap : IDocgen_DocMap
    {
        private DB_Docgen_DocMap oDB;

        public Docgen_DocMap()
        {
            oDB = new DB_Docgen_DocMap();
        }
        /// <summary>
        /// This method is used to get the existing fields from database
        /// </summary>
        public DocMapContract[] GetDocMapData(string templateId, string EntityId)
        {
            var dtResult = new DataTable();
            try
            {
                dtResult = oDB.DB_GetDocMapData(templateId, EntityId);
                if (dtResult != null && dtResult.Rows.Count >= 0)
                    return dtResult.ToList<DocMapContract>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This method gets the language name based on the id
        /// </summary>
        public string GetLanguageNameFromId(string LanguageId)
        {
            try
            {
                return oDB.DB_GetLanguageNameFromId(LanguageId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This method gets the language id based on the language name
        /// </summary>
        public string GetLanguageIdFromName(string LanguageName)
        {
            try
            {
                return oDB.DB_GetLanguageIdFromName(LanguageName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method gets the event code based on the event id
        /// </summary>
        public string GetEventCodeFromId(string EventId)
        {
            try
            {
                return oDB.DB_GetEventNameFromId(EventId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method gets the event id based on the event code
        /// </summary>
        public string GetEventIdFromCode(string EventCode)
        {
            try
            {
                return oDB.DB_GetEventIdFromName(EventCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This method gets product code based on the product id
        /// </summary>
        public string GetProductCodeFromId(string ProductId)
        {
            try
            {
                return oDB.DB_GetProductCodeFromId(ProductId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This method gets product id based on the product code
        /// </summary>
        public string GetProductIdFromCode(string ProductCode)
        {
            try
            {
                return oDB.DB_GetProductIdFromCode(ProductCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This method updates the document upload map sheet in the database
        /// </summary>
        public bool updateDocMapRecord(InsertUpdateDocMapContract updateContract, string strEntity, CheckColumnContract existingColumns)
        {
            try
            {
                return oDB.DB_updateDocMapRecord(updateContract, strEntity, existingColumns);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// This method inserts the document upload map sheet in the database
        /// </summary>
        public bool insertDocMapRecord(InsertUpdateDocMapContract insertContract, string strEntity, CheckColumnContract existingColumns, string EntityId, string TemplateId)
        {
            try
            {
                return oDB.DB_insertDocMapRecord(insertContract, strEntity, existingColumns, EntityId, TemplateId);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// This method checks which columns of the document upload map exist
        /// </summary>
        public CheckColumnContract CheckIfColumnsExists(CheckColumnContract CheckColumnContract)
        {
            try
            {
                return oDB.DB_CheckIfColumnsExists(CheckColumnContract);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
