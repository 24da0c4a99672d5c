/*
 * Defines the plain data shapes exchanged for fixing work: a trade and maturity date pair, one
 * wide fixing record, name/value rows with display metadata, a single index value held as text,
 * and a sent-at/sent-to entry. None of the classes holds logic or refers to another class. Any
 * joining between them, for example matching Sent_To or a deal id, happens in the code that builds
 * or reads them. DataContractSerializer writes each member under its exact property name, in
 * ascending Order.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.UCP_Fixing
{
    [DataContract]
    public class Trade_Maturity_Date
    {
        [DataMember(Order = 1)]
        public DateTime Trade_Date { get; set; }
        [DataMember(Order = 2)]
        public DateTime Maturity_Date { get; set; }
    }
    [DataContract]
    public class UCP_Fixing_data
    {
        [DataMember(Order = 1)]
        public string Scheme { get; set; }
        [DataMember(Order = 2)]
        public string Template { get; set; }
        /// <summary>
        /// Template_Sr_No, Template_Id, Note_Master_Id, RUH_ID and RS_Id are long. An absent
        /// element reads back as 0, which cannot be told apart from a real 0.
        /// </summary>
        [DataMember(Order = 3)]
        public long Template_Sr_No { get; set; }
        [DataMember(Order = 4)]
        public long Template_Id { get; set; }
        [DataMember(Order = 5)]
        public string Deal_Id { get; set; }
        [DataMember(Order = 6)]
        public string Ccy { get; set; }
        [DataMember(Order = 7)]
        public float Nominal { get; set; }
        [DataMember(Order = 8)]
        public string Action_On { get; set; }
        /// <summary>
        /// Schedule_Date, Effective_Date and Payment_Date are non-nullable, so an unset one travels
        /// as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 9)]
        public DateTime Schedule_Date { get; set; }
        [DataMember(Order = 10)]
        public long Note_Master_Id { get; set; }
        [DataMember(Order = 11)]
        public string QUEUE { get; set; }
        [DataMember(Order = 12)]
        public string Linked_Events { get; set; }
        [DataMember(Order = 13)]
        public string Fixing_CSV { get; set; }
        [DataMember(Order = 14)]
        public string Product_Name { get; set; }
        [DataMember(Order = 15)]
        public DateTime Effective_Date { get; set; }
        [DataMember(Order = 16)]
        public string Customer_Name { get; set; }
        [DataMember(Order = 17)]
        public string Template_code { get; set; }
        [DataMember(Order = 18)]
        public string Sent_To { get; set; }
        [DataMember(Order = 19)]
        public string Strategy_Prefix { get; set; }
        [DataMember(Order = 20)]
        public string Link_No { get; set; }
        [DataMember(Order = 21)]
        public string IRS_Deal_No { get; set; }
        [DataMember(Order = 22)]
        public long RUH_ID { get; set; }
        [DataMember(Order = 23)]
        public DateTime Payment_Date { get; set; }
        [DataMember(Order = 24)]
        public string Rule_Result { get; set; }
        [DataMember(Order = 25)]
        public string Rule_Level { get; set; }
        [DataMember(Order = 26)]
        public string Event { get; set; }
        [DataMember(Order = 27)]
        public long RS_Id { get; set; }
        [DataMember(Order = 28)]
        public string RM_Description { get; set; }
        [DataMember(Order = 29)]
        public string RM_Action_Class { get; set; }
    }
    [DataContract]
    public class UCP_Pivotedata
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }
        [DataMember(Order = 2)]
        public string Value { get; set; }
        [DataMember(Order = 3)]
        public string Display_Name { get; set; }
        [DataMember(Order = 4)]
        public string Field_PelroRio_Type { get; set; }
    }
    [DataContract]
    public class Index_Value
    {
        [DataMember(Order = 1)]
        public string IndexValue { get; set; }
    }
    [DataContract]
    public class Fixing_Note_Deals
    {
        [DataMember(Order = 1)]
        public DateTime Sent_At { get; set; }
        [DataMember(Order = 2)]
        public string Sent_To { get; set; }
        [DataMember(Order = 3)]
        public string note_deal_id { get; set; }
    }
}
