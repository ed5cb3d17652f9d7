<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Clubs.ClubList" %>
<asp:ListView ID="listViewClubs" runat="server" OnItemCreated="listViewClubs_ItemCreated" OnItemDataBound="listViewClubs_ItemDataBound">
    <LayoutTemplate><ul class="clubList"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate>
        <li><asp:HyperLink ID="hyperLinkClubImage" runat="server"><asp:Image ID="imageClubImage" runat="server" /></asp:HyperLink>
            <asp:HyperLink ID="hyperLinkClub" runat="server" />
            <asp:Literal ID="literalBody" runat="server" /></li>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalNoClubsMessage" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
