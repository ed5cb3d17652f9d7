<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.BlogEntryAdded" %>
<asp:Literal ID="literalAction" runat="server" />
<div><asp:Literal ID="literalContent" runat="server" /></div>
