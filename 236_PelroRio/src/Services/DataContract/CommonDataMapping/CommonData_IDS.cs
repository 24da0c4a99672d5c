/*
 * Pairs a main common data id with the id it is mapped to. Both are carried as strings, so ids of
 * any textual form pass through unchanged.
 */
namespace PelroRio.Services.DataContract.CommonDataMapping
{
    #region Directives
    using System.Runtime.Serialization;
    using Microsoft.CSharp.RuntimeBinder;
    using System.ServiceModel;
    #endregion

    /// <summary>
    /// Holds the main and mapped common data ids.
    /// </summary>
    [DataContract(Name = "CommonData_IDS")]
    public class CommonData_IDS
    {
        #region Properties
        /// <summary>
        /// Neither member is IsRequired, so a missing element leaves its string null.
        /// </summary>
        [DataMember(Name = "MainCommonData_ID", Order = 1)]
        public string MainCommonData_ID { get; set; } // MainCommonData_ID
        [DataMember(Name = "Mapped_CommonData_ID", Order = 2)]
        public string Mapped_CommonData_ID { get; set; } // Mapped_CommonData_ID 
        #endregion
    }
}
