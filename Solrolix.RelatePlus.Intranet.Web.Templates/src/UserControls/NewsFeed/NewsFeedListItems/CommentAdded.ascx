<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.CommentAdded" %>
<asp:Literal ID="literalAction" runat="server" />
<div><asp:Literal ID="literalContent" runat="server" /></div>
