#pragma warning disable CS1701, CS1702
using System;
using System.Data.OleDb;
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// The attribute sets no Name or Namespace, so the contract name and namespace come from the
    /// class name and its CLR namespace. Renaming the class or moving it changes what clients must
    /// send and expect. No member sets Order, so the XML form writes members in ordinal name order,
    /// not in the order written here.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    internal class PelroRio_Bonds_Note_MTM_Price
    {
        /// <summary>
        /// Value-type members such as this long are never null. An unset one serializes as 0, and
        /// because EmitDefaultValue is left at its default of true, it is still written out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NMP_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long NMP_Note_Master_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Note_Deal_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Note_Product_Name { get; set; }

        /// <summary>
        /// Nothing requires bid to be at most ask or mid to lie between them. Whatever values the
        /// caller supplies are passed through unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Bid_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Mid_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Ask_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Bid_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Mid_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Ask_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Last_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Last_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Price_Provider { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Price_Time_Reference { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Created_By { get; set; }

        /// <summary>
        /// An unset DateTime holds DateTime.MinValue, not null, so a reader cannot tell a stamp
        /// that was never set from one that really holds that value. The same holds for every
        /// DateTime member in this class.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NMP_Created_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Updated_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NMP_Updated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Variable_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Last_Variable_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NMP_VP_Updated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_VP_Updated_By { get; set; }

        /// <summary>
        /// This is a free string. Nothing here limits it to any set of values, and when unset it is
        /// null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Active_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Activated_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NMP_Activated_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Adv_Modified_Duration { get; set; }

        /// <summary>
        /// The MTM, Orig and PnL members are independent doubles. None is computed here, so
        /// changing MTM_Price does not update MTM_PnL or Prem_PnL.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_Prem { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_IR2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Days_Left { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Orig_Prem { get; set; }

        /// <summary>
        /// This amount is a string, while FD_PnL further down is a double. The two are stored
        /// separately and nothing keeps them in step, so a caller that sets one must set the other
        /// itself.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FD_PnL_Amt { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_Vol { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_IR1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_FD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Orig_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MTM_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Orig_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Depo_Days { get; set; }

        /// <summary>
        /// The time sits in this string, apart from the MTM_Date DateTime, so the two are filled
        /// and read as separate values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MTM_Time { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Orig_Vol { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_PnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Prem_PnL_Amt { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Duration { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Prem_PnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Orig_FD { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PnL_Amt { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double MTM_Spot { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double FD_PnL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Issuer_Bid_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Issuer_Ask_Price { get; set; }

        /// <summary>
        /// When unset this char is '\0'. The data-contract XML form writes a char as its numeric
        /// code, so for example 'A' appears as 65.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char Yield_Calc { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Issuer { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Last_Offer_Price { get; set; }

        /// <summary>
        /// The lower-case name is also the wire name, so clients must send last_bid_Price exactly.
        /// In ordinal order it sorts after every name that starts with an upper-case letter, which
        /// makes it the last element in the XML form.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double last_bid_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Dirty_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NMP_Authorised_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Authorised_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Authorised_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Issuer_Type { get; set; }

        /// <summary>
        /// These two doubles are independent of the MTM block above. Setting MTM_Price does not
        /// change NMP_Latest_MTM.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Latest_MTM { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double NMP_Latest_PFE { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime NMP_PFE_Updated_at { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_PFE_Updated_by { get; set; }

        /// <summary>
        /// This is the final member. Because it is a reference type, an unset value is null, and it
        /// is still written out as a null element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMP_Series_No { get; set; }
    }
}
