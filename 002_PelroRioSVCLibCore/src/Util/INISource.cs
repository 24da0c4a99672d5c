/*
 * Single-choice sources, not flags: HardCoded's 3 equals Database|Default bitwise.
 */
namespace PelroRio.SVCLib.Core.Util
{

    public enum INISource
    {
        Database = 0x01,
        Default = 0x02 ,
        HardCoded = 0x3,
        INIXML = 0x4
    }
}
