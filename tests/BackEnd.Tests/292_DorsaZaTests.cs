/*
 * Tests the front end's timer user control, its 3D chart control and two of its data classes, all
 * in-process. The nested subclasses assign the controls' protected fields themselves, because no
 * page markup creates those controls. A ScriptManager subclass runs OnInit on a bare Page so the
 * charts can register startup scripts against it.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DorsaZa;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>292_DorsaZa: the web front end's controls and data classes (no service of its own; its client proxies are out of the build).</summary>
    [Collection("BackEnd")]
    public class DorsaZaTests
    {
        /// <summary>
        /// Supplies the timer's hidden fields and label; the label starts at 00:30, which
        /// ValidityTime reads back.
        /// </summary>
        private sealed class Timer : PelroRio_UC_Timer
        {
            public readonly HiddenField Interval = new HiddenField(), Validity = new HiddenField();
            public readonly Label Label = new Label { Text = "00:30" };

            public Timer()
            {
                hdnTimerInterval = Interval;
                hdnValidityTime = Validity;
                lblTimer = Label;
            }
        }

        /// <summary>
        /// Adds the hidden inputs as children of a chart with the given ID, so each chart gets its
        /// own ClientID.
        /// </summary>
        private sealed class Chart : UCP3DChartControl
        {
            public readonly HtmlInputHidden Data = new HtmlInputHidden { ID = "myHiddenData" };

            public Chart(string id)
            {
                ID = id;
                myHiddenData = Data;
                myAxisName = new HtmlInputHidden { ID = "myAxisName" };
                myAxisData = new HtmlInputHidden { ID = "myAxisData" };
                Controls.Add(Data);
                Controls.Add(myAxisName);
                Controls.Add(myAxisData);
            }
        }

        [Fact]
        public void Timer_KeepsItsIntervalAsTextAndShowsTheLabelAsValidity()
        {
            var timer = new Timer();

            // TimerInterval is kept as text in the hidden field and parsed back on read, so an
            // empty value makes the getter throw.
            timer.TimerInterval = 1500;
            timer.ValidityTime = "45";

            Assert.Equal("1500", timer.Interval.Value);
            Assert.Equal(1500, timer.TimerInterval);
            Assert.Equal("45", timer.Validity.Value);
            // ValidityTime's setter writes the validity hidden field, but its getter returns the
            // label's text, so setting 45 reads back 00:30.
            Assert.Equal("00:30", timer.ValidityTime);
            timer.Interval.Value = "";
            Assert.ThrowsAny<Exception>(() => timer.TimerInterval);
        }

        private sealed class Scripts : ScriptManager
        {
            public Scripts(Page page)
            {
                page.Controls.Add(this);
                // Calling OnInit by hand stands in for the page lifecycle, which a bare Page never
                // runs here.
                OnInit(EventArgs.Empty);
            }
        }

        [Fact]
        public void Chart_PlotDataKeepsTheDataAndRegistersThePlotCall()
        {
            var page = new Page();
            new Scripts(page);
            var chart = new Chart("c1");
            var other = new Chart("c2");
            page.Controls.Add(chart);
            page.Controls.Add(other);

            // Each chart registers its startup script under "Script" plus its own ClientID, so two
            // charts on one page keep separate keys.
            chart.PlotData = "1,2;3,4";
            other.PlotData = "5,6";

            Assert.Equal("1,2;3,4", chart.Data.Value);
            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(Page), "Script" + chart.ClientID));
            Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(Page), "Script" + other.ClientID));
        }

        [Fact]
        public void DataClasses_StartEmptyButForTheFieldsTheirConstructorsLeave()
        {
            // Fields that the constructors set start as empty strings, or "0" for the tax-free
            // slab; every other field stays null or false.
            var rfq = new DataClasses.RFQDataEntry();
            var tax = new DataClasses.TaxDetails();

            Assert.Equal("", rfq.RFQ_ID);
            Assert.Equal("", rfq.RFQ_Mkt_Prem_Amt1);
            Assert.Null(rfq.RM_Remark);
            Assert.Null(rfq.LHS_Pair);
            Assert.Equal("0", tax.TaxFreeSlabAmount);
            Assert.Null(tax.TaxThresholdAmount);
            Assert.False(tax.CustomerResidency);
        }
    }
}
