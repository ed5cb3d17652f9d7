/*
 * Renders a list of users in a ListView. DataBind hands the inherited Items collection to the
 * view. The item-bound handler fills each row with a profile link, thumbnail and display name,
 * plus the phone number and status message when present. The item-created handler sets the
 * empty-state text.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Members;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Security;
using EPiServer.Community;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Members
{
    public partial class MembersList : ListControlBase<MemberGlobalization>
    {
        /// <summary>
        /// Binds only the ListView, without calling the base DataBind.
        /// </summary>
        public override void DataBind()
        {
            listViewMembers.DataSource = Items;
            listViewMembers.DataBind();
        }

        protected void listViewMembers_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var dataItem = (ListViewDataItem)e.Item;
            // A data item that is not an IUser hides the whole list control, not just that row,
            // and stops filling the row.
            var user = dataItem.DataItem as IUser;
            if (user == null)
            {
                Visible = false;
                return;
            }

            // The name, image and phone literals are looked up inside the link, while the
            // placeholders and status literal are looked up on the row; a control that is missing
            // stays null and fails when it is set.
            HyperLink userLink = (HyperLink)e.Item.FindControl("hyperLinkMember");
            Literal literalName = (Literal)userLink.FindControl("literalName");
            Image imageMember = (Image)userLink.FindControl("imageMember");

            Literal literalTelephone = (Literal)userLink.FindControl("literalPhoneNumber");
            PlaceHolder placeHolderTelephone = (PlaceHolder)e.Item.FindControl("placeHolderTelephone");

            Literal literalStatus = (Literal)e.Item.FindControl("literalStatus");
            PlaceHolder placeHolderStatus = (PlaceHolder)e.Item.FindControl("placeHolderStatus");

            userLink.NavigateUrl = user.GetUrl();
            imageMember.ImageUrl = user.GetProfileImageUrl(ImageSizes.PhotoListingThumbnail);
            literalName.Text = user.GetDisplayName(true).ToFormatted();


            // The phone and status placeholders are made visible only when there is text to show.
            string telephone = user.GetPhoneNumber1();
            if (!String.IsNullOrEmpty(telephone))
            {
                literalTelephone.Text = telephone.ToFormatted();
                placeHolderTelephone.Visible = true;
            }

            StatusMessage status = user.GetStatusMessage();
            if (status != null && !String.IsNullOrEmpty(status.Message))
            {
                literalStatus.Text = status.Message.ToFormatted();
                placeHolderStatus.Visible = true;
            }
        }

        protected void listViewMembers_ItemCreated(object sender, ListViewItemEventArgs e)
        {
            // The EmptyItem template is created only when there are no rows, so the blank-state
            // literal is filled only then.
            if (e.Item.ItemType == ListViewItemType.EmptyItem)
            {
                Literal literalBlankState = (Literal)e.Item.FindControl("literalBlankState");
                literalBlankState.Text = Translations.MembersListNoMembers;
            }
        }
    }
}
