/*
 * Configurable page class holding form1 and a page-ID label, with Page_Load attached to the Load
 * event in its constructor.
 */
using System;
using System.Data.SqlClient;
using System.Net.Mime;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace DorsaZa
{
	public partial class PelroRio_UserConfigrable_WFB : System.Web.UI.Page
	{
		protected HtmlForm form1;
		protected Label lblPageID;

		public PelroRio_UserConfigrable_WFB()
		{
			this.Load += new EventHandler(Page_Load);
		}
	}
}
