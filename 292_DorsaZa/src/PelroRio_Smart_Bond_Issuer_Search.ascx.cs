/*
 * Issuer search user control built on PelroRioAppMain_UserControl, exposing an autocomplete issuer
 * text box and attaching Page_Load to the Load event in its constructor.
 */
using System;
using System.Data.SqlClient;
using System.Net.Mime;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace DorsaZa
{
	public class Smart_Bond_Issuer_Search : PelroRioAppMain_UserControl
	{
		protected TextBox automplete_issuer;

		public Smart_Bond_Issuer_Search()
		{
			this.Load += new EventHandler(Page_Load);
		}

		protected void Page_Load(object sender, EventArgs e)
		{

			if (IsPostBack)
			{

			}
		}
	}
}
