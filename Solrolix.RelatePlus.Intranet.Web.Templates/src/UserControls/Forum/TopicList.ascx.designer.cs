namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public partial class TopicList
    {
        protected global::System.Web.UI.WebControls.ListView listViewTopics;
    }
}
