/*
 * Fills an editorial page's controls when it loads: the page's links when it has any, a comment
 * list tied to the page's community entity, the publish date, the heading, the intro and the body.
 */
using System;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Editorial;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Editorial;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Editorial
{
    /// <summary>
    /// Codebehind for the StandardPage.
    /// </summary>
    public partial class Standard : EditorialPageBase<StandardPageType, GeneralGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, so its handling is done before these controls are filled.
            base.OnLoad(e);

            // Fill in links
            if (CurrentPage.Links != null)
            {
                // When the page has no links, the list is neither given links nor bound.
                this.linksList.Links = CurrentPage.Links;
                this.linksList.DataBind();
            }

            // Show comments
            this.commentList.EntityReference = EditorialManager.Instance.GetCommunityEntity(CurrentPage, true);
            // The entity reference is set first, so the list binds against this page's entity.
            this.commentList.DataBind();
           
            this.datePublished.Text = CurrentPage.StartPublish.ToFormatted();
            // Heading falls back to PageName when it is null, as an empty Heading reads.
            literalHeading.Text = CurrentPage.Heading ?? CurrentPage.PageName;
            literalMainIntro.Text = CurrentPage.MainIntro;
            literalMainBody.Text = CurrentPage.MainBody;
        }
    }
}
