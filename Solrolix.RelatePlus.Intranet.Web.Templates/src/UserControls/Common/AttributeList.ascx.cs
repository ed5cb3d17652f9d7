/*
 * Renders a name and value row for each entry of AttributeItems that has a non-empty value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using EPiServer;
using Solrolix.RelatePlus.Intranet.Events;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public class AttributeList : System.Web.UI.UserControl
    {
        protected ListView listViewValues;

        public Dictionary<string, string> AttributeItems { get; set; }

        public override void DataBind()
        {
            // AttributeItems must be set first, because a null dictionary makes the Where in
            // FilterEmpty throw. Example: {"Place":"Hall","Host":""} binds only the Place row.
            listViewValues.DataSource = FilterEmpty(AttributeItems);
            listViewValues.DataBind();
        }

        protected void listViewValues_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
            var dataItem = (ListViewDataItem)e.Item;
            // Binding to a dictionary yields its key-value pairs, which is why each item's
            // DataItem can be cast this way.
            var keyValuePair = (KeyValuePair<string, string>)dataItem.DataItem;

            var literalFieldName = (Literal)e.Item.FindControl("literalFieldName");
            literalFieldName.Text = keyValuePair.Key;

            var literalValue = (Literal)e.Item.FindControl("literalValue");
            literalValue.Text = keyValuePair.Value;
        }

        private Dictionary<string, string> FilterEmpty(Dictionary<string, string> dictionary)
        {
            return dictionary.Where(d => !string.IsNullOrEmpty(d.Value)).ToDictionary(k => k.Key, v => v.Value);
        }
    }
}
