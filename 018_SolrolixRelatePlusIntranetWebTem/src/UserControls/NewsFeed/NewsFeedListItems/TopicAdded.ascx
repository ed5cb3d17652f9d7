<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.TopicAdded" %>
<p><asp:Literal ID="literalAction" runat="server" /></p>
<asp:Literal ID="literalContent" runat="server" />
