<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs.ClubEntityHeader" %>
<%@ Register TagPrefix="EPiServer" Namespace="EPiServer.Web.WebControls" Assembly="EPiServer" %>
<div id="clubHeader">
    <asp:HyperLink ID="hyperLinkClub" runat="server"><asp:Image ID="imageClubImage" runat="server" /></asp:HyperLink>
    <h1><asp:Literal ID="literalClubName" runat="server" /></h1>
    <asp:HyperLink ID="hyperLinkEditClub" runat="server" Visible="false" />
    <EPiServer:MenuList ID="menuList" runat="server">
        <HeaderTemplate><ul></HeaderTemplate>
        <ItemTemplate><li><a href="<%# GetMenuLink(Container.DataItem) %>"><%# Server.HtmlEncode(((EPiServer.Core.PageData)Container.DataItem).PageName) %></a></li></ItemTemplate>
        <FooterTemplate></ul></FooterTemplate>
    </EPiServer:MenuList>
    <asp:PlaceHolder ID="placeHolderJoiningNotAllowed" runat="server"><p><asp:Literal ID="literalJoiningNotAllowed" runat="server" /></p></asp:PlaceHolder>
    <asp:PlaceHolder ID="placeHolderNotMember" runat="server"><p><asp:Literal ID="literalNotMemberText" runat="server" /> <asp:LinkButton ID="linkButtonJoinClub" runat="server" OnClick="linkButtonJoinClub_Click" /></p></asp:PlaceHolder>
    <asp:PlaceHolder ID="placeHolderMember" runat="server"><p><asp:Literal ID="literalMemberText" runat="server" /> <asp:LinkButton ID="linkButtonLeaveClub" runat="server" OnClick="linkButtonLeaveClub_Click" /></p></asp:PlaceHolder>
</div>
