/*
 * Lets signed-in members edit only their own profile. OnLoad rejects any selected user other than
 * CurrentUser. On a first request it fills the labels from translations and the inputs from the
 * user's stored fields, tags and category choices. On postback, the save handler runs page
 * validation, which includes the photo size and extension check. It then copies the inputs onto a
 * clone of CurrentUser, replaces its tags, uploads any new photo, persists the clone with
 * UpdateUser and redirects to the user's page.
 */
using System;
using EPiServer.Common;
using EPiServer.Common.Categories;
using EPiServer.Common.Security;
using EPiServer.Common.Tags;
using EPiServer.Community;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Profile;
using Solrolix.RelatePlus.Intranet.Members;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile;
using Solrolix.RelatePlus.Intranet.Utilities.Text;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
    public partial class EditProfile : RelatePlusPageBase<EditProfilePageType, EditProfileGlobalization>
    {
        protected override void OnLoad(EventArgs e)
        {
            var userToUpdate = SelectedEntities.GetSelectedUser();
            ValidateEntity(userToUpdate, "user");
            // Any selected user that is not the signed-in user stops the page with
            // AccessDeniedException, before any postback handling.
            if (!userToUpdate.EntityEquals(CurrentUser))
            {
                throw new AccessDeniedException("Can not edit other persons profile");
            }

            // Returning before InitControls on postback keeps the values the user posted instead
            // of overwriting them with the stored ones.
            if (IsPostBack)
            {
                return;
            }

            InitControls();
            base.OnLoad(e);
        }

        private void InitControls()
        {
            literalHeading.Text = Translations.EditProfileHeading;
            linkButtonSave.Text = Translations.EditProfileSaveButton;
            labelFirstName.Text = Translations.LabelFirstName;
            labelLastName.Text = Translations.LabelLastName;
            labelEmail.Text = Translations.LabelEmail;
            labelPhoneNumber1.Text = Translations.LabelPhonenumber;
            labelPhoneNumber2.Text = Translations.LabelPhonenumber;
            labelIM.Text = Translations.LabelIM;
            labelOrganizationUnit.Text = Translations.LabelOrganizationUnit;
            labelTitle.Text = Translations.LabelTitle;
            labelProfilePhoto.Text = Translations.LabelPhoto;
            labelCompetence.Text = Translations.LabelCompetence;
            labelEmailNotification.Text = Translations.LabelEmailNotification;
            checkBoxEmailNotification.Text = Translations.AgreeText;

            textBoxFirstName.Text = CurrentUser.GivenName;
            textBoxLastName.Text = CurrentUser.SurName;
            textBoxEmail.Text = CurrentUser.EMail;
            textBoxPhoneNumber1.Text = CurrentUser.GetPhoneNumber1();
            textBoxPhoneNumber2.Text = CurrentUser.GetPhoneNumber2();
            textBoxIM.Text = CurrentUser.GetInstantMessagingIdentifier();
            // The stored tags are shown as one comma-separated string, which GetSelectedTags
            // splits apart again on save.
            textBoxCompetenceTag.Text = GetTagString(CurrentUser.EntityTags);
            imageProfilePhoto.ImageUrl = CurrentUser.GetProfileImageUrl(ImageSizes.PhotoThumbnail);
            checkBoxEmailNotification.Checked = CurrentUser.GetWantNotificationEmail();

            var unitCategories = CategoryUtility.GetMemberOrganizationUnitCategories();
            var selectedUnitCategories = CurrentUser.GetMemberOrganizationUnits();
            // Each selector gets the full category list and the member's current picks before
            // DataBind, so the existing choices appear selected.
            categorySelectionUnit.Categories = unitCategories;
            categorySelectionUnit.SelectedCategories = selectedUnitCategories;
            categorySelectionUnit.DataBind();

            var titleCategories = CategoryUtility.GetMemberTitleCategories();
            var selectedTitleCategories = CurrentUser.GetTitles();
            categorySelectionTitle.Categories = titleCategories;
            categorySelectionTitle.SelectedCategories = selectedTitleCategories;
            categorySelectionTitle.DataBind();

            requiredFieldValidatorFirstName.Text = Translations.RequiredFirstName;
            requiredFieldValidatorLastName.Text = Translations.RequiredLastName;
            customValidatorProfilePhoto.Text = Translations.PhotoNotValid;
        }

        private string GetTagString(EntityTagCollection entityTagCollection)
        {
            // For example, tags " java" and "C#" give "java, C#", and an empty collection gives an
            // empty string.
            IEnumerable<string> tagNames = from EntityTag t in entityTagCollection
                                           select t.Tag.Name.Trim();

            return string.Join(", ", tagNames);
        }

        protected void linkButtonSave_Click(object sender, EventArgs e)
        {
            // If any validator failed, including the photo check, nothing is saved and the page
            // redisplays.
            if (!Page.IsValid)
            {
                return;
            }

            string firstName = textBoxFirstName.Text;
            string lastName = textBoxLastName.Text;
            string email = textBoxEmail.Text;
            string phone1 = textBoxPhoneNumber1.Text;
            string phone2 = textBoxPhoneNumber2.Text;
            string im = textBoxIM.Text;
            UserAuthor userAuthor = new UserAuthor(CurrentUser);
            IEnumerable<EntityTag> selectedTags = GetSelectedTags(textBoxCompetenceTag, userAuthor);
            IEnumerable<ICategory> selectedMemberOrganizationUnitCategories = categorySelectionUnit.SelectedCategories;
            IEnumerable<ICategory> selectedTitleCategories = categorySelectionTitle.SelectedCategories;
            bool wantNotificationEmail = checkBoxEmailNotification.Checked;

            // The edits go onto the clone, and CurrentUser itself is left as it was; only the
            // UpdateUser call below persists them.
            var userToUpdate = (IUser)CurrentUser.Clone();
            userToUpdate.GivenName = firstName;
            userToUpdate.SurName = lastName;
            userToUpdate.EMail = email;
            userToUpdate.SetPhoneNumber1(phone1);
            userToUpdate.SetPhoneNumber2(phone2);
            userToUpdate.SetInstantMessagingIdentifier(im);
            userToUpdate.SetMemberOrganizationUnits(selectedMemberOrganizationUnitCategories);
            userToUpdate.SetTitles(selectedTitleCategories);
            userToUpdate.SetWantNotificationEmail(wantNotificationEmail);
            SetTags(userToUpdate, selectedTags);

            // The photo is uploaded against the clone before the final UpdateUser, so that save
            // happens after the upload.
            if (fileUploadProfilePhoto.HasFile)
            {
                var postedFile = fileUploadProfilePhoto.PostedFile;
                ImageUtility.UploadProfileImage(userToUpdate, postedFile.FileName, postedFile.InputStream);
            }

            CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(userToUpdate);
            Response.Redirect(userToUpdate.GetUrl());
        }

        private IEnumerable<EntityTag> GetSelectedTags(TextBox textBoxTags, UserAuthor userAuthor)
        {
            // Empty and whitespace-only entries are dropped and the rest are trimmed, so "java,
            // ,C# " yields tags "java" and "C#". The query is deferred, so the EntityTag objects
            // are built when SetTags enumerates it.
            var tags = textBoxTags.Text.Split(',');
            return from t in tags
                   where !string.IsNullOrWhiteSpace(t)
                   select new EntityTag(new Tag(t.Trim()), null, userAuthor);
        }

        private void SetTags(IUser userToUpdate, IEnumerable<EntityTag> tags)
        {
            // The cleared tag set is saved at once, before the new tags are added. The new tags
            // are persisted by the later UpdateUser in the save handler.
            userToUpdate.EntityTags.Clear();
            CommunitySystem.CurrentContext.DefaultSecurity.UpdateUser(userToUpdate);
            foreach (var entityTag in tags)
            {
                userToUpdate.EntityTags.Add(entityTag);
            }
        }

        protected void customValidatorProfilePhoto_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // With no file posted, args.IsValid keeps its default and the check passes.
            if (fileUploadProfilePhoto.HasFile)
            {
                string extension = System.IO.Path.GetExtension(fileUploadProfilePhoto.PostedFile.FileName).ToLower();
                // Dropping the leading dot turns ".PNG" into "png" after lowering. A bare "." is
                // left as is and matches no setting entry.
                if (extension.Length > 1)
                {
                    extension = extension.Remove(0, 1);
                }

                // Converts bytes to megabytes; 3,145,728 bytes gives 3.0. The file fails only when
                // it is strictly larger than the setting.
                double originalMB = fileUploadProfilePhoto.PostedFile.ContentLength / 1048576.0;
                if (originalMB > Settings.ImageMaxSizeMB)
                {
                    args.IsValid = false;
                    return;
                }

                // Entries in the setting are trimmed and lowered, so "jpg, PNG" allows "png"; they
                // are written without dots.
                var allowedExtensions = Settings.ImageAllowedExtensions.Split(',').Select(allowed => allowed.Trim().ToLower());
                // A matching extension returns and leaves the file valid.
                if (allowedExtensions.Contains(extension))
                {
                    return;
                }

                args.IsValid = false;
            }
        }

        private IEnumerable<ICategory> GetSelectedCategories(ListBox listBox)
        {
            var selectedListItems = from ListItem i in listBox.Items
                                    where i.Selected
                                    select i;
            return from ListItem i in selectedListItems
                   select CategoryHandler.Instance.GetCategory(int.Parse(i.Value));
        }

        private ListItem[] GetSelectedListItems(IEnumerable<ICategory> categoryCollection, IEnumerable<ICategory> selected)
        {
            var listItems = new List<ListItem>();
            foreach (var category in categoryCollection)
            {
                var item = new ListItem(category.Name, category.ID.ToString());
                item.Selected = selected.Contains(category);
                listItems.Add(item);
            }

            return listItems.ToArray();
        }
    }
}
