/*
 * Lists forum topics from Items, supplied by the base list control, in a list view. Column headers
 * are filled when the layout is created, and the empty-data message when the empty item is
 * created. Each bound row gets a link to the topic, its header, creation date, an author byline
 * and the reply count.
 */
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
	public partial class TopicList : ListControlBase<GeneralForumGlobalization>
	{
		#region Public methods

		public override void DataBind()
		{
			listViewTopics.DataSource = Items;
			listViewTopics.DataBind();
		}

		#endregion

		#region Protected methods

		protected void listViewTopics_LayoutCreated(object sender, System.EventArgs e)
		{
			// The header literals belong to the layout template, so they are found on the list
			// view itself, not on an item.
			var literalTopicHeader = (System.Web.UI.WebControls.Literal)listViewTopics.FindControl("literalColumnTopicHeader");
			var literalPostsHeader = (System.Web.UI.WebControls.Literal)listViewTopics.FindControl("literalColumnPostsHeader");
			literalTopicHeader.Text = Translations.TopicListColumnHeaderTopic;
			literalPostsHeader.Text = Translations.TopicListColumnHeaderPosts;
		}

		protected void listViewTopics_ItemCreated(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
		{
			// The empty item appears only when the data source has no rows and receives no data
			// binding, so its text is set at creation.
			if (e.Item.ItemType == System.Web.UI.WebControls.ListViewItemType.EmptyItem)
			{
				var literalNoTopicsMessage = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalNoTopicsMessage");
				literalNoTopicsMessage.Text = Translations.TopicListNoTopics;
			}
		}

		protected void listViewTopics_ItemDataBound(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
		{
			var topic = ((System.Web.UI.WebControls.ListViewDataItem)e.Item).DataItem as EPiServer.Community.Forum.Topic;

			if (topic == null)
			{
				// This hides the whole user control, not just the row, as soon as any item is not
				// a Topic.
				Visible = false;
				return;
			}

			var hyperLinkTopic = (System.Web.UI.WebControls.HyperLink)e.Item.FindControl("hyperLinkTopicLink");
			// The name, date and byline literals are looked up inside the hyperlink, so in the
			// markup they sit within it; the replies literal sits directly in the item.
			var literalTopicName = (System.Web.UI.WebControls.Literal)hyperLinkTopic.FindControl("literalTopicName");
			var literalDate = (System.Web.UI.WebControls.Literal)hyperLinkTopic.FindControl("literalDate");
			var literalByLine = (System.Web.UI.WebControls.Literal)hyperLinkTopic.FindControl("literalByLine");
			var literalTopicReplies = (System.Web.UI.WebControls.Literal)e.Item.FindControl("literalReplies");

			hyperLinkTopic.NavigateUrl = topic.GetUrl();

			literalTopicName.Text = topic.Header.ToFormatted();
			literalDate.Text = topic.Created.ToFormatted();

			var user = topic.Author.User;
			// Example: the display name "Ann Lee" is rendered as "(Ann Lee)".
			literalByLine.Text = string.Format("({0})", user.GetDisplayName(true).ToFormatted());

			literalTopicReplies.Text = topic.NumReplies.ToString();
		}

		#endregion
	}
}
