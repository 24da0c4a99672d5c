/*
 * Defines the serializable shapes the customer statement service exchanges over WCF: customer
 * details, transaction rows bundled with account rows, holdings, balances and a second, smaller
 * transaction record. Every member is a string auto-property marked [DataMember] without a Name,
 * so each property name is exactly its JSON field name, and renaming a property changes the wire
 * format clients depend on. Amounts, dates, prices and quantities all travel as text, so parsing,
 * formatting and culture are left to whoever fills or reads them. DC_Tran_Details_Acc_details is
 * the only type that nests others, holding arrays of DC_Tran_Details and DCAccounts.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;



namespace PelroRio.Services.CustomerStatement.DataContract
{
    /// <summary>
    /// Has no [DataContract] attribute, no members and default internal accessibility, so it cannot
    /// appear in the public service contract's signatures or payloads.
    /// </summary>
    class DC_CustomerStatement
    {
        public DC_CustomerStatement()
        {

        }
    }

    /// <summary>
    /// Cust_Details returns an array of these, and Tran_Details takes the same array type back as
    /// its SMFACCNoTable parameter, so one response can be sent straight into the next request.
    /// </summary>
    [DataContract]  
    public class DC_Cust_Details
    {
        /// <summary>
        /// A property left null is serialized as JSON null, not as an empty string, so readers must
        /// handle both for any field here.
        /// </summary>
        [DataMember]
        public String CustomerID
        {
            get;
            set;
        }
        [DataMember]
        public String CustomerName
        {
            get;
            set;
        }
        [DataMember]
        public String EmailId
        {
            get;
            set;
        }
        /// <summary>
        /// The numbered suffixes are part of the field names on the wire; they are three
        /// independent members, not an array.
        /// </summary>
        [DataMember]
        public String CDM_External_Id_1
        {
            get;
            set;
        }
        [DataMember]
        public String CDM_External_Id_2
        {
            get;
            set;
        }
        [DataMember]
        public String CDM_External_Id_3
        {
            get;
            set;
        }
        [DataMember]
        public String AccountNo
        {
            get;
            set;
        }
        [DataMember]
        public String Address
        {
            get;
            set;
        }
        [DataMember]
        public String Building
        {
            get;
            set;
        }
        [DataMember]
        public String Street
        {
            get;
            set;
        }
        [DataMember]
        public String City
        {
            get;
            set;
        }
        [DataMember]
        public String ZipCode
        {
            get;
            set;
        }
        [DataMember]
        public String State
        {
            get;
            set;
        }
        [DataMember]
        public String Facility_Type
        {
            get;
            set;
        }
        [DataMember]
        public String SICurrency
        {
            get;
            set;
        }


    } 

    /// <summary>
    /// Response of Tran_Details: transaction rows and account rows are returned side by side in one
    /// object, and a null array goes out as null rather than as an empty list.
    /// </summary>
    [DataContract]
    public class DC_Tran_Details_Acc_details
    {
        /// <summary>
        /// The "o" prefix is part of the serialized key, so clients see "oDC_Tran_Details", not
        /// "DC_Tran_Details".
        /// </summary>
        [DataMember]
        public DC_Tran_Details[] oDC_Tran_Details
        {
            get;
            set;

        }
        /// <summary>
        /// Same element type as the AccNOTable parameter of BalDetails, so the accounts returned
        /// here can be passed on to that call unchanged.
        /// </summary>
        [DataMember]
        public DCAccounts[] oDCAccounts
        {
            get;
            set;
        }
    }
    
    /// <summary>
    /// One transaction row. Its dates (created_date, Trade_Date, Trade_Date1, start_date,
    /// Settlement_Date, Inputdate, DueDate) are strings, so sorting or comparing them as text only
    /// works if every producer writes one sortable format; "2/1" sorts after "10/1" as text.
    /// </summary>
    [DataContract]
    public class DC_Tran_Details
    {
        [DataMember]
        public String Rightsorder
        {
            get;
            set;
        }
        [DataMember]
        public String RH_Rule_Description
        {
            get;
            set;
        }
        [DataMember]
        public String rh_id
        {
            get;
            set;
        }
        [DataMember]
        public String RH_misc3
        {
            get;
            set;
        }
        [DataMember]
        public String rh_rule_level
        {
            get;
            set;
        }
        [DataMember]
        public String Facility_Name
        {
            get;
            set;
        }
        [DataMember]
        public String Customer_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember]
        public String created_date
        {
            get;
            set;
        }
        [DataMember]
        public String Trade_Date
        {
            get;
            set;
        }
        [DataMember]
        public String Trade_Date1
        {
            get;
            set;
        }
        [DataMember]
        public String start_date
        {
            get;
            set;
        }
        [DataMember]
        public String Settlement_Date
        {
            get;
            set;
        }
        [DataMember]
        public String Contract_ref
        {
            get;
            set;
        }
        [DataMember]
        public String Note_Product_name
        {
            get;
            set;
        }
        /// <summary>
        /// Amounts are strings, so serialization does no rounding or reformatting: a value filled
        /// in as "1,234.50" reaches the client exactly so, and parsing it is culture-dependent.
        /// </summary>
        [DataMember]
        public String Amount_in_stock_ccy
        {
            get;
            set;
        }
        [DataMember]
        public String Note_Ccy
        {
            get;
            set;
        }
        [DataMember]
        public String Amount_in_A_C_ccy
        {
            get;
            set;
        }
        [DataMember]
        public String Priority
        {
            get;
            set;
        }
        [DataMember]
        public String CustomerID
        {
            get;
            set;
        }
        [DataMember]
        public String Facility_Code
        {
            get;
            set;
        }
        [DataMember]
        public String Inputdate
        {
            get;
            set;
        }
        /// <summary>
        /// Shares the names Ccy1, CustomerID and Customer_Cash_AC_Number with DCAccounts, so rows
        /// of the two types can be matched by those fields.
        /// </summary>
        [DataMember]
        public String Ccy1
        {
            get;
            set;
        }
        [DataMember]
        public String Remark
        {
            get;
            set;
        }
        [DataMember]
        public String Broker_Ref
        {
            get;
            set;
        }
        [DataMember]
        public String DueDate
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Holds only three of the fields that DC_Tran_Details also carries under identical names.
    /// </summary>
    [DataContract]
    public class DCAccounts
    {
        [DataMember]
        public String Customer_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember]
        public String Ccy1
        {
            get;
            set;
        }
        [DataMember]
        public String CustomerID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// One holding row. Quantities, prices and values are strings, so totals must be computed by
    /// parsing them first.
    /// </summary>
    [DataContract]
    public class DC_Holding_Details
    {
        [DataMember]
        public String Exchange
        {
            get;
            set;
        }
        [DataMember]
        public String Stock_Code
        {
            get;
            set;
        }
        [DataMember]
        public String Stock
        {
            get;
            set;
        }
        [DataMember]
        public String CustomerID
        {
            get;
            set;
        }
        [DataMember]
        public String ISIN_Code
        {
            get;
            set;
        }
        [DataMember]
        public String Facility_Name
        {
            get;
            set;
        }
        [DataMember]
        public String Actual_Qty
        {
            get;
            set;
        }
        [DataMember]
        public String Free_Qty
        {
            get;
            set;
        }
        [DataMember]
        public String CEHDF_Facility_Code
        {
            get;
            set;
        }
        [DataMember]
        public String Delivery
        {
            get;
            set;
        }
        [DataMember]
        public String Pending_Receipt
        {
            get;
            set;
        }
        /// <summary>
        /// The wire name keeps both trailing underscores, "Pledged__", and differs from the
        /// separate Pledged_Earmarked member.
        /// </summary>
        [DataMember]
        public String Pledged__
        {
            get;
            set;
        }
        [DataMember]
        public String Earmarked
        {
            get;
            set;
        }
        [DataMember]
        public String Mkt_Price
        {
            get;
            set;
        }
        [DataMember]
        public String Mkt_Value
        {
            get;
            set;
        }
        [DataMember]
        public String Mkt_Value_SGD
        {
            get;
            set;
        }
        [DataMember]
        public String Ccy
        {
            get;
            set;
        }
        [DataMember]
        public String Priority
        {
            get;
            set;
        }
        [DataMember]
        public String Share_Status
        {
            get;
            set;
        }
         /// <summary>
         /// GrandTotal sits on each holding element rather than in a summary type, so every row
         /// carries its own copy of the field.
         /// </summary>
         [DataMember]
        public String GrandTotal
        {
            get;
            set;
        }
         [DataMember]
         public String Coll_value_SGD
         {
             get;
             set;
         }
         [DataMember]
         public String Cap_Price
         {
             get;
             set;
         }
         [DataMember]
         public String Margin_YN
         {
             get;
             set;
         }
         [DataMember]
         public String Qty_pending_settlement
         {
             get;
             set;
         }
         [DataMember]
         public String Pledged_Earmarked
         {
             get;
             set;
         }
    }
    /// <summary>
    /// Returned by both BalDetails and ZeroBalDetails, so both operations produce the same JSON
    /// shape.
    /// </summary>
    [DataContract]
    public class DC_BalDetails
    {
        [DataMember]
        public String Opening_Balance
        {
            get;
            set;
        }
        /// <summary>
        /// Spelled Customer_ID here but CustomerID in the other types, so the JSON keys differ and
        /// a client mapping both by one name will miss one of them.
        /// </summary>
        [DataMember]
        public String Customer_ID
        {
            get;
            set;
        }
        [DataMember]
        public String CEHDC_Account_No
        {
            get;
            set;
        }
        [DataMember]
        public String Facility_Type
        {
            get;
            set;
        }
        [DataMember]
        public String Closing_Balance
        {
            get;
            set;
        }
        [DataMember]
        public String Ledger_Balance
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A separate transaction shape from DC_Tran_Details, returned by TransactiondDetails; it
    /// identifies the customer through ClientID instead of CustomerID.
    /// </summary>
    [DataContract]
    public class DC_TranctionDetails
    {
        [DataMember]
        public string DealCcy
        {
            get;
            set;
        }
        [DataMember]
        public string Trade_date
        {
            get;
            set;
        }
        [DataMember]
        public string DealNotional
        {
            get;
            set;
        }
        [DataMember]
        public string ProductDescription
        {
            get;
            set;
        }
        [DataMember]
        public string ClientID
        {
            get;
            set;
        }
        [DataMember]
        public string DealRef
        {
            get;
            set;
        }


        
    }
}
