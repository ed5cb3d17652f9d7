/*
 * Checks PageDataSettingsProvider. It finds no settings when the start page or its settings link
 * is missing. Settings it hands out are read-only unless a writable copy is asked for, and changes
 * show only once that copy is stored.
 */
using System;
using EPiServer;
using EPiServer.Community.ImageGallery;
using EPiServer.Core;
using EPiServer.DataAccess;
using EPiServer.Security;
using Solrolix.RelatePlus.Intranet.Framework.Settings;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class SettingsProviderTests
    {
        [Fact]
        public void NoSettingsWithoutAStartPageOrItsSettingsLink()
        {
            var provider = new PageDataSettingsProvider();
            PageReference startPage = PageReference.StartPage;
            // PageReference.StartPage is static, so it is saved here and restored in finally;
            // otherwise later tests would run against a different start page.
            try
            {
                PageReference.StartPage = PageReference.EmptyReference;
                Assert.Null(provider.GetSettings());

                // A published page with no settings link still gives null, even when a writable
                // copy is asked for.
                PageReference.StartPage = DataFactory.Instance.Save(new PageData { PageName = "Start without settings" }, SaveAction.Publish, AccessLevel.NoAccess);
                Assert.Null(provider.GetSettings(true));
            }
            finally
            {
                PageReference.StartPage = startPage;
            }
        }

        [Fact]
        public void SettingsAreReadOnlyUntilAWritableCloneIsStored()
        {
            TestHost.InitializeSite();
            var provider = SettingsProviderFactory.GetSettingsProvider();
            var gallery = ImageGalleryHandler.Instance.AddImageGallery(new ImageGallery("Shared", "All images", null));

            // GetSettings(true) gives a writable copy; changing it leaves the stored settings
            // alone until StoreSettings.
            var writable = provider.GetSettings(true);
            writable.HelloWorld = "Changed";
            writable.GlobalImageGallery = gallery;

            // The plain GetSettings result refuses writes with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => provider.GetSettings().HelloWorld = "Direct");
            Assert.Equal("Hello World!", provider.GetSettings().HelloWorld);
            provider.StoreSettings(writable);
            Assert.Equal("Changed", provider.GetSettings().HelloWorld);
            Assert.Equal(gallery.ID, provider.GetSettings().GlobalImageGallery.ID);
            // A property that was not changed keeps its stored value after the copy is stored.
            Assert.Equal("Events/", provider.GetSettings().EventCategoriesRoot);
        }
    }
}
