<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.DocumentAdded" %>
<asp:Literal ID="literalAction" runat="server" />
