/*
 * Serves the INTMAP setup operations by forwarding each call's arguments to one DB_INTMAPSetup
 * object, created in the constructor, and returning what that layer gives back. Read operations
 * get a DataTable back. They convert its rows to a typed list and then to an array of the matching
 * DTO, because the contract returns arrays. Duplicate checks reuse the same read queries and
 * answer true when at least one row comes back. Most methods catch any exception and rethrow its
 * innermost cause wrapped in PelroRioServiceException. Beyond that one database object the class
 * keeps no state and needs no particular call order.
 */
using PelroRio.DataContracts.INTMAP.Setup;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.IO;
using System.Data;

namespace PelroRio.Services.INTMAPSetup
{
    /// <summary>
    /// Passed to the event and template master queries. GetEventMasterDetails and
    /// GetTemplateMasterDetails use MasterScreen, while the Read methods and the duplicate checks
    /// use Selected. What each value changes in the query is decided by the database layer. The
    /// explicit numbers keep each member's value fixed even if members are reordered.
    /// </summary>
    enum ColumnSelection {
         MasterScreen = 0,
        Selected = 1
    }
    public class FinIQINTMAPSetup : IFinIQINTMAPSetup
    {
        /// <summary>
        /// The database-access object shared by every database-backed method. Whatever it holds is
        /// shared by all calls made on this service instance.
        /// </summary>
        DB_INTMAPSetup oDBClass;

        /// <summary>
        /// Building the database object here means it exists before any operation runs. Nothing in
        /// this class reassigns it afterwards.
        /// </summary>
        public FinIQINTMAPSetup()
        {
            oDBClass = new DB_INTMAPSetup();
        }

