/*
 * Defines the topic list heading, including the TopicsInHeading pattern with one {0} argument, and
 * the create button. Keys use Forum.Topics, for example Forum.Topics.CreateTopicButton.
 */
namespace Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum
{
    [GlobalizationSection(KeyPrefix = "Forum.Topics")]
    public class TopicsGlobalization : GeneralForumGlobalization
    {
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ämnen")]
        [GlobalizationKey(Culture = "en", DefaultValue = "Topics")]
        public string TopicsHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Topics in {0}")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Ämnen under {0}")]
        public string TopicsInHeading { get; set; }

        [GlobalizationKey(Culture = "en", DefaultValue = "Create topic")]
        [GlobalizationKey(Culture = "sv", DefaultValue = "Skapa ämne")]
        public string CreateTopicButton { get; set; }
    }
}
