/*
 * Carries one general-ledger grid row between service and client, with each public property sent
 * as a named member through DataContract/DataMember. Created_At and Trade_Date are DateTime, while
 * the effective, value and posting dates and the transaction amount are strings, so any formatting
 * of those values must be done before they are assigned here.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.NDLib.Core;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Web;


namespace PelroRio.Services.UCP_GL
{
    #region Data Contract Classes

    [DataContract]
    public class GL_Grid_Details
    {
        #region Data Members

        [DataMember]
        public string GRD_Narration { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Effective_Date { get; set; }

        [DataMember]
        public DateTime Trade_Date { get; set; }
        [DataMember]
        public string Value_Date { get; set; }
        [DataMember]
        public string Posting_Date { get; set; }
        [DataMember]
        public string GOE_Event_Type { get; set; }
        [DataMember]
        public string GOE_Deal_No { get; set; }
        [DataMember]
        public string Narration { get; set; }
        [DataMember]
        public string GOE_Dr_Cr { get; set; }
        [DataMember]
        public string GOE_Account_No { get; set; }
        /// <summary>
        /// Rule number, rule-leg number and GRM_Sequence_No are 64-bit integers, the only numeric
        /// members besides the two DateTime fields.
        /// </summary>
        [DataMember]
        public long GOE_Rule_No { get; set; }
        [DataMember]
        public long GOE_Rule_Leg_No { get; set; }
        [DataMember]
        public string GOE_Currency { get; set; }
        [DataMember]
        public string GOE_Transaction_Amt { get; set; }
        [DataMember]
        public string GOE_Account_Description { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public long GRM_Sequence_No { get; set; }

        [DataMember]
        public string Interface_Type { get; set; }
        #endregion

    }

    #endregion
}
