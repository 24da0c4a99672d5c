namespace DorsaZa
{
	/// <summary>
	/// The product schedule user control that ProductSchedulePage holds, which no part holds: only the initialize
	/// that the page calls; what it shows is not in the code.
	/// </summary>
	public class Product_ScheduleControl : System.Web.UI.UserControl
	{
		public void initialize(string sValue)
		{
		}
	}
}
