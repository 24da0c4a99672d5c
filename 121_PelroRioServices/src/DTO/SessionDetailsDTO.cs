/*
 * Carries one session's settings as values that only this class can set: identifiers, asset class,
 * price order, payoff code, entity, integration mode and a configuration file path that arrives
 * already resolved. Identity, hashing and string form all come from the index number passed first.
 */
namespace PelroRio.Services.DTO
{
    using System;


    internal class SessionDetailsDTO
    {
        /// <summary>
        /// Parameter order differs from assignment order. The second argument is the price provider
        /// ID and the third is the asset class, so positional callers must follow the signature,
        /// not the property list.
        /// </summary>
        internal SessionDetailsDTO(string indexNo, string PP_ID, string Asset, string SenderComp_ID, string TargetComP_ID, string DeliverTOComp_ID, string Price_Order, string PayOff_Code
            , string FullyQualifiedConfigurationFIXSettingFile,string Entity_ID, string FIX_IntegrationMode)
        {
            this.ID = indexNo;
            this.AssetClass = Asset;
            this.PPID = PP_ID;
            this.SenderComPID = SenderComp_ID;
            this.TargetComPID = TargetComP_ID;
            this.DeliverTOCompID = DeliverTOComp_ID;
            this.PriceOrder = Price_Order;
            this.PayOffCode = PayOff_Code;
            this.FullyQualifiedConfigurationSettingFile = FullyQualifiedConfigurationFIXSettingFile;
            this.EntityID = Entity_ID;
            this.FIXIntegrationMode = FIX_IntegrationMode;
        }

        internal string ID { get; private set; }
        internal string AssetClass { get; private set; }
        internal string PPID { get; private set; }
        internal string SenderComPID { get; private set; }
        internal string TargetComPID { get; private set; }
        internal string DeliverTOCompID { get; private set; }
        internal string PriceOrder { get; private set; }
        internal string PayOffCode { get; private set; }
        internal string FullyQualifiedConfigurationSettingFile { get; private set; }
        internal string EntityID { get; private set; }
        internal string FIXIntegrationMode { get; private set; }

        public override string ToString()
        {
            return ID;
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Compares ID with obj.ToString(), so another SessionDetailsDTO with the same ID, or a
        /// plain string equal to it, counts as equal; the other ten properties play no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            return ID.Equals(obj.ToString());
        }

    }
}
