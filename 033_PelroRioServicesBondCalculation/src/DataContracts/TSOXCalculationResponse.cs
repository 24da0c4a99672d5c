/*
 * Returns a broad set of calculated figures as strings. These cover dirty and clean prices for
 * customer and market, several yields including YTWCallable, stripYield and YTN, costs, margins,
 * duration, convexity, accrued interest, MarginPrice, AIFactor and days accrued. Some names differ
 * only in case from the other responses, such as customerCost versus CustomerCost, and data member
 * names are case-sensitive on the wire. These are therefore distinct elements, and the types
 * cannot be swapped without mapping.
 */
using System;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class TSOXCalculationResponse
    {
        [DataMember]
        public String dirtyPrice { get; set; }

        [DataMember]
        public String marketYield { get; set; }
        
        [DataMember]
        public String targetCoverPrice { get; set; }

        [DataMember]
        public String customerCleanPrice { get; set; }

        /// <summary>
        /// customerDirtyPrice sits next to the unqualified dirtyPrice and marketDirtyPrice. The
        /// contract keeps all three separately and derives none of them from another.
        /// </summary>
        [DataMember]
        public String customerDirtyPrice { get; set; }

        [DataMember]
        public String customerCostQuanto { get; set; }

        [DataMember]
        public String marketCleanPrice { get; set; }

        [DataMember]
        public String marketDirtyPrice { get; set; }

        [DataMember]
        public String currentYield { get; set; }

        [DataMember]
        public String YTWCallable { get; set; }

        [DataMember]
        public String stripYield { get; set; }

        [DataMember]
        public String YTC { get; set; }

        [DataMember]
        public String YTN { get; set; }

        [DataMember]
        public String customerCost { get; set; }

        [DataMember]
        public String marginSpread { get; set; }

        [DataMember]
        public String marginAmount { get; set; }

        [DataMember]
        public String modifiedDuration { get; set; }

        [DataMember]
        public String convexity { get; set; }

        [DataMember]
        public String YTM { get; set; }

        [DataMember]
        public String accruedInterest { get; set; }

        [DataMember]
        public String MarginPrice { get; set; }

        [DataMember]
        public String AIFactor { get; set; }

        [DataMember]
        public string daysAccrued { get; set; }
    }
}
