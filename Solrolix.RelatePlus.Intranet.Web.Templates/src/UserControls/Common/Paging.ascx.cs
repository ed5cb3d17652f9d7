using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

using EPiServer;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    /// <summary>
    /// The paging.
    /// </summary>
    public partial class Paging : Base.RelatePlusUserControlBase<PagingGlobalization>
    {
        /// <summary>
        /// The query param.
        /// </summary>
        private string _queryParam = "p";

        /// <summary>
        /// The hyperlink first.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkFirst;

        /// <summary>
        /// The hyperlink previous.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkPrevious;

        /// <summary>
        /// The repeater pages.
        /// </summary>
        protected global::System.Web.UI.WebControls.Repeater repeaterPages;

        /// <summary>
        /// The hyperlink next.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkNext;

        /// <summary>
        /// The hyperlink last.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkLast;

        #region Properties

        /// <summary>
        /// Gets the current paging index.
        /// </summary>
        /// <value>
        /// The current paging index.
        /// </value>
        public int CurrentPagingIndex
        {
            get
            {
                // Defaults to page 1 when the parameter is missing, not a number, or below 1, e.g.
                // "p=abc" or "p=0" both give 1. Values above NumberOfPages are not clamped here.
                int curIndex = 1;

                if (string.IsNullOrEmpty(this.Request.QueryString[this.QueryStringParameter]) == false)
                {
                    if (int.TryParse(this.Request.QueryString[this.QueryStringParameter], out curIndex) == false || curIndex < 1)
                    {
                        curIndex = 1;
                    }
                }

                return curIndex;
            }
        }

        /// <summary>
        /// The DataBind method.
        /// </summary>
        public override void DataBind()
        {
            // With zero or one page there is nothing to navigate, so the whole control is hidden.
            if (this.NumberOfPages <= 1)
            {
                this.Visible = false;
                return;
            }

            // At most five page numbers are shown, centred on the current page where possible.
            int startIndex = this.GetVisablePagesStart();
            int endIndex = this.GetVisablePagesEnd(startIndex);

            var dataList = new List<int>();
            for (int pageNr = startIndex; pageNr <= endIndex; pageNr++)
            {
                dataList.Add(pageNr);
            }

            this.repeaterPages.DataSource = dataList;
            this.repeaterPages.DataBind();

            this.hyperLinkFirst.Text = this.Translations.FirstLink;
            this.hyperLinkPrevious.Text = this.Translations.PreviousLink;

            // On page 1 the First and Previous links get no URL and are only marked disabled.
            if (this.CurrentPagingIndex != 1)
            {
                this.hyperLinkFirst.NavigateUrl = UriSupport.AddQueryString(this.Request.RawUrl, this.QueryStringParameter, "1");
                this.hyperLinkPrevious.NavigateUrl = UriSupport.AddQueryString(
                    this.Request.RawUrl,
                    this.QueryStringParameter,
                    (this.CurrentPagingIndex - 1).ToString());
            }
            else
            {
                this.hyperLinkFirst.CssClass = this.hyperLinkFirst.CssClass + " disabled";
                this.hyperLinkPrevious.CssClass = this.hyperLinkPrevious.CssClass + " disabled";
            }

            this.hyperLinkNext.Text = this.Translations.NextLink;
            this.hyperLinkLast.Text = this.Translations.LastLink;

            // On the last page Next and Last are disabled the same way.
            if (this.CurrentPagingIndex != this.NumberOfPages)
            {
                this.hyperLinkLast.NavigateUrl = UriSupport.AddQueryString(
                    this.Request.RawUrl,
                    this.QueryStringParameter,
                    this.NumberOfPages.ToString());
                this.hyperLinkNext.NavigateUrl = UriSupport.AddQueryString(
                    this.Request.RawUrl,
                    this.QueryStringParameter,
                    (this.CurrentPagingIndex + 1).ToString());
            }
            else
            {
                this.hyperLinkNext.CssClass = this.hyperLinkNext.CssClass + " disabled";
                this.hyperLinkLast.CssClass = this.hyperLinkLast.CssClass + " disabled";
            }
        }

        #endregion Properties

        #region Events

        /// <summary>
        /// The repeater pages_ item data bound.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        protected void repeaterPages_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // The repeater is bound to a List of int, so each data item is a page number.
            var curPageIndex = (int)e.Item.DataItem;
            var pageLink = e.Item.FindControl("hyperLinkPage") as HyperLink;

            pageLink.Text = curPageIndex.ToString();
            pageLink.NavigateUrl = UriSupport.AddQueryString(
                this.Request.RawUrl,
                this.QueryStringParameter,
                curPageIndex.ToString());

            if (curPageIndex == this.CurrentPagingIndex)
            {
                pageLink.CssClass = pageLink.CssClass + " active";
            }
        }

        #endregion Events

        /// <summary>
        /// Gets or sets the page size.
        /// </summary>
        /// <value>
        /// The page size.
        /// </value>
        public int PageSize { get; set; }

        /// <summary>
        /// Gets or sets the total items.
        /// </summary>
        /// <value>
        /// The total items.
        /// </value>
        public int TotalItems { get; set; }

        /// <summary>
        /// Gets the number of pages.
        /// </summary>
        /// <value>
        /// The number of pages.
        /// </value>
        public int NumberOfPages
        {
            get
            {
                // Zero items or a non-positive page size gives 0 pages, which also hides the
                // control.
                if (this.TotalItems < 1 || this.PageSize < 1)
                {
                    return 0;
                }

                // Rounds up so a partial last page counts, e.g. 101 items at 50 per page gives 3
                // pages.
                return (int)Math.Ceiling((double)this.TotalItems / (double)this.PageSize);
            }
        }

        /// <summary>
        /// Gets or sets the query string parameter.
        /// </summary>
        /// <value>
        /// The query string parameter.
        /// </value>
        public string QueryStringParameter
        {
            get
            {
                return this._queryParam;
            }

            set
            {
                this._queryParam = value;
            }
        }

        /// <summary>
        /// The get visable pages start.
        /// </summary>
        /// <returns>
        /// The System.Int32.
        /// </returns>
        private int GetVisablePagesStart()
        {
            int start = this.CurrentPagingIndex - 2;

            // Near the end the window is shifted left so five numbers still show, e.g. 10 pages on
            // page 9 gives start 6 and pages 6 to 10.
            if (this.CurrentPagingIndex > this.NumberOfPages - 2)
            {
                start = this.NumberOfPages - 4;
            }

            // With fewer than five pages the start is held at 1, e.g. 3 pages gives 1 to 3.
            if (start < 1)
            {
                start = 1;
            }
            
            return start;
        }

        /// <summary>
        /// The get visable pages end.
        /// </summary>
        /// <param name="start">
        /// The start.
        /// </param>
        /// <returns>
        /// The System.Int32.
        /// </returns>
        private int GetVisablePagesEnd(int start)
        {
            // The window spans five pages but never goes past the last page.
            var end = start + 4;

            if (end > this.NumberOfPages)
            {
                end = this.NumberOfPages;
            }

            return end;
        }
    }
}
