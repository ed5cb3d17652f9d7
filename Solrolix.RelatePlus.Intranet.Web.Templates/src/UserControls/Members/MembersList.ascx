<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Members.MembersList" %>
<asp:ListView ID="listViewMembers" runat="server" OnItemCreated="listViewMembers_ItemCreated" OnItemDataBound="listViewMembers_ItemDataBound">
    <LayoutTemplate><ul class="membersList"><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></ul></LayoutTemplate>
    <ItemTemplate>
        <li><asp:HyperLink ID="hyperLinkMember" runat="server"><asp:Image ID="imageMember" runat="server" /> <asp:Literal ID="literalName" runat="server" /></asp:HyperLink>
            <asp:PlaceHolder ID="placeHolderTelephone" runat="server" Visible="false"><asp:Literal ID="literalPhoneNumber" runat="server" /></asp:PlaceHolder>
            <asp:PlaceHolder ID="placeHolderStatus" runat="server" Visible="false"><asp:Literal ID="literalStatus" runat="server" /></asp:PlaceHolder></li>
    </ItemTemplate>
    <EmptyDataTemplate><p><asp:Literal ID="literalBlankState" runat="server" /></p></EmptyDataTemplate>
</asp:ListView>
