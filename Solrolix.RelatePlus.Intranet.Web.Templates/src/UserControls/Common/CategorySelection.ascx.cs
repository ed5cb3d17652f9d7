/*
 * Shows a checkbox for each category in Categories and reports which ones are ticked.
 * SelectedCategories either takes a value that has been set, or, when unset, reads the ticked
 * checkboxes and looks each one up by ID through CategoryHandler. DataBind uses that set to decide
 * which of the new checkboxes start ticked.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using EPiServer;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Common.Categories;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Solrolix.RelatePlus.Intranet.Utilities.CMS;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public class CategorySelection : RelatePlusUserControlBase<GeneralGlobalization>
    {
        protected CheckBoxList checkBoxListCategories;

        public IEnumerable<ICategory> Categories { get; set; }

        private IEnumerable<ICategory> _selectedCategories;
        public IEnumerable<ICategory> SelectedCategories
        {
            get
            {
                if (_selectedCategories == null)
                {
                    // The cached value is a deferred query, so each enumeration rereads the
                    // checkbox items as they stand at that moment and fetches the categories
                    // again.
                    _selectedCategories = GetSelectedCategories();
                }
                return _selectedCategories;
            }
            set
            {
                _selectedCategories = value;
            }
        }

        public override void DataBind()
        {
            base.DataBind();

            // When Categories is null, base.DataBind has still run, but no items are added.
            if(Categories == null)
            {
                return;
            }

            var listItems = GetSelectedListItems(Categories, SelectedCategories);
            // AddRange appends to the existing items, so a second DataBind on the same control
            // adds a second copy of each category.
            checkBoxListCategories.Items.AddRange(listItems);
            checkBoxListCategories.DataBind();
        }

        private IEnumerable<ICategory> GetSelectedCategories()
        {
            var query = from i in checkBoxListCategories.Items.Cast<ListItem>()
                        where i.Selected
                        select i;

            // Item values are the category IDs written by GetSelectedListItems, so int.Parse turns
            // each one back into its ID.
            return query.Select(i => CategoryHandler.Instance.GetCategory(int.Parse(i.Value)));
        }

        private ListItem[] GetSelectedListItems(IEnumerable<ICategory> categoryCollection, IEnumerable<ICategory> selected)
        {
            var listItems = new List<ListItem>();
            ListItem listItem;

            foreach (var category in categoryCollection)
            {
                listItem = new ListItem(category.Name, category.ID.ToString());
                listItem.Selected = (selected.Contains(category));
                listItems.Add(listItem);
            }
            return listItems.ToArray();
        }
    }
}
