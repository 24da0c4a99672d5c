namespace PelroRio.NDLib.Core.Com
{
    /// <summary>
    /// Common values: the Y/N flags that settings and rows hold (written for 133's interface
    /// driver, which compares flags with them).
    /// </summary>
    public class Core_Com
    {
        public const string BOOLEAN_Y = "Y";
        public const string BOOLEAN_N = "N";
    }
}
