/*
 * Holds one field name and value pair, and deserialization fails if either is missing.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class UCPImportData
    {
        [DataMember(Order = 1, IsRequired=true)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2, IsRequired=true)]
        public string Field_Value { get; set; }

        public UCPImportData() { }

        /// <summary>
        /// Both arguments are converted with ToString, so a null argument throws
        /// NullReferenceException; for example, passing 5 and true stores "5" and "True".
        /// </summary>
        public UCPImportData(System.Object fld, System.Object val)
        {
            Field_Name = fld.ToString();
            Field_Value = val.ToString();
        }
    }
}
