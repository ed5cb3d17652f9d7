/*
 * Unit tests for how filters build, parse and compare their unique names. A unique name is a
 * display part, then "__", then a type letter with an ID: "c" for categories and "w" for clubs.
 * TryParse turns such a name back into a filter by looking the entity up. FilterEqualityComparer
 * decides equality by UniqueName alone.
 */
using System;
using System.Linq;
using EPiServer.Common.Categories;
using EPiServer.Community.Club;
using Solrolix.RelatePlus.Intranet.Framework.Filtering;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class FilterTests
    {
        [Fact]
        public void CategoryFilterRoundTripsThroughItsUniqueName()
        {
            // The category name itself contains "__", so its unique name holds two separators and
            // parsing must still recover the trailing ID.
            var category = CategoryHandler.Instance.AddCategory(new Category("Filter__News", null));
            var filter = new CategoryFilter(category);

            IFilter parsed;
            Assert.True(CategoryFilter.TryParse(filter.UniqueName, out parsed));

            Assert.Equal("Filter__News__c" + category.ID, filter.UniqueName);
            Assert.Equal(category.ID, ((CategoryFilter)parsed).Category.ID);
            Assert.True(new FilterEqualityComparer().Equals(filter, parsed));
        }

        [Fact]
        public void TryParseFailsForAnotherFiltersNameOrAnUnknownId()
        {
            IFilter parsed;

            // A name ending in "__w<id>" has the club form, so CategoryFilter rejects it and sets
            // parsed to null.
            Assert.False(CategoryFilter.TryParse("Sales__w1", out parsed));
            Assert.Null(parsed);
            // The names are well formed but no entity has ID 987654, so both parsers fail.
            Assert.False(CategoryFilter.TryParse("Gone__c987654", out parsed));
            Assert.False(ClubFilter.TryParse("Gone__w987654", out parsed));
        }

        [Fact]
        public void ClubFilterRoundTripsThroughItsUniqueName()
        {
            var club = ClubHandler.Instance.AddClub(new Club("Chess", "Board games", null));
            var filter = new ClubFilter(club);

            IFilter parsed;
            Assert.True(ClubFilter.TryParse(filter.UniqueName, out parsed));

            Assert.Equal("Chess__w" + club.ID, filter.UniqueName);
            Assert.Equal("Chess", parsed.DisplayName);
        }

        [Fact]
        public void FiltersAreEqualByUniqueNameOnly()
        {
            var comparer = new FilterEqualityComparer();
            // The section's second argument equals the TypeFilter's unique name for string, so the
            // comparer treats these two as equal even though their types and display texts differ.
            var section = new FilterSection("My Projects", "__type:String", false);
            var type = new TypeFilter(typeof(string), "Text");
            var other = new TypeFilter(typeof(int));

            Assert.True(comparer.Equals(section, type));
            Assert.False(comparer.Equals(type, other));
            // Three filters with two distinct unique names give a count of 2.
            Assert.Equal(2, new IFilter[] { section, type, other }.Distinct(comparer).Count());
        }

        [Fact]
        public void PeriodFilterNamesItsMonthsAndShowsTheYearForOtherYears()
        {
            // The period runs from March to April 2001, which gives the name "yyyyMM-yyyyMM", that
            // is "200103-200104", and a display name of the year.
            var filter = new PeriodFilter(new DateTime(2001, 3, 5), new DateTime(2001, 4, 1));

            Assert.Equal("200103-200104", filter.UniqueName);
            Assert.Equal("2001", filter.DisplayName);
            Assert.Throws<ArgumentNullException>(() => new TypeFilter(null, "x"));
        }
    }
}
