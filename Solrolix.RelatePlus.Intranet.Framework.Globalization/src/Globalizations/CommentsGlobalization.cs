/*
 * Defines the comment section texts under prefix Global.Comments, for example
 * Global.Comments.AddCommentButton. It inherits the Global keys, whose values are loaded as
 * Global.By and so on.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations
{
    [GlobalizationSection(KeyPrefix = "Global.Comments")]
    public class CommentsGlobalization : GeneralGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Comments")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Kommentarer")]
        public string CommentsHeading { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapa kommentar")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Create comment")]
        public string CreateCommentHeading { get; set; }

        /// <summary>
        /// This is validator message text shown when a comment is empty. Like every value here, the
        /// provider's stored text replaces it once set.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a comment")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver fylla i en kommentar")]
        public string LabelValidatorComment { get; set; }

        [GlobalizationKey(Culture = "sv", DefaultValue = "Skicka")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Submit")]
        public string AddCommentButton { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Delete comment")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Radera kommentar")]
        public string DeleteCommentButton { get; set; }
    }
}
