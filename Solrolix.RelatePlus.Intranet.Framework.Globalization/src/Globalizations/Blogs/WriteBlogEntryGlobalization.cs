/*
 * Adds the blog entry form texts, under the Blogs.WriteBlogEntry key prefix, to those inherited
 * from GeneralBlogsGlobalization, so one instance exposes both sets. Every property carries
 * exactly one en and one sv default.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs
{
    [GlobalizationSection(KeyPrefix = "Blogs.WriteBlogEntry")]
    public class WriteBlogEntryGlobalization : GeneralBlogsGlobalization
    {
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Edit")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Ändra")]
        public string EditEntryHeading { get; set; }

        /// <summary>
        /// The en default is a plain Submit, while the sv default names the action, creating an
        /// entry; the two cultures need not match word for word.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Submit")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Skapa inlägg")]
        public string SubmitEntryButton { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Header")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Rubrik")]
        public string LabelHeader { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Body")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Brödtext")]
        public string LabelBody { get; set; }

        /// <summary>
        /// This and LabelValidatorBody read as messages for a missing header or a missing body
        /// text.
        /// </summary>
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You need to enter a header")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Du behöver ange en rubrik")]
        public string LabelValidatorHeader { get; set; }

        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Du behöver skriva brödtext")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "You need to enter a body text")]
        public string LabelValidatorBody { get; set; }

        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Remove Entry")]
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Radera inlägg")]
        public string RemoveEntryButton { get; set; }
    }
}
