/*
 * Renders an editor-managed link collection as hyperlinks. DataBind hands Links to the repeater,
 * and the item handler fills each row's hyperLinkObject from its LinkItem, turning hrefs into
 * mapped URLs where mapping succeeds.
 */
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;

using EPiServer;
using EPiServer.SpecializedProperties;
using EPiServer.Web;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Editorial
{
    public partial class LinksList : Base.RelatePlusUserControlBase<GeneralGlobalization>
    {
        protected global::System.Web.UI.WebControls.Repeater linksRepeater;

        public LinkItemCollection Links { get; set; }

        public override void DataBind()
        {
            this.linksRepeater.DataSource = this.Links;
            this.linksRepeater.DataBind();
        }

        protected void linksRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only item and alternating rows carry a LinkItem; header, footer and separator rows
            // are skipped so the casts below are not applied to them.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                var linkItem = (LinkItem)e.Item.DataItem;
                var hyperLinkObject = (HyperLink)e.Item.FindControl("hyperLinkObject");
                var builder = new UrlBuilder(linkItem.Href);
                // ToMapped reports whether the builder could be mapped; on false the original Href
                // is used unchanged, otherwise the builder's new string.
                var isMapped = PermanentLinkMapStore.ToMapped(builder);

                hyperLinkObject.NavigateUrl = isMapped ? builder.ToString() : linkItem.Href;
                hyperLinkObject.Text = linkItem.Text;
                hyperLinkObject.ToolTip = linkItem.Title;
                hyperLinkObject.Target = linkItem.Target;
            }
        }
    }
}
