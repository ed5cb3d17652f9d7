/*
 * Holds the texts of the forum topic form under KeyPrefix Forum.TopicForm: labels for header and
 * body, an optional poll with question and answers, the submit button and validation messages.
 * Each property has English and Swedish defaults through GlobalizationKey attributes.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.TopicForm")]
    public class TopicFormGlobalization : GeneralForumGlobalization
    {
        [GlobalizationKey(Culture = "en", DefaultValue = "Header")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Rubrik")]
        public string HeaderLabel { get; set; }

        /// <summary>
        /// English Body is paired with Swedish Text.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Text")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Body")]
        public string BodyLabel { get; set; }
        /// <summary>
        /// Label for adding a poll; English and Swedish phrase it differently, one as a wish and
        /// one as an action, and both end with a full stop.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Lägg till omröstning till inlägget.")]
        [GlobalizationKey(Culture = "en", DefaultValue = "I want a poll with this topic.")]
        public string PollWantedLabel { get; set; }
        [GlobalizationKey(Culture = "sv", DefaultValue = "Omröstningsfråga")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Poll question")]
        public string PollQuestionLabel { get; set; }
        [GlobalizationKey(Culture = "sv", DefaultValue = "Omröstningssvar")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Poll answers")]
        public string PollAnswersLabel { get; set; }
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skicka")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Submit")]
        public string SubmitTopicLabel { get; set; }
        /// <summary>
        /// Required-field messages for an empty body and, below, an empty header.
        /// </summary>
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver ange en text")]
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a body text")]
        public string RequiredBodyText { get; set; }
        [GlobalizationKey(Culture = "sv", DefaultValue = "Du behöver ange en rubrik")]
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter a header")]
        public string RequiredHeaderText { get; set; }
        /// <summary>
        /// Message stating that all fields are needed to add a poll, in English and Swedish.
        /// </summary>
        [GlobalizationKey(Culture = "en", DefaultValue = "You need to enter all fields to add a poll")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Alla fält krävs för att lägga till en omröstning")]
        public string AllFieldsNeededForPollText { get; set; }
    }
}