        /// <summary>
        /// Full event listing: the MasterScreen selection with both name and code filters left
        /// empty.
        /// </summary>
        public EventMasterDTO[] GetEventMasterDetails()
        {
            try
            {
                // ToList comes from the imported extension methods and turns the table rows into
                // EventMasterDTO objects. ToArray then gives the array type the contract declares.
                return oDBClass.DB_GetEventMasterDetails(ColumnSelection.MasterScreen,"","").ToList<EventMasterDTO>().ToArray();              
            }
            catch (Exception exc)
            {
                // GetBaseException follows the InnerException chain to the innermost exception.
                // The service exception therefore carries the root error rather than its outer
                // wrappers. The same pattern repeats in the methods below.
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Runs the Selected query filtered by this name and code. Any returned row counts as an
        /// existing event, so 2 rows gives true and 0 rows gives false.
        /// </summary>
        public bool CheckDuplicateForEventMaster(string EventName, string EventCode)
        {
            try
            {
                DataTable dtDetails = oDBClass.DB_GetEventMasterDetails(ColumnSelection.Selected, EventName, EventCode);
                if (dtDetails.Rows.Count > 0) return (true);
                else return (false);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Hands the whole array and the mode to the database layer in one call. The boolean result
        /// is that layer's answer, passed back unchanged.
        /// </summary>
        public bool InsertUpdateEventMaster(EventMasterDTO[] oEventMaster, OperationMode Mode)
        {
            try
            {
                return oDBClass.DB_InsertUpdateEventMaster(oEventMaster, Mode);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// EventIDs is one string passed through untouched, and its format is left to the database
        /// layer.
        /// </summary>
        public bool DeleteFromEventMaster(string EventIDs)
        {
            try
            {
                return oDBClass.DB_DeleteFromEventMaster(EventIDs);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Template counterpart of GetEventMasterDetails: MasterScreen with empty name and code
        /// filters.
        /// </summary>
        public TemplateMasterDTO[] GetTemplateMasterDetails()
        {
            try
            {
                return oDBClass.DB_GetTemplateMasterDetails(ColumnSelection.MasterScreen,"","").ToList<TemplateMasterDTO>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Same rule as the event duplicate check, applied to templates: a count of 1 or more rows
        /// means the name and code pair is already taken.
        /// </summary>
        public bool CheckDuplicateForTemplateMaster(string TemplateName, string TemplateCode)
        {
            try
            {
                DataTable dtDetails = oDBClass.DB_GetTemplateMasterDetails(ColumnSelection.Selected, TemplateName, TemplateCode);
                if (dtDetails.Rows.Count > 0) return (true);
                else return (false);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Mirrors InsertUpdateEventMaster: the array and Mode go to the database layer in a single
        /// call.
        /// </summary>
        public bool InsertUpdateTemplateMaster(TemplateMasterDTO[] oTemplateMaster, OperationMode Mode)
        {
            try
            {
                return oDBClass.DB_InsertUpdateTemplateMaster(oTemplateMaster, Mode);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        public bool DeleteFromTemplateMaster(string TemplateIDs)
        {
            try
            {
                return oDBClass.DB_DeleteFromTemplateMaster(TemplateIDs);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Runs the same query as CheckDuplicateForEventMaster, but both filters are empty. It
        /// differs from GetEventMasterDetails only in passing Selected instead of MasterScreen.
        /// </summary>
        public EventMasterDTO[] ReadEventMasterDetails()
        {
            try
            {
                return oDBClass.DB_GetEventMasterDetails(ColumnSelection.Selected,"","").ToList<EventMasterDTO>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Template version of ReadEventMasterDetails: Selected with empty filters, returned as an
        /// array instead of being counted.
        /// </summary>
        public TemplateMasterDTO[] ReadTemplateMasterDetails()
        {
            try
            {
                return oDBClass.DB_GetTemplateMasterDetails(ColumnSelection.Selected,"","").ToList<TemplateMasterDTO>().ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// EntityID is a long here, whereas the mapping lookups take entity ids as strings.
        /// </summary>
        public ProductDTO[] GetProductMasterDetails(long EntityID)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetProductMasterDetails(EntityID);
                ProductDTO[] arr = dt.ToList<ProductDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Paging and searching happen in the database layer. PageNumber, PageSize, ExportChannel
        /// and SearchText are passed on unchanged, with no range or null checks in this method.
        /// </summary>
        public InterfaceMapping[] GetInterfaceMappingRecords(string EntityId, string TemplateId, string ProductId, int PageNumber, int PageSize, string ExportChannel, string SearchText)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetInterfaceMappingRecords(EntityId, TemplateId, ProductId, PageNumber, PageSize, ExportChannel, SearchText);
                InterfaceMapping[] arr = dt.ToList<InterfaceMapping>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Five-argument lookup of template document maps. CheckDuplicateForInterfaceMapping and
        /// GetTemplateDocumentMapForUCP call the same database method with a sixth, UCP template
        /// argument.
        /// </summary>
        public TELVODEXTemplateDocumentMapDTO[] GetTemplateDocumentMap(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetTemplateDocumentMap(EntityId, TemplateId, EventId, ProductId, ExportChannelId);
                TELVODEXTemplateDocumentMapDTO[] arr = dt.ToList<TELVODEXTemplateDocumentMapDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Runs the same six-argument map query as GetTemplateDocumentMapForUCP, but only asks
        /// whether it produced any row.
        /// </summary>
        public bool CheckDuplicateForInterfaceMapping(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId, string UCPRefTemplateId)
        {
            try
            {
                DataTable dtDetails = oDBClass.DB_GetTemplateDocumentMap(EntityId, TemplateId, EventId, ProductId, ExportChannelId, UCPRefTemplateId);
                if (dtDetails.Rows.Count > 0) return (true);
                else return (false);
            }
            catch (Exception)
            {
                return (false);
            }
        }

        /// <summary>
        /// Deletes mappings using the template id alone. None of the entity, product, event or
        /// channel keys used by the lookups are passed.
        /// </summary>
        public bool DeleteInterfaceMapping(string TemplateId)
        {
            try
            {
                return oDBClass.DeleteInterfaceMapping(TemplateId);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        public string[] GetConditionValues()
        {
            List<string> Stype = new List<string>();
            try
            {
                return Stype.ToArray();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Saves a single mapping, not an array like the event and template saves, with Mode
        /// choosing insert or update.
        /// </summary>
        public bool InsertUpdateInterfaceMapping(TELVODEXTemplateDocumentMapDTO MappingDetails, OperationMode Mode)
        {
            try
            {
                return oDBClass.DB_InsertUpdateInterfaceMapping(MappingDetails, Mode);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Lists UCP templates without any filter, converting each row to a UCPTemplateDTO.
        /// </summary>
        public UCPTemplateDTO[] GetUCPTemplate()
        {
            try
            {
                DataTable dt = oDBClass.DB_GetUCPTemplate();
                UCPTemplateDTO[] arr = dt.ToList<UCPTemplateDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Unfiltered tag library, converted row by row into TagLibraryDTO objects.
        /// </summary>
        public TagLibraryDTO[] GetTagLibrary()
        {
            try
            {
                DataTable dt = oDBClass.DB_GetTagLibrary();
                TagLibraryDTO[] arr = dt.ToList<TagLibraryDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Filters UCP template details by a product id given as a string.
        /// </summary>
        public UCPTemplateInfoDTO[] GetUCPTemplateDetails(string ProductID)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetUCPTemplateDetails(ProductID);
                UCPTemplateInfoDTO[] arr = dt.ToList<UCPTemplateInfoDTO>().ToArray();

                return (arr);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Returns the matching rows themselves, the same rows that
        /// CheckDuplicateForInterfaceMapping only tests for existence.
        /// </summary>
        public TELVODEXTemplateDocumentMapDTO[] GetTemplateDocumentMapForUCP(string EntityId, string TemplateId, string EventId, string ProductId, string ExportChannelId, string UCPTemplateID)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetTemplateDocumentMap(EntityId, TemplateId, EventId, ProductId, ExportChannelId, UCPTemplateID);
                TELVODEXTemplateDocumentMapDTO[] arr = dt.ToList<TELVODEXTemplateDocumentMapDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Returns one string, not an array, exactly as the database layer builds it.
        /// </summary>
        public string Get_INTMAPSaveTemplateCodeList()
        {
            try
            {
                return oDBClass.DB_Get_INTMAPSaveTemplateCodeList();
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// FilterAuthType goes straight to the database query. The rows come back as
        /// AuthenticationTypeDTO objects, the same type InsertUpdateInterface_Auth_Param_Def
        /// accepts.
        /// </summary>
        public AuthenticationTypeDTO[] GetAuthenticationDetails(string FilterAuthType)
        {

            try
            {

                DataTable dt = oDBClass.DB_Get_INTMAPAuthTypeDetails(FilterAuthType);
                AuthenticationTypeDTO[] arr = dt.ToList<AuthenticationTypeDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Saves an array of authentication parameter definitions in one call, following the same
        /// insert-or-update pattern as the event and template saves.
        /// </summary>
        public bool InsertUpdateInterface_Auth_Param_Def(AuthenticationTypeDTO[] oAuthType, OperationMode Mode)
        {
            try
            {
                return oDBClass.DB_InsertUpdateInterface_Auth_Param_Def(oAuthType, Mode);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Deletes a single definition by its numeric ID.
        /// </summary>
        public bool Delete_From_Interface_Auth_Param_Def(long ID)
        {
            try
            {
                return oDBClass.DB_Delete_From_Interface_Auth_Param_Def(ID);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Unfiltered list of authentication types, converted into DistinctAuthenticationTypeDTO
        /// objects.
        /// </summary>
        public DistinctAuthenticationTypeDTO[] GetAuthenticationType()
        {
            try
            {
                DataTable dt = oDBClass.DB_GetAuthenticationType();
                DistinctAuthenticationTypeDTO[] arr = dt.ToList<DistinctAuthenticationTypeDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Resolves a type id to its name and returns the database layer's string unchanged.
        /// </summary>
        public string GetAuthentication_Type_Name(int AuthTypeID)
        {
            try
            {
                return oDBClass.DB_GetAuthentication_Type_Name(AuthTypeID);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Filters authentication schemes by the type given as a string.
        /// </summary>
        public AuthenticationSchemeDTO[] GetAuthenticationScheme(string AuthType)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetAuthenticationScheme(AuthType);
                AuthenticationSchemeDTO[] arr = dt.ToList<AuthenticationSchemeDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Passes AuthID to the database layer's mapping check and returns its boolean unchanged.
        /// </summary>
        public bool CheckMappinginTELVODEX(int AuthID)
        {
            try
            {
                return oDBClass.DB_CheckMapping(AuthID);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// First of the design popup lookups. The later table, alias and tag-value lookups take the
        /// database and schema names as their leading arguments.
        /// </summary>
        public DBNamesForDesignPopupDTO[] GetDatabseNamesDesignPopup()
        {
            try
            {
                DataTable dt = oDBClass.DB_GetDatabaseNames();
                DBNamesForDesignPopupDTO[] arr = dt.ToList<DBNamesForDesignPopupDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        public SchemaNamesForDesignPopupDTO[] GetSchemaNamesDesignPopup()
        {
            try
            {
                // Takes no database argument, so the schema list is not narrowed by a chosen
                // database in this method.
                DataTable dt = oDBClass.DB_GetSchemaNames();
                SchemaNamesForDesignPopupDTO[] arr = dt.ToList<SchemaNamesForDesignPopupDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// ShemaName is passed in the schema position of the database call.
        /// </summary>
        public AliasDesignPopupDTO[] GetAliasNamesForDesignPopup(string Database, string ShemaName, string TableName)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetAliasNames(Database, ShemaName, TableName);
                AliasDesignPopupDTO[] arr = dt.ToList<AliasDesignPopupDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// AliasFor has no default in this class, so direct callers of the class must always supply
        /// it.
        /// </summary>
        public TableNamesForDesignPopupDTO[] GetTableNamesForDesignPopup(string Database, string SchemaName, string AliasFor)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetTableNames(Database, SchemaName, AliasFor);
                TableNamesForDesignPopupDTO[] arr = dt.ToList<TableNamesForDesignPopupDTO>().ToArray();
                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Needs database, schema, table and alias together, combining the inputs of the table and
        /// alias lookups.
        /// </summary>
        public TagValuesForDesignPopupDTO[] GetTagValuesForDesignPopup(string Database, string SchemaName, string TableName, string AliasFor)
        {
            try
            {
                DataTable dt = oDBClass.DB_GetTagValues(Database, SchemaName, TableName, AliasFor);
                TagValuesForDesignPopupDTO[] arr = dt.ToList<TagValuesForDesignPopupDTO>().ToArray();

                return arr;
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// The initial empty string is either overwritten by the database call or bypassed by the
        /// throw. Callers therefore receive exactly the script text the database layer produced.
        /// </summary>
        public string GetInsertIntoScript(string tableName1, string tableName2, string entityId, string prodId, string templateId, string ucpref, string eventId)
        {
            string insertIntoScript = "";
            try
            {
                insertIntoScript = oDBClass.DB_Get_InsertIntoScript(tableName1, tableName2, entityId, prodId, templateId, ucpref, eventId);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }

            return insertIntoScript;
        }

        public string GetServerFileConent(string filePath)
        {
            try
            {
                // File.Exists returns false, rather than throwing, for a null, empty or
                // inaccessible path. Those inputs reach the fixed message below.
                if (File.Exists(filePath))
                {
                    return (File.ReadAllText(filePath));
                }
                // A missing file is reported through the return value, not an exception. Callers
                // get this fixed text in place of file content.
                return ("File not present on the given path.");
            }
            catch (Exception exc)
            {
                // Read failures on an existing file, such as an I/O error during ReadAllText, end
                // up here and are wrapped like the database errors.
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

        /// <summary>
        /// Looks up a product id from its code and returns it as a string.
        /// </summary>
        public string GetProductIdFromCode(string prodCode)
        {
            try
            {
                return oDBClass.DB_Get_ProductIdFromCode(prodCode);
            }
            catch (Exception exc)
            {
                throw new PelroRioServiceException(exc.GetBaseException());
            }
        }

    }
}
