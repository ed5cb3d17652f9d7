/*
 * Creates or edits a blog entry in either the selected club's news blog or the current user's own
 * blog, chosen and cached by the Blog property. On first load it fills translated labels. If an
 * entry is selected, it checks edit rights, verifies the entry belongs to the selected club or
 * user, and pre-fills the fields. Submit updates a clone of the selected entry or adds a new one,
 * then redirects to the entry. Remove deletes the entry and redirects to the club noticeboard or
 * the author's blog list.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Solrolix.RelatePlus.Intranet.Framework.Globalization.Globalizations.Blogs;
using Solrolix.RelatePlus.Intranet.Framework.Security;
using Solrolix.RelatePlus.Intranet.Utilities.CMS.PageTypes.Profile;
using Solrolix.RelatePlus.Intranet.Utilities.Community;
using Solrolix.RelatePlus.Intranet.Utilities.Urls;
using Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Base;
using Solrolix.RelatePlus.Intranet.Framework.ClubContext;
using Solrolix.RelatePlus.Intranet.Framework.Globalization;
using EPiServer.Common;
using EPiServer.Common.Security;
using EPiServer.Community.Blog;
using EPiServer.Community.Club;
using EPiServer.Community.MyPage;
using EPiServer.Community.Website;

namespace Solrolix.RelatePlus.Intranet.Web.Templates.Pages.Protected.Profile
{
  public class WriteBlogEntry : RelatePlusPageBase<WriteBlogEntryPageType, WriteBlogEntryGlobalization>
  {
    protected Literal literalPageHeading;

    protected Label labelHeader;
    protected RequiredFieldValidator requiredFieldValidatorHeader;
    protected TextBox textBoxHeader;

    protected Label labelBody;
    protected RequiredFieldValidator requiredFieldValidatorBody;
    protected Solrolix.RelatePlus.Intranet.Web.Templates.WebControls.RelatePlusEditor editorBody;

    protected LinkButton linkButtonRemove;
    protected LinkButton linkButtonSubmit;

    /// <summary>
    /// Filled lazily by the Blog property, so the club-or-user lookup runs at most once per page
    /// instance.
    /// </summary>
    private Blog _blog;

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      
      // Ensure adding entries is allowed
      if (!SecurityManager.Instance.CanAddEntry(CurrentUser, Blog))
      {
        throw new AccessDeniedException();
      }

      // Postbacks stop here so the stored entry does not overwrite the header and body the user
      // just posted.
      if (IsPostBack)
      {
        return;
      }

      InitControls();

      var entry = SelectedEntities.GetSelectedBlogEntry();
      if (entry != null)
      {
        // Ensure editing entry is allowed
        if (!SecurityManager.Instance.CanEditEntry(CurrentUser, entry))
        {
          throw new AccessDeniedException();
        }

        // Throws if the entry belongs to a different club or user than the one selected, or if no
        // context is given.
        ValidateEdit(entry);
        InitControlsForEdit(entry);
      }
    }

    private void InitControls()
    {
      labelHeader.Text = Translations.LabelHeader;
      labelBody.Text = Translations.LabelBody;
      literalPageHeading.Text = Translations.WriteEntryHeading;

      linkButtonSubmit.Text = Translations.SubmitEntryButton;

      requiredFieldValidatorHeader.Text = Translations.LabelValidatorHeader;
      requiredFieldValidatorBody.Text = Translations.LabelValidatorBody;

      // The remove button is made confirmable even though it only becomes visible when removal is
      // allowed.
      MakeConfirmable(linkButtonRemove);
    }

    private void MakeConfirmable(LinkButton linkButton)
    {
      // The leading space appends the class without breaking existing ones, and rel carries the
      // confirmation text.
      linkButton.CssClass += " jquery-confirmable";
      linkButton.Attributes["rel"] = Translations.Confirm;
    }

    private void InitControlsForEdit(Entry entry)
    {
      textBoxHeader.Text = entry.Header;
      editorBody.Text = entry.Body;

      if (SecurityManager.Instance.CanRemoveEntry(CurrentUser, entry))
      {
        linkButtonRemove.Visible = true;
        linkButtonRemove.Text = Translations.RemoveEntryButton;
      }
    }

    protected void linkButtonRemove_Click(object sender, EventArgs e)
    {
      var entry = SelectedEntities.GetSelectedBlogEntry();
      // Rights are rechecked on the click itself. A missing entry or missing rights does nothing,
      // with no redirect.
      if (entry == null || !SecurityManager.Instance.CanRemoveEntry(CurrentUser, entry))
      {
        return;
      }

      // The destination is worked out before RemoveEntry, while the entry and its owner can still
      // be looked up.
      var blogListUrl = GetBlogListPageUrl(entry);

      BlogHandler.Instance.RemoveEntry(entry);

      Response.Redirect(blogListUrl);
    }

    protected void linkButtonSubmit_Click(object sender, EventArgs e)
    {
      // Relies on the two required-field validators; an empty header or body stops the save.
      if (!Page.IsValid)
      {
        return;
      }

      var header = textBoxHeader.Text;
      var body = editorBody.Text;

      // A selected entry means update; none means add to the current Blog.
      var entry = SelectedEntities.GetSelectedBlogEntry();
      if (entry != null)
      {
        // Ensure editing entry is allowed
        if (!SecurityManager.Instance.CanEditEntry(CurrentUser, entry))
        {
          throw new AccessDeniedException();
        }

        // Changes go onto a clone, and the clone is what UpdateEntry receives.
        entry = (Entry)entry.Clone();
        entry.Header = header;
        entry.Body = body;

        BlogHandler.Instance.UpdateEntry(entry);
      }
      else
      {
        // Ensure adding entry is allowed
        if (!SecurityManager.Instance.CanAddEntry(CurrentUser, Blog))
        {
          throw new AccessDeniedException();
        }

        entry = new Entry(Blog, header, body, new UserAuthor(CurrentUser));
        // The entry returned by AddEntry is kept, so the redirect below uses the stored entry's
        // URL.
        entry = BlogHandler.Instance.AddEntry(entry);
      }

      Response.Redirect(entry.GetUrl());
    }

    private string GetBlogListPageUrl(Entry entry)
    {
      string url = null;

      var club = ClubContextManager.Instance.GetClubOwner(entry);
      if (club != null)
      {
        url = club.GetClubNoticeboardUrl();
      }
      else
      {
        // Assumes a user author; an entry by any other author type makes this cast throw.
        var user = ((UserAuthor)entry.Author).User;
        url = Settings.ProfileBlogListPage.GetUrl();
        // The author is added to the URL so the list shows that user's blog, not the viewer's.
        url = SelectedEntities.AddEntityToUrl(user, url);
      }

      return url;
    }

    private void ValidateEdit(Entry entry)
    {
      var entryUser = ((UserAuthor)entry.Author).User;
      var selectedUser = SelectedEntities.GetSelectedUser();

      var entryClub = ClubContextManager.Instance.GetClubOwner(entry);
      var selectedClub = SelectedEntities.GetSelectedClub();

      // Club entries must match the selected club. User entries are checked only when a user is
      // selected. Example: an entry owned by club A viewed with club B selected throws.
      if (entryClub != null)
      {
        if (!entryClub.EntityEquals(selectedClub))
        {
          // Entry is from a club but does not belong to specififed club
          throw new Exception("Club entry does not belong to selected club");
        }
      }
      else if (selectedUser != null)
      {
        if (!entryUser.EntityEquals(selectedUser))
        {
          // Entry is from a user but does not belong to specififed user
          throw new Exception("Entry does not belong to specififed user");
        }
      }
      else
      {
        // No context for either
        throw new Exception("Entry context not specified");
      }
    }

    private Blog Blog
    {
      get
      {
        if (_blog == null)
        {
          // Either from selected club
          var selectedClub = SelectedEntities.GetSelectedClub();
          if (selectedClub != null)
          {
            // Club context writes go to the club's news blog.
            _blog = selectedClub.NewsBlog;
          }
          else
          {
            // Default to user's blog
            var myPage = MyPageHandler.Instance.GetMyPage(CurrentUser);
            _blog = myPage.Blog;
          }
        }

        return _blog;
      }
    }
  }
}
