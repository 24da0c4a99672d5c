/*
 * Two small shapes: Common_Data is a typed value with a spare field and a field value, and
 * FunctionExecutionResults returns a field's name and value along with an exception message. Each
 * declares its wire names explicitly, in Order 1 to 4 and 1 to 3 respectively.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class Common_Data
    {
        [DataMember(Order=1,Name="Data_Type")]
        public string Data_Type
        {
            get;
            set;
        }

        [DataMember(Order=2,Name="Data_Value")]
        public string Data_Value
        {
            get;
            set;
        }

        [DataMember(Order=3,Name="Misc1")]
        public string Misc1
        {
            get;
            set;
        }

        [DataMember(Order=4,Name="Field_Value")]
        public string Field_Value
        {
            get;
            set;
        }

        

       
    }

    [DataContract]
    public class FunctionExecutionResults
    {
        /// <summary>
        /// The blank line does not detach this attribute; it still marks Field_Name.
        /// </summary>
        [DataMember(Order = 1, Name = "Field_Name")]

        public string Field_Name
        {
            get;
            set;
        }

        [DataMember(Order = 2, Name = "Field_Value")]
        public string Field_Value
        {
            get;
            set;
        }

       [DataMember(Order = 3, Name = "ExceptionMessage")]
        public string ExceptionMessage
        {
            get;
            set;
        }


    }
}
