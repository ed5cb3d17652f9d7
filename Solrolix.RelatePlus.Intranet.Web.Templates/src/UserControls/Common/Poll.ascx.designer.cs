namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    public partial class Poll
    {
        protected global::System.Web.UI.WebControls.Literal literalPollQuestion;

        protected global::System.Web.UI.WebControls.MultiView multiViewPollResult;

        protected global::System.Web.UI.WebControls.View viewVoted;

        protected global::System.Web.UI.WebControls.Repeater repeaterVotedChoices;

        protected global::System.Web.UI.WebControls.View viewNotVoted;

        protected global::System.Web.UI.WebControls.RadioButtonList radioButtonListChoices;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator requiredFieldValidator;

        protected global::System.Web.UI.WebControls.LinkButton linkButtonVote;
    }
}
