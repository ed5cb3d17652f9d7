<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.EditorialPageAdded" %>
<asp:Literal ID="literalAction" runat="server" />
<div><%= GetContentText() %></div>
