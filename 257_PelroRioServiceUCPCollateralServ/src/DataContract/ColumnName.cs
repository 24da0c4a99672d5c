/*
 * Carries a single column name as a WCF data contract for serialization.
 */
namespace PelroRio.Service.UCPCollateralService.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ColumnName
    {
        [DataMember(Order = 1)]
        public string column_name { get; set; }
    }
}
