namespace DorsaZa
{
	/// <summary>
	/// The web front end's base page, which no part holds: ProductSchedulePage and DataClasses.RFQDataEntry derive
	/// from it and use only what System.Web.UI.Page gives.
	/// </summary>
	public class PelroRioAppMain : System.Web.UI.Page
	{
	}
}
