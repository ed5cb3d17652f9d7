<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Profile.ProfileEntityHeader" %>
<%@ Register TagPrefix="EPiServer" Namespace="EPiServer.Web.WebControls" Assembly="EPiServer" %>
<asp:HyperLink ID="hyperLinkProfile" runat="server"><asp:Image ID="imageProfileImage" runat="server" /></asp:HyperLink>
<h1><asp:Literal ID="literalUserName" runat="server" /></h1>
<asp:HyperLink ID="hyperLinkEditProfile" runat="server" Visible="false" />
<EPiServer:MenuList ID="menuList" runat="server">
    <HeaderTemplate><ul></HeaderTemplate>
    <ItemTemplate><li><a href="<%# GetMenuLink(Container.DataItem) %>"><%# Server.HtmlEncode(((EPiServer.Core.PageData)Container.DataItem).PageName) %></a></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</EPiServer:MenuList>
