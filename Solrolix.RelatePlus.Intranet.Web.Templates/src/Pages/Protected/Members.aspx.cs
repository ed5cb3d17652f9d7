/*
 * Lists co-workers for the selected filter, with paging. OnLoad sets the filter and list headings,
 * and the overridden properties give FilterPageBase its filter selection control, member list,
 * paging control and a page size of 20.
 */
using System;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Members;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Members;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected
{
    /// <summary>
    /// The members context listing page
    /// </summary>
    public partial class Members : FilterPageBase<MemberFilteringManager, MembersPageType, MemberGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            this.filterSelection.Heading = Translations.FilterCoWorkerHeading;
            // Two heading forms are passed: a plain one, and one with a {0} placeholder for the
            // filter context.
            this.literalHeading.Text = GetFilterContextHeading("Co-workers", "Co-workers in {0}");

            // The base OnLoad runs only after both headings are set.
            base.OnLoad(e);
        }

        public override FilterSelection FilterSelectionControl
        {
            get
            {
                return this.filterSelection;
            }
        }

        public override IListControl FilteredListControl
        {
            get
            {
                return this.membersList;
            }
        }

        public override int PageSize
        {
            get
            {
                // Twenty members are shown per page of the listing.
                return 20;
            }
        }

        public override Paging PagingControl
        {
            get
            {
                return this.paging;
            }
        }
    }
}
