<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.EventAdded" %>
<asp:Literal ID="literalAction" runat="server" />
<div><%= GetContentText() %></div>
