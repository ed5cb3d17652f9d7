/*
 * Supplies an image multi-upload control with its step 2 link, clear-queue label, allowed file
 * extensions, size limit in bytes and an encrypted forms authentication ticket for the current
 * user. Each DataBind also empties the user's temporary upload gallery and registers the
 * client-side initialiser.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Security;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer;
using EPiServer.Community;
using System.Web.UI;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public class MultiUpload : RelatePlusUserControlBase<MultiUploadGlobalization>
    {
        protected HyperLink hyperLinkStep2;
        protected HyperLink hyperLinkClearQueue;

        public override void DataBind()
        {
            hyperLinkStep2.Text = Translations.LabelStep2;
            hyperLinkStep2.NavigateUrl = GetStep2Url();
            hyperLinkClearQueue.Text = Translations.ClearQueueButtonText;
            // This runs on every bind, so the current user's temporary upload gallery is emptied
            // each time the control is bound.
            ImageUtility.ClearTemporaryUploadImageGallery(CurrentUser);
            // The type and key pair means the script is added only once per page, even if this
            // control is bound more than once.
            Page.ClientScript.RegisterStartupScript(typeof(Page), "MultiUpload", "fnInitMultiUploader();", true);
            base.DataBind();
        }

        protected string GetAuthenticationSession()
        {
            var username = (CurrentUser != null) ? CurrentUser.UserName : string.Empty;
            // The ticket is non-persistent, carries the user name and expires after 20 minutes;
            // with no current user the name is empty.
            var ticket = new FormsAuthenticationTicket(username, false, 20);

            return FormsAuthentication.Encrypt(ticket).ToString();
        }

        protected string GetStep2Url()
        {
            var urlBuilder = new UrlBuilder(Request.RawUrl);
            var nvc = new NameValueCollection();
            nvc.Add("step", "2");
            nvc.Add("expand", "1");
            urlBuilder.MergeQueryCollection(nvc);
            return urlBuilder.ToString();
        }

        protected string GetValidFileExtensions()
        {
            var delimiter = ";";
            var exts = Settings.ImageAllowedExtensions.Split(',');
            // Example: an ImageAllowedExtensions value of "jpg, png" becomes "*.jpg;*.png".
            var selection = exts.Select(s => string.Format("*.{0}", s.Trim()));

            return string.Join(delimiter, selection.ToArray());
        }

        protected string GetFileExtensionText()
        {
            return "Images";
        }

        protected string GetSizeLimit()
        {
            // This is the number of bytes in one megabyte, so an ImageMaxSizeMB of 2 gives
            // "2097152".
            const double Multiplier = 1048576;
            return (Settings.ImageMaxSizeMB * Multiplier).ToString();
        }
    }
}
