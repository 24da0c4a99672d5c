/*
 * Defines a group row for the Customer_Group_Mapping contracts. It holds a key, name and parent
 * key, a long entity id, a target profit frequency and value, and min and max trading limits, each
 * with its own currency text. The first four members match RM_Group_Master_Table by name. The
 * contract name, contract namespace and alphabetical member order all differ, though, so the two
 * are not wire-compatible.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract()]
    public class RM_Group_Master
    {
        [DataMember()]
        public string RM_Group_Key
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_Group_Name
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_Parent_Group_Key
        {
            get;
            set;
        }

        [DataMember()]
        public long RM_Entity_Id
        {
            get;
            set;
        }

        [DataMember()]
        public string RGM_Target_Profit_Frequency
        {
            get;
            set;
        }

        [DataMember()]
        public long RGM_Target_Profit_Value
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_Min_Trading_Limit
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_Max_Trading_Limit
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_Min_Trading_Limit_Ccy
        {
            get;
            set;
        }

        [DataMember()]
        public string RM_Max_Trading_Limit_Ccy
        {
            get;
            set;
        }
    }
}
