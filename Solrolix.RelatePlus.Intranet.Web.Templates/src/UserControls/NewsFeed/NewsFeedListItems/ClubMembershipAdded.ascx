<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.ClubMembershipAdded" %>
<p><asp:Literal ID="literalAction" runat="server" /></p>
