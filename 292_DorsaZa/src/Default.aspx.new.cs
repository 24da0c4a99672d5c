/*
 * Default page class holding form1; its constructor attaches Page_Load to Load, so the handler
 * runs for every new page instance.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.DataVisualization.Charting;
using Telerik.Web.UI;
using System.Data.SqlClient;

namespace DorsaZa
{
	public partial class _Default : System.Web.UI.Page
	{
		protected HtmlForm form1;

		public _Default()
		{
			this.Load += new EventHandler(Page_Load);
		}
    }
}
