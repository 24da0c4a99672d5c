namespace DrariRa.My
{
    /// <summary>
    /// VB's My.MyProject, which the VB compiler gave the project: the application's assembly information
    /// (My.Application.Info) and the computer (My.Computer), from Microsoft.VisualBasic.
    /// </summary>
    internal static class MyProject
    {
        private static readonly Microsoft.VisualBasic.ApplicationServices.ApplicationBase application = new Microsoft.VisualBasic.ApplicationServices.ApplicationBase();
        private static readonly Microsoft.VisualBasic.Devices.ServerComputer computer = new Microsoft.VisualBasic.Devices.ServerComputer();

        internal static Microsoft.VisualBasic.ApplicationServices.ApplicationBase Application
        {
            get { return application; }
        }

        internal static Microsoft.VisualBasic.Devices.ServerComputer Computer
        {
            get { return computer; }
        }
    }
}
