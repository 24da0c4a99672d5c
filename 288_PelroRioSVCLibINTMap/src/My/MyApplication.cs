namespace PelroRio.SVCLib.INTMap.My
{
    /// <summary>
    /// The library's My.Application (which the VB compiler generated beside MyProject).
    /// </summary>
    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
    }
}
