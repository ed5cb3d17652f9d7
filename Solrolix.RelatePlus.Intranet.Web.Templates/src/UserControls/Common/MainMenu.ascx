<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Common.MainMenu" %>
<%@ Register TagPrefix="EPiServer" Namespace="EPiServer.Web.WebControls" Assembly="EPiServer" %>
<EPiServer:MenuList ID="menuList" runat="server">
    <HeaderTemplate><ul id="mainMenu"></HeaderTemplate>
    <ItemTemplate><li class="<%# IsMenuNode((EPiServer.Core.PageData)Container.DataItem) ? "menuNode" : "" %>"><a href="<%# ((EPiServer.Core.PageData)Container.DataItem).LinkURL %>"><%# Server.HtmlEncode(((EPiServer.Core.PageData)Container.DataItem).PageName) %></a></li></ItemTemplate>
    <FooterTemplate></ul></FooterTemplate>
</EPiServer:MenuList>
