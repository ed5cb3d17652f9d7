/*
 * Renders one news feed story as the body of a subscription email. The selected story picks a
 * list-item user control by the name of its action. If there is no story, or the loaded control is
 * not a NewsFeedListItemBase, the page hides itself and adds nothing. Otherwise it adds a base
 * element pointing at the site root, binds the story into the control, places it on the page and
 * sets the link to the news feed settings page.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Email;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Solrolix.RelatePlus.Intranet.NewsFeed;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Email;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems;
using EPiServer;
using EPiServer.Community.NewsFeed;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Emails
{
    public class SubscriptionUpdate : RelatePlusPageBase<SubscriptionUpdatesPageType, EmailGlobalization>
    {
        protected PlaceHolder placeHolderNewsFeedStory;
        protected HyperLink hyperLinkEmailSettings;

        protected override void OnLoad(EventArgs e)
        {
            var story = SelectedEntities.GetSelectedEntity<NewsFeedStory>();

            if (story == null)
            {
                Visible = false;
                return;
            }

            // The control path comes from the story's action name. For example, an action named
            // ImageAdded loads ImageAdded.ascx from this folder. The "as" cast yields null when
            // the control is of another type, which the next check catches.
            var newsFeedListItem = LoadControl("~/Templates/UserControls/NewsFeed/NewsFeedListItems/" + story.Action.Name + ".ascx") as NewsFeedListItemBase;

            if (newsFeedListItem == null)
            {
                Visible = false;
                return;
            }

            // A base element whose href is the absolute site root makes relative URLs in the
            // rendered markup resolve against the site, even when the HTML is read somewhere else.
            var head = new HtmlGenericControl("base");
            head.Attributes["href"] = UriSupport.AbsoluteUrlBySettings("/");
            Header.Controls.Add(head);

            // Story is set before DataBind because the list item reads it while binding.
            newsFeedListItem.Story = story;
            newsFeedListItem.DataBind();
            placeHolderNewsFeedStory.Controls.Add(newsFeedListItem);

            hyperLinkEmailSettings.Text = Translations.ManageSubscriptionLink;
            hyperLinkEmailSettings.NavigateUrl = Settings.NewsFeedSettingsPage.GetUrl(true);

            base.OnLoad(e);
        }
    }
}
