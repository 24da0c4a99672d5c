namespace PelroRio.DataContracts.DayCount
{
}
