namespace PelroRio.Services.ScheduleGeneration
{
    // The version numbers that the maths service's CalPremiumYieldRequest.version selects its
    // premium and enhanced yield calculation by (166's PelroRio.Maths).
    public static class CalPremiumYieldVersion
    {
        public const double CalPremiumAndEnhancedYield_V1 = 1;
        public const double CalPremiumAndEnhancedYield_V2 = 2;
    }
}
