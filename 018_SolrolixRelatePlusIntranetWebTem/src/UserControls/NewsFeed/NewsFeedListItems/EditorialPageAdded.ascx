<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.EditorialPageAdded" %>
<p><asp:Literal ID="literalAction" runat="server" /></p>
<%= GetContentText() %>
