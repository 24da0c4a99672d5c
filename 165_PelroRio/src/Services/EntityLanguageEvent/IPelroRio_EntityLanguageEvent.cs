/*
 * Declares the WCF contract for entity language event templates: lookups for languages, products,
 * templates, events, fixing sources, FX ratesets, entities and user-defined field options, plus
 * reading, saving, auditing and deleting event rows. The strings value from the first operation is
 * the same type taken as the last argument by the data, save, audit and delete operations.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityLanguageEvent;

using PelroRio.DataContracts;
namespace PelroRio.Services.EntityLanguageEvent
{
    [ServiceContract]
    public interface IPelroRio_EntityLanguageEvent
    {

        /// <summary>
        /// Takes no arguments and returns a single EntityLanguageEventStrings value, not an array.
        /// </summary>
        [OperationContract]
        EntityLanguageEventStrings DB_Check_Issuer_Type_Exists();

        [OperationContract]
        DCDB_Get_Language_Details[] DB_Get_Language_Details(int I_Entity_Id);

        [OperationContract]
        DCDB_Get_Product_Details[] DB_Get_Product_Details();

        [OperationContract]
        DCDB_Get_Template_Master[] DB_Get_Template_Master();

        [OperationContract]
        DCDB_Fixing_Source_Master[] DB_Fixing_Source_Master(int I_Entity_Id);

        /// <summary>
        /// Filters by entity, language, template, event, product and fixing source as ints, with
        /// order entry type, issuer type, rateset, underlying and party as strings, and the strings
        /// value last.
        /// </summary>
        [OperationContract]
        DCDB_Get_EntityLanguageEvent_Data[] DB_Get_EntityLanguageEvent_Data(int I_Entity_Id, int I_Language_Id,
                                    int I_Template_Id, int I_Event_Id, int I_Product_Id, string I_Order_Entry_Type, int I_Fixing_Source_Id, string I_Issuer_Type, string I_FX_RateSet_Id, string I_Underlying, string I_Party, EntityLanguageEventStrings I_EntityLangEvent);

        /// <summary>
        /// Takes the I_All string beside a specific event id.
        /// </summary>
        [OperationContract]
        DCDB_Get_Event_Master[] DB_Get_Event_Master(string I_All, int I_Event_Id);

        /// <summary>
        /// AppMode is written fully qualified from the EntityMaster contracts because that
        /// namespace is not imported here.
        /// </summary>
        [OperationContract]
        bool DB_InsertUpdate_EntityLanguageEvent(string CurrentHostIPAddress, string UserID, PelroRio.DataContracts.EntityMaster.AppMode I_AppMode,
               EntityLanguageEvents[] I_udtEntityLanguageEvent, EntityLanguageEventStrings I_EntityLangEvent);

        /// <summary>
        /// The id here is a plain string, while delete below takes it wrapped in DCI_TDP_Id.
        /// </summary>
        [OperationContract]
        bool Get_Audit_Trail_EntityLanguageEvent(string UserID, string I_strOperation,string I_TDP_Id, string CurrentHostIPAddress, EntityLanguageEventStrings I_EntityLangEvent);

        [OperationContract]
        bool DB_Delete_EntityLanguageEvent(string UserID, string CurrentHostIPAddress, DCI_TDP_Id I_TDP_Id, EntityLanguageEventStrings I_EntityLangEvent);

        [OperationContract]
        DCDB_Get_Entity[] DB_Get_Entity(string EntityName, string CSV_MappedEntities);

        [OperationContract]
        DCUO[] DB_Get_Fill_UDF_Event_UnderlyingObject();

        [OperationContract]
        DCDGP[] DB_Get_Fill_UDF_Event_DocumentGenerationParty();

        /// <summary>
        /// Returns one template code as a string for a template id also passed as a string.
        /// </summary>
        [OperationContract]
        string DB_Get_Template_Code(string I_Template_Id);

        /// <summary>
        /// Rateset lookup is filtered by both entity and product.
        /// </summary>
        [OperationContract]
        DCDB_Get_FX_Rateset_Master[] DB_Get_FX_Rateset_Master(string I_Entity_Id, string I_Product_Id);
    }
}
