/*
 * Timer user control that keeps its settings in hidden fields and a label, so their values post
 * back with the form. Its properties read and write those controls directly, and the constructor
 * attaches Page_Load to Load.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DorsaZa
{
	public partial class PelroRio_UC_Timer : PelroRioAppMain_UserControl
	{
		protected Button btnPrice;
		protected Button btnSave;
		protected HiddenField hdnIntervalID;
		protected HiddenField hdnStartTime;
		protected HiddenField hdnValidityTime;
		protected HiddenField hdnTimerInterval;
		protected HiddenField hdnTimerStart;
		protected Label lblTimer;

		public PelroRio_UC_Timer()
		{
			this.Load += new EventHandler(Page_Load);
		}

		public string StartTime
		{
			get
			{
				return hdnStartTime.Value;
			}
			set
			{
				hdnStartTime.Value = value;
			}
		}

		public bool TimerVisible
		{
			get { return lblTimer.Visible; }
			set { lblTimer.Visible = value; }
		}

		/// <summary>
		/// Get/set the timer interval
		/// </summary>
		[System.ComponentModel.DefaultValue(1000)]
		public int TimerInterval
		{
			// The interval round-trips as text in a hidden field: setting 1000 stores "1000", and
			// reading parses it back to 1000. DefaultValue only informs designers and does not
			// initialise the field.
			get { return Conversions.ToInteger(hdnTimerInterval.Value); }
			set { hdnTimerInterval.Value = Conversions.ToString(value); }
		}

		/// <summary>
		/// Get the timer label text
		/// </summary>
		public string ValidityTime
		{
			get { return lblTimer.Text; }
			// Writes go to the hidden validity field, while the getter reads the label's text
			// instead.
			set { hdnValidityTime.Value = value; }
		}

		private string sSessionID;
	}
}
