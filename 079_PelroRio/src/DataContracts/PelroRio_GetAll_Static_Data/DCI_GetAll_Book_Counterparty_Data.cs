/*
 * Carries book and counterparty mapping data as one flat data contract row. It combines
 * counterparty names across B2BL1 and B2BL2 levels, portfolio, rate set, fixing date and option
 * cut details.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class DCI_GetAll_Book_Counterparty_Data
    {
        [DataMember]
        public string Counterparty { get; set; }

        [DataMember]
        public string B2BL1_Counterparty { get; set; }

        [DataMember]
        public string B2BL2_Counterparty { get; set; }

        [DataMember]
        public string Portfolio { get; set; }

        [DataMember]
        public string RateSet_Name { get; set; }

        [DataMember]
        public string Map_Type { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Option_Cut { get; set; }
        /// <summary>
        /// Only OptionCut_ID and CounterParty_ID are long. When a serialized input omits them they
        /// stay 0 rather than null, so 0 cannot be told apart from "not supplied".
        /// </summary>
        [DataMember]
        public long OptionCut_ID { get; set; }
        [DataMember]
        public string OptionCut_Value { get; set; }

        [DataMember]
        public string CounterParty_Code { get; set; }
        [DataMember]
        public string CounterParty_Name { get; set; }
        [DataMember]
        public long CounterParty_ID { get; set; }
    }
}
