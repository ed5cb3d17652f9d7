namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI.WebControls;

    using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common;
    using Solrolix.RelatePlus.Intranet.Framework.Security;
    using Solrolix.RelatePlus.Intranet.Links;
    using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

    using EPiServer.Common.Attributes;
    using EPiServer.Common.Security;
    using EPiServer.Community;

    /// <summary>
    /// User control for displaying external links
    /// </summary>
    public class ExternalLinks : RelatePlusUserControlBase<ExternalLinksGlobalization>
    {
        protected Literal literalHeading;
        protected PlaceHolder placeHolderAddLink;
        protected HyperLink hyperLinkExpandForm;
        protected Label labelName;
        protected RequiredFieldValidator requiredFieldValidatorLinkName;
        protected TextBox textBoxLinkName;
        protected Label labelUrl;
        protected RequiredFieldValidator requiredFieldValidatorLinkUrl;
        protected TextBox textBoxLinkUrl;
        protected LinkButton linkButtonSave;
        protected ListView listViewLinks;

        #region Protected Methods

        /// <summary>
        /// Handles the Load event of this user control
        /// </summary>
        /// <param name="e">Event Handler</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitControls();
        }

        private void InitControls()
        {
            this.literalHeading.Text = this.Translations.Header;
            // The add form is shown only to users who may edit global links. The save and remove
            // handlers check this right again, because a postback can arrive without the form
            // having been shown.
            if (SecurityManager.Instance.CanEditGlobalExternalLinks(CurrentUser))
            {
                this.placeHolderAddLink.Visible = true;
                this.hyperLinkExpandForm.Text = Translations.AddLink;
                this.linkButtonSave.Text = Translations.SaveLinkButtonText;
                this.labelName.Text = this.Translations.NameLabel;
                this.labelUrl.Text = this.Translations.UrlLabel;
            }

            // Links are rebound on every load, postbacks included.
            this.listViewLinks.DataSource = this.GetLinks();
            this.listViewLinks.DataBind();
        }

        private IEnumerable<Link> GetLinks()
        {
            // All links live in one container tied to the community member group, so every user
            // sees the same list.
            LinkContainer container = this.GetOrCreateLinkContainer(SecurityManager.Instance.GetCommunityMemberGroup());
            return LinkManager.Instance.GetLinks(container).OrderBy(l => l.Name);
        }

        /// <summary>
        /// Gets or creates the link container for the specified member group. Also adds a reference between the container and the group.
        /// </summary>
        /// <param name="group">The member group.</param>
        /// <returns>Container for links in the specified member group.</returns>
        public LinkContainer GetOrCreateLinkContainer(IGroup group)
        {
            LinkContainer container = null;

            // try to get link container from group by guid stored in attribute
            var linkContainerGuid = group.GetAttributeValue<string>("LinkContainerGuid");
            Guid containerGuid;
            // A missing or malformed attribute value fails to parse and leads to a new container.
            if (Guid.TryParse(linkContainerGuid, out containerGuid))
            {
                // A stored GUID whose container no longer exists also leads to a new container
                // below.
                container = LinkManager.Instance.GetLinkContainer(containerGuid);
            }

            // if no container was found, create one and store a reference with the group
            if (container == null)
            {
                container = new LinkContainer
                {
                    Name = string.Format("LinkContainer for group {0}", group.Name)
                };
                // The returned container is kept, because its UniqueID is what gets stored on the
                // group.
                container = LinkManager.Instance.AddLinkContainer(container);

                // clone the group so we won't get Cached exceptions
                group = (IGroup)group.Clone();
                group.SetAttributeValue("LinkContainerGuid", container.UniqueID.ToString());
                // Once the GUID is persisted, later calls reuse this container instead of creating
                // another.
                CommunitySystem.CurrentContext.DefaultSecurity.UpdateGroup(group);
            }

            return container;
        }

        /// <summary>
        /// Binds the language dependent blank state text to the empty item
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        protected void listViewLinks_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            if (e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                // The empty template must contain a Literal with the ID literalBlankState.
                var literal = (Literal)e.Item.FindControl("literalBlankState");
                literal.Text = this.Translations.BlankState;
            }
        }

        /// <summary>
        /// Binds the link and, for editors, its remove button to the item
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event arguments</param>
        protected void listViewLinks_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            // Items that are not links are skipped.
            var link = e.Item.DataItem as Link;
            if (link == null)
            {
                return;
            }

            var hyperLinkLink = (HyperLink)e.Item.FindControl("hyperLinkLink");
            var linkButtonRemoveLink = (LinkButton)e.Item.FindControl("linkButtonRemoveLink");
            hyperLinkLink.Text = link.Name;
            hyperLinkLink.NavigateUrl = link.Url;

            // The remove button is only made visible for editors, and the link GUID travels as its
            // command argument.
            if (SecurityManager.Instance.CanEditGlobalExternalLinks(CurrentUser))
            {
                linkButtonRemoveLink.Visible = true;
                linkButtonRemoveLink.Text = this.Translations.RemoveLink;
                linkButtonRemoveLink.CommandArgument = link.UniqueID.ToString();
            }
        }

        protected void linkButtonRemoveLink_Command(object sender, CommandEventArgs e)
        {
            // The right is checked again on the postback itself, not inferred from the button
            // having been visible.
            if (!SecurityManager.Instance.CanEditGlobalExternalLinks(this.CurrentUser))
            {
                return;
            }

            Guid linkID;
            // An argument that is not a GUID is ignored.
            if (!Guid.TryParse(e.CommandArgument.ToString(), out linkID))
            {
                return;
            }

            var link = LinkManager.Instance.GetLink(linkID);
            LinkManager.Instance.RemoveLink(link);
            // Redirecting to the same URL reloads the list, and a refresh does not resubmit the
            // postback.
            this.Response.Redirect(this.Request.RawUrl);
        }

        protected void linkButtonSave_Click(object sender, EventArgs e)
        {
            // The validators must pass first, so an empty name or URL is rejected.
            if (!this.Page.IsValid)
            {
                return;
            }

            if (!SecurityManager.Instance.CanEditGlobalExternalLinks(this.CurrentUser))
            {
                return;
            }

            var name = this.textBoxLinkName.Text;
            var url = this.textBoxLinkUrl.Text;

            // Uses the same container lookup as the list, so the new link appears there.
            var container = this.GetOrCreateLinkContainer(SecurityManager.Instance.GetCommunityMemberGroup());
            var link = new Link(name, url, container);
            LinkManager.Instance.AddLink(link);
            // Redirecting to the same URL reloads the list, and a refresh does not resubmit the
            // postback.
            this.Response.Redirect(this.Request.RawUrl);
        }

        #endregion Protected Methods
    }
}
