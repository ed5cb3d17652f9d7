/*
 * Fills a topic search result: the header links to the topic, and the body is rendered as
 * formatted HTML. An Item that is not a Topic returns without binding.
 */
using EPiServer.Community.Forum;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Search.SearchResultItems
{
    /// <summary>
    /// Control for displaying a topic search result.
    /// </summary>
    public partial class TopicSearchResultItem : SearchResultItemBase
    {
        public override void DataBind()
        {
            var topic = Item as Topic;
            if (topic == null)
            {
                return;
            }

            hyperLinkTitle.Text = topic.Header.ToFormatted(false);
            hyperLinkTitle.NavigateUrl = topic.GetUrl();

            // The body goes into a Literal as HTML produced by ToFormattedHtml(true).
            literalBody.Text = topic.Body.ToFormattedHtml(true);
            
            base.DataBind();
        }
    }
}
