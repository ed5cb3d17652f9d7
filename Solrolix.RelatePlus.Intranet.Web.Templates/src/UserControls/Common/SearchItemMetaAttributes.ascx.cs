/*
 * Renders string key/value pairs through a repeater, with each pair's key and value shown in two
 * literals.
 */
namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    using System.Collections.Generic;
    using System.Web.UI.WebControls;

    public partial class SearchItemMetaAttributes : System.Web.UI.UserControl
    {
        public Dictionary<string, string> Attributes { get; set; }

        public override void DataBind()
        {
            // Binding enumerates the dictionary, so each item's DataItem is a KeyValuePair of
            // strings, which the ItemDataBound handler casts to.
            this.repeaterAttributes.DataSource = this.Attributes;
            this.repeaterAttributes.DataBind();

            base.DataBind();
        }

        protected void repeaterAttributes_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            KeyValuePair<string, string> keyValuePair = (KeyValuePair<string, string>)e.Item.DataItem;

            Literal key = (Literal)e.Item.FindControl("literalKey");
            Literal value = (Literal)e.Item.FindControl("literalValue");

            key.Text = keyValuePair.Key;
            value.Text = keyValuePair.Value;
        }
    }
}
