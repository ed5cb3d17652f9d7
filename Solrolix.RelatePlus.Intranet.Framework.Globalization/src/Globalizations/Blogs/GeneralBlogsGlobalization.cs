/*
 * Declares blog texts as string properties grouped under the Blogs key prefix, each tagged with
 * one default for the en culture and one for sv. WriteBlogEntryGlobalization derives from it and
 * so carries these properties too.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs
{
    [GlobalizationSection(KeyPrefix = "Blogs")]
    public class GeneralBlogsGlobalization : GeneralGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "No entries")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inga inlägg")]
        public string NoEntries { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Write Entry")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Skriv inlägg")]
        public string WriteEntryHeading { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inlägg")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Entries")]
        public string EntriesHeading { get; set; }

        /// <summary>
        /// The » character is part of both texts, so it has to be kept in each culture when the
        /// wording changes.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Läs mer »")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Read more »")]
        public string ReadMoreHeading { get; set; }

        /// <summary>
        /// The en text is the singular Entry, while EntriesHeading above uses Entries; the sv text
        /// is the same word for both.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inlägg")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Entry")]
        public string BlogEntryListHeader { get; set; }
    }
}
