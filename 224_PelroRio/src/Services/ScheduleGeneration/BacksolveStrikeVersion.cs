namespace PelroRio.Services.ScheduleGeneration
{
    // The version number that the maths service's strike backsolve request (Version) selects
    // its calculation by (166's PelroRio.Maths).
    public static class BacksolveStrikeVersion
    {
        public const double BacksolveForStrike_V3 = 3;
    }
}
