/*
 * Declares data classes for MIS insight results, each a set of string properties tagged with
 * DataMember order numbers, plus a DataProvider that sets up a logger when it is built. The
 * dashboard class holds one row of figures for an issuer and product. The product and issuer
 * classes hold code-and-name or id-and-code pairs. No class here shares state or needs calls in a
 * set order.
 */
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.MISInsights
{
    /// <summary>
    /// Every figure is held as text, including counts, times and ratios, so any number formatting
    /// or parsing happens wherever rows are filled or read.
    /// </summary>
    public class DC_FXD_DashBoard
    {
        /// <summary>
        /// The Order values 1 to 13 set the member sequence for serializers that honour
        /// DataMemberAttribute, so renumbering them changes the serialized layout.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Issuer { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Product { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public string Count_of_RFQs { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public string Avg_RFQ_Resp_Time { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public string Total_Orders { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 6)]
        public string Avg_Order_Proc_Time { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 7)]
        public string Hit_Ratio { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        public string Total_Notional_Size { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        public string RFQ_Rejected { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        public string Order_Rejected { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        public string Total_Rejected { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        public string Header { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 13)]
        public string ShowInGraph { get; set; }
    }

    public class DC_Product
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string Product_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string Product_Name { get; set; }
    }

    public class DC_Issuer
    {
        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public string PP_ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string PP_Code { get; set; }
    }

    public class DataProvider
    {
        /// <summary>
        /// This is set once in the constructor, so each DataProvider instance carries its own
        /// logger.
        /// </summary>
        private Logger oLogger;

        // Constructor
        public DataProvider()
            : base()
        {
            // Initialise the Logger
            oLogger = UtilityFunctions.InitializeLogger("MISInsights", "SYSTEM", false);
        }
    }
}
