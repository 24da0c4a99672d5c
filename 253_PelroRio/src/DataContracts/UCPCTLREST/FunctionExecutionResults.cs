/*
 * Returns one field name and value pair with an exception message string, so an error can travel
 * in the same record as the result; all are optional, with explicit wire names.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.UCPCTLREST;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class FunctionExecutionResults
    {
        [DataMember(Order = 1, Name = "Field_Name")]
        public string Field_Name { get; set; }

        [DataMember(Order = 2, Name = "Field_Value")]
        public string Field_Value { get; set; }

        [DataMember(Order = 3, Name = "ExceptionMessage")]
        public string ExceptionMessage { get; set; }
    }

    

}
