<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.ClubMembershipAdded" %>
<asp:Literal ID="literalAction" runat="server" />
