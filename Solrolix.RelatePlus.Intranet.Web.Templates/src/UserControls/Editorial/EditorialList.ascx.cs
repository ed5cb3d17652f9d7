/*
 * Lists the editorial pages from the base class's Items, one row per page with a title link, a
 * publish date, an optional intro and a count of published comments. The list is bound only on a
 * non-postback request. When a club is selected in the current context, each link carries that
 * club as a selected entity.
 */
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Editorial;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common;
using EPiServer.Common.Comments;
using EPiServer.Core;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial
{
    public partial class EditorialList : ListControlBase<EditorialGlobalization>
    {
        public override void DataBind()
        {
            if (!IsPostBack)
            {
                this.InitList();
                this.InitControls();
            }
        }

        private void InitList()
        {
            this.listViewEditorialPages.DataSource = this.Items;
            this.listViewEditorialPages.DataBind();
        }

        private void InitControls()
        {
            this.literalColumnTitle.Text = this.Translations.PageTitleColumnName;
        }

        protected void listViewEditorialPages_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            ListViewDataItem dataItem = (ListViewDataItem)e.Item;
            PageData pageData = dataItem.DataItem as PageData;

            // An item that is not PageData is hidden and skipped, so the casts and lookups below
            // never see it.
            if (pageData == null)
            {
                e.Item.Visible = false;
                return;
            }
            
            HyperLink hyperlinkEditorialPage = (HyperLink)e.Item.FindControl("hyperlinkEditorialPage");
            hyperlinkEditorialPage.Text = pageData.PageName.ToFormatted(50);

            string url = pageData.LinkURL;
            var selectedClub = this.SelectedEntities.GetSelectedClub();
            if (selectedClub != null)
            {
                url = this.SelectedEntities.AddEntityToUrl(selectedClub, url);
            }
            hyperlinkEditorialPage.NavigateUrl = url;

            Literal publishedEditorialPage = (Literal)e.Item.FindControl("publishedEditorialPage");
            publishedEditorialPage.Text = pageData.StartPublish.ToFormatted(DateFormat.DayMonthYear);

            Literal literalMainIntro = (Literal)e.Item.FindControl("literalMainIntro");

            // Only pages that implement IEditorialContentPage and have a non-blank MainIntro fill
            // the intro. Other pages leave the literal empty.
            if (pageData is IEditorialContentPage)
            {
                var editorialPage = (IEditorialContentPage) pageData;
                if (!string.IsNullOrWhiteSpace(editorialPage.MainIntro))
                {
                    literalMainIntro.Text = editorialPage.MainIntro.ToFormatted(TextFormattingOptions.DefaultHtmlTextInLists);
                }
            }

            // A page without a community entity shows 0. Otherwise only published comments are
            // counted.
            int numComments = 0;
            PageDataCommunityEntity communityEntity = EditorialManager.Instance.GetCommunityEntity(pageData, false);
            if (communityEntity != null)
            {
                numComments = CommentHandler.Instance.GetNumComments(communityEntity, EntityStatus.Published);
            }

            Literal literalComments = (Literal)e.Item.FindControl("literalComments");
            literalComments.Text = numComments.ToString();
        }

        /// <summary>
        /// Only the empty-list template is handled here, to fill in the message shown when there
        /// are no pages.
        /// </summary>
        protected void listViewEditorialPages_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType != ListViewItemType.EmptyItem)
            {
                return;
            }

            Literal literalNoPagesMessage = (Literal)e.Item.FindControl("literalNoPagesMessage");
            literalNoPagesMessage.Text = this.Translations.NoEditalPagesInList;
        }
    }
}
