/*
 * Defines a dealer record as a data contract. It holds identity, book and RM name text, nine Misc
 * slots, target profit fields, and the iudtype, IpAddress and UserID fields. Only DealerId and
 * Dealer_Entity_Id are numeric, and they read as 0 when absent; every other member stays null.
 * Members serialize in ordinal name order. So DD_Target_Profit_Frequency and
 * DD_Target_Profit_Value precede DealerActivationFlag, and lowercase iudtype is written last.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract()]
    public class DealerData
    {
        /// <summary>
        /// DealerId is a long here but an int in RM_Mapped_Parameter, so a value copied there needs
        /// a narrowing cast.
        /// </summary>
        [DataMember()]
        public long DealerId
        {
            get;
            set;
        }

        [DataMember()]
        public string DealerName
        {
            get;
            set;
        }

        [DataMember()]
        public string PhoneNumber
        {
            get;
            set;
        }

        [DataMember()]
        public string DealerActivationFlag
        {
            get;
            set;
        }

        [DataMember()]
        public string BookName
        {
            get;
            set;
        }

        [DataMember()]
        public long Dealer_Entity_Id
        {
            get;
            set;
        }

        [DataMember()]
        public string RMName
        {
            get;
            set;
        }

        [DataMember()]
        public string DealerType
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc1
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc2
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc3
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

        [DataMember()]
        public string Misc5
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc6
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc7
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc8
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc9
        {
            get;
            set;
        }

        [DataMember()]
        public string iudtype
        {
            get;
            set;
        }

        [DataMember()]
        public string IpAddress
        {
            get;
            set;
        }

        [DataMember()]
        public string UserID
        {
            get;
            set;
        }


        [DataMember()]
        public string DD_Target_Profit_Frequency
        {
            get;
            set;
        }

        /// <summary>
        /// This value is held as a string, whereas RM_Group_Master keeps RGM_Target_Profit_Value as
        /// a long. Moving a value between the two needs parsing.
        /// </summary>
        [DataMember()]
        public string DD_Target_Profit_Value
        {
            get;
            set;
        }      
    }
}
