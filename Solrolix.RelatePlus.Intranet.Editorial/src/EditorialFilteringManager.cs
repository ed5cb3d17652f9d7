/*
 * Builds the filter choices for the pages stored directly under RootPage, and returns one sorted,
 * paged slice of those pages for a chosen filter. GetFilters offers period filters when they are
 * enabled: whole years before the current year, and single months of the current year. It also
 * adds category filters under the root page's category when the root implements IEditorialRoot.
 * GetFilteredItems reads the children again on each call and narrows them by publish date or by
 * the categories on each page's community entity. It then counts the matches and orders and pages
 * the result by page name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using EPiServer;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Core;
using Solrolix.RelatePlus.Intranet.Utilities.Community;

namespace Solrolix.RelatePlus.Intranet.Editorial
{
    public class EditorialFilteringManager : FilteringManagerBase
    {
        public PageReference RootPage { get; set; }
        public bool EnablePeriodFilter { get; set; }

        public EditorialFilteringManager() { }

        public EditorialFilteringManager(PageReference rootPage, bool enablePeriodFilter = false)
        {
            RootPage = rootPage;
            EnablePeriodFilter = enablePeriodFilter;
        }

        /// <summary>
        /// Period filters come first in the list, then category filters. A root page that is not
        /// IEditorialRoot, or that has no RootCategory, adds no category filters.
        /// </summary>
        public override IEnumerable<IFilter> GetFilters(IUser user)
        {
            List<IFilter> filters = new List<IFilter>();

            if (EnablePeriodFilter)
                filters.AddRange(GetPeriodFilters());

            var page = DataFactory.Instance.GetPage(RootPage) as IEditorialRoot;
            if (page != null && page.RootCategory != null)
                filters.AddRange(GetCategoryFilters(page.RootCategory));

            return filters;
        }

        public override ICollection GetFilteredItems(IFilter filter, IUser user, int page, int pageSize, out int totalItems)
        {
            IEnumerable<PageData> pages;
            var allPages = GetPagesFromNode(RootPage);
            if (filter is PeriodFilter)
            {
                var periodFilter = (PeriodFilter)filter;
                // The period runs from its start (inclusive) to its end (exclusive).
                pages = allPages.Where(pageData => pageData.StartPublish >= periodFilter.PeriodFromDate && pageData.StartPublish < periodFilter.PeriodToDate);
            }else if(filter is CategoryFilter)
            {
                var catFilter = (CategoryFilter)filter;
                var category = catFilter.Category;
                // Any child page checked here that has no community entity gets one created and
                // stored, so filtering by category can write entities as a side effect.
                pages = allPages.Where(pageData =>
                {
                    var manager = EditorialManager.Instance;
                    bool createEntityIfNotExists = true;
                    var entity = manager.GetCommunityEntity(pageData, createEntityIfNotExists);
                    return entity.Categories.Contains(category, new EntityEqualityComparer());
                });
            }
            else
            {
                // Any filter that is neither a PeriodFilter nor a CategoryFilter returns every
                // child unfiltered.
                pages = allPages;
            }

            // totalItems counts all matches before paging, so callers can compute the page count.
            totalItems = pages.Count();
            // page is 1-based: page 2 with pageSize 10 skips 10 items and takes items 11 to 20,
            // while page 1 skips none.
            pages = pages.OrderBy(p => p.PageName).Skip((page - 1) * pageSize).Take(pageSize);
            
            return pages.ToList();
        }

        protected IEnumerable<IFilter> GetPeriodFilters()
        {
            var pagesUnderRoot = GetPagesFromNode(RootPage);
            var filters = new List<PeriodFilter>();

            // Each page from an earlier year maps to the first of January of that year, giving one
            // filter from that day to the same day a year later. Pages from later years get no
            // filter at all.
            var years = pagesUnderRoot.Select(p => FirstDayInYear(p.StartPublish)).Where(date => date.Year < DateTime.Now.Year).Distinct();
            filters.AddRange(years.Select(date => new PeriodFilter(date, date.AddYears(1))));

            // Current-year pages get one filter per distinct month instead of a year filter.
            // Distinct works because DateTime compares by value.
            var months = pagesUnderRoot.Select(p => FirstDayInMonth(p.StartPublish)).Where(date => date.Year == DateTime.Now.Year).Distinct();
            filters.AddRange(months.Select(date => new PeriodFilter(date, date.AddMonths(1))));

            // Newest period first, so the current year's months are listed before past years.
            filters = filters.OrderByDescending(filter => filter.PeriodFromDate).ToList();
            return filters;
        }

        private DateTime FirstDayInMonth(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1);
        }

        private DateTime FirstDayInYear(DateTime dateTime)
        {
            return new DateTime(dateTime.Year, 1, 1);
        }

        /// <summary>
        /// Only direct children of the node are returned, not deeper descendants.
        /// </summary>
        public PageDataCollection GetPagesFromNode(PageReference prRootPage)
        {
            return DataFactory.Instance.GetChildren(prRootPage);
        }
    }
}
