namespace PelroRio.NDLib.My
{
    /// <summary>
    /// The library's My.MyProject: gives the code the computer it runs on (its file system).
    /// </summary>
    internal static class MyProject
    {
        private static readonly Microsoft.VisualBasic.Devices.ServerComputer _Computer = new Microsoft.VisualBasic.Devices.ServerComputer();

        internal static Microsoft.VisualBasic.Devices.ServerComputer Computer
        {
            get { return _Computer; }
        }
    }
}
