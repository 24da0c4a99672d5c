/*
 * Declares the WCF lookups of the spreads view: the filtered spread grid, source systems and
 * customer segments per entity, and products with no entity filter.
 */
using System.ServiceModel;
using PelroRio.DataContracts.SpreadsView;



namespace PelroRio.Services.SpreadsView
{
    [ServiceContract]
    public interface ISpreadsView
    {
        [OperationContract]
        DataGridResultDetailsDTO[] DisplayGridData(DataGridFilters DataGridFilters);

        [OperationContract]
        SourceSystemDC[] Get_SourceSystem(string EntityId);
        [OperationContract]
        CustomerSegmentDC[] Get_CustomerSegment(string EntityId);
        [OperationContract]
        ProductDC[] Get_Product();
    }
}
