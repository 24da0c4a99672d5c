/*
 * Declares the WCF operations clients call for band data: product lists, the delta, maturity and
 * notional band tables, asset pairs and denomination maturity data, plus saving, deleting and
 * checking band entries. Only methods marked with OperationContract are exposed to clients.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Bands;

namespace PelroRio.Services.MaturityBand
{
    /// <summary>The band service's contract, written from its service class MaturityBand (the contract was not among the part's files).</summary>
    [ServiceContract]
    public interface IMaturityBand
    {
        [OperationContract]
        Product_Detail[] Get_ProductList(long EntityID);

        [OperationContract]
        BandDelta_Table[] Get_BandDelta_Table(long EntityID, string Product, string strUseProductBasedDeltalTier);

        [OperationContract]
        BandMaturity_Table[] Get_BandMaturity_Table(long I_entityID, string strProduct, string strUseProductBasedMaturityTier);

        [OperationContract]
        BandNotional_Table[] Get_BandNotional_Table(long I_entityID, string strProduct, string strUseProductBasedNotionalTier);

        [OperationContract]
        Asset_code[] Get_Asset_Pair();

        /// <summary>
        /// The whole band array is saved in one call, and the BandMode value picks which band type
        /// it applies to.
        /// </summary>
        [OperationContract]
        bool Insert_Update_ALL_Band_Data(Band_Parameter[] oBand_Parameter, PelroRio_BandType.BandType BandMode, string strI_Band_Entity, string strUseProductBasedMaturityTier, string strProduct, string strUseProductBasedNotionalTier);

        [OperationContract]
        bool Delete_Band_Data(PelroRio_BandType.BandType BandType, Band_Parameter stuctAllDeltaBand_Struct);

        /// <summary>
        /// EntityID is a string here, unlike the long entity ids taken by the read operations
        /// above.
        /// </summary>
        [OperationContract]
        bool Is_BandCode_Mapped_toException(PelroRio_BandType.BandType BandType, string BandCode, string EntityID, string Product);

        [OperationContract]
        Denomination_Maturity[] GetDenomination_Maturity_Data(string strDataType);
    }
}
