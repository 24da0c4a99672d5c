/*
 * Product schedule page built on PelroRioAppMain that places the schedule control in a panel and
 * calls initialize with an empty string only on the first, non-postback request.
 */
using System;
using System.Data.SqlClient;
using System.Net.Mime;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace DorsaZa
{
	public class ProductSchedulePage : PelroRioAppMain
	{
		protected UpdatePanel updpnl_new;
		protected Panel Pnl_ProdcutSchedule;
		protected Product_ScheduleControl oProductSchedule;

		protected void Page_Load(object sender, EventArgs e)
		{
			if ((!IsPostBack))
				oProductSchedule.initialize("");
		}
	}
}
