/*
 * Wraps a single string, Data_Type, as one serializable contract row.
 */
namespace PelroRio.Services.DataContract.CommonDataMapping
{
    #region Directives
    using System.Runtime.Serialization;
    using Microsoft.CSharp.RuntimeBinder;
    using System.ServiceModel;
    #endregion

    /// <summary>
    /// Holds the value of the Data_Type.
    /// </summary>
    [DataContract(Name = "DataType_Table")]
    public class DataType_Table
    {
        #region Properties
        /// <summary>
        /// Left null when the element is absent, since it is not IsRequired.
        /// </summary>
        [DataMember(Name = "Data_Type", Order = 1)]
        public string Data_Type { get; set; } // Data_Type 
        #endregion
    }
}
