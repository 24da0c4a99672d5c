/*
 * Carries one audit row of a rule definition as a WCF data contract: its rule fields, limit and
 * template values, and the created, updated and verified stamps. Every member is a [DataMember]
 * auto-property with no Order, so DataContractSerializer emits them alphabetically, and the class
 * holds no behaviour or validation.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Compliance
{
    [DataContract]
    public class Rule_Definition_Log
    {
        [DataMember]
        public long RD_Audit_ID
        {
            get;
            set;
        }

        /// <summary>
        /// Rule_ID is nullable, unlike RD_Audit_ID, so a missing rule id survives the round trip as
        /// null instead of turning into 0.
        /// </summary>
        [DataMember]
        public Nullable<long> Rule_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Rule_Desc
        {
            get;
            set;
        }

        [DataMember]
        public string Limit_Ccy
        {
            get;
            set;
        }

        /// <summary>
        /// Limit_Amount is a string, so no numeric parsing or range check happens during
        /// serialization. Any arithmetic on it needs a conversion, and that conversion can fail on
        /// text that is not a number.
        /// </summary>
        [DataMember]
        public string Limit_Amount
        {
            get;
            set;
        }

        [DataMember]
        public string UDF_Template_Id
        {
            get;
            set;
        }

        [DataMember]
        public string UDF_Template_Name
        {
            get;
            set;
        }

        [DataMember]
        public string UDF_Template_field
        {
            get;
            set;
        }

        [DataMember]
        public string Control_Level
        {
            get;
            set;
        }

        [DataMember]
        public string Limit_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Revol_Period
        {
            get;
            set;
        }

        [DataMember]
        public string Revol_Period_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Verified_YN
        {
            get;
            set;
        }

        [DataMember]
        public string Active_YN
        {
            get;
            set;
        }

        [DataMember]
        public string Created_By
        {
            get;
            set;
        }

        /// <summary>
        /// Created_At, Updated_At and Verified_At are non-nullable DateTime values, so every row
        /// carries a date in each of them. When an element is absent, that field stays at
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Created_At
        {
            get;
            set;
        }

        [DataMember]
        public string Updated_By
        {
            get;
            set;
        }

        [DataMember]
        public DateTime Updated_At
        {
            get;
            set;
        }

        [DataMember]
        public string Verified_By
        {
            get;
            set;
        }

        [DataMember]
        public DateTime Verified_At
        {
            get;
            set;
        }

        [DataMember]
        public string UDF_Display_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Control_Level_Msg
        {
            get;
            set;
        }

        [DataMember]
        public string Login_Id
        {
            get;
            set;
        }

        [DataMember]
        public string U_Id
        {
            get;
            set;
        }
    }
}
