/*
 * Returns a grid of workflow mappings as a serializable response. Named and coded row and column
 * headers come in two lists, together with total counts, last-set flags and a string form of the
 * grid. A success flag and a failure reason report how the request went, so a caller should check
 * the flag before using the grid data.
 */
#region using

using System.Collections.Generic;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class WorkflowObjectMapping
    {
        /// <summary>
        /// The totals are separate ints, and nothing keeps them equal to Rows.Count or
        /// Columns.Count.
        /// </summary>
        [DataMember(Order = 1, Name = "TotalRowCount")]
        public int TotalRowCount { get; set; }
        [DataMember(Order = 2, Name = "TotalColCount")]
        public int TotalColCount { get; set; }
        /// <summary>
        /// Rows and Columns are null unless they are assigned, so callers must test them before
        /// enumerating.
        /// </summary>
        [DataMember(Order = 3, Name = "Rows")]
        public List<MappingObject>Rows { get; set; }
        [DataMember(Order = 4, Name = "Columns")]
        public List<MappingObject> Columns { get; set; }
        [DataMember(Order = 5, Name = "IsLastRowSet")]
        public bool IsLastRowSet { get; set; }
        [DataMember(Order = 6, Name = "IsLastColSet")]
        public bool IsLastColSet { get; set; }
        /// <summary>
        /// The grid arrives as one string, and its format is not defined by this contract.
        /// </summary>
        [DataMember(Order = 7, Name = "GridRepresentation")]
        public string GridRepresentation { get; set; }
        /// <summary>
        /// The flag defaults to false, and clients must use the member names IsRequestSuccessfull
        /// and ReasonForFailue exactly as spelled.
        /// </summary>
        [DataMember(Order = 8, Name = "IsRequestSuccessfull")]
        public bool IsRequestSuccessfull { get; set; }
        [DataMember(Order = 9, Name = "ReasonForFailue")]
        public string ReasonForFailue { get; set; }
    }
    /// <summary>
    /// A name and code pair that Rows and Columns hold as list items.
    /// </summary>
    public class MappingObject
    {
        [DataMember(Order = 1, Name = "Name")]
        public string Name { get; set; }
        [DataMember(Order = 2, Name = "Code")]
        public string Code { get; set; }
    }
}
