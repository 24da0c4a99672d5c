/*
 * Map or unmap mode, a plain enum with no serialization attributes.
 */
namespace PelroRio.DataContracts.Static.LoginSegmentGroupMap
{
    public enum MapUnmapMode
    {
        MAP,
        UNMAP
    }
}
