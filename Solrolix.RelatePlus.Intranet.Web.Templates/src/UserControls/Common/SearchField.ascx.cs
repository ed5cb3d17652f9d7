/*
 * A search box that redirects to the configured search page, passing the entered text as the q
 * query parameter.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    using System;

    using Base;

    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Search;
    using Solrolix.RelatePlus.Intranet.Utilities.Urls;

    using EPiServer;

    public partial class SearchField : RelatePlusUserControlBase<GeneralSearchGlobalization>
    {
        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            this.buttonSearch.Text = this.Translations.SearchButton;
            base.OnLoad(e);
        }

        #endregion

        #region Methods

        protected void buttonSearch_Click(object sender, EventArgs e)
        {
            // The text is passed untrimmed, so an empty box still redirects, with an empty q.
            string query = this.textBoxSearchInput.Text;

            UrlBuilder searchPageUrl = new UrlBuilder(this.Settings.SearchPage.GetUrl());
            searchPageUrl.QueryCollection.Add("q", query);

            // Response.Redirect with a single argument ends the current response, so nothing after
            // it runs.
            this.Response.Redirect(searchPageUrl.ToString());
        }

        #endregion
    }
}
