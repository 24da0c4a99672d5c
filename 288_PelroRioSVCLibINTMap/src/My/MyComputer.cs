namespace PelroRio.SVCLib.INTMap.My
{
    /// <summary>
    /// The library's My.Computer (which the VB compiler generated beside MyProject): the computer it runs on.
    /// </summary>
    internal class MyComputer : Microsoft.VisualBasic.Devices.ServerComputer
    {
    }
}
