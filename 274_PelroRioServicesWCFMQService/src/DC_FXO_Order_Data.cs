/*
 * Holds one order message as a flat set of string properties, each marked as a data member so that
 * DataContractSerializer writes and reads it under its own property name. The class has no
 * constructor, defaults or checks, so a member absent from incoming data stays null. Quantities,
 * prices, dates and identifiers all travel as text, and any conversion happens where the values
 * are used. Several names, such as FR_RFQ_ID, FPRD_Quote_ID and FPRD_GFPRD_ID, also appear on the
 * other contracts in this namespace, but nothing here ties those classes together.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WCFMQService
{
    [DataContract]
    public class DC_FXO_Order_Data
    {

        /// <summary>
        /// None of these attributes sets a Name, so each wire element name is the property name,
        /// and renaming a property breaks compatibility with existing senders and receivers.
        /// </summary>
        [DataMember]
        public string FR_RFQ_ID { get; set; }

        [DataMember]
        public string FPRD_RFQ_Request_ID { get; set; }

        [DataMember]
        public string Internal_Order_ID { get; set; }

        [DataMember]
        public string FPRD_Quote_ID { get; set; }

        [DataMember]
        public string FR_Product_Type { get; set; }

        [DataMember]
        public string HandInstrument { get; set; }

        [DataMember]
        public string Symbol { get; set; }

        [DataMember]
        public string SecurityType { get; set; }

        [DataMember]
        public string Side { get; set; }

        /// <summary>
        /// OrderQty and Price are strings, so the serializer carries the sender's exact text with
        /// no rounding or culture conversion of its own.
        /// </summary>
        [DataMember]
        public string OrderQty { get; set; }

        [DataMember]
        public string OrdType { get; set; }

        [DataMember]
        public string Price { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string Depo_Currency { get; set; }

        [DataMember]
        public string TimeInForce { get; set; }

        [DataMember]
        public string FR_Deal_Type { get; set; }

        [DataMember]
        public string FR_Fixing_Date { get; set; }

        [DataMember]
        public string SessionID { get; set; }

        [DataMember]
        public string FR_Option_Cut { get; set; }

        [DataMember]
        public string Strike_Price { get; set; }

        [DataMember]
        public string FR_CutOff { get; set; }

        /// <summary>
        /// Non_Delivery_YN is typed as string rather than bool, so nothing in the contract limits
        /// it to two values.
        /// </summary>
        [DataMember]
        public string Non_Delivery_YN { get; set; }

        [DataMember]
        public string Settled_In_Ccy { get; set; }

        [DataMember]
        public string FR_Metal_YN { get; set; }

        [DataMember]
        public string FR_Legs { get; set; }

        [DataMember]
        public string FRD_Leg_ID { get; set; }

        [DataMember]
        public string LegNominal { get; set; }

        [DataMember]
        public string FR_Trade_Date { get; set; }

        [DataMember]
        public string FPRD_GFPRD_ID { get; set; }

        /// <summary>
        /// Both queue-named members are plain text fields of the message, and the class does
        /// nothing with them.
        /// </summary>
        [DataMember]
        public string PP_QueueToRead { get; set; }

        [DataMember]
        public string PP_QueueToWrite { get; set; }

        [DataMember]
        public string Msg_Type { get; set; }

        [DataMember]
        public string PremiumAmount { get; set; }

        [DataMember]
        public string FR_Maturity_Date { get; set; }

        [DataMember]
        public string FR_Value_Date { get; set; }

        [DataMember]
        public string Knock_In_Style { get; set; }

        [DataMember]
        public string Knock_Out_Style { get; set; }

        [DataMember]
        public string FRD_Deal_Dir { get; set; }

        [DataMember]
        public string FRD_Deal_Pair { get; set; }

        [DataMember]
        public string FRD_Option_Cut { get; set; }

        [DataMember]
        public string FRD_Fixing_Date { get; set; }

        [DataMember]
        public string FRD_Deposit_Ccy { get; set; }

        [DataMember]
        public string FRD_Deal_Type { get; set; }

        [DataMember]
        public string FRD_Prem_Ccy { get; set; }

        [DataMember]
        public string FRD_Ccy1_Amt { get; set; }

        [DataMember]
        public string FRD_Deal_Rate { get; set; }

        [DataMember]
        public string FR_CIF_Code { get; set; }

        [DataMember]
        public string FR_BTB_Protfolio_Code { get; set; }

        [DataMember]
        public string FR_Marketer_Code { get; set; }

        [DataMember]
        public string FR_Strategy_Code { get; set; }

        [DataMember]
        public string FRD_Product_Type { get; set; }

        [DataMember]
        public string FPRD_Cust_Prem_Amt { get; set; }

        [DataMember]
        public string FR_Party_ID { get; set; }

        [DataMember]
        public string FR_NotionalPerFixing { get; set; }

        /// <summary>
        /// Declaration order does not set the XML order: without an Order value,
        /// DataContractSerializer writes members alphabetically.
        /// </summary>
        [DataMember]
        public string FR_PricingModel { get; set; }

    }

}
