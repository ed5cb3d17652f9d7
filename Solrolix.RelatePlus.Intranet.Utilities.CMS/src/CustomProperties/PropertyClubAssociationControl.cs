/*
 * Edit control that shows a club-association property as a drop-down of published clubs and writes
 * the chosen club's ID back into the property's number. CreateEditControls fills the list from
 * GetClubs, preselects the stored number when it is listed, and adds the list to Controls.
 * ApplyEditChanges reads the same _dropDownListClubs field, so it can only run after
 * CreateEditControls has built it.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using EPiServer.Web.PropertyControls;
using EPiServer.Community.Club;

namespace Solrolix.RelatePlus.Intranet.Utilities.CMS.CustomProperties
{
    public class PropertyClubAssociationControl : PropertyStringControl
    {
        protected DropDownList _dropDownListClubs;

        public override void CreateEditControls()
        {
            PropertyClubAssociation property = PropertyData as PropertyClubAssociation;

            _dropDownListClubs = new DropDownList();
            _dropDownListClubs.ID = "dropDownListClubs";
            _dropDownListClubs.Width = 240;
            
            // The placeholder's value is -1, so if it stays selected ApplyEditChanges stores -1 as
            // the number.
            _dropDownListClubs.Items.Add(new ListItem("Select club", "-1"));

            var clubs = GetClubs();

            foreach (var club in clubs)
            {
                // For example, a club with header "Hiking" and ID 7 shows as "Hiking (ID: 7)" with
                // the value "7".
                _dropDownListClubs.Items.Add(new ListItem(string.Format("{0} (ID: {1})", club.Header, club.ID), club.ID.ToString()));
            }

            // An empty number (0) or a stored club that is no longer published is not in the
            // list, so the placeholder stays selected; setting such a value would throw.
            if (property != null && _dropDownListClubs.Items.FindByValue(property.Number.ToString()) != null)
            {
                _dropDownListClubs.SelectedValue = property.Number.ToString();
            }

            Controls.Add(_dropDownListClubs);
        }

        private IEnumerable<EPiServer.Community.Club.Club> GetClubs()
        {
            int totalRecordsCount = 0;
            var clubSortOrders = new ClubSortOrder(ClubSortField.Name, EPiServer.Common.Sorting.SortingDirection.Ascending);
            // Asks for page 1 with int.MaxValue as the page size, so a single call returns every
            // published club matching these hide-status flags, sorted by name ascending; the total
            // count is discarded.
            return ClubHandler.Instance.GetClubs(EPiServer.Common.EntityStatus.Published, 
                    ClubHideStatus.Hide | ClubHideStatus.List | ClubHideStatus.View, null, 1, int.MaxValue, out totalRecordsCount, new ClubSortOrder[] { clubSortOrders });
        }

        public override void ApplyEditChanges()
        {
            PropertyClubAssociation property = PropertyData as PropertyClubAssociation;

            if (property != null)
            {
                property.Number = Convert.ToInt32(_dropDownListClubs.SelectedValue);
            }            
        }
    }
}
