/*
 * Defines a minimal contract holding only Group_Name and Misc4, both named like members of
 * CustomerSegment_Parameter. Absent values arrive as null.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.PelroRio_Customer_Group
{
    [DataContract()]
    public class DC_CustomerGroupName
    { 
        [DataMember()]
        public string Group_Name
        {
            get;
            set;
        }


        [DataMember()]
        public string Misc4
        {
            get;
            set;
        }
    }
}
