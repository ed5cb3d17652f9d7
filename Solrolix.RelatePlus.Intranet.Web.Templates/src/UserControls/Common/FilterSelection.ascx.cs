using System;
using System.Collections.Specialized;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common;
using Solrolix.RelatePlus.Intranet.Utilities.Text;

using EPiServer;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    using Solrolix.RelatePlus.Intranet.Framework.Settings;

    /// <summary>
    /// The filter selection.
    /// </summary>
    public partial class FilterSelection : Base.RelatePlusUserControlBase<FilterGlobalization>
    {
        /// <summary>
        /// The literal heading.
        /// </summary>
        protected global::System.Web.UI.WebControls.Literal literalHeading;

        /// <summary>
        /// The list item for view all.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl liViewAll;

        /// <summary>
        /// The hyper link view all.
        /// </summary>
        protected global::System.Web.UI.WebControls.HyperLink hyperLinkViewAll;

        /// <summary>
        /// The repeater filters.
        /// </summary>
        protected global::System.Web.UI.WebControls.Repeater repeaterFilters;

        /// <summary>
        /// The base url.
        /// </summary>
        private string _baseUrl;

        /// <summary>
        /// Gets or sets the heading.
        /// </summary>
        /// <value>
        /// The heading.
        /// </value>
        public string Heading { get; set; }

        /// <summary>
        /// Gets or sets the filtering manager.
        /// </summary>
        /// <value>
        /// The filtering manager.
        /// </value>
        public IFilteringManager FilteringManager { get; set; }

        /// <summary>
        /// Gets or sets the selected filter.
        /// </summary>
        /// <value>
        /// The selected filter.
        /// </value>
        private IFilter SelectedFilter { get; set; }

        /// <summary>
        /// Binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            // Without a filtering manager nothing is bound and the control keeps its markup
            // defaults.
            if (this.FilteringManager == null)
            {
                return;
            }

            this.SelectedFilter = this.SelectedEntities.GetSelectedFilter(this.FilteringManager, this.CurrentUser);

            this.literalHeading.Text = this.Heading;

            var builder = new UrlBuilder(this.BaseUrl);
            // The "all" link is the base URL with the filter parameter removed, so it always
            // clears the current filter.
            builder.QueryCollection.Remove(this.SelectedEntities.GetQueryStringParam(typeof(IFilter)));

            string allUrl = builder.ToString();

            this.hyperLinkViewAll.Text = this.Translations.AllFilter;
            this.hyperLinkViewAll.NavigateUrl = allUrl;

            // The "all" entry is marked active only when no filter is selected.
            if (this.SelectedFilter == null)
            {
                this.liViewAll.Attributes["class"] = "active";
            }

            this.repeaterFilters.DataSource = this.FilteringManager.GetFilters(this.CurrentUser);
            this.repeaterFilters.DataBind();
        }

        /// <summary>
        /// The repeater filters_ item data bound.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The RepeaterItemEventArgs.
        /// </param>
        protected virtual void repeaterFilters_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            var filter = e.Item.DataItem as IFilter;
            if (filter == null)
            {
                return;
            }

            var hyperLinkFilter = (HyperLink)e.Item.FindControl("hyperLinkFilter");
            hyperLinkFilter.Text = filter.DisplayName;
            hyperLinkFilter.NavigateUrl = this.GetFilterUrl(filter);

            var liFilter = (HtmlGenericControl)e.Item.FindControl("liFilter");
            // Filters are matched by UniqueName, not by reference, since the selected filter and
            // the listed ones are fetched separately.
            if (this.SelectedFilter != null && this.SelectedFilter.UniqueName == filter.UniqueName)
            {
                this.AddCssClass(liFilter, "active");
            }

            if (filter is FilterSection)
            {
                // Spaces are stripped from the unique name so it can serve as a single token in
                // the rel attribute and as a CSS class; a child item carries the same token as a
                // class, which links children to their section.
                liFilter.Attributes["rel"] = filter.UniqueName.Replace(" ", string.Empty);
                this.AddCssClass(liFilter, "section");
                if (((FilterSection)filter).ExpandByDefault)
                {
                    this.AddCssClass(liFilter, "expanded");
                }
            }

            if (filter.Parent != null)
            {
                this.AddCssClass(liFilter, "section-elem");
                this.AddCssClass(liFilter, filter.Parent.UniqueName.Replace(" ", string.Empty));
            }
        }

        /// <summary>
        /// Gets or sets the base URL.
        /// </summary>
        /// <value>
        /// The base URL.
        /// </value>
        public string BaseUrl
        {
            get
            {
                // Built once and cached; a value assigned through the setter replaces the one
                // derived from the request.
                if (this._baseUrl == null)
                {
                    var builder = new UrlBuilder(this.Request.RawUrl);
                    
                    // The raw URL is converted to its external, rewritten form before the query
                    // string is cleared, so links point at the public address.
                    Global.UrlRewriteProvider.ConvertToExternal(builder, null, Encoding.UTF8);

                    // All existing query parameters, paging included, are dropped; only
                    // ExtraUrlNameValues are carried over.
                    builder.QueryCollection.Clear();
                    
                    if (this.ExtraUrlNameValues != null)
                    {
                        builder.MergeQueryCollection(this.ExtraUrlNameValues);
                    }

                    this._baseUrl = builder.ToString();
                }

                return this._baseUrl;
            }

            set
            {
                this._baseUrl = value;
            }
        }

        /// <summary>
        /// The get filter url.
        /// </summary>
        /// <param name="filter">
        /// The IFilter.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        protected string GetFilterUrl(IFilter filter)
        {
            return UriSupport.AddQueryString(
                this.BaseUrl,
                this.SelectedEntities.GetQueryStringParam(typeof(IFilter)),
                UriSupport.EscapeUriSegments(filter.UniqueName));
        }

        /// <summary>
        /// The add css class.
        /// </summary>
        /// <param name="htmlControl">
        /// The html control.
        /// </param>
        /// <param name="cssClass">
        /// The css class.
        /// </param>
        protected void AddCssClass(HtmlControl htmlControl, string cssClass)
        {
            string currentClass = htmlControl.Attributes["class"] ?? string.Empty;
            // Appends to any existing class; Trim removes the leading space when the attribute was
            // empty.
            htmlControl.Attributes.Add("class", string.Format("{0} {1}", currentClass, cssClass).Trim());
        }

        /// <summary>
        /// Gets or sets extra URL name values.
        /// </summary>
        /// <value>
        /// The extra URL name values.
        /// </value>
        public NameValueCollection ExtraUrlNameValues { get; set; }
    }
}
