/*
 * A web user control that carries chart data to the browser in hidden inputs, where setting
 * PlotData stores the data and queues a startup script that calls plotGraph.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Web.UI.HtmlControls;

namespace DorsaZa
{
    public class UCP3DChartControl :System.Web.UI.UserControl
    {
        protected HtmlInputHidden myHiddenPlotName;
        protected HtmlInputHidden myHiddenData;
        protected HtmlInputHidden myHiddenWidth;
        protected HtmlInputHidden myHiddenHeight;
        protected HtmlInputHidden myAxisData;
        protected HtmlInputHidden myAxisName;

        public UCP3DChartControl()
        {
            this.Load += new System.EventHandler(Page_Load);
        }
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }


        public string PlotData
        {
            get { return myHiddenData.Value; }
            set {
                // The script passes only client ids, so plotGraph must read the data and axis
                // values from these hidden inputs in the page.
                myHiddenData.Value = value;
                // The key includes this control's client id, so each instance on a page
                // registers its own plot call.
                ScriptManager.RegisterStartupScript(this, this.Page.GetType(), "Script" + this.ClientID, "plotGraph('" + myHiddenData.ClientID + "', '" + myAxisName.ClientID + "',  '" +  myAxisData.ClientID+ "');", true);
            }
        }
    }
}
