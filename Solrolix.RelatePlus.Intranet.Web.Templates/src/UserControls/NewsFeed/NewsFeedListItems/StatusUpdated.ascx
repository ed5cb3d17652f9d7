<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.NewsFeed.NewsFeedListItems.StatusUpdated" %>
<asp:HyperLink ID="hyperLinkContent" runat="server"><asp:Image ID="imageContent" runat="server" /></asp:HyperLink>
<asp:Literal ID="literalAction" runat="server" />
