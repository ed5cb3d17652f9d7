/*
 * Shows a date as three separate pieces: the abbreviated month, an apostrophe with a two-digit
 * year, and a two-digit day. DataBind reads Date, so Date must be set before binding.
 */
using System;
using System.Web.UI;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class DateDisplay : UserControl
    {
        #region Methods

        /// <summary>
        /// Bind the data
        /// </summary>
        public override void DataBind()
        {
            DateFormattingOptions options=DateFormattingOptions.Default;
            options.DateFormat=DateFormat.WeekdayShort;
            // "MMM" gives the current culture's short month name. The year is cut to two digits
            // after an apostrophe, so a year ending in 09 shows as "'09". Day 5 shows as "05".
            this.literalMonth.Text = this.Date.ToString("MMM");
            this.literalYear.Text = "'" + this.Date.ToString("yy");
            this.literalDay.Text = this.Date.ToString("dd");
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// The Date
        /// </summary>
        public DateTime Date { get; set; }

        #endregion Properties
    }
}
