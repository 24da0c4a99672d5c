/*
 * Declares a WCF contract for industry records in which every operation takes an EXEmode string
 * alongside its data. Reads, duplicate checks and deletes pass the entity id as a string, while
 * insert and update carry a whole IndustryData record.
 */
namespace PelroRio.Services.IndustryDescription
{
    using PelroRio.DataContracts.IndustryDescription;
    using System.ServiceModel;


    [ServiceContract]
    public interface IFX_IndustryDescription
    {
        [OperationContract(Name = "GetindustryData")]
        IndustryData[] GetindustryData(string EntityID, string EXEmode);

        [OperationContract(Name = "InsertIndustryData")]
        bool InsertIndustryData(IndustryData IndReq, string EXEmode);

        [OperationContract(Name="UpdateIndustryDescription")]
        bool UpdateIndustryDescription(IndustryData IndReq, string EXEmode);


        [OperationContract(Name = "chkDuplicateIndustries")]
        bool chkDuplicateIndustries(string code, string EntityID, string EXEmode);

        [OperationContract(Name = "deleteIndustryData")]
        bool deleteIndustryData(string CSVCode, string EntityID, string EXEmode);

    }
}
