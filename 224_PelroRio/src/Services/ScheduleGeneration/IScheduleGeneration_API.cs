namespace PelroRio.Services.ScheduleGeneration
{
    // ScheduleGeneration_API names this interface; nothing calls its members through it.
    interface IScheduleGeneration_API
    {
    }
}
