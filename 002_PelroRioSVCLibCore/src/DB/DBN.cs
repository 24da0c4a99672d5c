/*
 * Numbers logical databases; IFinIQDBFactory accessors default to CommonDBName and GetDBName
 * returns a name string for a value.
 */
namespace PelroRio.SVCLib.Core.DB
{
    public enum DBN
    {
        DCDDBName = 0,
        LoginDBName = 1,  
        RatesDBName = 2,
        CustomerDbName = 3,
        DefinitionDBName = 4,  
        CommonDBName = 5,
        CollateralDBName = 6,
        DOCGenDBName = 7,

        /// <summary>
        /// Archive entries 8–14 pair with entries 0 and 2–7; LoginDBName has no archive
        /// counterpart.
        /// </summary>
        ArchiveDCDDBName = 8,
        ArchiveRatesDBName = 9,
        ArchiveCustomerDbName = 10,
        ArchiveDefinitionDBName = 11,
        ArchiveCommonDBName = 12,
        ArchiveCollateralDBName = 13,
        ArchiveDOCGenDBName = 14,

        DiagnosticsDBName = 15
    }
}
