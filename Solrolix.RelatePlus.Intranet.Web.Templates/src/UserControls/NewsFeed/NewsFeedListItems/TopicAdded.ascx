<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.TopicAdded" %>
<asp:Literal ID="literalAction" runat="server" />
<div><asp:Literal ID="literalContent" runat="server" /></div>
