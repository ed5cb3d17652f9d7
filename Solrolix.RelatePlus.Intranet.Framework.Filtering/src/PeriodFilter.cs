using System;

namespace Solrolix.RelatePlus.Intranet.Framework.Filtering
{
    /// <summary>
    /// A filter that filters a content search based on a period between two specified dates.
    /// </summary>
    public class PeriodFilter : IFilter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodFilter"/> class.
        /// </summary>
        public PeriodFilter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PeriodFilter" /> class.
        /// </summary>
        /// <param name="periodFromDate">The period from date.</param>
        /// <param name="periodToDate">The period to date.</param>
        public PeriodFilter(DateTime periodFromDate, DateTime periodToDate)
        {
            // The dates are not validated, so from may be later than to.
            PeriodFromDate = periodFromDate;
            PeriodToDate = periodToDate;
        }

        /// <summary>
        /// Gets the period from date.
        /// </summary>
        /// <value>The period from date.</value>
        public virtual DateTime PeriodFromDate
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// Gets the period to date.
        /// </summary>
        /// <value>The period to date.</value>
        public virtual DateTime PeriodToDate
        {
            get;
            protected internal set;
        }

        /// <summary>
        /// User visible name (can be translated)
        /// </summary>
        public virtual string DisplayName
        {
            get
            {
                // A date in the current year shows month and year, for example "March 2024"; other
                // years show only the year. The format uses the current culture, and the value
                // depends on the clock at the time it is read.
                return
                    PeriodFromDate.Year == DateTime.Now.Year ?
                    PeriodFromDate.ToString("MMMM yyyy") :
                    PeriodFromDate.ToString("yyyy");
            }
        }

        /// <summary>
        /// An unique name used to construct unique filter identifiers in HTML
        /// </summary>
        public string UniqueName
        {
            // Only year and month are kept, so periods that differ only by day share a unique
            // name. For example, 2024-03-05 to 2024-04-01 gives "202403-202404".
            get { return PeriodFromDate.ToString("yyyyMM") + "-" + PeriodToDate.ToString("yyyyMM"); }
        }

        /// <summary>
        /// Specifies the parent filter
        /// </summary>
        public IFilter Parent
        {
            get;
            set;
        }
    }
}
