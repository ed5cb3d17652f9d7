namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Clubs
{
   /// <summary>
   /// Represents the club forum globalization.
   /// </summary>
    [GlobalizationSection(KeyPrefix = "Clubs.Club.Forum")]
    public class ClubForumGlobalization : ClubsGlobalization
    {
        /// <summary>
        /// Gets or sets the topic list heading.
        /// </summary>
        /// <value>The topic list heading.</value>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Inlägg")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Topics")]
        public string TopicListHeading { get; set; }

        /// <summary>
        /// Gets or sets the create topic button.
        /// </summary>
        /// <value>The create topic button.</value>
        [GlobalizationKeyAttribute(Culture = "sv", DefaultValue = "Skapa inlägg")]
        [GlobalizationKeyAttribute(Culture = "en", DefaultValue = "Create topic")]
        public string CreateTopicButton { get; set; }
    }
}
