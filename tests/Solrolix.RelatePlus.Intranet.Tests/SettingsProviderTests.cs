using EPiServer;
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
            try
            {
                PageReference.StartPage = PageReference.EmptyReference;
                Assert.Null(provider.GetSettings());

                PageReference.StartPage = DataFactory.Instance.Save(new PageData { PageName = "Start without settings" }, SaveAction.Publish, AccessLevel.NoAccess);
                Assert.Null(provider.GetSettings(true));
            }
            finally
            {
                PageReference.StartPage = startPage;
            }
        }
    }
}
