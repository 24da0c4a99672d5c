namespace PelroRio.Services.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// The interface that DCIWrap implements; it was not in the code. Nothing calls DCIWrap through it,
    /// so it names no member.
    /// </summary>
    public interface IDCIWrap
    {
    }
}
