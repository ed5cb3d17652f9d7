<%@ Control Language="C#" Inherits="Solrolix.RelatePlus.Intranet.Web.Templates.UserControls.Documents.DocumentVersions" %>
<asp:Label ID="labelErrorMessage" runat="server" />
<table>
    <tr><th></th><th><asp:Literal ID="literalDate" runat="server" /></th><th><asp:Literal ID="literalAuthor" runat="server" /></th><th></th></tr>
    <asp:ListView ID="listViewVersions" runat="server" OnItemDataBound="listViewVersions_ItemDataBound">
        <LayoutTemplate><asp:PlaceHolder ID="itemPlaceholder" runat="server" /></LayoutTemplate>
        <ItemTemplate>
            <tr>
                <td><asp:Literal ID="literalVersionNumber" runat="server" /></td>
                <td><asp:HyperLink ID="hyperLinkChangedDate" runat="server" /> <asp:Literal ID="literalStatus" runat="server" /></td>
                <td><asp:HyperLink ID="hyperlinkAuthor" runat="server" /><asp:Literal ID="literalAuthor" runat="server" /></td>
                <td><asp:LinkButton ID="linkButtonRestore" runat="server" CausesValidation="false" OnCommand="linkButtonRestoreVersion_Command" /></td>
            </tr>
        </ItemTemplate>
    </asp:ListView>
</table>
