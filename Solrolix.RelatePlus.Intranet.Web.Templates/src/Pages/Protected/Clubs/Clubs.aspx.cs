/*
 * Lists clubs of the current page's club context with filtering and paging, handing the filter
 * page base its filter manager, filter selection, list and paging controls. During init it builds
 * the heading from the context's plural club-type name. For users allowed to create clubs it also
 * prepares the create-club form, preselecting the category of an active category filter.
 */
using System;
using Solrolix.RelatePlus.Intranet.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Clubs
{
    public partial class Clubs : FilterPageBase<ClubFilteringManager, ClubsPageType, ClubsGlobalization>
    {

        /// <summary>
        /// Each read builds a new manager for the current page, so every access, including those in
        /// InitAddClub, gets its own instance.
        /// </summary>
        protected override ClubFilteringManager FilterManager
        {
            get
            {
                return new ClubFilteringManager(CurrentPage);
            }
        }

        public override FilterSelection FilterSelectionControl
        {
            get { return filterSelection; }
        }

        public override IListControl FilteredListControl
        {
            get { return clubList; }
        }

        /// <summary>
        /// Ten clubs per page of the paged list.
        /// </summary>
        public override int PageSize
        {
            get
            {
                return 10;
            }
        }

        public override Paging PagingControl
        {
            get { return paging; }
        }


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            string clubTypePluralText = ClubContextManager.Instance.GetClubContext(CurrentPage).ClubTypePluralName;
            // With a plural name of "Teams", the two arguments are "Teams" and "Teams" followed by
            // the FilterInHeading translation.
            literalHeading.Text = GetFilterContextHeading(clubTypePluralText, clubTypePluralText + Translations.FilterInHeading);

            filterSelection.Heading = Translations.FilterClubTypeHeading + clubTypePluralText;

            InitAddClub();
        }

        private void InitAddClub()
        {
            // Without create rights the method returns before the placeholder is made visible or
            // the form is bound.
            if (!SecurityManager.Instance.CanCreateClub(CurrentPage))
            {
                return;
            }

            var clubTypeName = ClubContextManager.Instance.GetClubContext(CurrentPage).ClubTypeName;
            hyperLinkCreateClub.Text = Translations.CreateClubButton + clubTypeName;
            placeHolderAddClub.Visible = true;

            clubForm.ParentEntity = CurrentPage;
            clubForm.AllowCategorization = true;

            // The selected filter is fetched once for the type test and again for the cast, each
            // time through a newly built filter manager.
            if (SelectedEntities.GetSelectedFilter(FilterManager, CurrentUser) is CategoryFilter)
            {
                clubForm.SelectedCategory = ((CategoryFilter)SelectedEntities.GetSelectedFilter(FilterManager, CurrentUser)).Category;
            }

            clubForm.DataBind();
        }
    }
}
