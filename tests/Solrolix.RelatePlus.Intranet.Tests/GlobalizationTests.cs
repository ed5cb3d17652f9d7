/*
 * Checks how a culture's globalization section is built. A key that is missing from storage is
 * filled from the defaults of the culture's language and can then be read through the handler. A
 * stored translation takes precedence over the default, and later requests for the same culture
 * return the same section object. A language with no defaults leaves the properties null.
 */
using System.Globalization;
using EPiServer.Common.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    public class GlobalizationTests
    {
        public GlobalizationTests()
        {
            TestHost.Initialize();
        }

        [Fact]
        public void MissingKeyIsSeededWithTheDefaultOfTheCulturesLanguage()
        {
            // sv-FI expects Swedish text, so the default is found through the culture's language
            // rather than its full culture name.
            var culture = new CultureInfo("sv-FI");

            var section = GlobalizationBuilderFactory.GetGlobalizationSectionInstance<DateTimeGlobalization>(culture);

            Assert.Equal("{0} dagar sedan", section.DaysAgo);
            // Reading the key through the handler after the section is built shows that the
            // default was written into storage, not only set on the object.
            Assert.Equal("{0} dagar sedan", GlobalizationHandler.Instance.GetTranslation("Global.DateTime.DaysAgo", culture));
        }

        [Fact]
        public void StoredTranslationWinsOverTheDefaultAndTheSectionIsCached()
        {
            var culture = new CultureInfo("en-NZ");
            GlobalizationHandler.Instance.SetTranslation("Global.DateTime.Now", "Right now", culture);

            var first = GlobalizationBuilderFactory.GetGlobalizationSectionInstance<DateTimeGlobalization>(culture);
            // This change is not seen in the second section, because the factory returns the
            // cached instance that was built before the change.
            GlobalizationHandler.Instance.SetTranslation("Global.DateTime.Now", "Changed", culture);
            var second = GlobalizationBuilderFactory.GetGlobalizationSectionInstance<DateTimeGlobalization>(culture);

            Assert.Equal("Right now", first.Now);
            Assert.Same(first, second);
            // No translation was stored for this key, so its value comes from the English default.
            Assert.Equal("One day ago", first.OneDayAgo);
        }

        [Fact]
        public void LanguageWithoutKeysLeavesPropertiesUnset()
        {
            var section = GlobalizationBuilderFactory.GetGlobalizationSectionInstance<DateTimeGlobalization>(new CultureInfo("de-DE"));

            // No defaults exist for German here, so the property stays null instead of falling
            // back to another language.
            Assert.Null(section.DaysAgo);
        }
    }
}
