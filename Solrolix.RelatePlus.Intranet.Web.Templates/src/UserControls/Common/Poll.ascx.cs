using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Common;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;
using EPiServer.Community.Poll;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common
{
    /// <summary>
    /// Control that displays a poll
    /// </summary>
    public partial class Poll : RelatePlusUserControlBase<PollGlobalization>
    {
        /// <summary>
        /// Gets or sets the selected poll.
        /// </summary>
        /// <value>The selected poll.</value>
        public EPiServer.Community.Poll.Poll SelectedPoll { get; set; }

        /// <summary>
        /// When overridden in a derived class, binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            // With no poll set, the whole control is hidden and nothing is bound.
            if (SelectedPoll == null)
            {
                Visible = false;
                return;
            }
            // Controls are bound only on the first request. On postback, the vote click handler
            // rebinds them itself after recording the vote.
            if (!IsPostBack)
            {
                InitControls(SelectedPoll);
            }
        }

        private void InitControls(EPiServer.Community.Poll.Poll poll)
        {
            literalPollQuestion.Text = poll.Header.ToFormatted(false);
            // The active view depends on whether the current user has already voted. Voters see
            // the results, and everyone else sees the choices to vote on.
            if (PollHandler.Instance.HasVoted(CurrentUser, poll))
            {
                multiViewPollResult.SetActiveView(viewVoted);

                var repeater = (Repeater)viewVoted.FindControl("repeaterVotedChoices");
                repeater.DataSource = poll.Choices;
                repeater.DataBind();
            }
            else
            {
                multiViewPollResult.SetActiveView(viewNotVoted);
                
                radioButtonListChoices.DataSource = poll.Choices;
                radioButtonListChoices.DataValueField = "ID";
                radioButtonListChoices.DataTextField = "Text";
                radioButtonListChoices.DataBind();

                linkButtonVote.Text = Translations.VoteHeading;
            }
        }

        /// <summary>
        /// Handles the Click event of the linkButtonVote control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected void linkButtonVote_Click(object sender, EventArgs e)
        {
            // Voting goes ahead only if the page validators, such as the required selection, have
            // passed.
            if (!Page.IsValid)
            {
                return;
            }
            int choiceId;
            var id = radioButtonListChoices.SelectedValue;
            // If nothing is selected or the value is not a number, the form is left as it is and
            // no vote is cast.
            if(!int.TryParse(id, out choiceId))
            {
                return;
            }

            var choice = PollHandler.Instance.GetChoice(choiceId);
            var vote = new Vote(choice)
            {
                User = CurrentUser
            };
            PollHandler.Instance.Vote(vote);
            
            // Rebinding from the choice's poll after the vote makes HasVoted true, so the results
            // view replaces the choice list.
            InitControls(choice.Poll);
        }

        /// <summary>
        /// Handles the ItemDataBound event of the repeaterNotVotedChoices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.RepeaterItemEventArgs"/> instance containing the event data.</param>
        protected void repeaterNotVotedChoices_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            var radioButton = (RadioButton)e.Item.FindControl("radioButtonChoice");
            var label = (Label)e.Item.FindControl("labelRadioButtonChoice");
        }

        /// <summary>
        /// Handles the ItemDataBound event of the repeaterVotedChoices control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Web.UI.WebControls.RepeaterItemEventArgs"/> instance containing the event data.</param>
        protected void repeaterVotedChoices_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Items whose data is not a Choice are hidden rather than rendered empty.
            var choice = e.Item.DataItem as Choice;
            if (choice == null)
            {
                e.Item.Visible = false;
                return;
            }

            var divPollBar = (HtmlControl)e.Item.FindControl("divPollBar");
            var literalChoice = (Literal)e.Item.FindControl("literalChoice");

            // Integer division truncates, so 1 vote of 3 gives 33 and the shares can add up to
            // less than 100. A poll with no votes shows 0 instead of dividing by zero.
            var votePercent = choice.Poll.VoteCount == 0 ? 0 : (choice.VoteCount * 100) / choice.Poll.VoteCount;
            literalChoice.Text = string.Format("{0} ({1}%)", choice.Text.ToFormatted(false), votePercent);

            // The bar width uses the same truncated percentage as the label, so the two always
            // match.
            divPollBar.Style.Add("width", votePercent + "%");
        }
    }
}
