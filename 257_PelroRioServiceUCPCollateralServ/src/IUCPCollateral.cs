/*
 * Declares the WCF service contract whose operations read mapping, product class, scheme and
 * template data and write or delete exposure and field-mapping records. Results come back as
 * arrays of the DataContract types. Several flags, including the simulation mode, are passed as
 * plain strings rather than booleans.
 */
namespace PelroRio.Service.UCPCollateralService
{
    using System.ServiceModel;
    using PelroRio.Service.UCPCollateralService.DataContract;
    [ServiceContract]
    public interface IUCPCollateral
    {
        /// <summary>
        /// All six arguments are strings, including IsCollateralExposure and IsColEXPRecordExists;
        /// only the result is a bool.
        /// </summary>
        [OperationContract]
        bool Insert_ExposureDeals(string strNoteDealID, 
            string strTemplateID, 
            string IsCollateralExposure,
            string strUserID,
            string IsColEXPRecordExists,
            string strSimulationMode);
        [OperationContract]
        MappingData[] GetMappingdata();

        [OperationContract]
        CollateralExposure Get_CollateralExposure(string strTemplateID);

        [OperationContract]
        ProductClassData[] GetProductClass();

        [OperationContract]
        SchemeData[] Get_SchemeData(string moduleID);

        [OperationContract]
        TemplateData[] Get_TemplateData(string schemeCode);

        #region

        /// <summary>
        /// Takes one FieldsMappingColumn_old record, whereas Insert_Field_Mapping_SP below takes an
        /// array of FieldsMappingColumn.
        /// </summary>
        [OperationContract]
        bool Insert_Field_Mapping(FieldsMappingColumn_old SaveAliasMasterData);

        [OperationContract]
        FieldsMappingColumn_old[] GetGridData();


        [OperationContract]
        ColumnName[] GetColumnData(string strTableName);


        [OperationContract]
        bool Insert_Field_Mapping_SP(FieldsMappingColumn[] SaveAliasMasterData);


        [OperationContract]
        bool Delete_Mappig_Record(string templateID);

        [OperationContract]
        string DB_Get_GroupId(string CustomerID);

        [OperationContract]
        TemplateData[] Get_AllTemplateData();
        #endregion
    }

}
