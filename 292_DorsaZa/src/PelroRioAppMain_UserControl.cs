namespace DorsaZa
{
	/// <summary>
	/// The web front end's base user control, which no part holds: Smart_Bond_Issuer_Search and PelroRio_UC_Timer
	/// derive from it and use only what System.Web.UI.UserControl gives.
	/// </summary>
	public class PelroRioAppMain_UserControl : System.Web.UI.UserControl
	{
	}
}
