/*
 * Form control for writing a new forum topic, or editing an existing one, in the room given by
 * ParentEntity, optionally with a poll. DataBind fills labels, validator texts, the category
 * picker when allowed, and the edit fields when EntityToEdit is set. It does this only on the
 * first request, so posted values survive postbacks. On submit the topic is added or updated
 * through ForumHandler. A poll built from the posted answers is then stored through PollHandler
 * and linked to the topic by a second update, and the browser is redirected to the topic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Forum;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Community.Forum;
using EPiServer.Community.Poll;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Base;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Forum
{
    public partial class TopicForm : FormControlBase<Topic, RoomBase, TopicFormGlobalization>
    {
        public override void DataBind()
        {
            // DataBind throws when ParentEntity is missing, before touching any control and on
            // postbacks too.
            if (ParentEntity == null)
                throw new Exception("Missing forum room");

            if (!IsPostBack)
            {
                if (EntityToEdit != null)
                {
                    // Edit values are set before InitControls, so when categorization is allowed
                    // and SelectedCategory is set, it replaces the edited topic's own categories
                    // in the picker.
                    this.InitControlsForEdit(EntityToEdit);
                }

                this.InitControls();
            }
        }

        private void InitControlsForEdit(Topic topicToEdit)
        {
            this.editorBody.Text = topicToEdit.Body;
            this.textBoxHeader.Text = topicToEdit.Header;
            this.categorySelection.SelectedCategories = topicToEdit.Categories;
        }

        private void InitControls()
        {
            labelHeader.Text = Translations.HeaderLabel;
            labelBody.Text = Translations.BodyLabel;
            labelActivatePoll.Text = Translations.PollWantedLabel;
            labelPollQuestion.Text = Translations.PollQuestionLabel;
            labelPollAnswers.Text = Translations.PollAnswersLabel;
            linkButtonPostTopic.Text = Translations.SubmitTopicLabel;

            requiredFieldValidatorBody.Text = Translations.RequiredBodyText;
            requiredFieldValidatorHeader.Text = Translations.RequiredHeaderText;
            customValidatorPoll.Text = Translations.AllFieldsNeededForPollText;

            // Categories
            if (AllowCategorization)
            {
                placeHolderCategory.Visible = true;
                labelCategorySelection.Text = Translations.LabelSelectCategories;

                categorySelection.Categories = CategoryUtility.GetSelectableForumCategories();

                if (SelectedCategory != null)
                    categorySelection.SelectedCategories = new List<ICategory>(){SelectedCategory};

                categorySelection.DataBind();
            }
        }

        protected void customValidatorPoll_ServerValidate(object source, ServerValidateEventArgs args)
        {
            if (checkBoxPoll.Checked)
            {
                // Both checks only clear IsValid, which starts out true, so the validator always
                // passes when the poll box is unticked. A poll needs a question and at least two
                // non-blank answers: for example, "Yes", " " and "No" count as two.
                if (string.IsNullOrWhiteSpace(textBoxPollQuestion.Text))
                {
                    args.IsValid = false;
                }

                if (GetPollAnswers().Count() < 2)
                {
                    args.IsValid = false;
                }
            }
        }

        protected void linkButtonPostTopic_Click(object sender, EventArgs e)
        {
            // Any failed validator on the page, including the poll check, leads to MarkAsInvalid
            // instead of a save.
            if (!Page.IsValid)
            {
                MarkAsInvalid();
                return;
            }

            var topicHeader = textBoxHeader.Text.Trim();
            var topicBody = this.editorBody.Text.Trim();
            var pollQuestion = textBoxPollQuestion.Text.Trim();
            var pollAnswers = GetPollAnswers();

            // When editing, the existing entity is reused and the constructor values apply only to
            // a new topic.
            var topic = EntityToEdit ??
                new Topic(ParentEntity, topicHeader, topicBody, new UserAuthor(CurrentUser));

            if (EntityToEdit == null)
            {
                foreach (var category in categorySelection.SelectedCategories)
                {
                    topic.Categories.Add(category);
                }

                // AddTopic's return value replaces the local topic, so the later poll update and
                // the redirect use the stored instance.
                topic = ForumHandler.Instance.AddTopic(topic);
            }
            else
            {
                // The stored entity is cloned before its fields change, and Replace swaps the
                // topic's forum categories for the current selection.
                topic = (Topic)topic.Clone();
                topic.Body = topicBody;
                topic.Header = topicHeader;
                topic.Categories.Replace(EntityToEdit.GetForumCategories(), categorySelection.SelectedCategories);
                ForumHandler.Instance.UpdateTopic(topic);
            }

            if (checkBoxPoll.Checked)
            {
                Poll poll = new Poll(pollQuestion, string.Empty, new UserAuthor(CurrentUser));
                pollAnswers.ToList().ForEach(a => poll.Choices.Add(new Choice(a)));

                poll = PollHandler.Instance.AddPoll(poll);
                // The poll can only be linked once both it and the topic are stored, so the topic
                // is cloned and updated a second time with the saved poll.
                topic = (Topic)topic.Clone();
                topic.Poll = poll;
                ForumHandler.Instance.UpdateTopic(topic);
            }

            Response.Redirect(topic.GetUrl());
        }

        /// <summary>
        /// Gets a string collection with the current community member's inliad poll answers.
        /// </summary>
        /// <returns>Poll answers.</returns>
        private IEnumerable<string> GetPollAnswers()
        {
            // Answers are read from every posted form field named htmlTextBoxAnswer. A request
            // with none yields an empty list, blank entries are dropped, and the lazy Where result
            // is re-filtered on each enumeration.
            string[] answers = Request.Form.GetValues("htmlTextBoxAnswer");

            if (answers == null)
            {
                return new List<string>();
            }

            return answers.Where(s => !string.IsNullOrWhiteSpace(s));
        }
    }
}
