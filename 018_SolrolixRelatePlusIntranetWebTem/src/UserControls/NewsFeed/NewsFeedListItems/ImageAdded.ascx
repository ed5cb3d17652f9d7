<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.ImageAdded" %>
<p><asp:Literal ID="literalAction" runat="server" /></p>
<asp:HyperLink ID="hyperLinkContent" runat="server"><asp:Image ID="imageContent" runat="server" /></asp:HyperLink>
