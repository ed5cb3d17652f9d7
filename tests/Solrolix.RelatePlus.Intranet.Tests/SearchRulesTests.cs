/*
 * Sets up the site through TestHost before each test and checks what goes into the search index. A
 * status message and a blog entry both contain the same GUID-made word. A field query for that
 * word must return only the entry, matched by its UniqueID.
 */
using System;
using System.Linq;
using EPiServer.Common;
using EPiServer.Community.Blog;
using EPiServer.Search.Queries.Lucene;
using Solrolix.RelatePlus.Intranet.Members;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class SearchRulesTests
    {
        public SearchRulesTests()
        {
            TestHost.InitializeSite();
        }

        [Fact]
        public void StatusUpdatesAreNotIndexedButBlogEntriesAre()
        {
            var user = TestHost.AddUser("writer");
            // The GUID keeps the word unique, so nothing written by other tests can match it.
            string word = "Paddling" + Guid.NewGuid().ToString("N");
            MemberManager.Instance.SetStatusMessage(user, new StatusMessage { Message = word + " today" });
            var blog = BlogHandler.Instance.AddBlog(new Blog("Diary", null, new UserAuthor(user)));
            var entry = BlogHandler.Instance.AddEntry(new Entry(blog, "Diary", word + " yesterday", new UserAuthor(user)));

            var hits = EPiServer.Search.SearchHandler.Instance.GetSearchResults(new FieldQuery(word, Field.Default), 1, 10).IndexResponseItems;

            Assert.Equal(new[] { entry.UniqueID.ToString() }, hits.Select(h => h.Id).ToArray());
        }
    }
}
